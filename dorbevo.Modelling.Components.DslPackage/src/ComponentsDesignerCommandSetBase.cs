namespace dorbevo.Modelling.Components.DslPackage
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel.Design;

	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using Microsoft.VisualStudio.Modeling.Shell;
	using Microsoft.VisualStudio.Modeling.Validation;
    
	/// <summary>
	/// Represents a command set for the designer document window.
	/// </summary>
	internal abstract class ComponentsDesignerCommandSetBase : CommandSet
	{
		#region Constructors
		/// <summary>
		/// Instantiates a new designer command set for the designer.
		/// </summary>
		protected ComponentsDesignerCommandSetBase(IServiceProvider serviceProvider) 
			: base(serviceProvider)
		{
		}
		#endregion

		#region Command override
		/// <summary>
		/// Gets the menu commands for the Command Set.
		/// </summary>
		protected override IList<MenuCommand> GetMenuCommands()
		{
			IList<MenuCommand> menuCommandList = base.GetMenuCommands();
			MenuCommand menuCommand;
			IServiceProvider serviceProvider = ServiceProvider;
			// This command is bound to the designer's editor factory context, so it is available
			// only while a designer window of that kind is active.
			menuCommand = new CommandContextBoundMenuCommand(serviceProvider, new EventHandler(OnMenuViewModelExplorer), Constants.ViewComponentsDesignerExplorerCommand, new Guid[] { typeof(ComponentsDesignerEditorFactory).GUID });
			menuCommandList.Add(menuCommand);
			// Whole-model validation is always visible and enabled, while selection validation
			// depends on what is selected.
			menuCommand = new DynamicStatusMenuCommand(new EventHandler(OnStatusValidateModel), new EventHandler(OnMenuValidateModel), CommonModelingCommands.ValidateModel);
			menuCommandList.Add(menuCommand);
			menuCommand = new DynamicStatusMenuCommand(new EventHandler(OnStatusValidate), new EventHandler(OnMenuValidate), CommonModelingCommands.Validate);
			menuCommandList.Add(menuCommand);
			return menuCommandList;
		}
		#endregion

		#region Helpers
		/// <summary>
		/// Helper method to invoke a command handler.
		/// </summary>
		internal virtual void OnMenuViewModelExplorer(object sender, EventArgs e)
		{
			if (ComponentsDesignerExplorerToolWindow!=null)
			{
				ComponentsDesignerExplorerToolWindow.Show();
			}
		}

		/// <summary>
		/// Helper method to invoke a command handler.
		/// </summary>
		internal virtual void OnStatusValidateModel(object sender, EventArgs e)
		{
			// Get the invoked status command, we might use it to access
			// command properties if necessary (for example, it might be a checkbox)
			MenuCommand statusCommand = sender as MenuCommand;
			bool status = true;
			bool visible = true;
			// The sender is assumed to be a MenuCommand; any other sender would cause a null
			// dereference here.
			statusCommand.Visible = visible;
			statusCommand.Enabled = status;
		}

		/// <summary>
		/// Helper method to invoke a command handler.
		/// </summary>
		internal virtual void OnMenuValidateModel(object sender, EventArgs e)
		{
			ComponentsDesignerDocData docData = CurrentComponentsDesignerDocData;
			if (docData != null)
			{
				if (null != docData.Store)
				{
					// All elements of the document are validated under the Menu category,
					// independent of the current selection.
					docData.ValidationController.Validate(CurrentComponentsDesignerDocData.GetAllElementsForValidation(), ValidationCategories.Menu);
				}
			}
		}

		/// <summary>
		/// Helper method to invoke a command handler.
		/// </summary>
		internal virtual void OnStatusValidate(object sender, EventArgs e)
		{
			// Get the invoked status command, we might use it to access
			// command properties if necessary (for example, it might be a checkbox)
			MenuCommand statusCommand = sender as MenuCommand;
			bool status = false;
			bool visible = false;
			// Start hidden and disabled, and show the command only once one selected item resolves
			// to a model element.
			statusCommand.Enabled = status;
			statusCommand.Visible = visible;

			foreach (object selectObj in CurrentSelection)
			{
				ModelElement element = GetValidationTarget(selectObj);
				if (element != null)
				{
					// One validatable item is enough, so the scan stops at the first match.
					statusCommand.Visible = statusCommand.Enabled = true;
					break;
				}
			}
		}

		/// <summary>
		/// Helper method to invoke a command handler.
		/// </summary>
		internal virtual void OnMenuValidate(object sender, EventArgs e)
		{
			ComponentsDesignerDocData docData = CurrentComponentsDesignerDocData;
			if (docData != null)
			{
				Store store = docData.Store;
				if (null != store)
				{
					// This list doubles as the visited set: a selected element already collected
					// by an earlier walk of its parent is not walked again.
					List<ModelElement> all = new List<ModelElement>();
					ValidateCommandVisitor visitor = new ValidateCommandVisitor(all);
					// The walk follows embedding relationships only, so each selected element
					// contributes itself and everything it embeds.
					DepthFirstElementWalker walker = new DepthFirstElementWalker(visitor, new EmbeddingVisitorFilter(), true);

					foreach (object selectObj in CurrentSelection)
					{
						ModelElement element = GetValidationTarget(selectObj);
						// The check covers only the starting element; a descendant embedded under
						// two selected roots cannot be added twice since embedding gives each
						// element a single parent.
						if ((element != null) && (!all.Contains(element)))
						{
							walker.DoTraverse(element);
						}
					}
					// An empty selection still calls Validate, with an empty list.
					CurrentComponentsDesignerDocData.ValidationController.Validate(all, ValidationCategories.Menu);
				}
			}
		}
		#endregion
		
		#region Helper methods
		/// <summary>
		/// Checks selected object for a validatable target
		/// </summary>
		/// <param name="selectedObject">An object being tested for validation eligibility</param>
		protected static ModelElement GetValidationTarget( object selectedObject )
		{
			PresentationElement wrapper = selectedObject as PresentationElement;
			// A diagram shape or other presentation element is replaced by the model element it
			// shows; any other object that is not a ModelElement gives null.
			return (wrapper != null) ? wrapper.Subject : selectedObject as ModelElement;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets the current ComponentsDesignerDocData.
		/// </summary>
		protected ComponentsDesignerDocData CurrentComponentsDesignerDocData
		{
			get { return MonitorSelection.CurrentDocument as ComponentsDesignerDocData; }
		}
		
		/// <summary>
		/// Gets the current ComponentsDesignerDocView.
		/// </summary>
		protected ComponentsDesignerDocView CurrentComponentsDesignerDocView
		{
			get { return MonitorSelection.CurrentDocumentView as ComponentsDesignerDocView; }
		}
		
		/// <summary>
		/// Gets the ComponentsDesignerExplorer that are associated with this CommandSet
		/// </summary>
		protected ComponentsDesignerExplorerToolWindow ComponentsDesignerExplorerToolWindow
		{
			get
			{
				ModelingPackage package = ServiceProvider.GetService(typeof(Microsoft.VisualStudio.Shell.Package)) as ModelingPackage;
				// Passing true asks the package to create the tool window if it does not exist
				// yet; null is returned when no modeling package is available.
				return (package != null) ? package.GetToolWindow(typeof(ComponentsDesignerExplorerToolWindow), true) as ComponentsDesignerExplorerToolWindow : null;
			}
		}

		/// <summary>
		/// Gets the current selection in the designer explorer
		/// </summary>
		protected object ExplorerSelection
		{
			get
			{
				ComponentsDesignerExplorerToolWindow explorer = ComponentsDesignerExplorerToolWindow;
				if (explorer != null)
				{
					// Only the first selected component is returned, or null when nothing is
					// selected or the explorer is unavailable.
					foreach (object selected in explorer.GetSelectedComponents())
					{
						return selected;
					}
				}
				return null;
			}
		}
		#endregion
		#region ValidateCommandVisitor
		/// <summary>
		/// Visitor that adds elements to a list for validation
		/// </summary>
		protected sealed class ValidateCommandVisitor : IElementVisitor
		{
			private IList<ModelElement> validationList;

			/// <summary>
			/// Creates a visitor based on a list
			/// </summary>
			/// <param name="elementList">The list to update with the visited elements.</param>
			public ValidateCommandVisitor(IList<ModelElement> elementList)
			{
				validationList = elementList;
			}

			#region IElementVisitor Members
			/// <summary>
			/// Called before a hierarchy of elements is walked.
			/// </summary>
			/// <param name="walker">The element walker requesting the visit.</param>
			public void StartTraverse(ElementWalker walker)
			{
			}

			/// <summary>
			/// Called after a hierarchy of elements is walked.
			/// </summary>
			/// <param name="walker">The element walker requesting the visit.</param>
			public void EndTraverse(ElementWalker walker)
			{
			}
			
			/// <summary>
			/// Called during an element walk.  The visitor adds the element to the list
			/// </summary>
			/// <param name="walker">The element walker requesting the visit.</param>
			/// <param name="element">The element to be visited.</param>
			/// <returns>true to continue the walk; false to stop.</returns>
			public bool Visit(ElementWalker walker, ModelElement element)
			{
				// Every visited element is appended and the walk always continues, so the list
				// order follows the depth-first traversal.
				validationList.Add(element);
				return true;
			}
			#endregion
		}
		#endregion // ValidateCommandVisitor
	}
}
