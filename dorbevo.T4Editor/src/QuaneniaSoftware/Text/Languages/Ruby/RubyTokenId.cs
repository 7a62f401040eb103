namespace QuaneniaSoftware.Text.Languages.Ruby {

	/// <summary>
	/// Represents an identifier of a token in the syntax parsing system.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "11.2.550.0")]
	public class RubyTokenId : QuaneniaSoftware.Text.Lexing.Implementation.TokenIdProviderBase {

		/// <summary>
		/// The <c>Whitespace</c> token.
		/// </summary>
		public const int Whitespace = 1;

		/// <summary>
		/// The <c>LineTerminator</c> token.
		/// </summary>
		public const int LineTerminator = 2;

		/// <summary>
		/// The <c>BackSlash</c> token.
		/// </summary>
		public const int BackSlash = 3;

		/// <summary>
		/// The <c>OpenParenthesis</c> token.
		/// </summary>
		public const int OpenParenthesis = 4;

		/// <summary>
		/// The <c>CloseParenthesis</c> token.
		/// </summary>
		public const int CloseParenthesis = 5;

		/// <summary>
		/// The <c>OpenCurlyBrace</c> token.
		/// </summary>
		public const int OpenCurlyBrace = 6;

		/// <summary>
		/// The <c>CloseCurlyBrace</c> token.
		/// </summary>
		public const int CloseCurlyBrace = 7;

		/// <summary>
		/// The <c>OpenSquareBrace</c> token.
		/// </summary>
		public const int OpenSquareBrace = 8;

		/// <summary>
		/// The <c>CloseSquareBrace</c> token.
		/// </summary>
		public const int CloseSquareBrace = 9;

		/// <summary>
		/// The <c>Punctuation</c> token.
		/// </summary>
		public const int Punctuation = 10;

		/// <summary>
		/// The <c>Keyword</c> token.
		/// </summary>
		public const int Keyword = 11;

		/// <summary>
		/// The <c>DecoratedMethodIdentifier</c> token.
		/// </summary>
		public const int DecoratedMethodIdentifier = 12;

		/// <summary>
		/// The <c>Identifier</c> token.
		/// </summary>
		public const int Identifier = 13;

		/// <summary>
		/// The <c>GlobalVariable</c> token.
		/// </summary>
		public const int GlobalVariable = 14;

		/// <summary>
		/// The <c>ClassVariable</c> token.
		/// </summary>
		public const int ClassVariable = 15;

		/// <summary>
		/// The <c>InstanceVariable</c> token.
		/// </summary>
		public const int InstanceVariable = 16;

		/// <summary>
		/// The <c>Operator</c> token.
		/// </summary>
		public const int Operator = 17;

		/// <summary>
		/// The <c>RealNumber</c> token.
		/// </summary>
		public const int RealNumber = 18;

		/// <summary>
		/// The <c>IntegerNumber</c> token.
		/// </summary>
		public const int IntegerNumber = 19;

		/// <summary>
		/// The <c>OctalNumber</c> token.
		/// </summary>
		public const int OctalNumber = 20;

		/// <summary>
		/// The <c>HexNumber</c> token.
		/// </summary>
		public const int HexNumber = 21;

		/// <summary>
		/// The <c>StringText</c> token.
		/// </summary>
		public const int StringText = 22;

		/// <summary>
		/// The <c>StringStartDelimiter</c> token.
		/// </summary>
		public const int StringStartDelimiter = 23;

		/// <summary>
		/// The <c>StringEndDelimiter</c> token.
		/// </summary>
		public const int StringEndDelimiter = 24;

		/// <summary>
		/// The <c>StringEscapedCharacter</c> token.
		/// </summary>
		public const int StringEscapedCharacter = 25;

		/// <summary>
		/// The <c>CommentText</c> token.
		/// </summary>
		public const int CommentText = 26;

		/// <summary>
		/// The <c>CommentStartDelimiter</c> token.
		/// </summary>
		public const int CommentStartDelimiter = 27;

		/// <summary>
		/// The <c>CommentEndDelimiter</c> token.
		/// </summary>
		public const int CommentEndDelimiter = 28;

		/// <summary>
		/// The <c>BeginEndText</c> token.
		/// </summary>
		public const int BeginEndText = 29;

		/// <summary>
		/// The <c>BeginEndStartDelimiter</c> token.
		/// </summary>
		public const int BeginEndStartDelimiter = 30;

		/// <summary>
		/// The <c>BeginEndEndDelimiter</c> token.
		/// </summary>
		public const int BeginEndEndDelimiter = 31;

		/// <summary>
		/// The <c>EndText</c> token.
		/// </summary>
		public const int EndText = 32;

		/// <summary>
		/// The <c>EndStartDelimiter</c> token.
		/// </summary>
		public const int EndStartDelimiter = 33;

		/// <summary>
		/// The <c>EndTextLine</c> token.
		/// </summary>
		public const int EndTextLine = 34;

		/// <summary>
		/// Gets the minimum token identifier supported in the target language.
		/// </summary>
		/// <value>An <see cref="int"/> containing a language-defined identifier indicating the minimum token identifier supported in the target language.</value>
		public override int MinId { get { return Whitespace; } }

		/// <summary>
		/// Gets the maximum token identifier supported in the target language.
		/// </summary>
		/// <value>An <see cref="int"/> containing a language-defined identifier indicating the maximum token identifier supported in the target language.</value>
		public override int MaxId { get { return EndTextLine; } }

		/// <summary>
		/// Returns whether the token identifier provider contains a specified identifier.
		/// </summary>
		/// <param name="id">The identifier to compare against the token identifiers managed by this provider.</param>
		/// <returns><see langword="true"/> if the token identifier provider managed the specified identifier; otherwise, <see langword="false"/>.</returns>
		public override bool ContainsId(int id) {
			return ((id >= this.MinId) && (id <= this.MaxId));
		}

		/// <summary>
		/// Returns a description of the specified identifier.
		/// </summary>
		/// <param name="id">The identifier whose description is to be retrieved.</param>
		/// <returns>A <see cref="string"/> containing the description of the specified identifier, if it exists; otherwise, <see langword="null"/>.</returns>
		public override string GetDescription(int id) {
			foreach (System.Reflection.FieldInfo fieldInfo in typeof(RubyTokenId).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)) {
				if (id.Equals(fieldInfo.GetValue(null))) {
					object[] attributes = fieldInfo.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
					if ((attributes != null) && (attributes.Length > 0))
						return ((System.ComponentModel.DescriptionAttribute)attributes[0]).Description;
					return fieldInfo.Name;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the key of the specified identifier.
		/// </summary>
		/// <param name="id">The identifier whose key is to be retrieved.</param>
		/// <returns>A <see cref="string"/> containing the key of the specified identifier, if it exists; otherwise, <see langword="null"/>.</returns>
		public override string GetKey(int id) {
			foreach (System.Reflection.FieldInfo fieldInfo in typeof(RubyTokenId).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)) {
				if (id.Equals(fieldInfo.GetValue(null)))
					return fieldInfo.Name;
			}
			return null;
		}
	
		/// <summary>
		/// Returns whether the specified identified represents a keyword classification.
		/// </summary>
		/// <param name="id">The identifier to test.</param>
		/// <returns><see langword="true"/> if the specified identified represents a keyword classification; otherwise, <see langword="false"/>.</returns>
		public static bool IsKeywordClassificationType(int id) {
			return ((id == Keyword) || (id == EndStartDelimiter));
		}
	
		/// <summary>
		/// Returns whether the specified identified represents a RubyVariable classification.
		/// </summary>
		/// <param name="id">The identifier to test.</param>
		/// <returns><see langword="true"/> if the specified identified represents a RubyVariable classification; otherwise, <see langword="false"/>.</returns>
		public static bool IsRubyVariableClassificationType(int id) {
			return ((id >= GlobalVariable) && (id <= InstanceVariable));
		}
	
		/// <summary>
		/// Returns whether the specified identified represents a RubyIgnored classification.
		/// </summary>
		/// <param name="id">The identifier to test.</param>
		/// <returns><see langword="true"/> if the specified identified represents a RubyIgnored classification; otherwise, <see langword="false"/>.</returns>
		public static bool IsRubyIgnoredClassificationType(int id) {
			return ((id == BeginEndText) || (id == EndText));
		}
	
		/// <summary>
		/// Returns whether the specified identified represents a operator classification.
		/// </summary>
		/// <param name="id">The identifier to test.</param>
		/// <returns><see langword="true"/> if the specified identified represents a operator classification; otherwise, <see langword="false"/>.</returns>
		public static bool IsOperatorClassificationType(int id) {
			return (id == Operator);
		}
	
		/// <summary>
		/// Returns whether the specified identified represents a number classification.
		/// </summary>
		/// <param name="id">The identifier to test.</param>
		/// <returns><see langword="true"/> if the specified identified represents a number classification; otherwise, <see langword="false"/>.</returns>
		public static bool IsNumberClassificationType(int id) {
			return ((id >= RealNumber) && (id <= HexNumber));
		}
	
		/// <summary>
		/// Returns whether the specified identified represents a string classification.
		/// </summary>
		/// <param name="id">The identifier to test.</param>
		/// <returns><see langword="true"/> if the specified identified represents a string classification; otherwise, <see langword="false"/>.</returns>
		public static bool IsStringClassificationType(int id) {
			return (id == StringText);
		}
	
		/// <summary>
		/// Returns whether the specified identified represents a comment classification.
		/// </summary>
		/// <param name="id">The identifier to test.</param>
		/// <returns><see langword="true"/> if the specified identified represents a comment classification; otherwise, <see langword="false"/>.</returns>
		public static bool IsCommentClassificationType(int id) {
			return (id == CommentText);
		}
	}
}
