using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Modeling.Validation;


namespace dorbevo.Modelling.UseCases
{
	/// <summary>
	/// Commands available in the use case editor's menu
	/// </summary>
	[CLSCompliant(false)]
	internal abstract class UseCasesCommandSetBase : CommandSet
	{
		protected UseCasesCommandSetBase(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}

		#region CommandSet Implementation
		/// <summary>
		/// Push the commands referenced by this command set to the command service.
		/// </summary>
		protected override IList<MenuCommand> GetMenuCommands()
		{
			IList<MenuCommand> menuCommands = base.GetMenuCommands();

			// Add explorer opening
			menuCommands.Add(new CommandContextBoundMenuCommand(ServiceProvider, new EventHandler(OnMenuViewModelExplorer), Constants.ViewUseCasesExplorerCommand, new Guid[] { typeof(UseCasesEditorFactory).GUID }));

			// Add standard validation menu items
			menuCommands.Add(new DynamicStatusMenuCommand(new EventHandler(OnStatusValidateModel), new EventHandler(OnMenuValidateModel), CommonModelingCommands.ValidateModel));
			menuCommands.Add(new DynamicStatusMenuCommand(new EventHandler(OnStatusValidate), new EventHandler(OnMenuValidate), CommonModelingCommands.Validate));

			return menuCommands;
		}

		/// <summary>
		/// Callback for the "View Use Cases" command.
		/// </summary>
		internal virtual void OnMenuViewModelExplorer(object sender, EventArgs e)
		{
			UseCasesExplorerToolWindow toolWindow = UseCasesExplorerToolWindow;
			if (toolWindow != null)
			{
				toolWindow.Show();
			}
		}

		/// <summary>
		/// Determines the status of the Model|Validate command.
		/// </summary>
		internal virtual void OnStatusValidateModel(object sender, EventArgs e)
		{
			// The sender is cast without a null check, unlike in OnStatusValidate, so it must be a
			// MenuCommand.
			MenuCommand menuCommand = sender as MenuCommand;

			// Always visible
			bool visible = true;

			// Always enabled
			bool enabled = true;
			menuCommand.Visible = visible;
			menuCommand.Enabled = enabled;
		}

		/// <summary>
		/// Callback for the Model|Validate command.
		/// Validates all elements in the model.
		/// </summary>
		internal virtual void OnMenuValidateModel(object sender, EventArgs e)
		{
			// The current document is null when the active window is not a use case model; then
			// the command does nothing.
			if (CurrentUseCasesDocData != null && CurrentUseCasesDocData.Store != null)
			{
				CurrentUseCasesDocData.ValidationController.Validate(CurrentUseCasesDocData.GetAllElementsForValidation(), ValidationCategories.Menu);
			}
		}

