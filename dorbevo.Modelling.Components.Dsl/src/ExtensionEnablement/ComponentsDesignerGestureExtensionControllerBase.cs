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
		/// Matches against values in [dorbevo.Modelling.Components.ComponentsDesigner] element in extension metadata file.
		/// </summary>
		protected override string MetadataFilter
		{
			// This value must equal the element name that add-ins use in their extension metadata.
			// Renaming it stops existing add-ins from being matched.
			[DebuggerStepThrough]
			get { return "dorbevo.Modelling.Components.ComponentsDesigner"; }
		}
	}
}
