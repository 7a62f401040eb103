using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;
using System;
using System.CodeDom.Compiler;

namespace QuaneniaSoftware.Text.Languages.Perl {
	/// <summary>
	/// Represents a tagger for Perl tokens.
	/// </summary>
	[GeneratedCode("LanguageDesigner", "11.2.550.0")]
	public class PerlTokenTagger : TokenTagger {

		private IPerlClassificationTypeProvider classificationTypeProvider;

		/// <summary>
		/// Initializes a new instance of the <see cref="PerlTokenTagger"/> class.
		/// </summary>
		/// <param name="document">The <see cref="ICodeDocument"/> instance being tagged.</param>
		/// <param name="classificationTypeProvider">An <see cref="IPerlClassificationTypeProvider"/> instance that provides classification types.</param>
		/// <exception cref="ArgumentNullException"><paramref name="classificationTypeProvider"/> is <see langword="null"/>.</exception>
		public PerlTokenTagger(ICodeDocument document, IPerlClassificationTypeProvider classificationTypeProvider) : base(document) {
			if (classificationTypeProvider == null) throw new ArgumentNullException("classificationTypeProvider");

			this.classificationTypeProvider = classificationTypeProvider;
		}

		/// <summary>
		/// Gets the <see cref="IPerlClassificationTypeProvider"/> instance that provides classification types.
		/// </summary>
		/// <value>The <see cref="IPerlClassificationTypeProvider"/> instance that provides classification types.</value>
		public IPerlClassificationTypeProvider ClassificationTypeProvider {
			get { return this.classificationTypeProvider; }
		}
	}
}
