namespace QuaneniaSoftware.Text.Languages.VBScript {
	
	using System;
	using QuaneniaSoftware.Text.Lexing;
	using QuaneniaSoftware.Text.Lexing.Implementation;

	/// <summary>
	/// Contains static constants for <see cref="IToken"/> identifiers for the VBScript syntax highlighter.
	/// </summary>
	public class VBScriptTokenId : TokenIdProviderBase {

		/// <summary>
		/// Whitespace token.
		/// </summary>
		public const int Whitespace = 1;

		/// <summary>
		/// Line terminator token.
		/// </summary>
		public const int LineTerminator = 2;

		/// <summary>
		/// Open parenthesis token.
		/// </summary>
		public const int OpenParenthesis = 3;

		/// <summary>
		/// Close parenthesis token.
		/// </summary>
		public const int CloseParenthesis = 4;

		/// <summary>
		/// Punctuation token.
		/// </summary>
		public const int Punctuation = 5;

		/// <summary>
		/// Native type token.
		/// </summary>
		public const int NativeType = 6;

		/// <summary>
		/// Boolean token.
		/// </summary>
		public const int Boolean = 7;

		/// <summary>
		/// Operator keyword token.
		/// </summary>
		public const int OperatorKeyword = 8;

		/// <summary>
		/// Keyword token.
		/// </summary>
		public const int Keyword = 9;

		/// <summary>
		/// Identifier token.
		/// </summary>
		public const int Identifier = 10;

		/// <summary>
		/// Operator token.
		/// </summary>
		public const int Operator = 11;

		/// <summary>
		/// Real number token.
		/// </summary>
		public const int RealNumber = 12;

		/// <summary>
		/// Integer number token.
		/// </summary>
		public const int IntegerNumber = 13;

		/// <summary>
		/// Hexadecimal number token.
		/// </summary>
		public const int HexIntegerNumber = 14;

		/// <summary>
		/// String text token.
		/// </summary>
		public const int StringText = 15;

		/// <summary>
		/// String start delimiter token.
		/// </summary>
		public const int StringStartDelimiter = 16;

		/// <summary>
		/// String end delimiter token.
		/// </summary>
		public const int StringEndDelimiter = 17;

		/// <summary>
		/// String escaped character token.
		/// </summary>
		public const int StringEscapedCharacter = 18;

		/// <summary>
		/// Comment text token.
		/// </summary>
		public const int CommentText = 19;

		/// <summary>
		/// Comment start delimiter token.
		/// </summary>
		public const int CommentStartDelimiter = 20;

		/// <summary>
		/// Comment end delimiter token.
		/// </summary>
		public const int CommentEndDelimiter = 21;

		/// <summary>
		/// Preprocessor directive text token.
		/// </summary>
		public const int PreprocessorDirectiveText = 22;

		/// <summary>
		/// Region preprocessor directive token.
		/// </summary>
		public const int RegionPreprocessorDirective = 23;

		/// <summary>
		/// Preprocessor directive end delimiter token.
		/// </summary>
		public const int PreprocessorDirectiveEndDelimiter = 24;

		/// <summary>
		/// Endregion preprocessor directive token.
		/// </summary>
		public const int EndRegionPreprocessorDirective = 25;
		
		/// <summary>
		/// Gets the minimum valid <see cref="IToken"/> identifier.
		/// </summary>
		/// <value>An <see cref="IToken"/> identifier.</value>
		/// <remarks>This value serves as the starting point of a continuous range of identifiers.</remarks>
		public override int MinId { get { return Whitespace; } }
		
		/// <summary>
		/// Gets the maximum valid <see cref="IToken"/> identifier.
		/// </summary>
		/// <value>An <see cref="IToken"/> identifier.</value>
		/// <remarks>This value serves as the ending point of a continuous range of identifiers.</remarks>
		public override int MaxId { get { return EndRegionPreprocessorDirective; } }
		
		/// <summary>
		/// Returns a value indicating whether the specified identifier is a valid value for the current
		///		<see cref="VBScriptTokenId"/> instance.
		/// </summary>
		/// <param name="id">An <see cref="IToken"/> identifier to inspect.</param>
		/// <returns>
		/// <b>true</b> if the specified identifier is a valid value for the current
		///		<see cref="VBScriptTokenId"/> instance; otherwise, <b>false</b>.
		/// </returns>
		public override Boolean ContainsId(Int32 id) {
			// Relies on token ids 1 to 25 having no gaps; adding a token past 25 needs MaxId moved
			// to the new last constant.
			return ((id >= this.MinId) && (id <= this.MaxId));
		}
		
