namespace QuaneniaSoftware.Text.Languages.Java {

	/// <summary>
	/// Provides a list of constant token identifier values for the Java language.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "11.2.550.0")]
	public class JavaTokenId : QuaneniaSoftware.Text.Lexing.Implementation.TokenIdProviderBase {

		/// <summary>
		/// Represents the whitespace token.
		/// </summary>
		public const int Whitespace = 1;

		/// <summary>
		/// Represents the line terminator token.
		/// </summary>
		public const int LineTerminator = 2;

		/// <summary>
		/// Represents the open parenthesis token.
		/// </summary>
		public const int OpenParenthesis = 3;

		/// <summary>
		/// Represents the close parenthesis token.
		/// </summary>
		public const int CloseParenthesis = 4;

		/// <summary>
		/// Represents the open curly brace token.
		/// </summary>
		public const int OpenCurlyBrace = 5;

		/// <summary>
		/// Represents the close curly brace token.
		/// </summary>
		public const int CloseCurlyBrace = 6;

		/// <summary>
		/// Represents the open square brace token.
		/// </summary>
		public const int OpenSquareBrace = 7;

		/// <summary>
		/// Represents the close square brace token.
		/// </summary>
		public const int CloseSquareBrace = 8;

		/// <summary>
		/// Represents the punctuation token.
		/// </summary>
		public const int Punctuation = 9;

		/// <summary>
		/// Represents the null token.
		/// </summary>
		public const int Null = 10;

		/// <summary>
		/// Represents the native type token.
		/// </summary>
		public const int NativeType = 11;

		/// <summary>
		/// Represents the boolean token.
		/// </summary>
		public const int Boolean = 12;

		/// <summary>
		/// Represents the keyword token.
		/// </summary>
		public const int Keyword = 13;

		/// <summary>
		/// Represents the identifier token.
		/// </summary>
		public const int Identifier = 14;

		/// <summary>
		/// Represents the operator token.
		/// </summary>
		public const int Operator = 15;

		/// <summary>
		/// Represents the real number token.
		/// </summary>
		public const int RealNumber = 16;

		/// <summary>
		/// Represents the integer number token.
		/// </summary>
		public const int IntegerNumber = 17;

		/// <summary>
		/// Represents the hex number token.
		/// </summary>
		public const int HexNumber = 18;

		/// <summary>
		/// Represents the primary string text token.
		/// </summary>
		public const int PrimaryStringText = 19;

		/// <summary>
		/// Represents the primary string start delimiter token.
		/// </summary>
		public const int PrimaryStringStartDelimiter = 20;

		/// <summary>
		/// Represents the primary string end delimiter token.
		/// </summary>
		public const int PrimaryStringEndDelimiter = 21;

		/// <summary>
		/// Represents the primary string escaped character token.
		/// </summary>
		public const int PrimaryStringEscapedCharacter = 22;

		/// <summary>
		/// Represents the character text token.
		/// </summary>
		public const int CharacterText = 23;

		/// <summary>
		/// Represents the character start delimiter token.
		/// </summary>
		public const int CharacterStartDelimiter = 24;

		/// <summary>
		/// Represents the character end delimiter token.
		/// </summary>
		public const int CharacterEndDelimiter = 25;

		/// <summary>
		/// Represents the character escaped character token.
		/// </summary>
		public const int CharacterEscapedCharacter = 26;

		/// <summary>
		/// Represents the single-line comment text token.
		/// </summary>
		public const int SingleLineCommentText = 27;

		/// <summary>
		/// Represents the single-line comment start delimiter token.
		/// </summary>
		public const int SingleLineCommentStartDelimiter = 28;

		/// <summary>
		/// Represents the single-line comment end delimiter token.
		/// </summary>
		public const int SingleLineCommentEndDelimiter = 29;

		/// <summary>
		/// Represents the Javadoc comment text token.
		/// </summary>
		public const int JavadocCommentText = 30;

		/// <summary>
		/// Represents the Javadoc comment start delimiter token.
		/// </summary>
		public const int JavadocCommentStartDelimiter = 31;

		/// <summary>
		/// Represents the Javadoc comment end delimiter token.
		/// </summary>
		public const int JavadocCommentEndDelimiter = 32;

		/// <summary>
		/// Represents the Javadoc comment tag token.
		/// </summary>
		public const int JavadocCommentTag = 33;

		/// <summary>
		/// Represents the Javadoc comment line terminator token.
		/// </summary>
		public const int JavadocCommentLineTerminator = 34;

		/// <summary>
		/// Represents the multi-line comment text token.
		/// </summary>
		public const int MultiLineCommentText = 35;

		/// <summary>
		/// Represents the multi-line comment start delimiter token.
		/// </summary>
		public const int MultiLineCommentStartDelimiter = 36;

		/// <summary>
		/// Represents the multi-line comment end delimiter token.
		/// </summary>
		public const int MultiLineCommentEndDelimiter = 37;

		/// <summary>
		/// Represents the multi-line comment line terminator token.
		/// </summary>
		public const int MultiLineCommentLineTerminator = 38;

