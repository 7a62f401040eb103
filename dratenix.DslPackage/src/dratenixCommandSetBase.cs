using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Modeling.Validation;

namespace dratenix.DslPackage
{
	/// <summary>
	/// The command set's common commands: the explorer, Validate and Validate All.
	/// </summary>
	[CLSCompliant(false)]
	internal abstract class dratenixCommandSetBase : CommandSet
	{
		protected dratenixCommandSetBase(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}

		protected override IList<MenuCommand> GetMenuCommands()
		{
			IList<MenuCommand> menuCommands = base.GetMenuCommands();
			// The explorer command is bound to the command context of this editor factory's
			// documents.
			menuCommands.Add(new CommandContextBoundMenuCommand(ServiceProvider, new EventHandler(OnMenuViewModelExplorer), Constants.ViewtaslExplorerCommand, new Guid[] { typeof(dratenixEditorFactory).GUID }));
			menuCommands.Add(new DynamicStatusMenuCommand(new EventHandler(OnStatusValidateModel), new EventHandler(OnMenuValidateModel), CommonModelingCommands.ValidateModel));
			menuCommands.Add(new DynamicStatusMenuCommand(new EventHandler(OnStatusValidate), new EventHandler(OnMenuValidate), CommonModelingCommands.Validate));
			return menuCommands;
		}

		internal virtual void OnMenuViewModelExplorer(object sender, EventArgs e)
		{
			dratenixExplorerToolWindow toolWindow = ExplorerToolWindow;
			if (toolWindow != null)
				toolWindow.Show();
		}

		internal virtual void OnStatusValidateModel(object sender, EventArgs e)
		{
			MenuCommand menuCommand = (MenuCommand)sender;
			// Validate All is always visible and enabled. Its handler does nothing without a
			// current document that has a store.
			menuCommand.Visible = menuCommand.Enabled = true;
		}

		internal virtual void OnMenuValidateModel(object sender, EventArgs e)
		{
			if (CurrentdratenixDocData != null && CurrentdratenixDocData.Store != null)
				CurrentdratenixDocData.ValidationController.Validate(CurrentdratenixDocData.GetAllElementsForValidation(), ValidationCategories.Menu);
		}

		internal virtual void OnStatusValidate(object sender, EventArgs e)
		{
			MenuCommand menuCommand = sender as MenuCommand;
			if (menuCommand == null)
				return;
			// The command stays hidden unless at least one selected object maps to a model
			// element.
			menuCommand.Visible = menuCommand.Enabled = false;
			foreach (object obj in CurrentSelection)
			{
				if (GetValidationTarget(obj) != null)
				{
					menuCommand.Visible = menuCommand.Enabled = true;
					break;
				}
			}
		}

		internal virtual void OnMenuValidate(object sender, EventArgs e)
		{
			if (CurrentdratenixDocData == null || CurrentdratenixDocData.Store == null)
				return;
			List<ModelElement> elementList = new List<ModelElement>();
			// The walk follows embedding relationships only, so the children embedded in each
			// selected element are validated too.
			DepthFirstElementWalker walker = new DepthFirstElementWalker(new ValidateCommandVisitor(elementList), new EmbeddingVisitorFilter(), true);
			foreach (object obj in CurrentSelection)
			{
				ModelElement modelElement = GetValidationTarget(obj);
				// Skips a selected element already collected, for example one reached through a
				// selected parent.
				if (modelElement != null && !elementList.Contains(modelElement))
					walker.DoTraverse(modelElement);
			}
			CurrentdratenixDocData.ValidationController.Validate(elementList, ValidationCategories.Menu);
		}

		protected sealed class ValidateCommandVisitor : IElementVisitor
		{
			private readonly IList<ModelElement> validationList;

			public ValidateCommandVisitor(IList<ModelElement> elementList)
			{
				validationList = elementList;
			}

			public void StartTraverse(ElementWalker walker)
			{
			}

			public void EndTraverse(ElementWalker walker)
			{
			}

			public bool Visit(ElementWalker walker, ModelElement element)
			{
				validationList.Add(element);
				// Returning true lets the walk continue into the element's children.
				return true;
			}
		}

		protected static ModelElement GetValidationTarget(object selectedObject)
		{
			PresentationElement presentationElement = selectedObject as PresentationElement;
			// Shapes and connectors are validated through the model element they present. Any
			// other object that is not a model element gives null.
			return presentationElement == null ? selectedObject as ModelElement : presentationElement.Subject;
		}

		protected dratenixDocData CurrentdratenixDocData
		{
			get { return MonitorSelection.CurrentDocument as dratenixDocData; }
		}

		protected dratenixExplorerToolWindow ExplorerToolWindow
		{
			get
			{
				ModelingPackage package = ServiceProvider.GetService(typeof(Microsoft.VisualStudio.Shell.Package)) as ModelingPackage;
				// Passing true creates the tool window if it does not exist yet.
				return package == null ? null : package.GetToolWindow(typeof(dratenixExplorerToolWindow), true) as dratenixExplorerToolWindow;
			}
		}
	}
}
