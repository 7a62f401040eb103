using System;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Shell.Interop;


namespace dorbevo.Modelling.StateDiagrams.DslPackage
{
	/// <summary>
	/// Class that creates the editor factory for StateDiagramsDocData / StateDiagramsDocView.
	/// </summary>
	abstract class StateDiagramsEditorFactoryBase : ModelingEditorFactory
	{
		#region Constructors
		/// <summary>
		/// Creates an instance
		/// </summary>
		/// <param name="serviceProvider">Service provider</param>
		protected StateDiagramsEditorFactoryBase(IServiceProvider serviceProvider) : base(serviceProvider)
		{
		}
		#endregion

		#region Overrides
		/// <summary>
		/// Creates the DocData object.
		/// This method will be called when a new model file is opened by Visual Studio.
		/// </summary>
		/// <param name="fileName">Specifies the model file to open.</param>
		/// <param name="hierarchy">V-Table to an IVsHierarchy interface.</param>
		/// <param name="itemId">Item identifier of the model file.</param> 
		/// <returns></returns>
		public override ModelingDocData CreateDocData(string fileName, IVsHierarchy hierarchy, uint itemId)
		{
			// The file name, hierarchy and item are not used here; the doc data is tied to this
			// editor factory through its GUID so the document reopens with the same editor.
			return new StateDiagramsDocData(ServiceProvider, typeof(StateDiagramsEditorFactory).GUID);
		}

		/// <summary>
		/// Create the DocView.
		/// </summary>
		/// <param name="docData">The document to create the view for.</param>
		/// <param name="physicalView">Physical view to open; normally specified in the Editor element in the VSCT file.</param>
		/// <param name="editorCaption">Description of the new view.</param>
		/// <returns>The new document view.</returns>
		protected override ModelingDocView CreateDocView(ModelingDocData docData, string physicalView, out string editorCaption)
		{
			// An empty caption adds no extra description to the window title.
			editorCaption = string.Empty;
			// Every physical view maps to the same view type, so each request gets a
			// StateDiagramsDocView over the given doc data.
			return new StateDiagramsDocView(docData, ServiceProvider);
		}
		#endregion
	}
}
