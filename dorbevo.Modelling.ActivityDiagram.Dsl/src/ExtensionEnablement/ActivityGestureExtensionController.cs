using Microsoft.VisualStudio.Modeling.Diagrams.ExtensionEnablement;
namespace dorbevo.Modelling.ActivityDiagram.ExtensionEnablement
{
	/// <summary>
	/// Gesture extension controller of the activity designer.
	/// </summary>
	internal class ActivityGestureExtensionController : ActivityGestureExtensionControllerBase
	{		
		/// <summary>
		/// Initializes a new instance of the <see cref="ActivityGestureExtensionController"/> class.
		/// </summary>		
		public ActivityGestureExtensionController()
		{
		}
	}
}
