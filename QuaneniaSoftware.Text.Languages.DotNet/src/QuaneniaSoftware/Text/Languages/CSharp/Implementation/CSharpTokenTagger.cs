namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation {
	using System;
	using QuaneniaSoftware.Text.Lexing;
	using QuaneniaSoftware.Text.Languages.DotNet;
	using QuaneniaSoftware.Text.Tagging.Implementation;

	/// <summary>
	/// Represents a tagger that classifies tokens.
	/// </summary>
	public class CSharpTokenTagger : TokenTagger {

		private IDotNetClassificationTypeProvider classificationTypeProvider;

		/// <summary>
		/// Initializes a new instance of the <see cref="CSharpTokenTagger"/> class.
		/// </summary>
		/// <param name="document">The document to which this tagger belongs.</param>
		public CSharpTokenTagger(ICodeDocument document, IDotNetClassificationTypeProvider classificationTypeProvider) : base(document) {
			// The provider supplies every style returned below, so it is required up front rather
			// than checked on each token.
			if (classificationTypeProvider == null) throw new ArgumentNullException("classificationTypeProvider");
			this.classificationTypeProvider = classificationTypeProvider;
		}

		/// <summary>
		/// Given an <see cref="IToken"/>, returns the corresponding <see cref="IClassificationType"/>.
		/// </summary>
		/// <param name="token">The token whose classification type is being requested.</param>
		/// <returns>The classification type that applies to the given token.</returns>
		public override IClassificationType ClassifyToken(IToken token) {
			if (token != null) {
				int id = token.Id;
				// Each test is a range check on adjacent ids, so regrouping or renumbering the
				// token ids changes which tokens get each style. For example, strings are
				// 10023..10024, so LiteralVerbatimString (10025) is matched only by the
				// next-but-one test.
				if (CSharpTokenId.IsKeywordClassificationType(id)) return this.classificationTypeProvider.Keyword;
				if (CSharpTokenId.IsIdentifierClassificationType(id)) return this.classificationTypeProvider.Identifier;
				if (CSharpTokenId.IsCommentClassificationType(id)) return this.classificationTypeProvider.Comment;
				if (CSharpTokenId.IsStringClassificationType(id)) return this.classificationTypeProvider.String;
				if (CSharpTokenId.IsCSharpVerbatimStringClassificationType(id)) return this.classificationTypeProvider.CSharpVerbatimString;
				if (CSharpTokenId.IsNumberClassificationType(id)) return this.classificationTypeProvider.Number;
				if (CSharpTokenId.IsXmlDocumentationCommentClassificationType(id)) return this.classificationTypeProvider.XmlDocumentationComment;
				if (CSharpTokenId.IsXmlDocumentationTagClassificationType(id)) return this.classificationTypeProvider.XmlDocumentationTag;
				if (CSharpTokenId.IsPreprocessorKeywordClassificationType(id)) return this.classificationTypeProvider.PreprocessorKeyword;
			}

			// Tokens in no group fall through to the base tagger; a null token also lands here.
			return base.ClassifyToken(token);
		}
	}
}
