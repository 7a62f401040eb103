using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Modeling.Validation;

namespace dorbevo.Modelling.ClassDiagrams.DslPackage
{
	/// <summary>
	/// Commands of the class diagram editor's menus: view the explorer, validate the model or the selection, lay out
	/// the diagram.
	/// </summary>
	internal abstract class ClassDiagramsCommandSetBase : CommandSet
	{
		protected ClassDiagramsCommandSetBase(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}

		protected override IList<MenuCommand> GetMenuCommands()
		{
			IList<MenuCommand> menuCommands = base.GetMenuCommands();
			// The explorer command is bound to the context of the class diagram editor.
			menuCommands.Add(new CommandContextBoundMenuCommand(ServiceProvider, new EventHandler(OnMenuViewModelExplorer), Constants.ViewClassDiagramsExplorerCommand, new Guid[] { typeof(ClassDiagramsEditorFactory).GUID }));
			menuCommands.Add(new DynamicStatusMenuCommand(new EventHandler(OnStatusValidateModel), new EventHandler(OnMenuValidateModel), CommonModelingCommands.ValidateModel));
			menuCommands.Add(new DynamicStatusMenuCommand(new EventHandler(OnStatusValidate), new EventHandler(OnMenuValidate), CommonModelingCommands.Validate));
			return menuCommands;
		}

		internal virtual void OnMenuViewModelExplorer(object sender, EventArgs e)
		{
			// If the service is not a ModelingPackage, nothing is shown. Passing true creates the
			// tool window if it does not exist yet.
			ModelingPackage package = ServiceProvider.GetService(typeof(Microsoft.VisualStudio.Shell.Package)) as ModelingPackage;
			ClassDiagramsExplorerToolWindow toolWindow = package == null ? null : package.GetToolWindow(typeof(ClassDiagramsExplorerToolWindow), true) as ClassDiagramsExplorerToolWindow;
			if (toolWindow != null)
				toolWindow.Show();
		}

		internal virtual void OnStatusValidateModel(object sender, EventArgs e)
		{
			MenuCommand menuCommand = (MenuCommand)sender;
			// Whole-model validation is always offered.
			menuCommand.Visible = menuCommand.Enabled = true;
		}

		/// <summary>
		/// Validates all elements of the model.
		/// </summary>
		internal virtual void OnMenuValidateModel(object sender, EventArgs e)
		{
			// With no class diagram document or store active, nothing is validated.
			if (CurrentClassDiagramsDocData != null && CurrentClassDiagramsDocData.Store != null)
				CurrentClassDiagramsDocData.ValidationController.Validate(CurrentClassDiagramsDocData.GetAllElementsForValidation(), ValidationCategories.Menu);
		}

		internal virtual void OnStatusValidate(object sender, EventArgs e)
		{
			MenuCommand menuCommand = (MenuCommand)sender;
			// The command stays hidden unless at least one selected object maps to a model
			// element.
			menuCommand.Visible = menuCommand.Enabled = false;
			foreach (object selected in CurrentSelection)
				if (GetValidationTarget(selected) != null)
				{
					menuCommand.Visible = menuCommand.Enabled = true;
					break;
				}
		}

		/// <summary>
		/// Validates the selected elements and what they embed.
		/// </summary>
		internal virtual void OnMenuValidate(object sender, EventArgs e)
		{
			if (CurrentClassDiagramsDocData == null || CurrentClassDiagramsDocData.Store == null)
				return;
			List<ModelElement> elementList = new List<ModelElement>();
			// The embedding filter limits the walk to the element and what it embeds. The visitor
			// collects each visited element.
			DepthFirstElementWalker walker = new DepthFirstElementWalker(new ValidateCommandVisitor(elementList), new EmbeddingVisitorFilter(), true);
			foreach (object selected in CurrentSelection)
			{
				ModelElement element = GetValidationTarget(selected);
				// A selected element already collected by an earlier selection's walk is not
				// walked again.
				if (element != null && !elementList.Contains(element))
					walker.DoTraverse(element);
			}
			CurrentClassDiagramsDocData.ValidationController.Validate(elementList, ValidationCategories.Menu);
		}

		/// <summary>
		/// Lays out the top-level shapes of the current diagram in one transaction.
		/// </summary>
		internal void OnLayoutDiagram(object sender, EventArgs e)
		{
			Diagram diagram = CurrentDocView.CurrentDiagram;
			if (diagram == null)
				return;
			using (Transaction t = diagram.Store.TransactionManager.BeginTransaction("Layout Diagram"))
			{
				// Only top-level shapes are laid out. Layout changes shapes in the store, so it
				// needs this transaction.
				diagram.AutoLayoutShapeElements(diagram.NestedChildShapes);
				t.Commit();
			}
		}

		/// <summary>
		/// A selected shape is validated through the element it shows.
		/// </summary>
		protected static ModelElement GetValidationTarget(object selectedObject)
		{
			PresentationElement presentationElement = selectedObject as PresentationElement;
			// Anything that is neither a shape nor a model element gives null.
			return presentationElement == null ? selectedObject as ModelElement : presentationElement.Subject;
		}

		protected ClassDiagramsDocData CurrentClassDiagramsDocData
		{
			get { return MonitorSelection.CurrentDocument as ClassDiagramsDocData; }
		}

		private sealed class ValidateCommandVisitor : IElementVisitor
		{
			private readonly IList<ModelElement> validationList;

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

			public bool Visit(ElementWalker walker, ModelElement element)
			{
				this.validationList.Add(element);
				// Returning true continues the walk into embedded children.
				return true;
			}
		}
	}
}
