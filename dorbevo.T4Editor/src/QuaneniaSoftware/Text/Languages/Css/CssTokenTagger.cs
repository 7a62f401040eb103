using System;
using QuaneniaSoftware.Text.Languages.Css;
using QuaneniaSoftware.Text.Tagging.Implementation;
using QuaneniaSoftware.Text.Tagging;

namespace QuaneniaSoftware.Text.Languages.Css {

	/// <summary>
	/// A tonkenizing source code tagger that colorizes tokens returned by the language's lexer.
	/// </summary>
	public class CssTokenTagger : TokenTagger {
		/// <summary>
		/// This field is set once in the constructor and is never null afterwards, because a null
		/// argument throws.
		/// </summary>
		private ICssClassificationTypeProvider classificationTypeProvider;

		/// <summary>
		/// Initializes a new instance of the <see cref="CssTokenTagger"/> class.
		/// </summary>
		/// <param name="document">The document associated with the tagger.</param>
		/// <param name="classificationTypeProvider">An <see cref="ICssClassificationTypeProvider"/> that provides access to classification types.</param>
		/// <exception cref="ArgumentNullException"><paramref name="classificationTypeProvider"/> is a null reference (Nothing in Visual Basic).</exception>
		public CssTokenTagger(ICodeDocument document, ICssClassificationTypeProvider classificationTypeProvider) : base(document) {
			// Validate parameters
			if (classificationTypeProvider == null)
				throw new ArgumentNullException("classificationTypeProvider");

			// Save settings
			this.classificationTypeProvider = classificationTypeProvider;
		}

		/// <summary>
		/// Gets the <see cref="ICssClassificationTypeProvider"/> associated with the tagger.
		/// </summary>
		/// <value>The <see cref="ICssClassificationTypeProvider"/> "associated with the tagger.</value>
		public ICssClassificationTypeProvider ClassificationTypeProvider {
			// This returns the same provider instance that the tagger provider passed in, shared
			// by all taggers created from that language.
			get {
				return this.classificationTypeProvider;
			}
		}
	}
}
