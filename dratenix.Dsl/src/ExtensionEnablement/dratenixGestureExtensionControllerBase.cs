namespace dratenix.Dsl.ExtensionEnablement
{
	/// <summary>
	/// Base class for Gesture extension controller.
	/// You typically won't edit this file. It contains the code that is read when gesture plug-ins are loaded.
	/// </summary>
	internal abstract class dratenixGestureExtensionControllerBase : global::Microsoft.VisualStudio.Modeling.Diagrams.ExtensionEnablement.GestureExtensionController
	{
		/// <summary>
		/// Identifies the route to and path to the Gesture plug - ins. 
		/// </summary>
		/// <remarks>
		/// If you want to completely customize this behavior, you do the following:
		///		1. change the base class of the Gesture Controller to "GestureExtensionControllerBase",
		///		2. and make changes to overridden member functions as required.
		/// </remarks>
		protected override string MetadataFilter
		{
			// Only gesture plug-ins whose metadata carry this key, the one dratenixGestureExtensionAttribute
			// publishes, are loaded.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return global::dratenix.Dsl.ExtensionEnablement.dratenixExtensionFilter.MefMetadataFilter; }
		}
	}
}
