using System;
using System.Reflection;

namespace QuaneniaSoftware.Text.Languages.Lua
{

	/// <summary>
	/// Represents a token identifier produced by a <see cref="LuaLanguage"/>.
	/// </summary>
	public class LuaTokenId : QuaneniaSoftware.Text.Lexing.Implementation.TokenIdProviderBase
	{


		// Package shared tokens
		/// <include file='InlineDocs.xml' path='//Token[@id="Whitespace"]/*' />
		public const int Whitespace = 1;
		/// <include file='InlineDocs.xml' path='//Token[@id="LineTerminator"]/*' />
		public const int LineTerminator = 2;
		/// <include file='InlineDocs.xml' path='//Token[@id="OpenParenthesis"]/*' />
		public const int OpenParenthesis = 3;
		/// <include file='InlineDocs.xml' path='//Token[@id="CloseParenthesis"]/*' />
		public const int CloseParenthesis = 4;
		/// <include file='InlineDocs.xml' path='//Token[@id="OpenCurlyBrace"]/*' />
		public const int OpenCurlyBrace = 5;
		/// <include file='InlineDocs.xml' path='//Token[@id="CloseCurlyBrace"]/*' />
		public const int CloseCurlyBrace = 6;
		/// <include file='InlineDocs.xml' path='//Token[@id="OpenSquareBrace"]/*' />
		public const int OpenSquareBrace = 7;
		/// <include file='InlineDocs.xml' path='//Token[@id="CloseSquareBrace"]/*' />
		public const int CloseSquareBrace = 8;
		/// <include file='InlineDocs.xml' path='//Token[@id="ReservedWord"]/*' />
		public const int ReservedWord = 9;
		/// <include file='InlineDocs.xml' path='//Token[@id="Function"]/*' />
		public const int Function = 10;
		/// <include file='InlineDocs.xml' path='//Token[@id="GlobalVariable"]/*' />
		public const int GlobalVariable = 11;
		/// <include file='InlineDocs.xml' path='//Token[@id="Identifier"]/*' />
		public const int Identifier = 12;
		/// <include file='InlineDocs.xml' path='//Token[@id="Operator"]/*' />
		public const int Operator = 13;
		/// <include file='InlineDocs.xml' path='//Token[@id="Punctuation"]/*' />
		public const int Punctuation = 14;
		/// <include file='InlineDocs.xml' path='//Token[@id="RealNumber"]/*' />
		public const int RealNumber = 15;
		/// <include file='InlineDocs.xml' path='//Token[@id="IntegerNumber"]/*' />
		public const int IntegerNumber = 16;
		/// <include file='InlineDocs.xml' path='//Token[@id="SingleQuoteStringText"]/*' />
		public const int SingleQuoteStringText = 17;
		/// <include file='InlineDocs.xml' path='//Token[@id="SingleQuoteStringStartDelimiter"]/*' />
		public const int SingleQuoteStringStartDelimiter = 18;
		/// <include file='InlineDocs.xml' path='//Token[@id="SingleQuoteStringEndDelimiter"]/*' />
		public const int SingleQuoteStringEndDelimiter = 19;
		/// <include file='InlineDocs.xml' path='//Token[@id="SingleQuoteStringEscapedCharacter"]/*' />
		public const int SingleQuoteStringEscapedCharacter = 20;
		/// <include file='InlineDocs.xml' path='//Token[@id="DoubleQuoteStringText"]/*' />
		public const int DoubleQuoteStringText = 21;
		/// <include file='InlineDocs.xml' path='//Token[@id="DoubleQuoteStringStartDelimiter"]/*' />
		public const int DoubleQuoteStringStartDelimiter = 22;
		/// <include file='InlineDocs.xml' path='//Token[@id="DoubleQuoteStringEndDelimiter"]/*' />
		public const int DoubleQuoteStringEndDelimiter = 23;
		/// <include file='InlineDocs.xml' path='//Token[@id="DoubleQuoteStringEscapedCharacter"]/*' />
		public const int DoubleQuoteStringEscapedCharacter = 24;
		/// <include file='InlineDocs.xml' path='//Token[@id="LongBracketStringText"]/*' />
		public const int LongBracketStringText = 25;
		/// <include file='InlineDocs.xml' path='//Token[@id="LongBracketStringStartDelimiter"]/*' />
		public const int LongBracketStringStartDelimiter = 26;
		/// <include file='InlineDocs.xml' path='//Token[@id="LongBracketStringEndDelimiter"]/*' />
		public const int LongBracketStringEndDelimiter = 27;
		/// <include file='InlineDocs.xml' path='//Token[@id="MultiLineCommentText"]/*' />
		public const int MultiLineCommentText = 28;
		/// <include file='InlineDocs.xml' path='//Token[@id="MultiLineCommentStartDelimiter"]/*' />
		public const int MultiLineCommentStartDelimiter = 29;
		/// <include file='InlineDocs.xml' path='//Token[@id="MultiLineCommentEndDelimiter"]/*' />
		public const int MultiLineCommentEndDelimiter = 30;
		/// <include file='InlineDocs.xml' path='//Token[@id="SingleLineCommentText"]/*' />
		public const int SingleLineCommentText = 31;
		/// <include file='InlineDocs.xml' path='//Token[@id="SingleLineCommentStartDelimiter"]/*' />
		public const int SingleLineCommentStartDelimiter = 32;
		/// <include file='InlineDocs.xml' path='//Token[@id="SingleLineCommentEndDelimiter"]/*' />
		public const int SingleLineCommentEndDelimiter = 33;



