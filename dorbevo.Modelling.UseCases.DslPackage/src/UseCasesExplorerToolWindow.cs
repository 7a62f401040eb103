using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Reflection.Emit;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Shell;

namespace dorbevo.Modelling.UseCases
{
	/// <summary>
	/// UseCasesExplorer class.
	/// </summary>
	internal class UseCasesExplorer : UseCasesExplorerBase
	{
		#region Constructors
		public UseCasesExplorer(IServiceProvider serviceProvider)
			:
			base(serviceProvider)
		{ }
		#endregion
	}

	/// <summary>
	/// UseCasesExplorerBase class.
	/// </summary>
	internal abstract class UseCasesExplorerBase : ModelExplorerTreeContainer
	{
		#region Constructors
		protected UseCasesExplorerBase(IServiceProvider serviceProvider)
			:
			base(serviceProvider)
		{ }
		#endregion

		/// <summary>
		/// The explorer tree is built by this visitor over the elements found below.
		/// </summary>
		protected override IElementVisitor CreateElementVisitor()
		{
			return new ExplorerElementVisitor(this);
		}

		/// <summary>
		/// Gets a value indicating the command ID of the context menu that will be opened in this explorer.
		/// </summary>
		protected override CommandID ContextMenuCommandId
		{
			get { return Constants.UseCasesExplorerMenu; }
		}

		/// <summary>
		/// Gets the DomainClassId of the root element in this model.
		/// </summary>
		protected override Guid RootElementDomainClassId
		{
			get
			{
				return UseCaseModel.DomainClassId;
			}
		}

		/// <summary>
		/// Searches the store for elements of the root domain class.
		/// </summary>
		/// <param name="store">Store.</param>
		/// <returns>A list containing the root elements.</returns>
		protected override IList FindRootElements(Store store)
		{
			// Every element of the root domain class in the store is returned, so a store holding
			// several models lists all of them as roots.
			return store.ElementDirectory.FindElements(this.RootElementDomainClassId);
		}
	}

	/// <summary>
	/// This GUID is the tool window's identity; the package registers the window by this type, so
	/// changing it changes the registered window.
	/// </summary>
	[Guid("7e72c6b6-0aae-4720-910d-18e706aa3c85")]
	internal class UseCasesExplorerToolWindow : UseCasesExplorerToolWindowBase
	{
		public UseCasesExplorerToolWindow(IServiceProvider serviceProvider)
			:
			base(serviceProvider)
		{
		}
	}

	internal abstract class UseCasesExplorerToolWindowBase : ModelExplorerToolWindow
	{
		#region Constructors

		/// <summary>
		/// UseCases explorer tool window constructor.
		/// </summary>
		/// <param name="serviceProvider">Service provider.</param>
		protected UseCasesExplorerToolWindowBase(IServiceProvider serviceProvider)
			:
			base(serviceProvider)
		{
		}

		#endregion

		/// <summary>
		/// Gets the title string of the tool window.
		/// </summary>
		public override string WindowTitle
		{
			get
			{
				return UseCasesDomainModel.SingletonResourceManager.GetString("ExplorerToolWindowTitle");
			}
		}

		protected override int BitmapResource
		{
			get
			{
				// This id must match a bitmap resource in the package's resources, and BitmapIndex
				// picks the first image in that strip.
				return 104; // The resource ID for the icon bitmap for the window frame
			}
		}

		protected override int BitmapIndex
		{
			get
			{
				return 0;
			}
		}

		protected override ModelExplorerTreeContainer CreateTreeContainer()
		{
			// The tool window is itself the service provider for the tree container.
			return new UseCasesExplorer(this);
		}

		protected override void OnSelectionChanged(EventArgs e)
		{
			base.OnSelectionChanged(e);
			UseCasesHelpKeywordHelper helper = UseCasesHelpKeywordHelper.Instance;
			if (helper != null)
			{
				// Unlike the diagram view, the explorer selection holds model elements, so there
				// is no shape-versus-element precedence here.
				ModelElement modelElement = this.PrimarySelection as ModelElement;
				if (modelElement != null)
				{
					string keywordF1 = helper.GetHelpKeyword(modelElement);
					if (!String.IsNullOrEmpty(keywordF1) && (this.SelectionHelpService != null))
					{
						this.SelectionHelpService.AddContextAttribute(String.Empty, keywordF1, HelpKeywordType.F1Keyword);
					}
				}
			}
		}
	}
}
