namespace QuaneniaSoftware.Text.Languages.Java {

	/// <summary>
	/// Provides tagger instances that assign lexical classifications for Java language tokens.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "11.2.550.0")]
	public class JavaTokenTaggerProvider : QuaneniaSoftware.Text.Tagging.Implementation.TaggerProviderBase<JavaTokenTagger>, QuaneniaSoftware.Text.Tagging.ICodeDocumentTaggerProvider {

		private IJavaClassificationTypeProvider classificationTypeProvider;

		/// <summary>
		/// Initializes a new instance of the <see cref="JavaTokenTaggerProvider"/> class.
		/// </summary>
		/// <param name="classificationTypeProvider">The <see cref="IJavaClassificationTypeProvider"/> that will provide lexical classification instances.</param>
		public JavaTokenTaggerProvider(IJavaClassificationTypeProvider classificationTypeProvider) : base() {
			if (classificationTypeProvider == null) throw new System.ArgumentNullException(Support.StringResolver.ResolveString(26282));
			this.classificationTypeProvider = classificationTypeProvider;
		}

		/// <summary>
		/// Gets an <see cref="QuaneniaSoftware.Text.Tagging.ITagger{T}"/> instance that provides tagging for the specified tag type.
		/// </summary>
		/// <typeparam name="T">The <see cref="QuaneniaSoftware.Text.Tagging.ITag"/> type to get the <see cref="QuaneniaSoftware.Text.Tagging.ITagger{T}"/> for.</typeparam>
		/// <param name="document">The <see cref="ICodeDocument"/> to tag.</param>
		/// <returns>
		/// An <see cref="QuaneniaSoftware.Text.Tagging.ITagger{T}"/> instance that provides tagging for the specified tag type or <see langword="null"/> if the specified tag type is not supported.
		/// </returns>
		public QuaneniaSoftware.Text.Tagging.ITagger<T> GetTagger<T>(ICodeDocument document) where T : QuaneniaSoftware.Text.Tagging.ITag {
			if (typeof(QuaneniaSoftware.Text.Tagging.ITagger<T>).IsAssignableFrom(typeof(JavaTokenTagger))) {
				TaggerFactory factory = new TaggerFactory(this, document);
				return document.Properties.GetOrCreateSingleton(typeof(QuaneniaSoftware.Text.Tagging.ITagger<QuaneniaSoftware.Text.Tagging.ITokenTag>), new QuaneniaSoftware.Text.Utility.PropertyDictionary.Creator<JavaTokenTagger>(factory.CreateTagger)) as QuaneniaSoftware.Text.Tagging.ITagger<T>;
			}
			return null;
		}

		/// <summary>
		/// Represents a factory for creating a <see cref="JavaTokenTagger"/> instance bound to a specific <see cref="ICodeDocument"/>.
		/// </summary>
		public class TaggerFactory {

			private ICodeDocument Document;
			private JavaTokenTaggerProvider Provider;

			/// <summary>
			/// Initializes a new instance of the <see cref="TaggerFactory"/> class.
			/// </summary>
			/// <param name="provider">The <see cref="JavaTokenTaggerProvider"/> that owns the tagger instance.</param>
			/// <param name="document">The <see cref="ICodeDocument"/> to use.</param>
			internal TaggerFactory(JavaTokenTaggerProvider provider, ICodeDocument document) : base() {
				this.Provider = provider;
				this.Document = document;
			}

			/// <summary>
			/// Creates a <see cref="JavaTokenTagger"/> instance.
			/// </summary>
			/// <returns>
			/// A <see cref="JavaTokenTagger"/> instance.
			/// </returns>
			public JavaTokenTagger CreateTagger() {
				ICodeDocument document = this.Document;
				IJavaClassificationTypeProvider classificationTypeProvider = this.Provider.classificationTypeProvider;
				return new JavaTokenTagger(document, classificationTypeProvider);
			}
		}
	}
}
