namespace QuaneniaSoftware.Text.Languages.Python {
    using System;
    using System.CodeDom.Compiler;
    using QuaneniaSoftware.Text.Tagging;
    using QuaneniaSoftware.Text.Tagging.Implementation;
    
    /// <summary>
    /// Represents a class that handles token tagging.
    /// </summary>
    [GeneratedCodeAttribute("LanguageDesigner", "11.2.550.0")]
    public class PythonTokenTagger : TokenTagger {
        
        private IPythonClassificationTypeProvider classificationTypeProvider;
        
        /// <summary>
        /// Initializes a new instance of the PythonTokenTagger class.
        /// </summary>
        /// <param name="document">The <see cref="ICodeDocument"/> to provide tags for.</param>
        /// <param name="classificationTypeProvider">An <see cref="IPythonClassificationTypeProvider"/> to provide classification types.</param>
        public PythonTokenTagger(QuaneniaSoftware.Text.ICodeDocument document, IPythonClassificationTypeProvider classificationTypeProvider) : 
                base(document) {
            if ((classificationTypeProvider == null)) {
                throw new System.ArgumentNullException("classificationTypeProvider");
            }
            this.classificationTypeProvider = classificationTypeProvider;
        }
        
        /// <summary>
        /// Gets the classification types provider for the purpose of determining what lexical categories to associate with tagged tokens.
        /// </summary>
        /// <value>An <see cref="IPythonClassificationTypeProvider"/> that supplies classification types.</value>
        public IPythonClassificationTypeProvider ClassificationTypeProvider {
            get {
                return this.classificationTypeProvider;
            }
        }
    }
}
