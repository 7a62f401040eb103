namespace QuaneniaSoftware.Text.Languages.Cpp
{
	using System;
	using System.Reflection;
	using System.CodeDom.Compiler;
	using System.ComponentModel;
	using QuaneniaSoftware.Text.Lexing.Implementation;

	[GeneratedCode("LanguageDesigner", "11.2.550.0")]
	public class CppTokenId : TokenIdProviderBase {
		
		// Constants
		public const int Whitespace = 1;
		public const int LineTerminator = 2;
		public const int OpenParenthesis = 3;
		public const int CloseParenthesis = 4;
		public const int OpenCurlyBrace = 5;
		public const int CloseCurlyBrace = 6;
		public const int OpenSquareBrace = 7;
		public const int CloseSquareBrace = 8;
		public const int Punctuation = 9;
		public const int Null = 10;
		public const int NativeType = 11;
		public const int Boolean = 12;
		public const int ReservedWord = 13;
		public const int Identifier = 14;
		public const int Operator = 15;
		public const int RealNumber = 16;
		public const int IntegerNumber = 17;
		public const int HexIntegerNumber = 18;
		public const int CharacterText = 19;
		public const int CharacterStartDelimiter = 20;
		public const int CharacterEndDelimiter = 21;
		public const int CharacterEscapedCharacter = 22;
		public const int StringText = 23;
		public const int StringStartDelimiter = 24;
		public const int StringEndDelimiter = 25;
		public const int StringEscapedCharacter = 26;
		public const int CommentText = 27;
		public const int CommentStartDelimiter = 28;
		public const int CommentEndDelimiter = 29;
		public const int CommentLineTerminator = 30;
		public const int MultiLineCommentText = 31;
		public const int MultiLineCommentStartDelimiter = 32;
		public const int MultiLineCommentEndDelimiter = 33;
		public const int MultiLineCommentLineTerminator = 34;
		public const int PreprocessorDirectiveText = 35;
		public const int DefinePreprocessorDirective = 36;
		public const int PreprocessorDirectiveEndDelimiter = 37;
		public const int UndefPreprocessorDirective = 38;
		public const int IfPreprocessorDirectiveIf = 39;
		public const int IfPreprocessorDirectiveElIf = 40;
		public const int IfPreprocessorDirectiveElse = 41;
		public const int IfPreprocessorDirectiveIfDef = 42;
		public const int IfPreprocessorDirectiveIfNDef = 43;
		public const int IfPreprocessorDirectiveEndIf = 44;
		public const int LinePreprocessorDirective = 45;
		public const int UsingPreprocessorDirective = 46;
		public const int ErrorPreprocessorDirective = 47;
		public const int PreprocessorDirectiveCommentStartDelimiter = 48;
		public const int CommentDefault = 49;
		public const int IncludePreprocessorDirective = 50;
		public const int PathSpecText = 51;
		public const int PathSpecStartDelimiter = 52;
		public const int PathSpecEndDelimiter = 53;
		public const int PragmaPreprocessorDirective = 54;
		public const int PragmaKeyword = 55;
		
		/// <summary>
		/// Gets the minimum ID for this provider.
		/// </summary>
		public override int MinId {
			get { return 1; }
		}

		/// <summary>
		/// Gets the maximum ID for this provider.
		/// </summary>
		public override int MaxId {
			get { return 55; }
		}

		/// <summary>
		/// Returns a value indicating whether the specified ID is contained in this provider.
		/// </summary>
		/// <param name="id">The ID to check.</param>
		/// <returns><see langword="true"/> if the identifier is contained by the provider; otherwise, <see langword="false"/>.</returns>
		public override bool ContainsId(int id) {
			return ((id >= MinId) && (id <= MaxId));
		}
		
		/// <summary>
		/// Gets the description of the specified identifier.
		/// </summary>
		/// <param name="id">The ID for which to obtain a description.</param>
		/// <returns>The description of the specified ID.</returns>
		public override string GetDescription(int id) {
			foreach (FieldInfo fieldInfo in typeof(CppTokenId).GetFields(BindingFlags.Static | BindingFlags.Public))
				if (id.Equals(fieldInfo.GetValue(null))) {
					object[] attribs = fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
					if ((attribs != null) && (attribs.Length > 0))
						return ((DescriptionAttribute)attribs[0]).Description;
					else
						return fieldInfo.Name;
				}
				
			return null;
		}

		/// <summary>
		/// Gets the name of the specified identifier.
		/// </summary>
		/// <param name="id">The ID for which to obtain a name</param>
		/// <returns>The name of the specified ID.</returns>
		public override string GetKey(int id) {		
			foreach (FieldInfo fieldInfo in typeof(CppTokenId).GetFields(BindingFlags.Static | BindingFlags.Public))
				if (id.Equals(fieldInfo.GetValue(null)))
					return fieldInfo.Name;
				
			return null;
		}
		
		/// <summary>
		/// Checks whether the specified classification type is contained by the category.
		/// </summary>
		/// <param name="id">The classification type to check.</param>
		/// <returns><see langword="true"/> if the classification type is contained by the category; otherwise, <see langword="false"/>.</returns>
		public static bool IsCommentClassificationType(int id) {
			return ((id == CommentText) || (id == MultiLineCommentText));
		}

		/// <summary>
		/// Checks whether the specified classification type is contained by the category.
		/// </summary>
		/// <param name="id">The classification type to check.</param>
		/// <returns><see langword="true"/> if the classification type is contained by the category; otherwise, <see langword="false"/>.</returns>
		public static bool IsIdentifierClassificationType(int id) {
			return (id == Identifier);
		}

		/// <summary>
		/// Checks whether the specified classification type is contained by the category.
		/// </summary>
		/// <param name="id">The classification type to check.</param>
		/// <returns><see langword="true"/> if the classification type is contained by the category; otherwise, <see langword="false"/>.</returns>
		public static bool IsKeywordClassificationType(int id) {
			return ((id >= Null) && (id <= ReservedWord));
		}

		/// <summary>
		/// Checks whether the specified classification type is contained by the category.
		/// </summary>
		/// <param name="id">The classification type to check.</param>
		/// <returns><see langword="true"/> if the classification type is contained by the category; otherwise, <see langword="false"/>.</returns>
		public static bool IsNumberClassificationType(int id) {
			return ((id >= RealNumber) && (id <= HexIntegerNumber));
		}

		/// <summary>
		/// Checks whether the specified classification type is contained by the category.
		/// </summary>
		/// <param name="id">The classification type to check.</param>
		/// <returns><see langword="true"/> if the classification type is contained by the category; otherwise, <see langword="false"/>.</returns>
		public static bool IsOperatorClassificationType(int id) {
			return (id == Operator);
		}

		/// <summary>
		/// Checks whether the specified classification type is contained by the category.
		/// </summary>
		/// <param name="id">The classification type to check.</param>
		/// <returns><see langword="true"/> if the classification type is contained by the category; otherwise, <see langword="false"/>.</returns>
		public static bool IsPathSpecClassificationType(int id) {
			return (id == PathSpecText);
		}

		/// <summary>
		/// Checks whether the specified classification type is contained by the category.
		/// </summary>
		/// <param name="id">The classification type to check.</param>
		/// <returns><see langword="true"/> if the classification type is contained by the category; otherwise, <see langword="false"/>.</returns>
		public static bool IsPreprocessorKeywordClassificationType(int id) {
			return (((id == DefinePreprocessorDirective) || ((id >= UndefPreprocessorDirective) && (id <= ErrorPreprocessorDirective))) || ((id == IncludePreprocessorDirective) || ((id >= PragmaPreprocessorDirective) && (id <= PragmaKeyword))));
		}

		/// <summary>
		/// Checks whether the specified classification type is contained by the category.
		/// </summary>
		/// <param name="id">The classification type to check.</param>
		/// <returns><see langword="true"/> if the classification type is contained by the category; otherwise, <see langword="false"/>.</returns>
		public static bool IsStringClassificationType(int id) {
			return ((id == CharacterText) || (id == StringText));
		}

	}
}
