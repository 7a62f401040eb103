using System;
using System.ComponentModel.Design;
using Microsoft.Win32;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Modeling.Validation;
using Microsoft.VisualStudio.Shell.Interop;

namespace dratenix.DslPackage
{
	/// <summary>
	/// Single-diagram view whose diagram is the first dratenixDiagram in the doc data's diagram
	/// partition.
	/// </summary>
	internal abstract class dratenixDocViewBase : SingleDiagramDocView
	{
		protected dratenixDocViewBase(ModelingDocData docData, IServiceProvider serviceProvider)
			: base(docData, serviceProvider)
		{
		}

		protected override bool LoadView()
		{
			// The base load runs first so the root element is available; returning false when it
			// is missing makes the view report a failed load.
			base.LoadView();
			if (this.DocData.RootElement == null)
			{
				return false;
			}
            // The cast result is not null-checked, so DocData must always derive from
            // dratenixDocDataBase or this line throws.
            dratenixDocDataBase tanDocData = this.DocData as dratenixDocDataBase;
            if (tanDocData.GetDiagramPartition() != null)
			{
                // Only the first diagram found is shown; any further dratenixDiagram elements in the
                // partition are ignored.
                var diagram = tanDocData.GetDiagramPartition().ElementDirectory.FindElements<dratenix.Dsl.dratenixDiagram>();
				if (diagram.Count > 0)
				{
					this.Diagram = diagram[0];
					return true;
				}
				// A diagram partition with no dratenixDiagram in it counts as a failed load rather
				// than an empty view.
				return false;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Returns the default name of design-specific tab for the toolbox
		/// </summary>
		protected override string DefaultToolboxTabName
		{
			get
			{
				return dratenix.Dsl.dratenixToolboxHelperBase.DefaultToolboxTabName;
			}
		}

		/// <summary>
		/// Returns the number of custom items created for the default diagram toolbox tab of the designer.
		/// </summary>
		protected override int DefaultToolboxTabToolboxItemsCount
		{
			get
			{
				return dratenix.Dsl.dratenixToolboxHelperBase.DefaultToolboxTabToolboxItemsCount;
			}
		}
		/// <summary>
		/// Return the context menu identifier
		/// </summary>
		protected override CommandID ContextMenuId
		{
			get
			{
				return Constants.dratenixDiagramMenu;
			}
		}

		/// <summary>
		/// Pushes help keywords for the primary selection so F1 resolves to the selected element.
		/// </summary>
		protected override void OnSelectionChanged(EventArgs e)
		{
			base.OnSelectionChanged(e);
			// With no help keyword helper instance, no keywords are added and the selection change
			// has no other effect.
			if (dratenix.Dsl.dratenixHelpKeywordHelper.Instance != null)
			{
				ModelElement modelElement = base.PrimarySelection as ModelElement;
				if (modelElement != null)
				{
					string text = dratenix.Dsl.dratenixHelpKeywordHelper.Instance.GetHelpKeyword(modelElement);
					PresentationElement presentationElement = base.PrimarySelection as PresentationElement;
					// When the selection is a shape, the keyword of its underlying model element
					// is also looked up.
					if (presentationElement != null)
					{
						modelElement = presentationElement.ModelElement;
						if (modelElement != null)
						{
							string helpKeyword = dratenix.Dsl.dratenixHelpKeywordHelper.Instance.GetHelpKeyword(modelElement);
							// The shape's own keyword wins as the F1 keyword; the model element's
							// keyword becomes the F1 keyword only if the shape has none, and
							// otherwise is added as a general keyword.
							if (string.IsNullOrEmpty(text))
							{
								text = helpKeyword;
							}
							else if (!string.IsNullOrEmpty(helpKeyword) && base.SelectionHelpService != null)
							{
								base.SelectionHelpService.AddContextAttribute(string.Empty, helpKeyword, HelpKeywordType.GeneralKeyword);
							}
						}
					}
					if (!string.IsNullOrEmpty(text) && base.SelectionHelpService != null)
					{
						base.SelectionHelpService.AddContextAttribute(string.Empty, text, HelpKeywordType.F1Keyword);
					}
				}
			}
		}
	}

	/// <summary>
	/// dratenixDocView
	/// </summary>
	internal class dratenixDocView : dratenixDocViewBase
	{
		public dratenixDocView(ModelingDocData docData, IServiceProvider serviceProvider)
			: base(docData, serviceProvider)
		{
		}
	}
}
