using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.Design;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Modeling.Validation;
using Microsoft.VisualStudio.Shell;

namespace dorbevo.Modelling.ActivityDiagram
{
	/// <summary>
	/// Base command set for the Activity designer package.
	/// </summary>
	internal abstract class ActivityCommandSetBase : CommandSet
	{
		#region Constructor

		/// <summary>
		/// Creates a new instance of the ActivityCommandSetBase class.
		/// </summary>
		/// <param name="serviceProvider">Service provider that will be used to resolve services.</param>
		protected ActivityCommandSetBase(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}
		#endregion

		#region Command set registration

		/// <summary>
		/// Set up the list of menu and command handlers for this command set.
		/// </summary>
		/// <returns>A list of MenuCommands.</returns>
		protected override IList<MenuCommand> GetMenuCommands()
		{
			// Starts from the commands the base CommandSet registers, so the entries added below
			// extend that list rather than replace it.
			IList<MenuCommand> menuCommands = base.GetMenuCommands();

			MenuCommand menuCommand;

			// Bound to the Activity editor factory's GUID, so the explorer command is offered only
			// while an Activity designer has focus.
			menuCommand = new CommandContextBoundMenuCommand(
				ServiceProvider,
				new EventHandler(this.OnMenuViewModelExplorer),
				Constants.ViewActivityExplorerCommand,
				new Guid[] { typeof(ActivityEditorFactory).GUID });
			menuCommands.Add(menuCommand);

			menuCommand = new DynamicStatusMenuCommand(
				new EventHandler(this.OnStatusValidateModel),
				new EventHandler(this.OnMenuValidateModel),
				CommonModelingCommands.ValidateModel);
			menuCommands.Add(menuCommand);

			// The Validate command is enabled when the selection contains
			// an element that can be validated.
			menuCommand = new DynamicStatusMenuCommand(
				new EventHandler(this.OnStatusValidate),
				new EventHandler(this.OnMenuValidate),
				CommonModelingCommands.Validate);
			menuCommands.Add(menuCommand);

			return menuCommands;
		}

		#region Validation helpers (Models, Diagrams, Explorer, shared)

		/// <summary>
		/// Model's validation context menu item is always visible and enabled.
		/// </summary>
		internal virtual void OnStatusValidateModel(object sender, EventArgs e)
		{
			// This is called on idle time or whenever VisualStudio wants to requery the status
			// of a command. Note that the menu status is set through the sender object.
			MenuCommand menuCommand = sender as MenuCommand;

			// The whole-model validation is offered unconditionally; its handler does nothing when
			// no Activity document is active.
			bool enable = true;
			bool visible = true;

			menuCommand.Visible = visible;
			menuCommand.Enabled = enable;
		}

		/// <summary>
		/// Handler for model validation command.
		/// </summary>
		internal virtual void OnMenuValidateModel(object sender, System.EventArgs e)
		{
			// The active document may be another designer's or already closed, so both the doc
			// data and its store must exist before validating.
			if (CurrentActivityDocData != null && CurrentActivityDocData.Store != null)
			{
				CurrentActivityDocData.ValidationController.Validate(CurrentActivityDocData.GetAllElementsForValidation(), ValidationCategories.Open);
			}
		}

		/// <summary>
		/// Validate menu item is visible and enabled when the current selection holds
		/// an element that can be validated.
		/// </summary>
		internal virtual void OnStatusValidate(object sender, System.EventArgs e)
		{
			// This is called on idle time or whenever VisualStudio wants to requery the status
			// of a command. Note that the menu status is set through the sender object.
			MenuCommand menuCommand = sender as MenuCommand;

			// Start hidden and disabled so an empty selection, or one with nothing validatable,
			// leaves the command off.
			menuCommand.Enabled = false;
			menuCommand.Visible = false;

			// If one of the selected elements can provide a ValidationTarget, enable the menu.
			foreach (object selectedObject in CurrentSelection)
			{
				ModelElement validationTarget = GetValidationTarget(selectedObject);
				if (validationTarget != null)
				{
					// One validatable element is enough; the rest of the selection need not be
					// inspected.
					menuCommand.Visible = menuCommand.Enabled = true;
					break;
				}
			}
		}

