/*
 * Hands out a single PascalTokenTagger per document, and all of them share the classification type
 * provider given at construction, which must not be null.
 */
namespace QuaneniaSoftware.Text.Languages.Pascal
{
    using QuaneniaSoftware.Text.Tagging;
    using QuaneniaSoftware.Text.Tagging.Implementation;
    using System;
    using System.Diagnostics.CodeAnalysis;

    public class PascalTokenTaggerProvider : TaggerProviderBase<PascalTokenTagger>, ICodeDocumentTaggerProvider
    {
        private IPascalClassificationTypeProvider _classificationTypeProvider;

        public PascalTokenTaggerProvider(IPascalClassificationTypeProvider classificationTypeProvider)
        {
            if (classificationTypeProvider == null)
                throw new System.ArgumentNullException(Support.StringResolver.ResolveString(26282));

            this._classificationTypeProvider = classificationTypeProvider;
        }

        public ITagger<T> GetTagger<T>(ICodeDocument document) where T : ITag
        {
            // Only tag types for which a PascalTokenTagger can act as ITagger<T> get a tagger. Any
            // other T returns null.
            if (typeof(ITagger<T>).IsAssignableFrom(typeof(PascalTokenTagger)))
            {
                TaggerFactory taggerFactory = new TaggerFactory(this, document);
                // The tagger is stored in the document's properties under the ITagger<ITokenTag>
                // key whatever T is. The factory therefore runs only on the first request, and
                // later requests for the same document receive the same instance.
                return (ITagger<T>)(object)document.Properties.GetOrCreateSingleton(typeof(ITagger<ITokenTag>), new QuaneniaSoftware.Text.Utility.PropertyDictionary.Creator<PascalTokenTagger>(taggerFactory.CreateTagger));
            }

            return null;
        }

        /// <summary>
        /// Captures the provider and the document so that the parameterless CreateTagger can serve
        /// as the creator delegate. As a nested class it can read the provider's private field
        /// directly.
        /// </summary>
        public class TaggerFactory
        {
            private ICodeDocument _document;
            private PascalTokenTaggerProvider _provider;

            internal TaggerFactory(PascalTokenTaggerProvider provider, ICodeDocument document)
            {
                this._provider = provider;
                this._document = document;
            }

            public PascalTokenTagger CreateTagger()
            {
                return new PascalTokenTagger(this._document, this._provider._classificationTypeProvider);
            }
        }
    }
}
