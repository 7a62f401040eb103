using System;
using System.ComponentModel.Design;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Modeling.Diagrams;


namespace dorbevo.Modelling.StateDiagrams.DslPackage
{
	/// <summary>
	/// Base class for the StateDiagramsDocView.
	/// </summary>
	abstract class StateDiagramsDocViewBase : SingleDiagramDocView
	{
		#region Constructors
		/// <summary>
		/// Creates an instance
		/// </summary>
		/// <param name="docData">Doc data associated with the view</param>
		/// <param name="serviceProvider">Service provider</param>
		protected StateDiagramsDocViewBase(ModelingDocData docData, IServiceProvider serviceProvider) : base(docData, serviceProvider)
		{
		}
		#endregion

		#region Overrides
		/// <summary>
		/// Create the diagram view that will display the diagram.
		/// </summary>
		protected override bool LoadView()
		{
			// The base view must load first; if it fails there is no surface to attach a diagram
			// to.
			if (!base.LoadView())
			{
				return false;
			}

			if (DocData.RootElement != null)
			{
				StateDiagramsDocDataBase myDocData = DocData as StateDiagramsDocDataBase;
				if (myDocData != null)
				{
					Partition diagramPartition = myDocData.GetDiagramPartition();
					if (diagramPartition != null)
					{
						// Only the first StateDiagram found is shown; any further diagrams in the
						// partition are ignored.
						var diagrams = myDocData.GetDiagramPartition().ElementDirectory.FindElements<StateDiagram>();
						for (int i = 0, count = diagrams.Count; i < count; ++i)
						{
							Diagram = diagrams[i];
							break;
						}
						// Loading fails when the diagram partition holds no StateDiagram, so an
						// empty partition never opens a view without a diagram.
						return diagrams.Count != 0;
					}
				}
			}
			// Reached when there is no root element, the doc data is not a
			// StateDiagramsDocDataBase, or there is no diagram partition.
			return false;
		}

		/// <summary>
		/// Get the default toolbox tab name to show when the designer first loads.
		/// </summary>
		protected override string DefaultToolboxTabName
		{
			get
			{
				return StateDiagramsToolboxHelperBase.DefaultToolboxTabName;
			}
		}

		/// <summary>
		/// Get the number of items on the default tab of the toolbox.
		/// </summary>
		protected override int DefaultToolboxTabToolboxItemsCount
		{
			get
			{
				return StateDiagramsToolboxHelperBase.DefaultToolboxTabToolboxItemsCount;
			}
		}
		
		/// <summary>
		/// The ID for the context menu to show when right-clicking this control.
		/// </summary>
		protected override CommandID ContextMenuId
		{
			get
			{
				return Constants.StateDiagramsDiagramMenu;
			}
		}
		
		/// <summary>
		/// Respond to the view (not diagram display) selection changing.
		/// </summary>
		/// <param name="e">EventArgs.Empty</param>
		protected override void OnSelectionChanged(EventArgs e)
		{
			base.OnSelectionChanged(e);

			StateDiagramsHelpKeywordHelperBase keywordHelper = StateDiagramsHelpKeywordHelper.Instance;
			if (keywordHelper != null)
			{
				ModelElement primarySelection = PrimarySelection as ModelElement;
				if (primarySelection != null)
				{
					string keyword = keywordHelper.GetHelpKeyword(primarySelection);

					// For a shape, also look at the element it presents
					PresentationElement presentationElement = PrimarySelection as PresentationElement;
					// When the selection is a shape, its own keyword is the F1 keyword and the
					// keyword of the element it presents is added as a general keyword; if the
					// shape has no keyword, the element's keyword becomes the F1 keyword instead.
					if (presentationElement != null)
					{
						ModelElement subject = presentationElement.ModelElement;
						if (subject != null)
						{
							string subjectKeyword = keywordHelper.GetHelpKeyword(subject);
							if (string.IsNullOrEmpty(keyword))
							{
								keyword = subjectKeyword;
							}
							else if (!string.IsNullOrEmpty(subjectKeyword) && SelectionHelpService != null)
							{
								SelectionHelpService.AddContextAttribute(string.Empty, subjectKeyword, HelpKeywordType.GeneralKeyword);
							}
						}
					}
					// An empty keyword is never registered, so F1 falls back to whatever the help
					// service has by default.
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
