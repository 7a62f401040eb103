namespace QuaneniaSoftware.Text.Languages.VB.Implementation {
    using Resources3;

    /// <summary>Represents an IExampleTextProvider for the VB language.</summary>
    public class VBExampleTextProvider : IExampleTextProvider {
        
        #region Constructors...

        /// <summary>Initializes a new instance of the VBExampleTextProvider class.</summary>
        public VBExampleTextProvider() { }

        #endregion
        
        #region ExampleText Property...
        
        /// <summary>Gets the specified example text.</summary>
        public string ExampleText {
            // The text is read from the resource table on every access; nothing is cached here.
            get { return ResourceStrings.GetResourceString(34540); }
        }
        #endregion
    }
}
