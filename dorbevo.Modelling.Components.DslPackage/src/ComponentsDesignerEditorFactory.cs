/*
 * Concrete editor factory for the designer; its class GUID identifies the editor, and all creation
 * behaviour comes from the base class.
 */
using System;using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Shell;

namespace dorbevo.Modelling.Components.DslPackage
{
	/// <summary>
	/// This class implements IVsEditorFactoryPrivate interface.
	/// </summary>
	[Guid("863db70f-45c4-461c-88bc-14578253ba26")]
	class ComponentsDesignerEditorFactory : ComponentsDesignerEditorFactoryBase
	{
		/// <summary>
		/// Forwards the service provider to the base factory.
		/// </summary>
		public ComponentsDesignerEditorFactory(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}
	}
}
