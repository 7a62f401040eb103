using System;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;
using System.ComponentModel.Design;

namespace dorbevo.Modelling.Components.DslPackage
{
	/// <summary>
	/// This class implements the tool window exposed by this package.
	/// </summary>
	abstract class ComponentsDesignerExplorerToolWindowBase : ModelExplorerToolWindow
	{
		#region Constructor, methods and initialize
		/// <summary>
		/// Initializes a new instance of the <see cref="ComponentsDesignerExplorerToolWindow"/> class.
		/// </summary>
		/// <param name="serviceProvider">A service provider providing access to application services.</param>
		protected ComponentsDesignerExplorerToolWindowBase(IServiceProvider serviceProvider)
			: base (serviceProvider)
		{
		}
		#endregion // Constructor, methods and initialize
		#region Specialize ModelBrowserToolWindow
		/// <summary>
		/// Gets the title of this tool window.
		/// </summary>
		public override string WindowTitle
		{
			get
			{
				// The title comes from the domain model's resources, so a missing resource entry
				// changes the window title.
				return ComponentsDesignerDomainModel.SingletonResourceManager.GetString("ComponentsDesignerExplorerWindowDefaultTitle");
			}
		}

		/// <summary>
		/// Gets the resource ID for this tool window's bitmap (in the satellite .dll file).
		/// </summary>
		protected override int BitmapResource { get { return 104; } }

		/// <summary>
		/// Gets the index within the bitmap represented by <see cref="BitmapResource"/> to use for this tool window.
		/// </summary>
		protected override int BitmapIndex { get { return 0; } }

		/// <summary>
		/// Creates the tree container that is used by this tool window.
		/// </summary>
		/// <returns>Return a ComponentsDesignerExplorer instance.</returns>
		protected override ModelExplorerTreeContainer CreateTreeContainer()
		{
			// The window passes itself as the service provider for the tree.
			return new ComponentsDesignerExplorer(this);
		}

		/// <summary>
		/// Event that occurs when the selection changes within the designer.
		/// </summary>
		protected override void OnSelectionChanged(EventArgs e)
		{
			// Set the F1 help keyword based on the primary selection.
			base.OnSelectionChanged(e);
			// Unlike the diagram view, only the selected element's own keyword is used here,
			// because explorer nodes are model elements and not shapes.
			ComponentsDesignerHelpKeywordHelper keywordHelper = ComponentsDesignerHelpKeywordHelper.Instance;
			if (keywordHelper != null)
			{
				ModelElement modelElement = this.PrimarySelection as ModelElement;
				if (modelElement != null)
				{
					string helpKeyword = keywordHelper.GetHelpKeyword(modelElement);
					if (!String.IsNullOrEmpty(helpKeyword) && this.SelectionHelpService != null)
					{
						this.SelectionHelpService.AddContextAttribute(String.Empty, helpKeyword, HelpKeywordType.F1Keyword);
					}
				}
			}
		}
		#endregion // Specialize ModelBrowserToolWindow
	}
}
