using System;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Shell;
using App.Strings;

namespace dratenix.DslPackage
{
	/// <summary>
	/// Tool window hosting the model explorer tree.
	/// </summary>
	internal abstract class dratenixExplorerToolWindowBase : ModelExplorerToolWindow
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="serviceProvider"></param>
		protected dratenixExplorerToolWindowBase(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}

		/// <summary>
		/// Gets the title bar text
		/// </summary>
		public override string WindowTitle
		{
			get
			{
				// The resource key is looked up indirectly, through the string table first and
				// then the domain model's resource manager.
				return dratenix.Dsl.dratenixDomainModel.SingletonResourceManager.GetString(StringResources.GetString(1325));
			}
		}
		/// <summary>
		/// Gets the bitmap
		/// </summary>
		protected override int BitmapResource
		{
			get
			{
				// Resource id of the bitmap strip used for the window icon; BitmapIndex picks its
				// first image.
				return 104;
			}
		}
		/// <summary>
		/// Gets the index of the bitmap
		/// </summary>
		protected override int BitmapIndex
		{
			get
			{
				return 0;
			}
		}
		/// <summary>
		/// CreateTreeContainer. This method returnes a new intance of dratenixExplorer
		/// </summary>
		/// <returns>A new instance of dratenixExplorer</returns>
		protected override ModelExplorerTreeContainer CreateTreeContainer()
		{
			// The window passes itself as the service provider of the tree it hosts.
			return new dratenixExplorer(this);
		}

		/// <summary>
		/// Sets the F1 keyword for the element selected in the explorer; unlike the diagram view,
		/// only the model element itself is consulted.
		/// </summary>
		protected override void OnSelectionChanged(EventArgs e)
		{
			base.OnSelectionChanged(e);
			if (dratenix.Dsl.dratenixHelpKeywordHelper.Instance != null)
			{
				ModelElement modelElement = base.PrimarySelection as ModelElement;
				if (modelElement != null)
				{
					string helpKeyword = dratenix.Dsl.dratenixHelpKeywordHelper.Instance.GetHelpKeyword(modelElement);
					if (!string.IsNullOrEmpty(helpKeyword) && base.SelectionHelpService != null)
					{
						base.SelectionHelpService.AddContextAttribute(string.Empty, helpKeyword, HelpKeywordType.F1Keyword);
					}
				}
			}
		}
	}

	/// <summary>
	/// Class to create and handel the ToolWindow displaying the ModelExplorer
	/// </summary>
	[Guid("010a3373-77d1-48b2-b9d8-4215d2ceaaa9")]
	internal class dratenixExplorerToolWindow : dratenixExplorerToolWindowBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="serviceProvider"></param>
		public dratenixExplorerToolWindow(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}
	}
}
