using System.Diagnostics;
using Microsoft.VisualStudio.Modeling.Diagrams.ExtensionEnablement;
namespace dorbevo.Modelling.ActivityDiagram.ExtensionEnablement
{
	/// <summary>
	/// Base class of the gesture extension controller of the activity designer.
	/// </summary>
	/// <remarks>
	/// The <see cref="dorbevo.Modelling.ActivityDiagram.ExtensionEnablement.ActivityGestureExtensionController"/> class inherits from this class.
	/// </remarks>    
	internal abstract class ActivityGestureExtensionControllerBase : GestureExtensionController
	{
		/// <summary>
		/// Gets the metadata filter string.
		/// </summary>
		/// <value>The metadata filter string.</value>
		protected override string MetadataFilter
		{
			[DebuggerStepThrough]
			get
			{
				// Gesture extensions are matched on the metadata key that
				// ActivityGestureExtensionAttribute publishes.
				return ActivityExtensionFilter.MefMetadataFilter;
			}
		}
	}
}
