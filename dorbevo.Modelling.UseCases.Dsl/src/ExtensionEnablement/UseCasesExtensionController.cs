namespace dorbevo.Modelling.UseCases.ExtensionEnablement
{
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using Microsoft.VisualStudio.Modeling.Diagrams.ExtensionEnablement;

	/// <summary>
	/// Base class for environment gesture providers.
	/// </summary>
	internal abstract class UseCasesGestureExtensionControllerBase : GestureExtensionController
	{
		/// <summary>
		/// A particular controller will look for a particular metadata
		/// attribute that is attached to the extension.
		/// The metadata filter is used to identify the correct controller to use with a gesture provider.
		/// </summary>
		protected override string MetadataFilter
		{
			// Gesture extensions are matched to this controller by this metadata string. An
			// extension that exports a different value is not picked up.
			[System.Diagnostics.DebuggerStepThrough]
			get { return "UseCasesExtensionFilter"; }
		}
	}

	/// <summary>
	/// Instantiates a GestureExtension if the gesture provider metadata matches
	/// </summary>
	internal class UseCasesGestureExtensionController : UseCasesGestureExtensionControllerBase
	{
	}
}
