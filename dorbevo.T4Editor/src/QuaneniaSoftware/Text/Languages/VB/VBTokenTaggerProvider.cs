namespace QuaneniaSoftware.Text.Languages.VB
{
    using System;
    using QuaneniaSoftware.Text;
    using QuaneniaSoftware.Text.Tagging;
    using QuaneniaSoftware.Text.Tagging.Implementation;
    using QuaneniaSoftware.Text.Utility;

    /// <summary>
    /// A tagger provider that creates <see cref="VBTokenTagger"/> instances for <see cref="ICodeDocument"/> instances.
    /// </summary>
    public class VBTokenTaggerProvider : TaggerProviderBase<VBTokenTagger>, ICodeDocumentTaggerProvider
    {
        private IVBClassificationTypeProvider classificationTypeProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="VBTokenTaggerProvider"/> class.
        /// </summary>
        /// <param name="classificationTypeProvider">The classification type provider.</param>
        public VBTokenTaggerProvider(IVBClassificationTypeProvider classificationTypeProvider) {
            // Check parameters
            if (classificationTypeProvider == null)
                throw new ArgumentNullException(@"classificationTypeProvider");

            // Every tagger this provider creates shares this one classification type provider.
            this.classificationTypeProvider = classificationTypeProvider;
        }

        /// <summary>
        /// Returns an <see cref="ITagger&lt;T>"/> for the given <see cref="ICodeDocument"/> and <see cref="ITag"/> type.
        /// </summary>
        /// <typeparam name="T">The type of tag the tagger must be able to return.</typeparam>
        /// <param name="document">The <see cref="ICodeDocument"/> instance.</param>
        /// <returns>An <see cref="ITagger&lt;T>"/> for the given <see cref="ICodeDocument"/> and <see cref="ITag"/> type.</returns>
        public ITagger<T> GetTagger<T>(ICodeDocument document) where T : ITag {
            // Create a shared token tagger
            if (typeof(ITagger<T>).IsAssignableFrom(typeof(VBTokenTagger))) {
                // A new factory is built per call only to carry the document into CreateTagger; it
                // is dropped when a singleton already exists.
                VBTokenTaggerProvider.TaggerFactory factory = new VBTokenTaggerProvider.TaggerFactory(this, document);
                // The tagger is stored under the ITokenTag tagger key whatever T is, so every
                // request for this document shares one instance; the factory runs only when no
                // instance is stored yet.
                return document.Properties.GetOrCreateSingleton<VBTokenTagger>(typeof(ITagger<ITokenTag>), factory.CreateTagger) as ITagger<T>;
            }

            // Returning null tells the caller this provider offers no tagger for the requested tag
            // type.
            return null;
        }

        /// <summary>
        /// A class that creates tagger instances.
        /// </summary>
        public class TaggerFactory
        {
            private ICodeDocument document;
            private VBTokenTaggerProvider provider;

            /// <summary>
            /// Internal so only the provider can pair a document with itself; neither argument is
            /// checked here.
            /// </summary>
            internal TaggerFactory(VBTokenTaggerProvider provider, ICodeDocument document) {
                this.provider = provider;
                this.document = document;
            }

            /// <summary>
            /// Creates the tagger instance.
            /// </summary>
            public VBTokenTagger CreateTagger(){
                // Reads the provider's private field directly, which the nested class may do; the
                // value was checked for null in the provider's constructor.
                return new VBTokenTagger(this.document, this.provider.classificationTypeProvider);
            }
        }
    }
}
