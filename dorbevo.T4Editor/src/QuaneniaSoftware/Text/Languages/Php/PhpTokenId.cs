using System;
using System.Linq;

namespace QuaneniaSoftware.Text.Languages.Php
{
	/// <summary>
	/// Represents token ids from the PHP lexical analyzer.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "11.2.550.0")]
	public class PhpTokenId : global::QuaneniaSoftware.Text.Lexing.Implementation.TokenIdProviderBase
	{
		/// <summary>
		/// Ids run without gaps from 1 to 38. ContainsId and the keyword and number range checks
		/// rely on this contiguous numbering, so new ids go at the end and MaxId moves with them.
		/// </summary>
		public const int Whitespace = 1;
		public const int LineTerminator = 2;
		public const int OpenParenthesis = 3;
		public const int CloseParenthesis = 4;
		public const int OpenCurlyBrace = 5;
		public const int CloseCurlyBrace = 6;
		public const int OpenSquareBrace = 7;
		public const int CloseSquareBrace = 8;
		public const int ReservedWord = 9;
		public const int PrimitiveType = 10;
		public const int Null = 11;
		public const int Boolean = 12;
		public const int Function = 13;
		public const int Constant = 14;
		public const int Variable = 15;
		public const int Identifier = 16;
		public const int Operator = 17;
		public const int RealNumber = 18;
		public const int IntegerNumber = 19;
		public const int HexNumber = 20;
		public const int PrimaryStringText = 21;
		public const int PrimaryStringStartDelimiter = 22;
		public const int PrimaryStringEndDelimiter = 23;
		public const int PrimaryStringVariable = 24;
		public const int PrimaryStringLineTerminator = 25;
		public const int PrimaryStringEscapedDelimiter = 26;
		public const int AlternateStringText = 27;
		public const int AlternateStringStartDelimiter = 28;
		public const int AlternateStringEndDelimiter = 29;
		public const int AlternateStringLineTerminator = 30;
		public const int AlternateStringEscapedDelimiter = 31;
		public const int SingleLineCommentText = 32;
		public const int SingleLineCommentStartDelimiter = 33;
		public const int SingleLineCommentEndDelimiter = 34;
		public const int MultiLineCommentText = 35;
		public const int MultiLineCommentStartDelimiter = 36;
		public const int MultiLineCommentEndDelimiter = 37;
		public const int MultiLineCommentLineTerminator = 38;

		/// <summary>
		/// Gets the minimum ID in the set.
		/// </summary>
		public override int MinId
		{
			get { return Whitespace; }
		}

		/// <summary>
		/// Gets the maximum ID in the set.
		/// </summary>
		public override int MaxId
		{
			// This must name the highest id, or ContainsId will reject the ids above it.
			get { return MultiLineCommentLineTerminator; }
		}

		/// <summary>
		/// Returns a value indicating if the specified id is contained within the set.
		/// </summary>
		/// <param name="id">The id to test.</param>
		/// <returns><c>true</c> if the id exists within the set; otherwise, <c>false</c>.</returns>
		public override bool ContainsId(int id) { return ((id >= this.MinId) && (id <= this.MaxId)); }

		/// <summary>
		/// Returns a description of the specified token ID.
		/// </summary>
		/// <param name="id">The token ID to retrieve a description for.</param>
		/// <returns>The description corresponding to the specified token ID.</returns>
		public override string GetDescription(int id) 
		{
			// A linear reflection scan over the public static fields. Every public static field
			// must be an int, because the cast below throws on any other type.
			foreach (global::System.Reflection.FieldInfo fieldInfo in typeof(PhpTokenId).GetFields(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Static))
			{
				if (id.Equals((int)fieldInfo.GetValue(null)))
				{
					object[] descriptionAttributes = fieldInfo.GetCustomAttributes(typeof(global::System.ComponentModel.DescriptionAttribute), false);
					// Falls back to the field name when no Description attribute is present, so a
					// description is never empty for a known id.
					return (((descriptionAttributes != null) && (descriptionAttributes.Length > 0)) ? ((global::System.ComponentModel.DescriptionAttribute)descriptionAttributes[0]).Description : fieldInfo.Name);
				}
			}
			// An id that no field carries, such as 0 or 39, yields null rather than an exception.
			return null;
		}

