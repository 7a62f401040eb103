namespace QuaneniaSoftware.Text.Languages.VB {

    /// <summary>
    /// Provides an example text data object that can be used for highlighting editor settings. 
    /// </summary>
    public class VBExampleTextProvider : IExampleTextProvider {

		/// <summary>
		/// Gets the example text.
		/// </summary>
		/// <value>The example text.</value>
		public string ExampleText {
			get {
				// The sample text comes from resources, so the colour settings preview changes
				// with the resource, not with this code.
				return global::Support.StringResolver.ResolveString(91209);
			}
		}
    }
}
