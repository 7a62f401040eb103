using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Languages.VBScript
{
	/// <summary>
	/// Provides tagger instances that maintain the collection of token tags for a specific VBScript document.
	/// </summary>
	public class VBScriptTokenTaggerProvider : TaggerProviderBase<VBScriptTokenTagger>, ICodeDocumentTaggerProvider
	{
		// Private members
		private IVBScriptClassificationTypeProvider classificationTypeProvider;

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="classificationTypeProvider" /> is a null reference (Nothing in Visual Basic).</exception>
        public VBScriptTokenTaggerProvider(IVBScriptClassificationTypeProvider classificationTypeProvider)
        {
			// Failing here keeps every tagger this provider builds from receiving a null
			// classification type source.
			if (classificationTypeProvider == null) throw new System.ArgumentNullException("classificationTypeProvider");

			this.classificationTypeProvider = classificationTypeProvider;
		}

		/// <summary>
		/// Returns an <see cref="ITagger{T}" /> instance for the specified <see cref="ICodeDocument" />.
		/// </summary>
		/// <typeparam name="T">The type of <see cref="ITag" /> instance to be returned.</typeparam>
		/// <param name="document">The <see cref="ICodeDocument" /> that contains the tokens being tagged.</param>
		/// <returns>An <see cref="ITagger{T}" /> instance for the specified <see cref="ICodeDocument" />.</returns>
		public ITagger<T> GetTagger<T>(ICodeDocument document) where T : ITag
		{
			// Get a single instance for the ITokenTag tagger
			if (typeof(ITagger<T>).IsAssignableFrom(typeof(VBScriptTokenTagger)))
			{
				// The factory captures this provider and the document so that the creator delegate
				// can build a tagger lazily without extra arguments.
				TaggerFactory taggerFactory = new TaggerFactory(this, document);
				// The tagger is stored in the document's properties under the ITagger<ITokenTag>
				// key, so every request for this document returns the same instance; the factory
				// only runs when no instance is stored yet. The double cast through object is
				// needed because the compiler cannot convert a concrete tagger to the open
				// ITagger<T>.
				return (ITagger<T>)(object)document.Properties.GetOrCreateSingleton<VBScriptTokenTagger>(typeof(ITagger<ITokenTag>), new PropertyDictionary.Creator<VBScriptTokenTagger>(taggerFactory.CreateTagger));
			}

			// Any tag type the VBScript tagger cannot supply gets no tagger from this provider.
			return null;
		}

		/// <summary>
		/// Represents a factory class for creating new <see cref="VBScriptTokenTagger" /> instances.
		/// </summary>
		public class TaggerFactory
		{
			private ICodeDocument document;
			private VBScriptTokenTaggerProvider provider;

			/// <summary>
			/// Initializes a new instance based on the specified <see cref="VBScriptTokenTaggerProvider" /> and <see cref="ICodeDocument" />.
			/// </summary>
			/// <param name="provider">The <see cref="VBScriptTokenTaggerProvider" /> providing the classification types.</param>
			/// <param name="document">The <see cref="ICodeDocument" /> that owns the tokens being tagged.</param>
			internal TaggerFactory(VBScriptTokenTaggerProvider provider, ICodeDocument document)
			{
				this.provider = provider;
				this.document = document;
			}

			/// <summary>
			/// Returns a <see cref="VBScriptTokenTagger" />.
			/// </summary>
			/// <returns>A <see cref="VBScriptTokenTagger" />.</returns>
			public VBScriptTokenTagger CreateTagger()
			{
				// Each new tagger shares the provider's classification type source, so all
				// documents use the same categories.
				return new VBScriptTokenTagger(this.document, this.provider.classificationTypeProvider);
			}
		}
	}
}
