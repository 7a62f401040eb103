namespace QuaneniaSoftware.Text.Languages.Msil {
    using Support;

    /// <summary>
    /// Provides example text.
    /// </summary>
    public class MsilExampleTextProvider : IExampleTextProvider {
        
        /// <summary>
        /// Gets example text.
        /// </summary>
        /// <value>Example text.</value>
        public string ExampleText { get {
            // The sample text is resolved on every read rather than cached.
            return StringResolver.ResolveString(50246);
        }}
    }
}
