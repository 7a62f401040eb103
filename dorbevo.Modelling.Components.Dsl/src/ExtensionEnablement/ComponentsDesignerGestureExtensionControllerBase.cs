using System.ComponentModel.Design;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling.Diagrams.ExtensionEnablement;
namespace dorbevo.Modelling.Components.ExtensionEnablement
{
	/// <summary>
	/// Controls Visual Studio menu commands that this extension package provides.
	/// </summary>
	internal abstract class ComponentsDesignerGestureExtensionControllerBase : GestureExtensionController
	{
		/// <summary>
		/// Matches the ComponentsDesignerExtensionFilter metadata key that the designer's export attributes publish.
		/// </summary>
		protected override string MetadataFilter
		{
			// This value must equal the metadata key that add-ins carry through
			// ComponentsDesignerGestureExtensionAttribute; any other value matches no add-in.
			[DebuggerStepThrough]
			get { return ComponentsDesignerExtensionFilter.MefMetadataFilter; }
		}
	}
}
