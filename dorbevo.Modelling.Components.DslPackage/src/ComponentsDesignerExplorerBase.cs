using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Shell;
using System.Collections;
using System.ComponentModel.Design;

namespace dorbevo.Modelling.Components.DslPackage
{
	/// <summary>
	/// Provides an explorer interface for domain model information.
	/// </summary>
	abstract class ComponentsDesignerExplorerBase : ModelExplorerTreeContainer
	{
		#region Constructor, methods and initialize
		/// <summary>
		/// Initializes a new instance of the <see cref="ComponentsDesignerExplorer"/> class.
		/// </summary>
		/// <param name="serviceProvider">A service provider providing access to application services.</param>
		protected ComponentsDesignerExplorerBase(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}

		/// <summary>
		/// Creates a new element visitor
		/// </summary>
		/// <returns>Return a ExplorerElementVisitor instance.</returns>
		protected override IElementVisitor CreateElementVisitor()
		{
			// The visitor gets the container so it can add the elements it visits to this tree.
			return new ExplorerElementVisitor(this);
		}
		#endregion // Constructor, methods and initialize

		#region Search and filters
		/// <summary>
		/// Gets the command ID of the menu to use as the context menu for the explorer.
		/// </summary>
		protected override CommandID ContextMenuCommandId
		{
			// The explorer context menu is the one defined by this package's command table.
			get { return Constants.ComponentsDesignerExplorerMenu; }
		}

		/// <summary>
		/// Returns the root element type to search for in the current document.
		/// </summary>
		protected override Guid RootElementDomainClassId
		{
			// Only ComponentModel elements are treated as roots; FindRootElements searches for
			// this id.
			get { return ComponentModel.DomainClassId; }
		}

		/// <summary>
		/// Finds the base level children to be added to the tree.
		/// Please override if you want to display different root elements at the first level.
		/// </summary>
		/// <param name="store">Current store.</param>
		/// <returns>The base level list to be added to the tree.</returns>
		protected override IList FindRootElements(Store store)
		{
			// Every ComponentModel in the store becomes a top-level node, so a store holding
			// several models shows several roots.
			return store.ElementDirectory.FindElements(this.RootElementDomainClassId);
		}
		#endregion // Search and filters
	}
}
