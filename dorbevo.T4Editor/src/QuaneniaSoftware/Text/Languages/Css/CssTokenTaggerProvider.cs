using System;
using QuaneniaSoftware.Text.Languages.Css;
using QuaneniaSoftware.Text.Tagging.Implementation;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Languages.Css {

	/// <summary>
	/// Provides access to a CSS source code tagger that colorizes tokens returned by the language's lexer.
	/// </summary>
	public class CssTokenTaggerProvider : TaggerProviderBase<CssTokenTagger>, ICodeDocumentTaggerProvider {
		/// <summary>
		/// This field is never null, because the constructor rejects a null argument; CreateTagger
		/// passes it to every tagger it creates.
		/// </summary>
		private ICssClassificationTypeProvider classificationTypeProvider;

		/// <summary>
		/// Initializes a new instance of the <see cref="CssTokenTaggerProvider"/> class.
		/// </summary>
		/// <param name="classificationTypeProvider">An <see cref="ICssClassificationTypeProvider"/> that provides access to classification types.</param>
		/// <exception cref="ArgumentNullException"><paramref name="classificationTypeProvider"/> is a null reference (Nothing in Visual Basic).</exception>
		public CssTokenTaggerProvider(ICssClassificationTypeProvider classificationTypeProvider) {
			// Validate parameters
			if (classificationTypeProvider == null)
				throw new ArgumentNullException("classificationTypeProvider");

			// Save settings
			this.classificationTypeProvider = classificationTypeProvider;
		}

		/// <summary>
		/// Gets the tagger instance according to the specified source code document.
		/// </summary>
		/// <typeparam name="T">The type of <see cref="ITag"/> that the tagger must support.</typeparam>
		/// <param name="document">The source code document to get the tagger for.</param>
		/// <returns>The <see cref="ITagger{T}"/> instance.</returns>
		public ITagger<T> GetTagger<T>(ICodeDocument document) where T : ITag {
			// Requests for a tag type that CssTokenTagger cannot be cast to fall through and
			// return null.
			if (typeof(ITagger<T>).IsAssignableFrom(typeof(CssTokenTagger))) {
				TaggerFactory factory = new TaggerFactory(this, document);
				// The singleton is keyed on typeof(ITagger<ITokenTag>) rather than T, so every
				// request for the same document returns the one cached tagger, and the factory
				// runs only the first time.
				return (ITagger<T>)document.Properties.GetOrCreateSingleton<CssTokenTagger>(typeof(ITagger<ITokenTag>), factory.CreateTagger);
			}
			return null;
		}

		/// <summary>
		/// Represents an object that creates a <see cref="CssTokenTagger"/>.
		/// </summary>
		public class TaggerFactory {
			private ICodeDocument document;
			private CssTokenTaggerProvider provider;

			/// <summary>
			/// Initializes a new instance of the <see cref="TaggerFactory"/> class.
			/// </summary>
			internal TaggerFactory(CssTokenTaggerProvider provider, ICodeDocument document) {
				this.provider = provider;
				this.document = document;
			}

			/// <summary>
			/// This is passed as a delegate to GetOrCreateSingleton, so it is invoked only when the
			/// document has no cached tagger yet.
			/// </summary>
			public CssTokenTagger CreateTagger() {
				return new CssTokenTagger(this.document, this.provider.classificationTypeProvider);
			}
		}
	}
}
