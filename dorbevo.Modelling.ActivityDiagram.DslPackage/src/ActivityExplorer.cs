using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Shell;
using System.Collections;
using System.ComponentModel.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.ActivityDiagram
{
	internal abstract partial class ActivityExplorerBase : ModelExplorerTreeContainer
	{
		protected ActivityExplorerBase(IServiceProvider serviceProvider) : base(serviceProvider) { }

		/// <summary>
		/// See <see cref="ModelExplorerTreeContainer.CreateElementVisitor" />.
		/// </summary>
		protected override IElementVisitor CreateElementVisitor()
		{
			// The visitor is given this container so that it can add tree nodes to it while it
			// walks the model.
			return new ExplorerElementVisitor(this);
		}

		/// <summary>
		/// Gets the identifier of the explorer's context menu.
		/// </summary>
		protected override CommandID ContextMenuCommandId
		{
			get { return Constants.ActivityExplorerMenu; }
		}

		/// <summary>
		/// Gets the domain class id of the root elements shown in the explorer.
		/// </summary>
		protected override Guid RootElementDomainClassId
		{
			// Only FlowGraph elements become top-level nodes; every other element shows up only
			// under them.
			get { return FlowGraph.DomainClassId; }
		}

		/// <summary>
		/// Finds all elements of the root element domain class in the given store.
		/// </summary>
		protected override IList FindRootElements(Store store)
		{
			// All FlowGraph instances in the store are returned, so several roots give several
			// top-level nodes.
			return store.ElementDirectory.FindElements(this.RootElementDomainClassId);
		}
	}

	/// <summary>
	/// Model explorer tree of the activity diagram editor.
	/// </summary>
	internal class ActivityExplorer : ActivityExplorerBase
	{
		public ActivityExplorer(IServiceProvider serviceProvider) : base(serviceProvider) { }
	}
}
