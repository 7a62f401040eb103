using System;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;
using System.ComponentModel.Design;

namespace dorbevo.Modelling.ActivityDiagram
{
	/// <summary>
	/// SingleDiagramDocView subclass. This class is partial and may be extended to customize its behavior.
	/// </summary>
	internal abstract partial class ActivityDocViewBase : SingleDiagramDocView
	{
		/// <summary>
		/// Constructs a new ActivityDocView instance.
		/// </summary>
		/// <param name="docData">The data object that this view points to.</param>
		/// <param name="serviceProvider">The service provider for this object.</param>
		protected ActivityDocViewBase(ModelingDocData docData, IServiceProvider serviceProvider)
			: base(docData, serviceProvider)
		{
		}

		/// <summary>
		/// Loads the view and shows the first activity diagram found in the diagram partition.
		/// </summary>
		protected override bool LoadView()
		{
			// The base call must run first, because it loads the model into the store; RootElement
			// and the diagram partition are only read after it.
			base.LoadView();
			if (this.DocData.RootElement == null)
			{
				// Return unsuccesfull because the ModelRoot could not be created by the view.
				return false;
			}
			ActivityDocDataBase docData = this.DocData as ActivityDocDataBase;
			// A null diagram partition means no diagram data was loaded, so the view reports
			// failure instead of showing an empty designer.
			if (docData.GetDiagramPartition() == null)
			{
				return false;
			}
			// Only the first ActivityDiagram found is shown. Any further diagrams in the partition
			// are ignored by this single-diagram view.
			ReadOnlyCollection<ActivityDiagram> diagrams = docData.GetDiagramPartition().ElementDirectory.FindElements<ActivityDiagram>();
			if (diagrams.Count > 0)
			{
				this.Diagram = diagrams[0];
				return true;
			}
			// An empty partition also fails the load, so a file with a model but no diagram does
			// not open in this view.
			return false;
		}

        /// <summary>
        /// Gets the tab name to be used for creating the default toolbox tab.
        /// </summary>
        protected override string DefaultToolboxTabName
        {
            get { return ActivityToolboxHelper.DefaultToolboxTabName; }
        }

        /// <summary>
        /// Gets the Toolbox item count for the Activity Diagram Tab
        /// </summary>
        protected override int DefaultToolboxTabToolboxItemsCount
        {
            get { return ActivityToolboxHelper.DefaultToolboxTabToolboxItemsCount; }
        }

		/// <summary>
		/// Gets the identifier of the diagram's context menu.
		/// </summary>
		protected override CommandID ContextMenuId
		{
			get { return Constants.ActivityDiagramMenu; }
		}

		/// <summary>
		/// Called by the shell when the selection changes. Updates the help keywords
		/// for the new selection.
		/// </summary>
		/// <param name="e">Event args passed on to the base implementation.</param>
		protected override void OnSelectionChanged(EventArgs e)
		{
			base.OnSelectionChanged(e);
			ActivityHelpKeywordHelper helpKeywordHelper = ActivityHelpKeywordHelper.Instance;
			// Handle single select properly
			if (helpKeywordHelper != null)
			{
				// For a shape on the diagram, the selection is both a PresentationElement and a
				// ModelElement, so both casts succeed on the same object.
				ModelElement selectedModelElement = this.PrimarySelection as ModelElement;
				if (selectedModelElement != null)
				{
					string helpKeyword = helpKeywordHelper.GetHelpKeyword(selectedModelElement);
					PresentationElement selectedPresentationElement = this.PrimarySelection as PresentationElement;
					if (selectedPresentationElement != null)
					{
						ModelElement subjectModelElement = selectedPresentationElement.ModelElement;
						if (subjectModelElement != null)
						{
							string subjectHelpKeyword = helpKeywordHelper.GetHelpKeyword(subjectModelElement);
							// The shape's own keyword wins as F1. The keyword of the element it
							// shows is used as F1 only when the shape has none; otherwise it is
							// added as a general keyword.
							if (string.IsNullOrEmpty(helpKeyword))
							{
								helpKeyword = subjectHelpKeyword;
							}
							else if (!string.IsNullOrEmpty(subjectHelpKeyword) && SelectionHelpService != null)
							{
								SelectionHelpService.AddContextAttribute(string.Empty, subjectHelpKeyword, HelpKeywordType.GeneralKeyword);
							}
						}
					}
					// With no keyword from either the shape or its subject, no F1 attribute is
					// added for the selection.
					if (!string.IsNullOrEmpty(helpKeyword) && SelectionHelpService != null)
					{
						SelectionHelpService.AddContextAttribute(string.Empty, helpKeyword, HelpKeywordType.F1Keyword);
					}
				}
			}
		}
	}

	/// <summary>
	/// Document view of the activity diagram editor.
	/// </summary>
	internal class ActivityDocView : ActivityDocViewBase
	{
		/// <summary>
		/// Constructs a new ActivityDocView instance.
		/// </summary>
		/// <param name="docData">The data object that this view points to.</param>
		/// <param name="serviceProvider">The service provider for this object.</param>
		public ActivityDocView(ModelingDocData docData, IServiceProvider serviceProvider)
			: base(docData, serviceProvider)
		{
		}
	}
}
