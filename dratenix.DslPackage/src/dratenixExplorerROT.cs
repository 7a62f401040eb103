using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Shell;

namespace dratenix.DslPackage
{
	/// <summary>
	/// Explorer tree that shows every PersistentObjectModel element in the store as a root node.
	/// </summary>
	internal abstract class dratenixExplorerBase : ModelExplorerTreeContainer
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="serviceProvider"></param>
		protected dratenixExplorerBase(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}

		/// <summary>
		/// CreateElementVisitor
		/// </summary>
		/// <returns></returns>
		protected override IElementVisitor CreateElementVisitor()
		{
			return new ExplorerElementVisitor(this);
		}
	
		/// <summary>
		/// Command context menu id
		/// </summary>
		protected override CommandID ContextMenuCommandId
		{
			get
			{
				return Constants.dratenixExplorerMenu;
			}
		}
	
		/// <summary>
		/// What DomainClass class the root node of the explorer should be bound to
		/// </summary>
		protected override Guid RootElementDomainClassId
		{
			get { return dratenix.Dsl.PersistentObjectModel.DomainClassId; }
		}
		
		/// <summary>
		/// Locate root elements
		/// </summary>
		/// <param name="store"></param>
		/// <returns></returns>
		protected override IList FindRootElements(Store store)
		{
			// Returns every instance of the root domain class, so a store holding more than one
			// model shows more than one root.
			return store.ElementDirectory.FindElements(this.RootElementDomainClassId);
		}
	}

	/// <summary>
	///  dratenixExplorer
	/// </summary>
	internal class dratenixExplorer : dratenixExplorerBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="serviceProvider"></param>
		public dratenixExplorer(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}
	}
}
