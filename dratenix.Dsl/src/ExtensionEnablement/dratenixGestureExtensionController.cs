namespace dratenix.Dsl.ExtensionEnablement
{
	/// <summary>
	/// Implement Gesture extension controller implementation.
	/// </summary>
	/// <remarks>
	/// You can customize this class by taking one of the following actions:
	///      1. If you want to completely customize the gesture plug - in loading,
	///         - change the base class of the gesture Controller to "GestureExtensionControllerBase",
	///         - make changes to overridden member functions as required.
	///      2. If you want to provide additional Gestures and Manipulators:
	///         - In the MetadataFilter override, add try catch around base call.
	///         - Override GetGestureManipulatorFactories See MSDN for further details.
	///         -and then merge changes.
	///      3. To prevent this file from being overwritten when DSL is regenerated set
	///      IsCustom="true" on the gesturePlugIn element in the DSL file.
	/// </remarks>
	internal class dratenixGestureExtensionController : dratenixGestureExtensionControllerBase
	{
        /// <summary>
        /// This class adds nothing to its base, so the filter and plug-in loading come entirely
        /// from dratenixGestureExtensionControllerBase; any override added here takes precedence
        /// over the base.
        /// </summary>
        public dratenixGestureExtensionController()
        {
        }
	}
}
