using System;
using System.ComponentModel.Design;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Shell;

namespace dorbevo.Modelling.Components.DslPackage
{
	/// <summary>
	/// Provides a view on top of some document data.
	/// </summary>
	abstract class ComponentsDesignerDocViewBase : SingleDiagramDocView
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ComponentsDesignerDocView"/> class.
		/// </summary>
		/// <param name="docData">The document data for this DocView.</param>
		/// <param name="serviceProvider">Service provider.</param>
		protected ComponentsDesignerDocViewBase(ModelingDocData docData, IServiceProvider serviceProvider)
			: base(docData, serviceProvider)
		{
		}

		/// <summary>
		/// Initializes the state of the window pane
		/// </summary>
		/// <returns>true if window is initialized; false otherwise</returns>
		protected override bool LoadView()
		{
			// The base result is discarded; success depends only on whether a ComponentDiagram is
			// found below.
			base.LoadView();
			// First detect if we already contain a diagram
			bool success = false;
			// With no root element there is nothing to show, so the view reports failure instead
			// of showing an empty diagram.
			ModelElement rootElement = this.DocData.RootElement;
			if (rootElement != null)
			{
				ComponentsDesignerDocDataBase docData = this.DocData as ComponentsDesignerDocDataBase;
				if (docData != null)
				{
					// A document without a diagram partition also leaves success false.
					var partition = docData.GetDiagramPartition();
					if (partition != null)
					{
						// This fetches the partition a second time rather than reusing the
						// variable above; both calls go to the same doc data.
						System.Collections.ObjectModel.ReadOnlyCollection<ComponentDiagram> diagramCollection = docData.GetDiagramPartition().ElementDirectory.FindElements<ComponentDiagram>();
						int count = diagramCollection.Count;
						if (count > 0)
						{
							// Only the first diagram found is shown; any other diagrams in the
							// partition are ignored by this single-diagram view.
							this.Diagram = diagramCollection[0];
							success = true;
						}
					}
				}
			}
			// Returning false tells the shell the window did not initialize, for example when the
			// file holds no diagram.
			return success;
			
		}
		#region ToolboxSupport
		/// <summary>
		/// Gets the default name for the first toolbox tab.
		/// </summary>
		protected override string DefaultToolboxTabName
		{
			get
			{
				// Both toolbox values come from the helper so the view and the package agree on
				// the same tab.
				return ComponentsDesignerToolboxHelper.DefaultToolboxTabName;
			}
		}

		/// <summary>
		/// Gets the default count of owner drawn toolbox items in the first toolbox tab.
		/// </summary>
		protected override int DefaultToolboxTabToolboxItemsCount
		{
			get
			{
				return ComponentsDesignerToolboxHelper.DefaultToolboxTabToolboxItemsCount;
			}
		}

		#endregion ToolboxSupport

		#region Context menu
		/// <summary>
		/// Gets the command ID of the menu to use as the context menu for the diagram.
		/// </summary>
		protected override CommandID ContextMenuId
		{
			// The diagram context menu is the one defined by this package's command table.
			get { return Constants.ComponentsDesignerDiagramMenu; }
		}
		#endregion // Context menu
		
		#region Selection changed
		/// <summary>
		/// Event that occurs when the selection within the diagram changes.
		/// </summary>
		protected override void OnSelectionChanged(EventArgs e)
		{
			// Set the F1 help keyword based on the primary selection, and the dynamic help
			// keyword if the primary selected object is a presentation element.
			base.OnSelectionChanged(e);
			// The helper instance may be null, in which case no help keywords are set at all.
			ComponentsDesignerHelpKeywordHelper keywordHelper = ComponentsDesignerHelpKeywordHelper.Instance;
			if (keywordHelper != null)
			{
				ModelElement modelElement = this.PrimarySelection as ModelElement;
				if (modelElement != null)
				{
					string helpKeyword = keywordHelper.GetHelpKeyword(modelElement);
					// A shape or connector is both a ModelElement and a PresentationElement, so
					// its own keyword is computed first and its underlying model element's keyword
					// is looked up next.
					PresentationElement presentationElement = this.PrimarySelection as PresentationElement;
					if (presentationElement != null)
					{
						modelElement = presentationElement.ModelElement;
						if (modelElement != null)
						{
							// Add model element dynamic help keyword as secondary keyword
							string additionalHelpKeyword = ComponentsDesignerHelpKeywordHelper.Instance.GetHelpKeyword(modelElement);

							// Use it as the primary keyword when we don't have an F1 keyword for the diagram selection.
							if (String.IsNullOrEmpty(helpKeyword))
							{
								// For a shape without its own keyword, the model element's keyword
								// becomes the F1 keyword.
								helpKeyword = additionalHelpKeyword;
							}
							else if (!String.IsNullOrEmpty(additionalHelpKeyword) && this.SelectionHelpService != null)
							{
								// When both keywords exist, the model element's one is added only
								// as a general keyword, so F1 still goes to the shape's keyword.
								this.SelectionHelpService.AddContextAttribute(String.Empty, additionalHelpKeyword, HelpKeywordType.GeneralKeyword);
							}
						}
					}
                
					// An empty keyword is never registered, and nothing happens when no selection
					// help service is available.
					if (!String.IsNullOrEmpty(helpKeyword) && this.SelectionHelpService != null)
					{
						this.SelectionHelpService.AddContextAttribute(String.Empty, helpKeyword, HelpKeywordType.F1Keyword);
					}
				}
			}
		}
		#endregion // Selection changed
	}

	/// <summary>
	/// Provides the diagram view of the designer.
	/// </summary>
	class ComponentsDesignerDocView : ComponentsDesignerDocViewBase
	{
		public ComponentsDesignerDocView(ModelingDocData docData, IServiceProvider serviceProvider)
			: base(docData, serviceProvider)
		{
		}
	}
}
