using GeneratedCode = global::System.CodeDom.Compiler.GeneratedCodeAttribute;

namespace QuaneniaSoftware.Text.Languages.C
{

	/// <summary>
	/// Represents a set of unique token ID constants and alternate values for the language.
	/// </summary>
	[GeneratedCode("LanguageDesigner", "11.2.550.0")]
	public class CTokenId : QuaneniaSoftware.Text.Lexing.Implementation.TokenIdProviderBase
	{
		/// <summary>
		/// Represents the Whitespace token.
		/// </summary>
		public const int Whitespace = 1;

		/// <summary>
		/// Represents the LineTerminator token.
		/// </summary>
		public const int LineTerminator = 2;

		/// <summary>
		/// Represents the OpenParenthesis token.
		/// </summary>
		public const int OpenParenthesis = 3;

		/// <summary>
		/// Represents the CloseParenthesis token.
		/// </summary>
		public const int CloseParenthesis = 4;

		/// <summary>
		/// Represents the OpenCurlyBrace token.
		/// </summary>
		public const int OpenCurlyBrace = 5;

		/// <summary>
		/// Represents the CloseCurlyBrace token.
		/// </summary>
		public const int CloseCurlyBrace = 6;

		/// <summary>
		/// Represents the OpenSquareBrace token.
		/// </summary>
		public const int OpenSquareBrace = 7;

		/// <summary>
		/// Represents the CloseSquareBrace token.
		/// </summary>
		public const int CloseSquareBrace = 8;

		/// <summary>
		/// Represents the Punctuation token.
		/// </summary>
		public const int Punctuation = 9;

		/// <summary>
		/// Represents the Null token.
		/// </summary>
		public const int Null = 10;

		/// <summary>
		/// Represents the NativeType token.
		/// </summary>
		public const int NativeType = 11;

		/// <summary>
		/// Represents the Boolean token.
		/// </summary>
		public const int Boolean = 12;

		/// <summary>
		/// Represents the ReservedWord token.
		/// </summary>
		public const int ReservedWord = 13;

		/// <summary>
		/// Represents the Identifier token.
		/// </summary>
		public const int Identifier = 14;

		/// <summary>
		/// Represents the Operator token.
		/// </summary>
		public const int Operator = 15;

		/// <summary>
		/// Represents the RealNumber token.
		/// </summary>
		public const int RealNumber = 16;

		/// <summary>
		/// Represents the IntegerNumber token.
		/// </summary>
		public const int IntegerNumber = 17;

		/// <summary>
		/// Represents the HexIntegerNumber token.
		/// </summary>
		public const int HexIntegerNumber = 18;

		/// <summary>
		/// Represents the CharacterText token.
		/// </summary>
		public const int CharacterText = 19;

		/// <summary>
		/// Represents the CharacterStartDelimiter token.
		/// </summary>
		public const int CharacterStartDelimiter = 20;

		/// <summary>
		/// Represents the CharacterEndDelimiter token.
		/// </summary>
		public const int CharacterEndDelimiter = 21;

		/// <summary>
		/// Represents the CharacterEscapedCharacter token.
		/// </summary>
		public const int CharacterEscapedCharacter = 22;

		/// <summary>
		/// Represents the StringText token.
		/// </summary>
		public const int StringText = 23;

		/// <summary>
		/// Represents the StringStartDelimiter token.
		/// </summary>
		public const int StringStartDelimiter = 24;

		/// <summary>
		/// Represents the StringEndDelimiter token.
		/// </summary>
		public const int StringEndDelimiter = 25;

		/// <summary>
		/// Represents the StringEscapedCharacter token.
		/// </summary>
		public const int StringEscapedCharacter = 26;

		/// <summary>
		/// Represents the CommentText token.
		/// </summary>
		public const int CommentText = 27;

		/// <summary>
		/// Represents the CommentStartDelimiter token.
		/// </summary>
		public const int CommentStartDelimiter = 28;

		/// <summary>
		/// Represents the CommentEndDelimiter token.
		/// </summary>
		public const int CommentEndDelimiter = 29;

		/// <summary>
		/// Represents the CommentLineTerminator token.
		/// </summary>
		public const int CommentLineTerminator = 30;

		/// <summary>
		/// Represents the MultiLineCommentText token.
		/// </summary>
		public const int MultiLineCommentText = 31;

		/// <summary>
		/// Represents the MultiLineCommentStartDelimiter token.
		/// </summary>
		public const int MultiLineCommentStartDelimiter = 32;

		/// <summary>
		/// Represents the MultiLineCommentEndDelimiter token.
		/// </summary>
		public const int MultiLineCommentEndDelimiter = 33;

