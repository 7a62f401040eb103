namespace QuaneniaSoftware.Text.Languages.Xml.Implementation {
    /// <summary>
    /// Represents an <see cref="IExampleTextProvider"/> implementation for the XML language.
    /// </summary>
    public class XmlExampleTextProvider : IExampleTextProvider {
        /// <summary>
        /// Gets the example text for the XML language.
        /// </summary>
        /// <value>An <see cref="string"/>.</value>
        public string ExampleText {
            get {
                // The text comes from the numeric string table rather than the resource file, so
                // it is not affected by custom strings or the resource culture.
                return Localization.StringLookup.GetString(2033);
            }
        }
    }
}
