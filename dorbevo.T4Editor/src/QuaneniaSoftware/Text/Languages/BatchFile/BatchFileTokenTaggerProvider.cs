/*
 * Creates batch-file token taggers for code documents. The provider stores the classification type
 * provider given at construction, and GetTagger checks the requested tagger type before asking the
 * document's property store for a tagger under a fixed key, handing it a TaggerFactory that builds
 * the tagger from the document and that stored provider.
 */
namespace QuaneniaSoftware.Text.Languages.BatchFile
{
	using System;
	using QuaneniaSoftware.Text.Tagging;
	using QuaneniaSoftware.Text.Tagging.Implementation;
	using QuaneniaSoftware.Text.Utility;

	/// <summary>
	/// A provider that can create instances of the <see cref="BatchFileTokenTagger"/> class.
	/// </summary>
	public class BatchFileTokenTaggerProvider : TaggerProviderBase<BatchFileTokenTagger>, ICodeDocumentTaggerProvider
	{
		private IBatchFileClassificationTypeProvider classificationTypeProvider;

		public BatchFileTokenTaggerProvider(IBatchFileClassificationTypeProvider classificationTypeProvider) {
			// Rejecting null here means every tagger built later receives a non-null
			// classification type provider.
			if (classificationTypeProvider == null) {
				throw new ArgumentNullException(Support.StringResolver.ResolveString(26282));
			}
			this.classificationTypeProvider = classificationTypeProvider;
		}

		/// <summary>
		/// Gets a tagger for a given document. 
		/// </summary>
		/// <param name="document">The document. </param>
		/// <returns>
		/// The tagger instance.
		/// </returns>
		public ITagger<T> GetTagger<T>(ICodeDocument document) where T : ITag {
			// Requests for a tag type that BatchFileTokenTagger cannot serve as ITagger<T> get
			// null.
			if (typeof(ITagger<T>).IsAssignableFrom(typeof(BatchFileTokenTagger))) {
				TaggerFactory tagFactory = new TaggerFactory(this, document);
				// The key is always ITagger<ITokenTag>, whatever T is, and CreateTagger is the
				// creation callback.
				return (ITagger<T>)document.Properties.GetOrCreateSingleton(typeof(ITagger<ITokenTag>), tagFactory.CreateTagger);
			}
			return null;
		}

		public class TaggerFactory
		{
			private ICodeDocument				document;
			private BatchFileTokenTaggerProvider	provider;

			internal TaggerFactory(BatchFileTokenTaggerProvider provider, ICodeDocument document) {
				this.provider	= provider;
				this.document	= document;
			}

			public BatchFileTokenTagger CreateTagger() {
				// The nested class reads the provider's private field directly.
				return new BatchFileTokenTagger(this.document, this.provider.classificationTypeProvider);
			}
		}
	}
}
