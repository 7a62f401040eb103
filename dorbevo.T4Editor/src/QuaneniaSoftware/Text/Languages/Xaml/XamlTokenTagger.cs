using System;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;

namespace QuaneniaSoftware.Text.Languages.Xaml {
	/// <summary>
	/// Represents an XAML token tagger.
	/// </summary>
	public class XamlTokenTagger : TokenTagger {
		IXamlClassificationTypeProvider classificationTypeProvider;

		/// <summary>
		/// Initializes a new instance of the <see cref="XamlTokenTagger"/> class.
		/// </summary>
		/// <param name="document">The <see cref="ICodeDocument"/> that this tagger is associated with.</param>
		/// <param name="classificationTypeProvider">The <see cref="IXamlClassificationTypeProvider"/> to use.</param>
		/// <exception cref="ArgumentNullException"><paramref name="classificationTypeProvider"/> is <c>null</c>.</exception>
		public XamlTokenTagger(ICodeDocument document, IXamlClassificationTypeProvider classificationTypeProvider)
			: base(document) {
			// Rejected up front so a tagger never holds a null provider; the base constructor has
			// already run with the document by this point.
			if (classificationTypeProvider == null)
				throw new ArgumentNullException("classificationTypeProvider");
			this.classificationTypeProvider = classificationTypeProvider;
		}

		/// <summary>
		/// Gets the <see cref="IXamlClassificationTypeProvider"/> to use.
		/// </summary>
		public IXamlClassificationTypeProvider ClassificationTypeProvider {
			// Exposes the shared provider so that code working with the tagger classifies tokens
			// with the same types the lexer uses.
			get { return classificationTypeProvider; }
		}
	}
}