		/// <summary>
		/// Gets a value indicating the minimum <see cref="TokenIdBase.Id"/> the <see cref="ILanguage"/> can produce.
		/// </summary>
		public override int MinId {
			get {
				// The lowest constant, Whitespace, is the bound; a new token with a smaller value
				// would fall outside ContainsId unless this changes too.
				return Whitespace;
			}
		}

		/// <summary>
		/// Gets a value indicating the maximum <see cref="TokenIdBase.Id"/> the <see cref="ILanguage"/> can produce.
		/// </summary>
		public override int MaxId {
			get {
				// The highest constant is the bound, so a token added after
				// SingleLineCommentEndDelimiter must replace it here or ContainsId will reject it.
				return SingleLineCommentEndDelimiter;
			}
		}

		/// <summary>
		/// Indicates whether a specified <see cref="TokenIdBase.Id"/> is valid for this <see cref="ILanguage"/>.
		/// </summary>
		/// <param name="id">The identifier to test.</param>
		/// <returns><c>true</c> if the <see cref="TokenIdBase.Id"/> is known to the <see cref="ILanguage"/>; otherwise, <c>false</c>.</returns>
		/// <remarks>
		/// This method is used to validate known tokens.
		/// </remarks>
		public override bool ContainsId(int id) {
			// Assumes the ids are contiguous from 1 to 33 with no gaps; any id in that range
			// counts as valid without checking that a field holds it.
			return ((id >= this.MinId) && (id <= this.MaxId));
		}

		public override string GetDescription(int id) {
			// Reads every public static field by reflection on each call, so MinId, MaxId and the
			// constants all take part in the lookup.
			System.Reflection.FieldInfo[] fields = typeof(LuaTokenId).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
			foreach (System.Reflection.FieldInfo field in fields) {
				// Equals compares the boxed field value with the int id, so only int fields can
				// match; the first field holding the id wins if two share a value.
				if (id.Equals(field.GetValue(null)))
				{
					// A DescriptionAttribute on the field overrides the description; with none,
					// the field name is used, e.g. 12 gives "Identifier".
					object[] attributes = field.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
					if ((attributes != null) && (attributes.Length > 0))
						return ((System.ComponentModel.DescriptionAttribute)attributes[0]).Description;
					else
						return field.Name;
				}
			}
			// Ids that no field holds, such as 0 or 34, get null rather than an exception.
			return null;
		}

