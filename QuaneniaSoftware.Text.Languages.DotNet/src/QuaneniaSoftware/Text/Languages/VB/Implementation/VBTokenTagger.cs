namespace QuaneniaSoftware.Text.Languages.VB.Implementation {

	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Languages.DotNet;
	using QuaneniaSoftware.Text.Lexing;
	using QuaneniaSoftware.Text.Tagging.Implementation;
	using QuaneniaSoftware.Text.Utility;
	using System;

	/// <summary>
	/// Represents a tagger that tags tokens in documents with VB code.
	/// </summary>
	public class VBTokenTagger : TokenTagger {

		private IDotNetClassificationTypeProvider classificationTypes;

		/// <summary>
		/// Initializes a new instance of the <see cref="VBTokenTagger"/> class.
		/// </summary>
		/// <param name="document">The document to which the tagger is attached.</param>
		/// <param name="classificationTypes">The <see cref="IDotNetClassificationTypeProvider"/> implementation used to classify tokens.</param>
		public VBTokenTagger(ICodeDocument document, IDotNetClassificationTypeProvider classificationTypes)
			: base(document) {

			// Rejecting null here means ClassifyToken can read the provider's properties without
			// checking for null.
			if (classificationTypes == null) throw new ArgumentNullException("classificationTypes");

			this.classificationTypes = classificationTypes;
		}

		/// <summary>
		/// Returns the classification type for a token.
		/// </summary>
		/// <param name="token">The token to classify.</param>
		public override IClassificationType ClassifyToken(IToken token) {
			if (token != null) {
				var id = token.Id;

				// The checks run in this order and the first match returns, so an id that
				// satisfies more than one predicate gets the earlier classification type.
				if (VBTokenId.IsKeywordClassificationType(id)) return this.classificationTypes.Keyword;
				else if (VBTokenId.IsIdentifierClassificationType(id)) return this.classificationTypes.Identifier;
				else if (VBTokenId.IsCommentClassificationType(id)) return this.classificationTypes.Comment;
				else if (VBTokenId.IsStringClassificationType(id)) return this.classificationTypes.String;
				else if (VBTokenId.IsNumberClassificationType(id)) return this.classificationTypes.Number;
				else if (VBTokenId.IsXmlDocumentationCommentClassificationType(id)) return this.classificationTypes.XmlDocumentationComment;
				else if (VBTokenId.IsXmlDocumentationTagClassificationType(id)) return this.classificationTypes.XmlDocumentationTag;
				else if (VBTokenId.IsPreprocessorKeywordClassificationType(id)) return this.classificationTypes.PreprocessorKeyword;
				else if (VBTokenId.IsVBXmlLiteralClassificationType(id)) return this.classificationTypes.VBXmlLiteral;
			}

			// Null tokens, and ids that fall in none of the categories above, get the base
			// tagger's classification.
			return base.ClassifyToken(token);
		}

	}

}
