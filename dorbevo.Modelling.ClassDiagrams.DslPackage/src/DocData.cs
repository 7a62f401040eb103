using System;
using System.ComponentModel.Design;
using System.Security.Permissions;
using System.Security.Policy;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Diagrams.ExtensionEnablement;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Modeling.Shell.ExtensionEnablement;
using dorbevo.Modelling.ClassDiagrams;

namespace dorbevo.Modelling.ClassDiagrams.DslPackage
{
	/// <summary>
	/// Doc data for doc view
	/// </summary>
	internal class ClassDiagramsDocData : ClassDiagramsDocDataBase
	{
		#region Constructor
		/// <summary>
		/// DocData constructor
		/// </summary>
		/// <param name="serviceProvider">service provider</param>
		/// <param name="editorFactoryId">editor factory id</param>
		public ClassDiagramsDocData(IServiceProvider serviceProvider, Guid editorFactoryId)
			: base(serviceProvider, editorFactoryId)
		{
		}
		#endregion
	}
	/// <summary>
	/// Base view for a diagram document that shows one diagram. The shell calls LoadView, selection
	/// and toolbox members. LoadView succeeds only when a diagram element exists in the diagram
	/// partition.
	/// </summary>
	internal abstract class ClassDiagramsDocViewBase : SingleDiagramDocView
	{
		#region Constructor
		/// <summary>
		/// DocView constructor
		/// </summary>
		/// <param name="docData">Document data</param>
		/// <param name="serviceProvider">Service Provider</param>
		protected ClassDiagramsDocViewBase(ModelingDocData docData, IServiceProvider serviceProvider)
			: base(docData, serviceProvider)
		{
		}
		#endregion
		#region LoadView
		/// <summary>
		/// Loads a Model view.
		/// </summary>
		/// <returns>Operation result</returns>
		protected override bool LoadView()
		{
			// The base load runs first so that DocData and its root element are ready before they
			// are checked below.
			base.LoadView();
			// A document with no root element gets no diagram, and the view reports failure.
			if (DocData.RootElement == null)
			{
				return false;
			}
			// Checking if diagramPartition is not disposed before load Document view
			var modelingDocData = DocData as ClassDiagramsDocDataBase;
			// The partition can be null, for example after the doc data has been disposed, so it
			// is checked before searching for diagrams.
			Microsoft.VisualStudio.Modeling.Partition diagramPartition = modelingDocData.GetDiagramPartition();
			if(diagramPartition != null)
			{
				// The partition is fetched again here rather than reusing diagramPartition. Both
				// calls must return the same partition for the null check above to hold.
				var diagrams = modelingDocData.GetDiagramPartition().ElementDirectory.FindElements<ClassDiagramsDiagram>();
				if(diagrams.Count > 0)
				{
					// Only the first diagram is shown. If a file holds more than one, the rest are
					// ignored, and their order depends on the element directory.
					this.Diagram = diagrams[0];
					return true;
				}
				else
				{
					// An empty partition means there is nothing to draw, so the load fails rather
					// than opening a blank view.
					return false;
				}
			}
			else
			{
				return false;
			}

		}
		#endregion
		#region Toolbox support
		/// <summary>
		/// Gets the default tab name in the toolbox for the diagram document window.
		/// </summary>
		protected override string DefaultToolboxTabName
		{
			get
			{
				return ClassDiagramsToolboxHelperBase.DefaultToolboxTabName;
			}
		}
		/// <summary>
		/// Gets the default toolbox items count for the designer's tab in the toolbox for the diagram document window.
		/// </summary>
		protected override int DefaultToolboxTabToolboxItemsCount
		{
			get
			{
				return ClassDiagramsToolboxHelperBase.DefaultToolboxTabToolboxItemsCount;
			}
		}
		#endregion
		#region Menu
		/// <summary>
		/// Gets the Context MenuId from constants.
		/// </summary>
		protected override CommandID ContextMenuId
		{
			get
			{
				return Constants.ClassDiagramsDiagramMenu;
			}
		}
		#endregion
		#region Selection changed
		/// <summary>
		/// Called when the selection is changed. Calling base class logic is required.
		/// </summary>
		/// <param name="e">EventArgs.</param>
		protected override void OnSelectionChanged(EventArgs e)
		{
			// The base logic must run first so that PrimarySelection reflects the new selection
			// before help keywords are computed.
			base.OnSelectionChanged(e);
			// When no keyword helper instance exists, no help context is added for any selection.
			if (ClassDiagramsHelpKeywordHelper.Instance != null)
			{
				ModelElement primarySelection = PrimarySelection as ModelElement;
				if (primarySelection != null)
				{
					string keyword = ClassDiagramsHelpKeywordHelper.Instance.GetHelpKeyword(primarySelection);
					PresentationElement presentationElement = PrimarySelection as PresentationElement;
					if (presentationElement != null)
					{
						// A shape and the model element it shows can each have a keyword. The
						// shape's keyword wins for F1, and the subject's keyword falls back to it
						// when the shape has none.
						ModelElement subject = presentationElement.ModelElement;
						if (subject != null)
						{
							string subjectKeyword = ClassDiagramsHelpKeywordHelper.Instance.GetHelpKeyword(subject);
							if (string.IsNullOrEmpty(keyword))
							{
								keyword = subjectKeyword;
							}
							else if (!string.IsNullOrEmpty(subjectKeyword) && SelectionHelpService != null)
							{
								// When both have keywords, the subject's keyword is still offered,
								// but as a general keyword, not an F1 keyword.
								SelectionHelpService.AddContextAttribute(string.Empty, subjectKeyword, HelpKeywordType.GeneralKeyword);
							}
						}
					}
					// An empty keyword or a missing help service adds nothing, so F1 then has no
					// context from this view.
					if (!string.IsNullOrEmpty(keyword) && SelectionHelpService != null)
					{
							SelectionHelpService.AddContextAttribute(string.Empty, keyword, HelpKeywordType.F1Keyword);
					}
				}
			}
		}
		#endregion
	}
	/// <summary>
	/// Model view for doc view
	/// </summary>
	internal class ClassDiagramsDocView : ClassDiagramsDocViewBase
	{
		#region Constructor
		/// <summary>
		/// DocView constructor
		/// </summary>
		/// <param name="docData">Document data</param>
		/// <param name="serviceProvider">Service Provider</param>
		public ClassDiagramsDocView(Microsoft.VisualStudio.Modeling.Shell.ModelingDocData docData, IServiceProvider serviceProvider)
			: base(docData, serviceProvider)
		{
		}
		#endregion
	}
}
