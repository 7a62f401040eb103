using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;
using System;
using System.CodeDom.Compiler;
using System.Reflection;

namespace QuaneniaSoftware.Text.Languages.Perl {

	/// <summary>
	/// Provides instances of a <see cref="PerlTokenTagger"/>.
	/// </summary>
	[GeneratedCode("LanguageDesigner", "11.2.550.0")]
	public class PerlTokenTaggerProvider : TaggerProviderBase<PerlTokenTagger>, ICodeDocumentTaggerProvider {

		private IPerlClassificationTypeProvider classificationTypeProvider;

		/// <summary>
		/// Initializes a new instance of the <see cref="PerlTokenTaggerProvider"/> class.
		/// </summary>
		/// <param name="classificationTypeProvider">An <see cref="IPerlClassificationTypeProvider"/> instance that provides classification types.</param>
		/// <exception cref="ArgumentNullException"><paramref name="classificationTypeProvider"/> is <see langword="null"/>.</exception>
		public PerlTokenTaggerProvider(IPerlClassificationTypeProvider classificationTypeProvider) {
			if (classificationTypeProvider == null) throw new ArgumentNullException("classificationTypeProvider");

			this.classificationTypeProvider = classificationTypeProvider;
		}

		/// <summary>
		/// Gets an <see cref="ITagger{T}"/> instance for the <see cref="ICodeDocument"/>.
		/// </summary>
		/// <typeparam name="T">The <see cref="ITag"/> type that contains tag information.</typeparam>
		/// <param name="document">The <see cref="ICodeDocument"/> to get the tagger from.</param>
		/// <returns>An <see cref="ITagger{T}"/> instance for the <see cref="ICodeDocument"/>.</returns>
		public ITagger<T> GetTagger<T>(ICodeDocument document) where T : ITag {
			if (typeof(ITagger<T>).IsAssignableFrom(typeof(PerlTokenTagger))) {
				var factory = new TaggerFactory(this, document);
				return (ITagger<T>)document.Properties.GetOrCreateSingleton<PerlTokenTagger>(typeof(ITagger<ITokenTag>), factory.CreateTagger);
			}

			return null;
		}

		/// <summary>
		/// Locally defines a factory class.
		/// </summary>
		public class TaggerFactory {
			private ICodeDocument document;
			private PerlTokenTaggerProvider provider;

			/// <summary>
			/// Initializes a new instance of the <see cref="TaggerFactory"/> class.
			/// </summary>
			internal TaggerFactory(PerlTokenTaggerProvider provider, ICodeDocument document) {
				this.provider = provider;
				this.document = document;
			}

			/// <summary>
			/// Creates a new <see cref="PerlTokenTagger"/> instance.
			/// </summary>
			/// <returns>A new <see cref="PerlTokenTagger"/> instance.</returns>
			public PerlTokenTagger CreateTagger() {
				return new PerlTokenTagger(this.document, this.provider.classificationTypeProvider);
			}
		}
	}
}
