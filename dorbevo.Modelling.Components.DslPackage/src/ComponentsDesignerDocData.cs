using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;

namespace dorbevo.Modelling.Components.DslPackage
{
	/// <summary>
	/// Provides the doc data implementation for <see cref="ComponentsDesigner"/>.
	/// </summary>
	class ComponentsDesignerDocData : ComponentsDesignerDocDataBase
	{
		/// <summary>
		/// Passes the editor factory id through unchanged; the factory supplies the GUID of
		/// ComponentsDesignerEditorFactory, so this document opens in that editor.
		/// </summary>
		public ComponentsDesignerDocData(IServiceProvider serviceProvider, Guid editorFactoryId)
			: base(serviceProvider, editorFactoryId)
		{
		}
	}
}
