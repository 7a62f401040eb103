using System;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;

namespace QuaneniaSoftware.Text.Languages.Xaml {
	/// <summary>
	/// Provides access to taggers for XAML tokens in a document.
	/// </summary>
	public class XamlTokenTaggerProvider : TaggerProviderBase<XamlTokenTagger>, ICodeDocumentTaggerProvider {
		IXamlClassificationTypeProvider classificationTypeProvider;

		/// <summary>
		/// Initializes a new instance of the <see cref="XamlTokenTaggerProvider"/> class.
		/// </summary>
		/// <param name="classificationTypeProvider">The <see cref="IXamlClassificationTypeProvider"/> to use.</param>
		/// <exception cref="ArgumentNullException"><paramref name="classificationTypeProvider"/> is <c>null</c>.</exception>
		public XamlTokenTaggerProvider(IXamlClassificationTypeProvider classificationTypeProvider) {
			if (classificationTypeProvider == null)
				throw new ArgumentNullException("classificationTypeProvider");
			this.classificationTypeProvider = classificationTypeProvider;
		}

		/// <summary>
		/// Returns an <see cref="ITagger{T}"/> for the specified <see cref="ICodeDocument"/>.
		/// </summary>
		/// <typeparam name="T">The type of <see cref="ITag"/> to return a tagger for.</typeparam>
		public ITagger<T> GetTagger<T>(ICodeDocument document) where T : ITag {
			// A tagger is returned only when T is a tag type that XamlTokenTagger can serve as;
			// any other T yields null rather than an exception.
			if (typeof(ITagger<T>).IsAssignableFrom(typeof(XamlTokenTagger)))
				return (ITagger<T>)document.Properties.GetOrCreateSingleton<XamlTokenTagger>(typeof(ITagger<ITokenTag>),
					(new TaggerFactory(this, document)).CreateTagger);
			else
				return null;
		}

		/// <summary>
		/// Defines a factory object API for creating a <see cref="XamlTokenTagger"/>.
		/// </summary>
		public class TaggerFactory {
			private ICodeDocument document;
			private XamlTokenTaggerProvider provider;
			
			/// <summary>
			/// Initializes a new instance of the <see cref="TaggerFactory"/> class.
			/// </summary>
			internal TaggerFactory(XamlTokenTaggerProvider provider, ICodeDocument document) {
				this.provider = provider;
				this.document = document;
			}
			
			/// <summary>
			/// Creates and returns a new tagger instance.
			/// </summary>
			/// <returns>A new tagger instance.</returns>
			public XamlTokenTagger CreateTagger() {
				// Called lazily by GetOrCreateSingleton, only when the document has no tagger
				// stored under that key yet.
				return new XamlTokenTagger(document, provider.classificationTypeProvider);
			}
		}
	}
}
