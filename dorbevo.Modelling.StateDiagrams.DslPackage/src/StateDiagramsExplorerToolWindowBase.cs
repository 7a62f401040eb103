using System;
using System.ComponentModel.Design;
using System.Resources;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Shell;


namespace dorbevo.Modelling.StateDiagrams.DslPackage
{
	/// <summary>
	/// Tool window that contains the model explorer.
	/// </summary>
	abstract class StateDiagramsExplorerToolWindowBase : ModelExplorerToolWindow
	{
		#region Constructors
		/// <summary>
		/// Creates an instance
		/// </summary>
		/// <param name="serviceProvider">Service provider</param>
		protected StateDiagramsExplorerToolWindowBase(IServiceProvider serviceProvider) : base(serviceProvider)
		{
		}
		#endregion

		#region Overrides
		/// <summary>
		/// Get the title for this tool window.
		/// </summary>
		public override string WindowTitle
		{
			get
			{
				// The title comes from the domain model's resources, so it follows the UI culture
				// of the resource manager.
				ResourceManager resourceManager = StateDiagramsDomainModel.SingletonResourceManager;
				string title = resourceManager.GetString("StateDiagramsExplorerWindowTitle");
				return title;
			}
		}

		/// <summary>
		/// Get the bitmap resource ID for the tool window.
		/// </summary>
		protected override int BitmapResource
		{
			get
			{
				// Resource ID of the bitmap strip used for the window icon; BitmapIndex picks the
				// image within it.
				return 104;
			}
		}

		/// <summary>
		/// Get the bitmap index within the tool window's bitmap resource.
		/// </summary>
		protected override int BitmapIndex
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// Create the tree container.
		/// </summary>
		protected override ModelExplorerTreeContainer CreateTreeContainer()
		{
			return new StateDiagramsExplorer(this);
		}

		/// <summary>
		/// Respond to the selection changing within the Model Explorer.
		/// </summary>
		/// <param name="e">EventArgs.Empty</param>
		protected override void OnSelectionChanged(EventArgs e)
		{
			base.OnSelectionChanged(e);
			StateDiagramsHelpKeywordHelperBase keywordHelper = StateDiagramsHelpKeywordHelper.Instance;
			if (keywordHelper != null)
			{
				// Only model elements give a help keyword; other selections leave the help context
				// untouched.
				ModelElement primarySelection = PrimarySelection as ModelElement;
				if (primarySelection != null)
				{
					string keyword = keywordHelper.GetHelpKeyword(primarySelection);
					// Unlike the diagram view, no presented element is looked up, since the
					// explorer selects model elements directly.
					if (!string.IsNullOrEmpty(keyword) && SelectionHelpService != null)
					{
						SelectionHelpService.AddContextAttribute(string.Empty, keyword, HelpKeywordType.F1Keyword);
					}
				}
			}
		}
		#endregion
	}
}