		/// <summary>
		/// Reflection scan over the public constants: the description is the attribute text when
		/// one is present, otherwise the field name, and null for an unknown id.
		/// </summary>
		public override String GetDescription(Int32 id) {
			foreach (System.Reflection.FieldInfo field in typeof(VBScriptTokenId).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)) {
				if (id.Equals(field.GetValue(null))) {
					Object[] attributes = field.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
					if ((attributes != null) && (attributes.Length > 0))
						return ((System.ComponentModel.DescriptionAttribute)attributes[0]).Description;
					else
						return field.Name;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Gets the key for the class that corresponds to the specified identifier.
		/// </summary>
		/// <param name="id">An <see cref="IToken"/> identifier to inspect.</param>
		/// <returns>A <see cref="String"/> instance.</returns>
		public override String GetKey(int id) {
			// Account for None
			if (id == -1)
				return "None";
			
			// For example, GetKey(13) returns "IntegerNumber"; -1 maps to "None" above, and any
			// other unknown id gives null.
			foreach (System.Reflection.FieldInfo field in typeof(VBScriptTokenId).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)) {
				if (id.Equals(field.GetValue(null)))
					return field.Name;
			}
			return null;
		}

		/// <summary>
		/// Returns a value indicating whether the specified classification type is the comment type.
		/// </summary>
		/// <param name="id">The classification type identifier to inspect.</param>
		/// <returns><b>true</b> if the specified classification type is the comment type; otherwise, <b>false</b>.</returns>
		public static bool IsCommentClassificationType(int id) {
			// Only the comment body counts; the start and end delimiter ids 20 and 21 return
			// false.
			return (id == CommentText);
		}

		/// <summary>
		/// Returns a value indicating whether the specified classification type is the identifier type.
		/// </summary>
		/// <param name="id">The classification type identifier to inspect.</param>
		/// <returns><b>true</b> if the specified classification type is the identifier type; otherwise, <b>false</b>.</returns>
		public static bool IsIdentifierClassificationType(int id) {
			return (id == Identifier);
		}

		/// <summary>
		/// Returns a value indicating whether the specified classification type is the keyword type.
		/// </summary>
		/// <param name="id">The classification type identifier to inspect.</param>
		/// <returns><b>true</b> if the specified classification type is the keyword type; otherwise, <b>false</b>.</returns>
		public static bool IsKeywordClassificationType(int id) {
			// Covers NativeType, Boolean, OperatorKeyword and Keyword (ids 6 to 9), so these four
			// must stay adjacent in this order.
			return ((id >= NativeType) && (id <= Keyword));
		}

		/// <summary>
		/// Returns a value indicating whether the specified classification type is the number type.
		/// </summary>
		/// <param name="id">The classification type identifier to inspect.</param>
		/// <returns><b>true</b> if the specified classification type is the number type; otherwise, <b>false</b>.</returns>
		public static bool IsNumberClassificationType(int id) {
			// Covers RealNumber, IntegerNumber and HexIntegerNumber (ids 12 to 14); reordering
			// those constants changes which tokens count as numbers.
			return ((id >= RealNumber) && (id <= HexIntegerNumber));
		}

		/// <summary>
		/// Returns a value indicating whether the specified classification type is the operator type.
		/// </summary>
		/// <param name="id">The classification type identifier to inspect.</param>
		/// <returns><b>true</b> if the specified classification type is the operator type; otherwise, <b>false</b>.</returns>
		public static bool IsOperatorClassificationType(int id) {
			return (id == Operator);
		}

		/// <summary>
		/// Returns a value indicating whether the specified classification type is the preprocessor keyword type.
		/// </summary>
		/// <param name="id">The classification type identifier to inspect.</param>
		/// <returns><b>true</b> if the specified classification type is the preprocessor keyword type; otherwise, <b>false</b>.</returns>
		public static bool IsPreprocessorKeywordClassificationType(int id) {
			// Only the region and endregion directives count as keywords; the directive text and
			// end delimiter ids 22 and 24 do not.
			return ((id == RegionPreprocessorDirective) || (id == EndRegionPreprocessorDirective));
		}

		/// <summary>
		/// Returns a value indicating whether the specified classification type is the string type.
		/// </summary>
		/// <param name="id">The classification type identifier to inspect.</param>
		/// <returns><b>true</b> if the specified classification type is the string type; otherwise, <b>false</b>.</returns>
		public static bool IsStringClassificationType(int id) {
			// Only string text counts; the start, end and escaped-character ids 16 to 18 return
			// false.
			return (id == StringText);
		}

	}

}
