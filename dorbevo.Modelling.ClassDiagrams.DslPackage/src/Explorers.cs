using System;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;
using dorbevo.Modelling.ClassDiagrams;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;

namespace dorbevo.Modelling.ClassDiagrams.DslPackage
{
	#region ExplorerBase
	/// <summary>
	/// Base explorer class (cannot be instantiated because the serviceProvider parameter is protected).
	/// </summary>
	internal abstract class ClassDiagramsExplorerBase : ModelExplorerTreeContainer
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="serviceProvider">serviceProvider</param>
		protected ClassDiagramsExplorerBase(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}
		#region GetElementVisitor
		/// <summary>
		/// Return an element visitor that knows how to clone the tree for us.
		/// </summary>
		/// <returns>Element visitor</returns>
		protected override Microsoft.VisualStudio.Modeling.IElementVisitor CreateElementVisitor()
		{
			// The visitor receives this container so that it can add tree nodes to it while
			// walking the store.
			return new ExplorerElementVisitor(this);
		}
		#endregion
		#region Customize Context Menu
		/// <summary>
		/// Gets the right click menu for the explorer.
		/// </summary>
		protected override System.ComponentModel.Design.CommandID ContextMenuCommandId
		{
			get { return dorbevo.Modelling.ClassDiagrams.DslPackage.Constants.ClassDiagramsExplorerMenu; }
		}
		#endregion
		#region Root elements
		/// <summary>
		/// Get the DomainClassId for the type of elements you want to see as root elements in the tree.
		/// </summary>
		protected override Guid RootElementDomainClassId
		{
			// Only ModelRoot elements become top-level nodes. Changing this id changes which
			// elements FindRootElements returns.
			get { return ModelRoot.DomainClassId; }
		}
		/// <summary>
		/// Find all the elements of the specified type from the store.
		/// </summary>
		/// <param name="store">Store.</param>
		/// <returns>Root elements list.</returns>
		protected override System.Collections.IList FindRootElements(Microsoft.VisualStudio.Modeling.Store store)
		{
			// This returns every element in the store with the root class id, not just one. If a
			// store holds several roots, each one appears at the top of the tree.
			return store.ElementDirectory.FindElements(this.RootElementDomainClassId);
		}
		#endregion
	}
	#endregion
	#region Explorer
	/// <summary>
	/// The Model explorer.
	/// </summary>
	internal class ClassDiagramsExplorer : ClassDiagramsExplorerBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="serviceProvider">serviceProvider</param>
		public ClassDiagramsExplorer(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}
	}
	#endregion
}
