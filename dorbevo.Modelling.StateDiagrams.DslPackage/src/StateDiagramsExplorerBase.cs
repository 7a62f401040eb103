using System;
using System.Collections;
using System.ComponentModel.Design;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Shell;

namespace dorbevo.Modelling.StateDiagrams.DslPackage
{
	/// <summary>
	/// Provides a view of a StateDiagrams model as a tree control.
	/// </summary>
	abstract class StateDiagramsExplorerBase : ModelExplorerTreeContainer
	{
		#region Constructors
		/// <summary>
		/// Creates an instance
		/// </summary>
		/// <param name="serviceProvider">Service provider</param>
		protected StateDiagramsExplorerBase(IServiceProvider serviceProvider) : base(serviceProvider)
		{
		}
		#endregion

		#region Overrides
		/// <summary>
		/// Creates an ElementVisitor that associates the root element of the diagram
		///  with the control and initializes event handlers to update the explorer
		///  with changes to the model.
		/// </summary>
		protected override IElementVisitor CreateElementVisitor()
		{
			// The visitor binds the root element to the tree and keeps the tree in step with model
			// changes.
			return new ExplorerElementVisitor(this);
		}

		/// <summary>
		/// The ID for the context menu to show when right-clicking the explorer view.
		/// </summary>
		protected override CommandID ContextMenuCommandId
		{
			get
			{
				return Constants.StateDiagramsExplorerMenu;
			}
		}

		/// <summary>
		/// Get the ID of the StateDiagramsDomainModel.
		/// </summary>
		protected override Guid RootElementDomainClassId
		{
			get
			{
				// The explorer roots the tree at StateGraph elements, so it shows nothing for a
				// store without one.
				return StateGraph.DomainClassId;
			}
		}

		/// <summary>
		/// Get all ModelElements of the type specified by RootElementDomainClassId.
		/// </summary>
		/// <param name="store">Store for looking up model elements.</param>
		/// <returns>The list of roots.</returns>
		protected override IList FindRootElements(Store store)
		{
			// Returns every element of the root class in the store; with several StateGraphs, each
			// becomes a root.
			return store.ElementDirectory.FindElements(this.RootElementDomainClassId);
		}
		#endregion
	}
}
