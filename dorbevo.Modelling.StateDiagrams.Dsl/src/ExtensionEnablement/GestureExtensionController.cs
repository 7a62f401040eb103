using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams.ExtensionEnablement;

namespace dorbevo.Modelling.StateDiagrams.ExtensionEnablement
{
	/// <summary>
	/// Defines extension controller's common base class.
	/// </summary>
	internal abstract class StateDiagramsGestureExtensionControllerBase : GestureExtensionController
	{
		/// <summary>
		/// Metadata filter value: the key StateDiagramsGestureExtensionAttribute publishes.
		/// </summary>
		protected override string MetadataFilter { [System.Diagnostics.DebuggerStepThrough] get { return global::dorbevo.Modelling.StateDiagrams.ExtensionEnablement.StateDiagramsExtensionFilter.MefMetadataFilter; } }
	}

	/// <summary>
	/// Defines extension controller.
	/// </summary>
	internal class StateDiagramsGestureExtensionController : StateDiagramsGestureExtensionControllerBase
	{
	}
}
