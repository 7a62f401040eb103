using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Windows.Forms.Design;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;

namespace dorbevo.Modelling.UseCases
{
	/// <summary>
	/// UseCasesDocView class.
	/// </summary>
	internal abstract class UseCasesDocViewBase : SingleDiagramDocView
	{
		#region Constructors
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="docData">ModelingDocData instance representing the DocData to
		///		create the new view from.</param>
		/// <param name="serviceProvider">Service provider.</param>
		protected UseCasesDocViewBase(ModelingDocData docData, IServiceProvider serviceProvider)
			:
			base(docData, serviceProvider)
		{
		}
		#endregion

		#region Operations
		/// <summary>
		/// Selects the first diagram of the document.
		/// </summary>
		/// <returns>False if no diagram is loaded.</returns>
		protected override bool LoadView()
		{
			base.LoadView();

			// The assert stops debug builds on a missing root element, and the check below still
			// returns false in release builds.
			Debug.Assert(this.DocData.RootElement != null);
			if (this.DocData.RootElement == null)
			{
				return false;
			}

			// The cast with "as" gives null if the doc data is of another type, and the next line
			// would then throw.
			UseCasesDocDataBase theDocData = this.DocData as UseCasesDocDataBase;

			// GetDiagramPartition is checked before use, so a document without a diagram partition
			// shows no view rather than failing.
			if (theDocData.GetDiagramPartition() == null)
			{
				// Get out
				return false;
			}
			ReadOnlyCollection<UseCaseDiagram> theDiagramElements
					= theDocData.GetDiagramPartition().ElementDirectory.FindElements<UseCaseDiagram>();

			if (theDiagramElements.Count > 0)
			{
				// Only the first diagram is shown, even if the partition holds several; the rest
				// stay unshown in this view.
				this.Diagram = theDiagramElements[0];
			}
			else
			{
				return false;
			}

			return true;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Indicates the tab name of the DefaultToolboxTab custom toolbox tab,
		/// it is an error for this tooblox tab to not exist in the Toolbox if this
		/// property is configured and the diagram part with this view loaded in the Designer.
		/// </summary>
		protected override string DefaultToolboxTabName
		{
			get
			{
				return UseCasesToolboxHelper.DefaultToolboxTabName;
			}
		}

		/// <summary>
		/// Indicates what is the count of items that belongs to the default tab
		/// for this diagram, this will help to detect customizations that the end user
		/// might have added or deleted from the default toolbox. Override this property
		/// to indicate that the default tab set from @DefaultToolboxTabName does not contain
		/// the default tools, but extra items added by the end user in the toolbox.
		/// </summary>
		protected override int DefaultToolboxTabToolboxItemsCount
		{
			get
			{
				return UseCasesToolboxHelper.DefaultToolboxTabToolboxItemsCount;
			}
		}

		/// <summary>
		/// Get the CommandID for the context menu to be displayed on this DocView.
		/// </summary>
		protected override CommandID ContextMenuId
		{
			get
			{
				return Constants.UseCasesDiagramMenu;
			}
		}
		#endregion

		#region Overrides

		protected override void OnSelectionChanged(EventArgs e)
		{
			base.OnSelectionChanged(e);

			// call HelpKeyword helper methods to give precedence to diagram elements rather
			//   than model elements
			UseCasesHelpKeywordHelper helper = UseCasesHelpKeywordHelper.Instance;
			if (helper != null)
			{
				// When a shape is selected, PrimarySelection is that shape, so its own keyword
				// comes first and the model element it shows is looked up next.
				object currentComponent = this.PrimarySelection;
				ModelElement modelElement = currentComponent as ModelElement;

				string keywordF1 = null;
				if (modelElement != null)
				{
					keywordF1 = helper.GetHelpKeyword(modelElement);
					PresentationElement presentationElement = base.PrimarySelection as PresentationElement;
					if (presentationElement != null)
					{
						modelElement = presentationElement.ModelElement;
						if (modelElement != null)
						{
							string presentationKeyword = UseCasesHelpKeywordHelper.Instance.GetHelpKeyword(modelElement);
							// If the shape has no keyword, the model element's keyword becomes the
							// F1 keyword.
							if (String.IsNullOrEmpty(keywordF1))
							{
								keywordF1 = presentationKeyword;
							}
							else if ((!String.IsNullOrEmpty(presentationKeyword)) && (this.SelectionHelpService != null))
							{
								this.SelectionHelpService.AddContextAttribute(String.Empty, presentationKeyword, HelpKeywordType.GeneralKeyword);
							}
						}
					}
				}

				// Nothing is added for an empty keyword or when the help service is absent.
				if ((!String.IsNullOrEmpty(keywordF1)) && (this.SelectionHelpService != null))
				{
					this.SelectionHelpService.AddContextAttribute(String.Empty, keywordF1, HelpKeywordType.F1Keyword);
				}
			}
		}

		#endregion
	}

	/// <summary>
	/// UseCasesDocView class.
	/// </summary>
	internal class UseCasesDocView : UseCasesDocViewBase
	{
		#region Constructors

		public UseCasesDocView(ModelingDocData docData, IServiceProvider serviceProvider)
			:
			base(docData, serviceProvider)
		{
		}
		#endregion
	}
}
