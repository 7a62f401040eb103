namespace QuaneniaSoftware.Text.Languages.Assembly
{
	using System;
	using QuaneniaSoftware.Text.Implementation;
	using QuaneniaSoftware.Text.Tagging;
	using QuaneniaSoftware.Text.Tagging.Implementation;
	using QuaneniaSoftware.Text.Utility;

	/// <summary>
	/// Provides an <see cref="ITagger{T}"/> for <see cref="AssemblyTokenTagger"/>.
	/// </summary>
	public class AssemblyTokenTaggerProvider : TaggerProviderBase<AssemblyTokenTagger>, ICodeDocumentTaggerProvider {
		private IAssemblyClassificationTypeProvider classificationTypeProvider;

		/// <summary>
		/// Initializes a new instance of the <see cref="AssemblyTokenTaggerProvider"/> class.
		/// </summary>
		/// <param name="classificationTypeProvider">The associated classification type provider.</param>
		/// <exception cref="ArgumentNullException">
		/// <para><paramref name="classificationTypeProvider"/> is <see langword="null"/>.</para>
		/// </exception>
		public AssemblyTokenTaggerProvider(IAssemblyClassificationTypeProvider classificationTypeProvider) {
			// Checked at construction so CreateTagger always passes a non-null provider on to the
			// tagger.
			if (classificationTypeProvider == null)
				throw new ArgumentNullException("classificationTypeProvider");

			this.classificationTypeProvider = classificationTypeProvider;
		}

		/// <summary>
		/// Returns a tagger that is roughly an instance of the provided type parameter.
		/// </summary>
		/// <typeparam name="T">The type that the tagger will best represent.</typeparam>
		/// <param name="document">The code document to use to retrieve the tagger from.</param>
		/// <returns>
		/// A tagger that is roughly an instance of the provided type parameter, or <c>null</c> if one cannot be returned.
		/// </returns>
		public ITagger<T> GetTagger<T>(ICodeDocument document) where T : ITag {
			// Serves any T whose ITagger<T> the token tagger can be cast to; otherwise null is
			// returned and no tagger is created.
			if (typeof(ITagger<T>).IsAssignableFrom(typeof(AssemblyTokenTagger))) {
				TaggerFactory taggerFactory = new TaggerFactory(this, document);
				// The document holds one tagger per key typeof(ITagger<ITokenTag>) regardless of
				// T, so repeated requests for different T share one tagger, and the factory runs
				// only the first time.
				return (ITagger<T>)document.Properties.GetOrCreateSingleton(typeof(ITagger<ITokenTag>), new PropertyDictionary.Creator<AssemblyTokenTagger>(taggerFactory.CreateTagger));
			}
			
			return null;
		}

		/// <summary>
		/// Provides a factory that creates a tagger for this provider.
		/// </summary>
		/// <remarks>Using a factory reduces memory leaks by ensuring that anonymous delegates passed to other peristent objects can be garbaged appropriately when done to prevent circular references.</remarks>
		public class TaggerFactory {
			/// <summary>
			/// Only the document and provider are kept, so the delegate stored by the document
			/// refers to this small object instead of a closure.
			/// </summary>
			private ICodeDocument document;
			private AssemblyTokenTaggerProvider tagTaggerProvider;

			internal TaggerFactory(AssemblyTokenTaggerProvider provider, ICodeDocument document) {
				this.tagTaggerProvider = provider;
				this.document = document;
			}
			
			/// <summary>
			/// Creates a tagger for the associated <see cref="AssemblyTokenTaggerProvider"/>.
			/// </summary>
			public AssemblyTokenTagger CreateTagger() {
				// Locals are read when the tagger is created, so the provider's classification
				// type provider at that moment is used.
				ICodeDocument localDocument = this.document;
				IAssemblyClassificationTypeProvider localClassificationTypeProvider = this.tagTaggerProvider.classificationTypeProvider;
				
				// Create the tagger
				return new AssemblyTokenTagger(localDocument, localClassificationTypeProvider);
			}
		}
	}
}