		/// <summary>
		/// Represents the MultiLineCommentLineTerminator token.
		/// </summary>
		public const int MultiLineCommentLineTerminator = 34;

		/// <summary>
		/// Represents the PreprocessorDirectiveText token.
		/// </summary>
		public const int PreprocessorDirectiveText = 35;

		/// <summary>
		/// Represents the DefinePreprocessorDirective token.
		/// </summary>
		public const int DefinePreprocessorDirective = 36;

		/// <summary>
		/// Represents the PreprocessorDirectiveEndDelimiter token.
		/// </summary>
		public const int PreprocessorDirectiveEndDelimiter = 37;

		/// <summary>
		/// Represents the UndefPreprocessorDirective token.
		/// </summary>
		public const int UndefPreprocessorDirective = 38;

		/// <summary>
		/// Represents the IfPreprocessorDirectiveIf token.
		/// </summary>
		public const int IfPreprocessorDirectiveIf = 39;

		/// <summary>
		/// Represents the IfPreprocessorDirectiveElIf token.
		/// </summary>
		public const int IfPreprocessorDirectiveElIf = 40;

		/// <summary>
		/// Represents the IfPreprocessorDirectiveElse token.
		/// </summary>
		public const int IfPreprocessorDirectiveElse = 41;

		/// <summary>
		/// Represents the IfPreprocessorDirectiveIfDef token.
		/// </summary>
		public const int IfPreprocessorDirectiveIfDef = 42;

		/// <summary>
		/// Represents the IfPreprocessorDirectiveIfNDef token.
		/// </summary>
		public const int IfPreprocessorDirectiveIfNDef = 43;

		/// <summary>
		/// Represents the IfPreprocessorDirectiveEndIf token.
		/// </summary>
		public const int IfPreprocessorDirectiveEndIf = 44;

		/// <summary>
		/// Represents the LinePreprocessorDirective token.
		/// </summary>
		public const int LinePreprocessorDirective = 45;

		/// <summary>
		/// Represents the UsingPreprocessorDirective token.
		/// </summary>
		public const int UsingPreprocessorDirective = 46;

		/// <summary>
		/// Represents the ErrorPreprocessorDirective token.
		/// </summary>
		public const int ErrorPreprocessorDirective = 47;

		/// <summary>
		/// Represents the PreprocessorDirectiveCommentStartDelimiter token.
		/// </summary>
		public const int PreprocessorDirectiveCommentStartDelimiter = 48;

		/// <summary>
		/// Represents the CommentDefault token.
		/// </summary>
		public const int CommentDefault = 49;

		/// <summary>
		/// Represents the IncludePreprocessorDirective token.
		/// </summary>
		public const int IncludePreprocessorDirective = 50;

		/// <summary>
		/// Represents the PathSpecText token.
		/// </summary>
		public const int PathSpecText = 51;

		/// <summary>
		/// Represents the PathSpecStartDelimiter token.
		/// </summary>
		public const int PathSpecStartDelimiter = 52;

		/// <summary>
		/// Represents the PathSpecEndDelimiter token.
		/// </summary>
		public const int PathSpecEndDelimiter = 53;

		/// <summary>
		/// Represents the PragmaPreprocessorDirective token.
		/// </summary>
		public const int PragmaPreprocessorDirective = 54;

		/// <summary>
		/// Represents the PragmaKeyword token.
		/// </summary>
		public const int PragmaKeyword = 55;

		/// <summary>
		/// Gets a value specifying the smallest allowed value for the <see cref="T:QuaneniaSoftware.Text.Lexing.TokenId" />.
		/// </summary>
		/// <value>
		/// A value specifying the smallest allowed value for the <see cref="T:QuaneniaSoftware.Text.Lexing.TokenId" />.
		/// </value>
		public override int MinId
		{
			get
			{
				return CTokenId.Whitespace;
			}
		}
		
		/// <summary>
		/// Gets a value specifying the largest allowed value for the <see cref="T:QuaneniaSoftware.Text.Lexing.TokenId" />.
		/// </summary>
		/// <value>
		/// A value specifying the largest allowed value for the <see cref="T:QuaneniaSoftware.Text.Lexing.TokenId" />.
		/// </value>
		public override int MaxId
		{
			get
			{
				return CTokenId.PragmaKeyword;
			}
		}
		
		/// <summary>
		/// Determines whether the specified identifier is contained within this provider.
		/// </summary>
			/// <param name="id">An identifier.</param>
		/// <returns>
		/// <c>true</c> if the identifier is contained within this provider; otherwise, <c>false</c>.
		/// </returns>
		public override bool ContainsId(int id)
		{
			return
				(id >= this.MinId) &&
				(id <= this.MaxId);
		}
		