		/// <summary>
		/// Validates the selected elements together with their embedded children.
		/// </summary>
		internal virtual void OnMenuValidate(object sender, System.EventArgs e)
		{
			if (CurrentActivityDocData != null && CurrentActivityDocData.Store != null)
			{
				// Get the list of models to validate.
				List<ModelElement> validationList = new List<ModelElement>();
				// The visitor appends into validationList, so the walker below fills the same list
				// that is later passed to the controller.
				ValidateCommandVisitor visitor = new ValidateCommandVisitor(validationList);

				// Traverse over the selected objects to get their root model elements.
				DepthFirstElementWalker walker = new DepthFirstElementWalker(visitor, new EmbeddingVisitorFilter(), true);
				foreach (object selectedObject in CurrentSelection)
				{
					ModelElement validationTarget = GetValidationTarget(selectedObject);
					// Skips a target already gathered by an earlier walk, e.g. a child whose
					// parent was also selected, so it is not traversed twice. Elements reached
					// only inside a walk can still be added more than once.
					if (validationTarget != null && !validationList.Contains(validationTarget))
					{
						walker.DoTraverse(validationTarget);
					}
				}

				// Runs even when nothing was collected; an empty list simply yields no results.
				CurrentActivityDocData.ValidationController.Validate(validationList, ValidationCategories.Open);
			}
		}

		/// <summary>
		/// Visitor class to collect model elements that need to be validated.
		/// </summary>
		protected sealed class ValidateCommandVisitor : IElementVisitor
		{
			private IList<ModelElement> validationList;

			public ValidateCommandVisitor(IList<ModelElement> elementList)
			{
				validationList = elementList;
			}

			#region IElementVisitor Members

			public void StartTraverse(ElementWalker walker) {}

			public void EndTraverse(ElementWalker walker) {}

			public bool Visit(ElementWalker walker, ModelElement element)
			{
				// Returning true lets the walker continue into this element's embedded children.
				validationList.Add(element);
					return true;
			}

			#endregion
		}

		/// <summary>
		/// Shows the Activity Explorer tool window.
		/// </summary>
		internal virtual void OnMenuViewModelExplorer(object sender, EventArgs e)
		{
			if (ActivityExplorerToolWindow != null)
			{
				ActivityExplorerToolWindow.Show();
			}
		}

		/// <summary>
		/// Gets the target for validation given a selected object.
		/// </summary>
		/// <param name="selectedObject">Element that has selected in VisualStudio environment.</param>
		/// <returns>Suitable model element for validate.</returns>
		protected static ModelElement GetValidationTarget(object selectedObject)
		{
			// Make sure the element is not null (not all designers are showing control model elements)
			PresentationElement presentationElement = selectedObject as PresentationElement;
			// Shapes and connectors on a diagram are validated through the model element they
			// present.
			if (presentationElement != null)
			{
				return presentationElement.Subject;
			}

			// Yields null for anything that is neither a presentation nor a model element, which
			// callers treat as not validatable.
			return selectedObject as ModelElement;
		}
		#endregion
		#endregion

		#region Utility methods
		#region Document, view and selection retrieval helper (active, explorer, designer)
		/// <summary>
		/// Gets the current document as an ActivityDocData, or null if the current document is not an ActivityDocData.
		/// </summary>
		protected ActivityDocData CurrentActivityDocData
		{
			get
			{
				return this.MonitorSelection.CurrentDocument as ActivityDocData;
			}
		}

		/// <summary>
		/// Gets the active document view as ActivityDocView, or null if the view is not ActivityDocView.
		/// </summary>
		protected ActivityDocView CurrentActivityDocView
		{
			get
			{
				return this.MonitorSelection.CurrentDocumentView as ActivityDocView;
			}
		}

		/// <summary>
		/// Retrieves the Activity Explorer tool window.
		/// </summary>
		protected ActivityExplorerToolWindow ActivityExplorerToolWindow
		{
			get
			{
				ActivityExplorerToolWindow explorerToolWindow = null;
				ModelingPackage package = this.ServiceProvider.GetService(typeof(Package)) as ModelingPackage;

				if (package != null)
				{
					// Passing true asks the package to create the tool window if it does not exist
					// yet.
					explorerToolWindow = package.GetToolWindow(typeof(ActivityExplorerToolWindow), true) as ActivityExplorerToolWindow;
				}

				return explorerToolWindow;
			}
		}

		/// <summary>
		/// Returns one of the selected elements in the explorer window.
		/// </summary>
		protected object ExplorerSelection
		{
			get
			{
				object selected = null;
				// Each read of ActivityExplorerToolWindow queries the package again.
				if (ActivityExplorerToolWindow != null)
				{
					System.Collections.ICollection collection = ActivityExplorerToolWindow.GetSelectedComponents();
					// Only the first selected component is returned; null when the explorer has no
					// selection.
					foreach (object obj in collection)
					{
						selected = obj;
						break;
					}
				}
				return selected;
			}
		}
		#endregion
		#endregion
	}
}
