using System.ComponentModel.Design;
using Microsoft.VisualStudio.Modeling.Diagrams.ExtensionEnablement;
namespace dorbevo.Modelling.Components.ExtensionEnablement
{
	/// <summary>
	/// Controls Visual Studio menu commands that this extension package provides.
	/// </summary>
	internal class ComponentsDesignerGestureExtensionController : ComponentsDesignerGestureExtensionControllerBase
	{
	}
}
