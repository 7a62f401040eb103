using System;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Shell;
using System.Windows.Forms;
using System.ComponentModel.Design;
using Microsoft.VisualStudio.Modeling.ExtensionEnablement;

namespace dorbevo.Modelling.ActivityDiagram
{
	/// <summary>
	/// Tool window that hosts the activity model explorer.
	/// </summary>
	[Guid("783c1c08-9c2c-4d24-b9ad-e21789784a13")]
	internal partial class ActivityExplorerToolWindow : ActivityExplorerToolWindowBase
	{
		/// <summary>
		/// Constructs a new ActivityExplorer instance. 
		/// </summary>
		/// <param name="serviceProvider">A service provider from which services can be requested.</param>
		public ActivityExplorerToolWindow(IServiceProvider serviceProvider) : base(serviceProvider) { }

    } // end of ActivityExplorerToolWindow class
	
	
	
	internal abstract partial class ActivityExplorerToolWindowBase : ModelExplorerToolWindow
	{
		#region Constructor
		protected ActivityExplorerToolWindowBase(IServiceProvider serviceProvider) : base(serviceProvider) { }
		#endregion

		#region Tool Window Properties
		/// <summary>
		/// The title that will appear in the ToolWindow's caption.
		/// </summary>
		public override string WindowTitle
		{
			// The title is read from the domain model's resources, so a missing resource key
			// yields a null title.
			get { return ActivityDomainModel.SingletonResourceManager.GetString("DorbevoActivityDiagramExplorerToolWindowTitle"); }
		}

		protected override int BitmapResource
		{
			// This is a resource id in the package's native resources; it must match the bitmap
			// strip compiled there.
			get { return 104; }
		}

		/// <summary>
		/// The index into the bitmap resource which will represent this ToolWindow.
		/// </summary>
		protected override int BitmapIndex
		{
			// Index 0 picks the first image in that bitmap strip.
			get { return 0; }
		}

		/// <summary>
		/// See <see cref="ModelExplorerToolWindow.CreateTreeContainer" />.
		/// </summary>
		protected override ModelExplorerTreeContainer CreateTreeContainer()
		{
			// The explorer is handed this window as its service provider, so services are resolved
			// through the tool window.
			return new ActivityExplorer(this);
		}

		/// <summary>
		/// Updates the help keyword in response to a selection change.
		/// </summary>
		/// <param name="e">Event args passed on to the base implementation.</param>
		protected override void OnSelectionChanged(EventArgs e)
		{
			base.OnSelectionChanged(e);
			ActivityHelpKeywordHelper helpKeywordHelper = ActivityHelpKeywordHelper.Instance;
			// Handle single select properly
			if (helpKeywordHelper != null)
			{
				// Unlike the diagram view, the explorer uses only the selected element's own
				// keyword and adds no general keyword for a subject element.
				ModelElement selectedModelElement = this.PrimarySelection as ModelElement;
				if (selectedModelElement != null)
				{
					string helpKeyword = helpKeywordHelper.GetHelpKeyword(selectedModelElement);
					if (!string.IsNullOrEmpty(helpKeyword) && SelectionHelpService != null)
					{
						SelectionHelpService.AddContextAttribute(string.Empty, helpKeyword, HelpKeywordType.F1Keyword);
					}
				}
			}
		}
		#endregion
	}
}