		/// <summary>
		/// Gets the minimum id.
		/// </summary>
		public override int MinId { get { return JavaTokenId.Whitespace; } }

		/// <summary>
		/// Gets the maximum id.
		/// </summary>
		public override int MaxId { get { return JavaTokenId.MultiLineCommentLineTerminator; } }

		/// <summary>
		/// Returns a value indicating if the specified id is valid.
		/// </summary>
		/// <param name="id">The id to check.</param>
		/// <returns>
		/// <see langword="true"/> if the id is valid; otherwise, <see langword="false"/>.
		/// </returns>
		public override bool ContainsId(int id) {
			return ((id >= this.MinId) && (id <= this.MaxId));
		}

		/// <summary>
		/// Returns the description for the specified id.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <returns>The description or <see langword="null"/> if the id is not contained in the integer set.</returns>
		public override string GetDescription(int id) {

			foreach (System.Reflection.FieldInfo field in typeof(JavaTokenId).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)) {
				if (id.Equals(field.GetValue(null))) {
					object[] attributes = field.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
					return ((attributes != null) && (attributes.Length > 0) ? ((System.ComponentModel.DescriptionAttribute)attributes[0]).Description : field.Name);
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the key for the specified id.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <returns>The key or <see langword="null"/> if the id is not contained in the integer set.</returns>
		public override string GetKey(int id) {
			foreach (System.Reflection.FieldInfo field in typeof(JavaTokenId).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)) {
				if (id.Equals(field.GetValue(null))) return field.Name;
			}
			return null;
		}

		/// <summary>
		/// Returns a value indicating if the specified classification type id is a comment.
		/// </summary>
		/// <param name="id">The id to check.</param>
		/// <returns>
		/// <see langword="true"/> if the id is a comment; otherwise, <see langword="false"/>.
		/// </returns>
		public static bool IsCommentClassificationType(int id) {
			return ((id == JavaTokenId.SingleLineCommentText) || (id == JavaTokenId.MultiLineCommentText));
		}

		/// <summary>
		/// Returns a value indicating if the specified classification type id is an identifier.
		/// </summary>
		/// <param name="id">The id to check.</param>
		/// <returns>
		/// <see langword="true"/> if the id is an identifier; otherwise, <see langword="false"/>.
		/// </returns>
		public static bool IsIdentifierClassificationType(int id) {
			return (id == JavaTokenId.Identifier);
		}

		/// <summary>
		/// Returns a value indicating if the specified classification type id is Javadoc comment.
		/// </summary>
		/// <param name="id">The id to check.</param>
		/// <returns>
		/// <see langword="true"/> if the id is Javadoc comment; otherwise, <see langword="false"/>.
		/// </returns>
		public static bool IsJavadocCommentClassificationType(int id) {
			return (id == JavaTokenId.JavadocCommentText);
		}

		/// <summary>
		/// Returns a value indicating if the specified classification type id is Javadoc comment tag.
		/// </summary>
		/// <param name="id">The id to check.</param>
		/// <returns>
		/// <see langword="true"/> if the id is Javadoc comment tag; otherwise, <see langword="false"/>.
		/// </returns>
		public static bool IsJavadocCommentTagClassificationType(int id) {
			return (id == JavaTokenId.JavadocCommentTag);
		}

		/// <summary>
		/// Returns a value indicating if the specified classification type id is a keyword.
		/// </summary>
		/// <param name="id">The id to check.</param>
		/// <returns>
		/// <see langword="true"/> if the id is a keyword; otherwise, <see langword="false"/>.
		/// </returns>
		public static bool IsKeywordClassificationType(int id) {
			return ((id >= JavaTokenId.Null) && (id <= JavaTokenId.Keyword));
		}

		/// <summary>
		/// Returns a value indicating if the specified classification type id is a number.
		/// </summary>
		/// <param name="id">The id to check.</param>
		/// <returns>
		/// <see langword="true"/> if the id is a number; otherwise, <see langword="false"/>.
		/// </returns>
		public static bool IsNumberClassificationType(int id) {
			return ((id >= JavaTokenId.RealNumber) && (id <= JavaTokenId.HexNumber));
		}

		/// <summary>
		/// Returns a value indicating if the specified classification type id is an operator.
		/// </summary>
		/// <param name="id">The id to check.</param>
		/// <returns>
		/// <see langword="true"/> if the id is an operator; otherwise, <see langword="false"/>.
		/// </returns>
		public static bool IsOperatorClassificationType(int id) {
			return (id == JavaTokenId.Operator);
		}

		/// <summary>
		/// Returns a value indicating if the specified classification type id is a string.
		/// </summary>
		/// <param name="id">The id to check.</param>
		/// <returns>
		/// <see langword="true"/> if the id is a string; otherwise, <see langword="false"/>.
		/// </returns>
		public static bool IsStringClassificationType(int id) {
			return ((id == JavaTokenId.PrimaryStringText) || (id == JavaTokenId.CharacterText));
		}

	}
}