		public override string GetKey(int id) {
			// Uses the same reflection scan as GetDescription but always returns the field name,
			// ignoring any description.
			System.Reflection.FieldInfo[] fields = typeof(LuaTokenId).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
			foreach (System.Reflection.FieldInfo field in fields) {
				// MinId and MaxId are properties, not fields, so they never match here.
				if (id.Equals(field.GetValue(null)))
					return field.Name;
			}
			return null;
		}


		/// <summary>
		/// Determines if a classification type is used as a comment.
		/// </summary>
		/// <param name="id">The classification type identifier to evaluate.</param>
		/// <returns>
		/// <b>true</b> if the classification type is used as a comment; otherwise <b>false</b>.
		/// </returns>
		public static bool IsCommentClassificationType(int id) {
			// Only the text tokens count as comments; the start and end delimiters of both comment
			// kinds return false.
			return ((id == LuaTokenId.MultiLineCommentText) || (id == LuaTokenId.SingleLineCommentText));
		}

		/// <summary>
		/// Determines if a classification type is used as an identifier.
		/// </summary>
		/// <param name="id">The classification type identifier to evaluate.</param>
		/// <returns>
		/// <b>true</b> if the classification type is used as an identifier; otherwise <b>false</b>.
		/// </returns>
		public static bool IsIdentifierClassificationType(int id) {
			return (id == LuaTokenId.Identifier);
		}

		/// <summary>
		/// Determines if a classification type is used as a keyword.
		/// </summary>
		/// <param name="id">The classification type identifier to evaluate.</param>
		/// <returns>
		/// <b>true</b> if the classification type is used as a keyword; otherwise <b>false</b>.
		/// </returns>
		public static bool IsKeywordClassificationType(int id) {
			return (id == LuaTokenId.ReservedWord);
		}

		/// <summary>
		/// Determines if a classification type is used as a Lua function.
		/// </summary>
		/// <param name="id">The classification type identifier to evaluate.</param>
		/// <returns>
		/// <b>true</b> if the classification type is used as a Lua function; otherwise <b>false</b>.
		/// </returns>
		public static bool IsLuaFunctionClassificationType(int id) {
			return (id == LuaTokenId.Function);
		}
		/// <summary>
		/// Determines if a classification type is used as a Lua global variable.
		/// </summary>
		/// <param name="id">The classification type identifier to evaluate.</param>
		/// <returns>
		/// <b>true</b> if the classification type is used as a Lua global variable; otherwise <b>false</b>.
		/// </returns>
		public static bool IsLuaGlobalVariableClassificationType(int id) {
			return (id == LuaTokenId.GlobalVariable);
		}

		/// <summary>
		/// Determines if a classification type is used as a number.
		/// </summary>
		/// <param name="id">The classification type identifier to evaluate.</param>
		/// <returns>
		/// <b>true</b> if the classification type is used as a number; otherwise <b>false</b>.
		/// </returns>
		public static bool IsNumberClassificationType(int id) {
			// Relies on RealNumber (15) and IntegerNumber (16) being adjacent; a token placed
			// between them would also count as a number.
			return ((id >= LuaTokenId.RealNumber) && (id <= LuaTokenId.IntegerNumber));
		}

		/// <summary>
		/// Determines if a classification type is used as an operator.
		/// </summary>
		/// <param name="id">The classification type identifier to evaluate.</param>
		/// <returns>
		/// <b>true</b> if the classification type is used as an operator; otherwise <b>false</b>.
		/// </returns>
		public static bool IsOperatorClassificationType(int id) {
			return (id == LuaTokenId.Operator);
		}

		/// <summary>
		/// Determines if a classification type is used as a string.
		/// </summary>
		/// <param name="id">The classification type identifier to evaluate.</param>
		/// <returns>
		/// <b>true</b> if the classification type is used as a string; otherwise <b>false</b>.
		/// </returns>
		public static bool IsStringClassificationType(int id) {
			// Only string body text counts; delimiters and escaped characters, e.g. 20 and 24,
			// return false.
			return ((id == LuaTokenId.SingleQuoteStringText) ||
				(id == LuaTokenId.DoubleQuoteStringText) ||
				(id == LuaTokenId.LongBracketStringText));
		}

	}

}