		/// <summary>
		/// Determines the status of the Edit|Validate command.
		/// </summary>
		internal virtual void OnStatusValidate(object sender, EventArgs e)
		{
			MenuCommand menuCommand = sender as MenuCommand;
			if (menuCommand != null)
			{
				bool visible = false;
				bool enabled = false;
				menuCommand.Enabled = enabled;
				menuCommand.Visible = visible;
				// Both flags are cleared first, so an empty selection or one with no validatable
				// object leaves the command hidden and disabled.
				foreach (object obj in CurrentSelection)
				{
					ModelElement selectedElement = GetValidationTarget(obj);
					if (selectedElement != null)
					{
						// One validatable object is enough to show and enable the command, so the
						// scan stops at the first one.
						menuCommand.Visible = menuCommand.Enabled = true;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Callback for the Edit|Validate command.
		/// Validates all selected elements and their children.
		/// </summary>
		internal virtual void OnMenuValidate(object sender, EventArgs e)
		{
			if (CurrentUseCasesDocData != null && CurrentUseCasesDocData.Store != null)
			{
				List<ModelElement> elementList = new List<ModelElement>();
				// The embedding filter limits the walk to embedded children, so linked but
				// non-embedded elements are not added unless they are selected themselves.
				DepthFirstElementWalker walker = new DepthFirstElementWalker(new ValidateCommandVisitor(elementList), new EmbeddingVisitorFilter(), true);
				foreach (object obj in CurrentSelection)
				{
					ModelElement modelElement = GetValidationTarget(obj);
					// Roots already collected by an earlier walk are skipped, because the walk
					// over them already added their embedded children. An element selected twice
					// is only walked once.
					if (modelElement != null && !elementList.Contains(modelElement))
					{
						walker.DoTraverse(modelElement);
					}
				}
				// Validation runs even when the list is empty, for instance when nothing selected
				// maps to a model element.
				CurrentUseCasesDocData.ValidationController.Validate(elementList, ValidationCategories.Menu);
			}
		}
		#endregion

		#region ValidateCommandVisitorClass
		/// <summary>
		/// Visitor to validate the current selection set and their children.
		/// </summary>
		protected sealed class ValidateCommandVisitor : IElementVisitor
		{
			#region Member variables

			private IList<ModelElement> validationList;
			#endregion //Member variables
			#region Constructors
			/// <summary>
			/// Visitor to validate the current selection set and their children.
			/// </summary>
			/// <param name="elementList">The list of elements to validate (all elements visited will be added to this list)</param>
			public ValidateCommandVisitor(IList<ModelElement> elementList)
			{
				this.validationList = elementList;
			}
			#endregion
			#region IElementVisitor Members

			/// <summary>
			/// Indicates that a traversal is beginning. Provides and opportunity
			/// to initialize before the walk.
			/// </summary>
			/// <param name="walker">ElementWalker starting</param>
			public void StartTraverse(ElementWalker walker)
			{
				return;
			}

			/// <summary>
			/// Indicates that a traversal has ended. Used to clean up any resources
			/// created by the walker.
			/// </summary>
			/// <param name="walker">Completed ElementWalker</param>
			public void EndTraverse(ElementWalker walker)
			{
				return;
			}

			/// <summary>
			/// Add elements walked over to the validationList of elements
			/// </summary>
			/// <param name="walker">ElementWalker active</param>
			/// <param name="element">ModelElement being visited</param>
			/// <returns>Always returns true to visit all supported elements.</returns>
			public bool Visit(ElementWalker walker, ModelElement element)
			{
				// Every visited element is added without a duplicate check. Uniqueness across
				// roots depends on the Contains test made before each walk.
				this.validationList.Add(element);
				// Returning true lets the walker continue into children.
				return true;
			}

			#endregion
		}
		#endregion //ValidateCommandVisitorClass

		#region Helper methods
		/// <summary>
		/// Selected validation targets could either be a diagram element or a model element.
		/// Return null if selected object cannot be validated.
		/// </summary>
		protected static ModelElement GetValidationTarget(object selectedObject)
		{
			ModelElement selectedElement = null;

			PresentationElement presentationElement = selectedObject as PresentationElement;

			// A diagram shape is validated through the model element it presents. Anything that is
			// neither a shape nor a model element yields null. A shape whose Subject is null also
			// yields null.
			if (presentationElement == null)
				selectedElement = selectedObject as ModelElement;
			else
				selectedElement = presentationElement.Subject;

			return selectedElement;
		}

		#endregion //Helper methods

		#region Helpful properties
		/// <summary>
		/// <para>If we have active UseCases model+view, return wrapper on the domain model.</para>
		/// <para>Otherwise null.</para>
		/// </summary>
		protected UseCasesDocData CurrentUseCasesDocData
		{
			get { return MonitorSelection.CurrentDocument as UseCasesDocData; }
		}

		/// <summary>
		/// <para>If we have active UseCases model+view, return wrapper on the domain model.</para>
		/// <para>Otherwise null.</para>
		/// </summary>
		protected UseCasesDocView CurrentUseCasesDocView
		{
			get { return MonitorSelection.CurrentDocumentView as UseCasesDocView; }
		}

		/// <summary>
		/// <para>Returns the Explorer tool window.</para>
		/// <para>If window doesn't already exist it is created.</para>
		/// </summary>
		protected UseCasesExplorerToolWindow UseCasesExplorerToolWindow
		{
			get
			{
				UseCasesExplorerToolWindow toolWindow = null;
				ModelingPackage package = ServiceProvider.GetService(typeof(Microsoft.VisualStudio.Shell.Package)) as ModelingPackage;
				if (package != null)
				{
					// Passing true creates the window if it does not exist yet, so this returns
					// null only when the package service is unavailable.
					toolWindow = package.GetToolWindow(typeof(UseCasesExplorerToolWindow), true) as UseCasesExplorerToolWindow;
				}
				return toolWindow;
			}
		}

		/// <summary>
		/// First selected item in the explorer tool window. Null if no selection.
		/// </summary>
		protected object ExplorerSelection
		{
			get
			{
				object retVal = null;
				UseCasesExplorerToolWindow toolWindow = UseCasesExplorerToolWindow;
				if (toolWindow != null)
				{
					// Only the first selected component is taken; the loop exists just to read one
					// item from the enumeration.
					foreach (object item in toolWindow.GetSelectedComponents())
					{
						retVal = item;
						break;
					}
				}
				return retVal;
			}
		}
		#endregion //Helpful properties
	}
}
