// Token kinds the C# token reader tells apart; the negative ones are kinds the C# lexer does not produce.
namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation {
	/// <summary>
	/// Names the token kinds as this reader sees them, so several distinct lexer ids can share one
	/// meaning here.
	/// </summary>
	public enum CSharpTokenType {
		/// <summary>
		/// Mapped members keep their CSharpTokenId value, so a token id casts straight to this
		/// enum.
		/// </summary>
		Whitespace = CSharpTokenId.Whitespace,
		EndOfLine = CSharpTokenId.LineTerminator,
		SingleLineCommentText = CSharpTokenId.CommentSingleLine,
		MultiLineCommentText = CSharpTokenId.CommentMultiLine,
		SingleLineDocCommentMarker = CSharpTokenId.DocumentationCommentDelimiter,
		XmlDocumentationTag = CSharpTokenId.DocumentationCommentTag,
		XmlDocumentationText = CSharpTokenId.DocumentationCommentText,
		PreprocessorDirectiveSkippedText = CSharpTokenId.PreprocessorDirectiveText,
		PreprocessorDirectiveTokenDefine = CSharpTokenId.PreprocessorDirectiveKeywordDefine,
		PreprocessorDirectiveTokenUndef = CSharpTokenId.PreprocessorDirectiveKeywordUndef,
		PreprocessorDirectiveTokenWarning = CSharpTokenId.PreprocessorDirectiveKeywordWarning,
		PreprocessorDirectiveTokenError = CSharpTokenId.PreprocessorDirectiveKeywordError,
		PreprocessorDirectiveTokenRegion = CSharpTokenId.PreprocessorDirectiveKeywordRegion,
		PreprocessorDirectiveTokenEndRegion = CSharpTokenId.PreprocessorDirectiveKeywordEndRegion,
		/// <summary>
		/// Kinds with no token id take distinct negative values. A repeated value would make two
		/// members compare equal.
		/// </summary>
		Invalid = -1,
		SingleLineCommentStart = -2,
		MultiLineCommentStart = -3,
		PreprocessorDirectiveStart = -4,
		PreprocessorDirectiveKeyword = -5,
		PreprocessorDirectiveEnd = -6,
		PreprocessorDirectiveTokenMergableWhitespace = -7,
		PreprocessorDirectiveTokenInlineComment = -8,
		PreprocessorDirectiveTokenIdentifier = -9
	}
}
