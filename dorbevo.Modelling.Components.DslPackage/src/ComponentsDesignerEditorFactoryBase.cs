/*
 * Creates the two halves of an opened designer document. CreateDocData builds the document data,
 * tagged with the concrete factory's GUID. CreateDocView wraps that data in a diagram view that
 * shares this factory's service provider.
 */
using System;using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Shell;

namespace dorbevo.Modelling.Components.DslPackage
{
	/// <summary>
	/// ComponentsDesignerEditorFactoryBase implements IVsEditorFactory interface
	/// </summary>
	abstract class ComponentsDesignerEditorFactoryBase : ModelingEditorFactory
	{
		protected ComponentsDesignerEditorFactoryBase(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}

		protected override ModelingDocView CreateDocView(ModelingDocData docData, string physicalView, out string editorCaption)
		{
            // An out parameter must be assigned before returning, so the caption is left empty.
            editorCaption=string.Empty;
			return new ComponentsDesignerDocView(docData, this.ServiceProvider);
		}
		public override ModelingDocData CreateDocData(string fileName, Microsoft.VisualStudio.Shell.Interop.IVsHierarchy hierarchy, uint itemId)
		{
			return new ComponentsDesignerDocData(this.ServiceProvider, typeof(ComponentsDesignerEditorFactory).GUID);
		}
	}
}