		/// <summary>
		/// Returns the key corresponding to the specified token ID.
		/// </summary>
		/// <param name="id">The token ID to retrieve a key for.</param>
		/// <returns>The key corresponding to the specified token ID.</returns>
		public override string GetKey(int id) 
		{
			// Same scan as GetDescription. If two fields shared a value, the first one reflection
			// returns would win.
			foreach (global::System.Reflection.FieldInfo fieldInfo in typeof(PhpTokenId).GetFields(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Static))
				if (id.Equals((int)fieldInfo.GetValue(null)))  return fieldInfo.Name;
			return null;
		}

			
		/// <summary>
		/// Returns whether the specified ID is an identifier classification type.
		/// </summary>
		/// <param name="id">The token ID to test.</param>
		/// <returns><c>true</c> if the specified ID is an identifier classification type; otherwise, <c>false</c>.</returns>
		public static bool IsIdentifierClassificationType(int id) 
		{
			return (id == PhpTokenId.Identifier);
		}

		/// <summary>
		/// Returns whether the specified ID is a comment classification type.
		/// </summary>
		/// <param name="id">The token ID to test.</param>
		/// <returns><c>true</c> if the specified ID is a comment classification type; otherwise, <c>false</c>.</returns>
		public static bool IsPhpCommentClassificationType(int id) 
		{
			return ((id == PhpTokenId.SingleLineCommentText) || (id == PhpTokenId.MultiLineCommentText));
		}

		/// <summary>
		/// Returns whether the specified ID is a constant classification type.
		/// </summary>
		/// <param name="id">The token ID to test.</param>
		/// <returns><c>true</c> if the specified ID is a constant classification type; otherwise, <c>false</c>.</returns>
		public static bool IsPhpConstantClassificationType(int id) 
		{
			return (id == PhpTokenId.Constant);
		}

		/// <summary>
		/// Returns whether the specified ID is a function classification type.
		/// </summary>
		/// <param name="id">The token ID to test.</param>
		/// <returns><c>true</c> if the specified ID is a function classification type; otherwise, <c>false</c>.</returns>
		public static bool IsPhpFunctionClassificationType(int id) 
		{
			return (id == PhpTokenId.Function);
		}

		/// <summary>
		/// Returns whether the specified ID is a keyword classification type.
		/// </summary>
		/// <param name="id">The token ID to test.</param>
		/// <returns><c>true</c> if the specified ID is a keyword classification type; otherwise, <c>false</c>.</returns>
		public static bool IsPhpKeywordClassificationType(int id) 
		{
			// Ids 9 through 12 count as keywords, so ReservedWord, PrimitiveType, Null and Boolean
			// must stay adjacent in that order for this range test to hold.
			return ((id >= PhpTokenId.ReservedWord) && (id <= PhpTokenId.Boolean));
		}

		/// <summary>
		/// Returns whether the specified ID is a number classification type.
		/// </summary>
		/// <param name="id">The token ID to test.</param>
		/// <returns><c>true</c> if the specified ID is a number classification type; otherwise, <c>false</c>.</returns>
		public static bool IsPhpNumberClassificationType(int id) 
		{
			// Ids 18 through 20 count as numbers, so RealNumber, IntegerNumber and HexNumber must
			// stay adjacent for this range test to hold.
			return ((id >= PhpTokenId.RealNumber) && (id <= PhpTokenId.HexNumber));
		}

		/// <summary>
		/// Returns whether the specified ID is an operator classification type.
		/// </summary>
		/// <param name="id">The token ID to test.</param>
		/// <returns><c>true</c> if the specified ID is an operator classification type; otherwise, <c>false</c>.</returns>
		public static bool IsPhpOperatorClassificationType(int id) 
		{
			return (id == PhpTokenId.Operator);
		}

		/// <summary>
		/// Returns whether the specified ID is a string classification type.
		/// </summary>
		/// <param name="id">The token ID to test.</param>
		/// <returns><c>true</c> if the specified ID is a string classification type; otherwise, <c>false</c>.</returns>
		public static bool IsPhpStringClassificationType(int id) 
		{
			// Only the text parts of strings count here. Delimiters, escapes and line terminators
			// inside strings stay unclassified.
			return ((id == PhpTokenId.PrimaryStringText) || (id == PhpTokenId.AlternateStringText));
		}

		/// <summary>
		/// Returns whether the specified ID is a variable classification type.
		/// </summary>
		/// <param name="id">The token ID to test.</param>
		/// <returns><c>true</c> if the specified ID is a variable classification type; otherwise, <c>false</c>.</returns>
		public static bool IsPhpVariableClassificationType(int id) 
		{
			// A variable inside a primary string is coloured like a variable in code. The
			// alternate string has no variable token.
			return ((id == PhpTokenId.Variable) || (id == PhpTokenId.PrimaryStringVariable));
		}
	}
}
