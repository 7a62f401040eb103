using System;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Modeling.Shell;

namespace dorbevo.Modelling.UseCases
{
	/// <summary>
	/// UseCasesEditorFactory class.
	/// </summary>
	[GuidAttribute("b16e745d-4c18-4b7a-9179-5123ba64cb63")]
	internal class UseCasesEditorFactory : UseCasesEditorFactoryBase
	{
		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="serviceProvider">IServiceProvider instance, it could be
		/// a Package that implements IServiceProvider, or a ServiceProvider instance.
		/// </param>
		public UseCasesEditorFactory(IServiceProvider serviceProvider)
			:
			base(serviceProvider)
		{
		}
		#endregion
	}

	/// <summary>
	/// UseCasesEditorFactoryBase class.
	/// </summary>
	internal abstract class UseCasesEditorFactoryBase : ModelingEditorFactory
	{
		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="serviceProvider">IServiceProvider instance, it could be
		/// a Package that implements IServiceProvider, or a ServiceProvider instance.
		/// </param>
		protected UseCasesEditorFactoryBase(IServiceProvider serviceProvider)
			:
			base(serviceProvider)
		{
		}
		#endregion

		#region Operations

		/// <summary>
		/// Exposes a convenient way to create a UseCasesDocData instance by overriding the base
		/// class provided with the right data for the current domain model.
		/// </summary>
		/// <param name="fileName">Path to the file.</param>
		/// <param name="hierarchy">VsHierarchy.</param>
		/// <param name="itemId">Item id.</param>
		/// <returns>A UseCasesDocData instance.</returns>
		public override ModelingDocData CreateDocData(string fileName, IVsHierarchy hierarchy, uint itemId)
		{
			// The file name, hierarchy and item id are not used; the doc data is keyed only by the
			// service provider and this factory's GUID.
			return new UseCasesDocData(this.ServiceProvider, typeof(UseCasesEditorFactory).GUID);
		}

		/// <summary>
		/// Exposes a convenient way to create a UseCasesDocView instance by overriding the base
		/// class provided with the right data for the current domain model.
		/// </summary>
		/// <param name="docData">ModelingDocData instance.</param>
		/// <param name="physicalView">Physical view.</param>
		/// <param name="editorCaption">Editor caption.</param>
		/// <returns>A UseCasesDocView instance.</returns>
		protected override ModelingDocView CreateDocView(ModelingDocData docData, string physicalView, out string editorCaption)
		{
			// An empty caption leaves the window title to the shell's default for the document.
			editorCaption = string.Empty;

			return new UseCasesDocView(docData, this.ServiceProvider);
		}
		#endregion
	}
}
