namespace QuaneniaSoftware.Text.Languages.Msil {
    using QuaneniaSoftware.Text.Tagging;
    using System;
    using QuaneniaSoftware.Text;
    using QuaneniaSoftware.Text.Tagging.Implementation;
    using Support;

    /// <summary>
    /// Represents a text tagger that tags tokens for the MSIL language.
    /// </summary>
    public class MsilTokenTagger : TokenTagger {

        /// <summary>
        /// This is set once in the constructor, never null afterwards, and is not replaced.
        /// </summary>
        private IMsilClassificationTypeProvider classificationTypeProvider;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="MsilTokenTagger"/> class.
        /// </summary>
        /// <param name="document">The <see cref="ICodeDocument"/> to tag.</param>
        /// <param name="classificationTypeProvider">The <see cref="IMsilClassificationTypeProvider"/> that provides the token tagger's classification types.</param>
        public MsilTokenTagger(ICodeDocument document, IMsilClassificationTypeProvider classificationTypeProvider) : base(document) {
            
            // Validate parameters
            if (classificationTypeProvider == null) throw new ArgumentNullException(StringResolver.ResolveString(26282));

            // Initialize member variables
            this.classificationTypeProvider = classificationTypeProvider;
        }
         
        /// <summary>
        /// Gets the <see cref="IMsilClassificationTypeProvider"/> that provides the token tagger's classification types.
        /// </summary>
        /// <value>The <see cref="IMsilClassificationTypeProvider"/> that provides the token tagger's classification types.</value>
        public IMsilClassificationTypeProvider ClassificationTypeProvider { get {
            // This returns the same provider instance that was passed in, so the tagger and its
            // caller share one set of classification types.
            return classificationTypeProvider;
        }}
    }
}
