using System;
using Microsoft.VisualStudio.Modeling.Shell;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using dorbevo.Modelling.ClassDiagrams;

namespace dorbevo.Modelling.ClassDiagrams.DslPackage
{
	#region Explorer window base
	/// <summary>
	/// Base explorer class.
	/// </summary>
	internal abstract class ClassDiagramsExplorerToolWindowBase : ModelExplorerToolWindow
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="serviceProvider">serviceProvider</param>
		protected ClassDiagramsExplorerToolWindowBase(System.IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}
		#region Explorer window name/icon
		/// <summary>
		/// Gets the name of the tool window.
		/// </summary>
		public override string WindowTitle
		{
			get
			{
				// The title is looked up by resource key at runtime. If the key is renamed in the
				// resources, the lookup returns null and the window shows no title.
				return dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel.SingletonResourceManager.GetString("ClassDiagramsExplorerWindowTitle");
			}
		}

		/// <summary>
		/// Gets the resource id for the tool bitmap
		/// </summary>
		protected override int BitmapResource
		{
			// This is a resource id in the package's native resources. It must match the bitmap
			// strip that is registered there.
			get { return 104; }
		}

		/// <summary>
		/// Gets the index in the bitmap strip.
		/// </summary>
		protected override int BitmapIndex
		{
			// The first image in the strip is used.
			get { return 0; }
		}
		#endregion
		#region Tree container creation
		/// <summary>
		/// Invoked by the framework to create the tree container when needed.
		/// </summary>
		/// <returns>Tree container.</returns>
		protected override Microsoft.VisualStudio.Modeling.Shell.ModelExplorerTreeContainer CreateTreeContainer()
		{
			// Passing the window as the service provider lets the tree container reach services
			// through this tool window.
			return new ClassDiagramsExplorer(this);
		}
		#endregion
		#region Selection Changed
		/// <summary>
		/// Called when the selection changes.
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected override void OnSelectionChanged(EventArgs e)
		{
			base.OnSelectionChanged(e);
			// Unlike the diagram view, only the selected element's own keyword is used here, and
			// always as the F1 keyword.
			if (ClassDiagramsHelpKeywordHelper.Instance != null)
			{
				Microsoft.VisualStudio.Modeling.ModelElement primarySelection = PrimarySelection as Microsoft.VisualStudio.Modeling.ModelElement;
				if (primarySelection != null)
				{
					System.ComponentModel.Design.HelpKeywordType type = System.ComponentModel.Design.HelpKeywordType.F1Keyword;
					string helpKeyword = ClassDiagramsHelpKeywordHelper.Instance.GetHelpKeyword(primarySelection);
					// Nothing is added when the keyword is empty or the help service is missing.
					if (!string.IsNullOrEmpty(helpKeyword) && SelectionHelpService != null)
					{
						SelectionHelpService.AddContextAttribute(string.Empty, helpKeyword, type);
					}
				}
			}
		}
		#endregion
	}
	#endregion
	#region Explorer window
	/// <summary>
	/// The explorer window.
	/// </summary>
	[Guid("c511dac9-6b01-4c0b-982e-57e611b52e18")]
	internal class ClassDiagramsExplorerToolWindow : ClassDiagramsExplorerToolWindowBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="serviceProvider">service provider</param>
		public ClassDiagramsExplorerToolWindow(System.IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}
	}
	#endregion
}