		/// <summary>
		/// Returns a suitable description of the specified identifier.
		/// </summary>
		/// <param name="id">An identifier.</param>
		/// <returns>
		/// The description.
		/// </returns>
		public override string GetDescription(int id)
		{
			System.Reflection.FieldInfo[] e = typeof(CTokenId).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
			int p = 0;

			// Find by id
			for (; (p < e.Length); p++)
			{
				System.Reflection.FieldInfo d = e[p];
				if (id.Equals(d.GetValue(null)))
				{
					object[] m = d.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
					if ((m != null) && (m.Length > 0))
						return ((System.ComponentModel.DescriptionAttribute)m[0]).Description;
					else
						return d.Name;
				}
			}

			return null;
		}
		
		/// <summary>
		/// Returns the key for the specified id;  otherwise, <c>null</c>.
		/// </summary>
		/// <param name="id">An identifier.</param>
		/// <returns>
		/// The key if the value is found; otherwise, <c>null</c>.
		/// </returns>
		public override string GetKey(int id)
		{
			System.Reflection.FieldInfo[] e = typeof(CTokenId).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
			for (int p = 0; (p < e.Length); p++)
			{
				System.Reflection.FieldInfo d = e[p];
				if (id.Equals(d.GetValue(null)))
					return d.Name;
			}

			return null;
		}

		/// <summary>
		/// Determines whether the specified identifier is a comment classification type.
		/// </summary>
		/// <param name="id">An identifier.</param>
		/// <returns>
		/// <c>true</c> if the specified identifier is a comment classification type; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsCommentClassificationType(int id)
		{
			return
				(id == CTokenId.CommentText) ||
				(id == CTokenId.MultiLineCommentText);
		}
		
		/// <summary>
		/// Determines whether the specified identifier is an identifier classification type.
		/// </summary>
		/// <param name="id">An identifier.</param>
		/// <returns>
		/// <c>true</c> if the specified identifier is an identifier classification type; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsIdentifierClassificationType(int id)
		{
			return
				(id == CTokenId.Identifier);
		}
		
		/// <summary>
		/// Determines whether the specified identifier is a keyword classification type.
		/// </summary>
		/// <param name="id">An identifier.</param>
		/// <returns>
		/// <c>true</c> if the specified identifier is a keyword classification type; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsKeywordClassificationType(int id)
		{
			return
				(id >= CTokenId.Null) &&
				(id <= CTokenId.ReservedWord);
		}
		
		/// <summary>
		/// Determines whether the specified identifier is a number classification type.
		/// </summary>
		/// <param name="id">An identifier.</param>
		/// <returns>
		/// <c>true</c> if the specified identifier is a number classification type; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsNumberClassificationType(int id)
		{
			return
				(id >= CTokenId.RealNumber) &&
				(id <= CTokenId.HexIntegerNumber);
		}
		
		/// <summary>
		/// Determines whether the specified identifier is an operator classification type.
		/// </summary>
		/// <param name="id">An identifier.</param>
		/// <returns>
		/// <c>true</c> if the specified identifier is an operator classification type; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsOperatorClassificationType(int id)
		{
			return
				(id == CTokenId.Operator);
		}
		
		/// <summary>
		/// Determines whether the specified identifier is a path spec classification type.
		/// </summary>
		/// <param name="id">An identifier.</param>
		/// <returns>
		/// <c>true</c> if the specified identifier is a path spec classification type; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsPathSpecClassificationType(int id)
		{
			return
				(id == CTokenId.PathSpecText);
		}
		
		/// <summary>
		/// Determines whether the specified identifier is a preprocessor keyword classification type.
		/// </summary>
		/// <param name="id">An identifier.</param>
		/// <returns>
		/// <c>true</c> if the specified identifier is a preprocessor keyword classification type; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsPreprocessorKeywordClassificationType(int id)
		{
			return
				((id == CTokenId.DefinePreprocessorDirective) ||
				((id >= CTokenId.UndefPreprocessorDirective) && 
				(id <= CTokenId.ErrorPreprocessorDirective)) ||
				(id == CTokenId.IncludePreprocessorDirective) ||
				((id >= CTokenId.PragmaPreprocessorDirective) && 
				(id <= CTokenId.PragmaKeyword)));
		}
		
		/// <summary>
		/// Determines whether the specified identifier is a string classification type.
		/// </summary>
		/// <param name="id">An identifier.</param>
		/// <returns>
		/// <c>true</c> if the specified identifier is a string classification type; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsStringClassificationType(int id)
		{
			return
				(id == CTokenId.CharacterText) ||
				(id == CTokenId.StringText);
		}
	}
}
