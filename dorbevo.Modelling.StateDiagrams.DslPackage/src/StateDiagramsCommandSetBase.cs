using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Modeling.Validation;

namespace dorbevo.Modelling.StateDiagrams.DslPackage
{
	/// <summary>
	/// Commands of the state diagram editor's menu: the explorer and validation.
	/// </summary>
	[CLSCompliant(false)]
	internal abstract class StateDiagramsCommandSetBase : CommandSet
	{
		/// <summary>
		/// Passes the service provider to the base CommandSet, which uses it to reach the selection
		/// and the package.
		/// </summary>
		protected StateDiagramsCommandSetBase(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}

		/// <summary>
		/// Adds this editor's commands to the base list, so the base class's own commands stay in
		/// place.
		/// </summary>
		protected override IList<MenuCommand> GetMenuCommands()
		{
			IList<MenuCommand> menuCommands = base.GetMenuCommands();
			// The explorer command is bound to this editor factory's context, so it applies only
			// while a document of this designer is active.
			menuCommands.Add(new CommandContextBoundMenuCommand(ServiceProvider, new EventHandler(OnMenuViewModelExplorer), Constants.ViewStateDiagramsExplorerCommand, new Guid[] { typeof(StateDiagramsEditorFactory).GUID }));
			menuCommands.Add(new DynamicStatusMenuCommand(new EventHandler(OnStatusValidateModel), new EventHandler(OnMenuValidateModel), CommonModelingCommands.ValidateModel));
			menuCommands.Add(new DynamicStatusMenuCommand(new EventHandler(OnStatusValidate), new EventHandler(OnMenuValidate), CommonModelingCommands.Validate));
			return menuCommands;
		}

		internal virtual void OnMenuViewModelExplorer(object sender, EventArgs e)
		{
			// The property is null when the package cannot be found; then the command does
			// nothing.
			StateDiagramsExplorerToolWindow toolWindow = StateDiagramsExplorerToolWindow;
			if (toolWindow != null)
			{
				toolWindow.Show();
			}
		}

		internal virtual void OnStatusValidateModel(object sender, EventArgs e)
		{
			MenuCommand menuCommand = sender as MenuCommand;
			// Model|Validate is always offered; OnMenuValidateModel checks for a current document
			// itself.
			menuCommand.Visible = true;
			menuCommand.Enabled = true;
		}

		/// <summary>
		/// Model|Validate: validates all elements of the model.
		/// </summary>
		internal virtual void OnMenuValidateModel(object sender, EventArgs e)
		{
			// Does nothing when the active document is not a state diagram document or has no
			// store.
			if (CurrentStateDiagramsDocData != null && CurrentStateDiagramsDocData.Store != null)
			{
				CurrentStateDiagramsDocData.ValidationController.Validate(CurrentStateDiagramsDocData.GetAllElementsForValidation(), ValidationCategories.Menu);
			}
		}

		internal virtual void OnStatusValidate(object sender, EventArgs e)
		{
			MenuCommand menuCommand = sender as MenuCommand;
			if (menuCommand != null)
			{
				// Hidden and disabled by default; shown only if at least one selected item maps to
				// a model element.
				menuCommand.Visible = menuCommand.Enabled = false;
				foreach (object obj in CurrentSelection)
				{
					if (GetValidationTarget(obj) != null)
					{
						menuCommand.Visible = menuCommand.Enabled = true;
						// One validatable item is enough, so the scan stops at the first one.
						break;
					}
				}
			}
		}

		/// <summary>
		/// Edit|Validate: validates the selected elements and their embedded children.
		/// </summary>
		internal virtual void OnMenuValidate(object sender, EventArgs e)
		{
			if (CurrentStateDiagramsDocData != null && CurrentStateDiagramsDocData.Store != null)
			{
				List<ModelElement> elementList = new List<ModelElement>();
				// The embedding filter makes the walk include every element embedded below each
				// selected one.
				DepthFirstElementWalker walker = new DepthFirstElementWalker(new ValidateCommandVisitor(elementList), new EmbeddingVisitorFilter(), true);
				foreach (object obj in CurrentSelection)
				{
					ModelElement modelElement = GetValidationTarget(obj);
					// An element already gathered as a child of an earlier selection is not walked
					// again.
					if (modelElement != null && !elementList.Contains(modelElement))
					{
						walker.DoTraverse(modelElement);
					}
				}
				// Runs once for all selections together, so the error list gets a single result.
				CurrentStateDiagramsDocData.ValidationController.Validate(elementList, ValidationCategories.Menu);
			}
		}

		/// <summary>
		/// Adds every visited element to the list to validate.
		/// </summary>
		protected sealed class ValidateCommandVisitor : IElementVisitor
		{
			private IList<ModelElement> validationList;

			public ValidateCommandVisitor(IList<ModelElement> elementList)
			{
				this.validationList = elementList;
			}

			public void StartTraverse(ElementWalker walker)
			{
			}

			public void EndTraverse(ElementWalker walker)
			{
			}

			/// <summary>
			/// Returning true lets the walker go on into the element's embedded children.
			/// </summary>
			public bool Visit(ElementWalker walker, ModelElement element)
			{
				this.validationList.Add(element);
				return true;
			}
		}

		/// <summary>
		/// The model element of a selected shape or element, or null if it cannot be validated.
		/// </summary>
		protected static ModelElement GetValidationTarget(object selectedObject)
		{
			PresentationElement presentationElement = selectedObject as PresentationElement;
			// A shape gives its subject; a model element gives itself; anything else gives null.
			return presentationElement == null ? selectedObject as ModelElement : presentationElement.Subject;
		}

		protected StateDiagramsDocData CurrentStateDiagramsDocData
		{
			// Null when the active document belongs to another editor.
			get { return MonitorSelection.CurrentDocument as StateDiagramsDocData; }
		}

		protected StateDiagramsDocView CurrentStateDiagramsDocView
		{
			get { return MonitorSelection.CurrentDocumentView as StateDiagramsDocView; }
		}

		protected StateDiagramsExplorerToolWindow StateDiagramsExplorerToolWindow
		{
			get
			{
				ModelingPackage package = ServiceProvider.GetService(typeof(Microsoft.VisualStudio.Shell.Package)) as ModelingPackage;
				// Passing true to GetToolWindow creates the window on first use; null when the
				// package service is not a ModelingPackage.
				return package == null ? null : package.GetToolWindow(typeof(StateDiagramsExplorerToolWindow), true) as StateDiagramsExplorerToolWindow;
			}
		}
	}
}
