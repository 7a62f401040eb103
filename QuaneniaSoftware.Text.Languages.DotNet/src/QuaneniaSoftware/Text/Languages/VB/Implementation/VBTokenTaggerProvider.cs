namespace QuaneniaSoftware.Text.Languages.VB.Implementation {

	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Languages.DotNet;
	using QuaneniaSoftware.Text.Tagging;
	using QuaneniaSoftware.Text.Tagging.Implementation;
	using static QuaneniaSoftware.Text.Utility.PropertyDictionary;
	using System;

	/// <summary>
	/// Represents a factory for creating VB token taggers implementing the <see cref="ITokenTag"/> interface.
	/// </summary>
	public class VBTokenTaggerProvider : TaggerProviderBase<VBTokenTagger>, ICodeDocumentTaggerProvider {

		private IDotNetClassificationTypeProvider classificationTypeProvider;

		/// <summary>
		/// Initializes a new instance of the <see cref="VBTokenTaggerProvider"/> class.
		/// </summary>
		/// <param name="classificationTypeProvider">The <see cref="IDotNetClassificationTypeProvider"/> implementation used to identify classification types.</param>
		public VBTokenTaggerProvider(IDotNetClassificationTypeProvider classificationTypeProvider) {
			// The factory passes this provider to every tagger it creates, so without this check a
			// null would only surface later, in the tagger constructor.
			if (classificationTypeProvider == null) throw new ArgumentNullException("classificationTypeProvider");
			this.classificationTypeProvider = classificationTypeProvider;
		}

		/// <summary>
		/// Returns a <see cref="ITagger&lt;T&gt;"/> instance for the specified document.
		/// If one does not yet exist, it will be created.
		/// </summary>
		/// <typeparam name="T">The type of <see cref="ITag"/> produced by the tagger.</typeparam>
		/// <param name="document">The document for which to retrieve a tagger.</param>
		/// <returns>A <see cref="ITagger&lt;T&gt;"/> instance for the specified document; or, Nothing (null) if the provider cannot produce the requested tagger implementation.</returns>
		public ITagger<T> GetTagger<T>(ICodeDocument document) where T : ITag {
			if (document != null) {
				// The tagger is stored under the ITagger<ITokenTag> key whatever T is, so each
				// document shares one VBTokenTagger. The factory runs only when none is stored
				// yet. The type test makes an unsupported T return null instead of failing the
				// cast.
				if (typeof(ITagger<T>).IsAssignableFrom(typeof(VBTokenTagger)))
					return (ITagger<T>)document.Properties.GetOrCreateSingleton<VBTokenTagger>(typeof(ITagger<ITokenTag>), new Creator<VBTokenTagger>(new TaggerFactory(this, document).CreateTagger));
			}

			// Reached for a null document or a tag type the VB tagger cannot serve.
			return null;
		}

		/// <summary>
		/// Creates a <see cref="VBTokenTagger"/> for a specific document.
		/// </summary>
		private class TaggerFactory {

			private ICodeDocument document;
			private VBTokenTaggerProvider provider;

			/// <summary>
			/// Initializes a new instance of the <see cref="TaggerFactory"/> class.
			/// </summary>
			/// <param name="provider">The provider whose classification types are used.</param>
			/// <param name="document">The document to which the tagger is attached.</param>
			internal TaggerFactory(VBTokenTaggerProvider provider, ICodeDocument document) {
				this.provider = provider;
				this.document = document;
			}

			/// <summary>
			/// Creates a new <see cref="VBTokenTagger"/>.
			/// </summary>
			/// <returns>The new <see cref="VBTokenTagger"/>.</returns>
			public VBTokenTagger CreateTagger() {
				return new VBTokenTagger(this.document, this.provider.classificationTypeProvider);
			}

		}

	}

}
