using QuaneniaSoftware.Text.Lexing.Implementation;
using System;
using System.ComponentModel;
using System.Reflection;
namespace QuaneniaSoftware.Text.Languages.PowerShell
{
	/// <summary>Contains the IDs for tokens in the PowerShell language.</summary>
	/// <preliminary />
	[global::System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "11.2.550.0")]
	public class PowerShellTokenId : TokenIdProviderBase
	{
		/// <summary>Token containing whitespace.</summary>
		public const int Whitespace = 1;

		/// <summary>Token for a line terminator.</summary>
		public const int LineTerminator = 2;

		/// <summary>Token for an open parenthesis.</summary>
		public const int OpenParenthesis = 3;

		/// <summary>Token for a close parenthesis.</summary>
		public const int CloseParenthesis = 4;

		/// <summary>Token for an open curly brace.</summary>
		public const int OpenCurlyBrace = 5;

		/// <summary>Token for a close curly brace.</summary>
		public const int CloseCurlyBrace = 6;

		/// <summary>Token for an open square brace.</summary>
		public const int OpenSquareBrace = 7;

		/// <summary>Token for a close square brace.</summary>
		public const int CloseSquareBrace = 8;

		/// <summary>Token for punctuation.</summary>
		public const int Punctuation = 9;

		/// <summary>Token for a reserved word.</summary>
		public const int ReservedWord = 10;

		/// <summary>Token for a Boolean.</summary>
		public const int Boolean = 11;

		/// <summary>Token for a variable.</summary>
		public const int Variable = 12;

		/// <summary>Token for an identifier.</summary>
		public const int Identifier = 13;

		/// <summary>Token for an operator punctuation.</summary>
		public const int Operator = 14;

		/// <summary>Token for a real number.</summary>
		public const int RealNumber = 15;

		/// <summary>Token for an integer number.</summary>
		public const int IntegerNumber = 16;

		/// <summary>Token for a hex number.</summary>
		public const int HexNumber = 17;

		/// <summary>Token containing primary string text.</summary>
		public const int PrimaryStringText = 18;

		/// <summary>Token containing the start delimiter for a primary string.</summary>
		public const int PrimaryStringStartDelimiter = 19;

		/// <summary>Token containing the end delimiter for a primary string.</summary>
		public const int PrimaryStringEndDelimiter = 20;

		/// <summary>Token containing a variable within a primary string.</summary>
		public const int PrimaryStringVariable = 21;

		/// <summary>Token containing an escaped delimiter within a primary string.</summary>
		public const int PrimaryStringEscapedDelimiter = 22;

		/// <summary>Token containing the alternate string text.</summary>
		public const int AlternateStringText = 23;

		/// <summary>Token containing the start delimiter for the alternate string.</summary>
		public const int AlternateStringStartDelimiter = 24;

		/// <summary>Token containing the end delimiter for the alternate string.</summary>
		public const int AlternateStringEndDelimiter = 25;

		/// <summary>Token containing an escaped delimiter within the alternate string.</summary>
		public const int AlternateStringEscapedDelimiter = 26;

		/// <summary>Token containing single-line comment text.</summary>
		public const int SingleLineCommentText = 27;

		/// <summary>Token containing the start delimiter for a single-line comment.</summary>
		public const int SingleLineCommentStartDelimiter = 28;

		/// <summary>Token containing the end delimiter for a single-line comment.</summary>
		public const int SingleLineCommentEndDelimiter = 29;

		/// <summary>
		/// Returns the minimum valid token identifier for the associated language.
		/// </summary>
		/// <value>The minimum valid token identifier for the associated language.</value>
		public override int MinId
		{
			get
			{
				// Token identifiers start at 1, matching Whitespace.
				return 1;
			}
		}
		
		/// <summary>
		/// Returns the maximum valid token identifier for the associated language.
		/// </summary>
		/// <value>The maximum valid token identifier for the associated language.</value>
		public override int MaxId
		{
			get
			{
				// Tied to the last constant, so any new token id must be placed after
				// SingleLineCommentEndDelimiter or this bound must be changed.
				return SingleLineCommentEndDelimiter;
			}
		}
		
		/// <summary>
		/// Determines whether the token type is valid for a given token type id.
		/// </summary>
		/// <param name="id">The token type id to check.</param>
		/// <returns>
		/// <b>true</b> if the given token type id is valid for this token identifier provider; otherwise, <b>false</b>.
		/// </returns>
		public override bool ContainsId(int id)
		{
			// Assumes token ids run contiguously from 1 to 29 with no gaps.
			return (id >= this.MinId) && (id <= this.MaxId);
		}
		
		/// <summary>
		/// Gets the description for a given token type id.
		/// </summary>
		/// <param name="id">The token type id.</param>
		/// <returns>The description for a given token type id.</returns>
		public override string GetDescription(int id)
		{
			// None of the token constants carry a Description attribute, so this returns the field
			// name, for example "HexNumber" for 17.
			foreach (FieldInfo tokenIdFieldInfo in typeof(PowerShellTokenId).GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				if (id.Equals(tokenIdFieldInfo.GetValue(null)))
				{
					object[] descriptionAttributes = tokenIdFieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
					if ((descriptionAttributes != null) && (descriptionAttributes.Length > 0))
						return ((DescriptionAttribute)descriptionAttributes[0]).Description;
					else
						return tokenIdFieldInfo.Name;
				}
			}

			// Returns null for ids outside the declared constants, such as 0 or 30.
			return null;
		}
		
		/// <summary>
		/// Gets the key for a given token type id.
		/// </summary>
		/// <param name="id">The token type id.</param>
		/// <returns>The key for a given token type id.</returns>
		public override string GetKey(int id)
		{
			foreach (FieldInfo tokenIdFieldInfo in typeof(PowerShellTokenId).GetFields(BindingFlags.Public | BindingFlags.Static))
				if (id.Equals(tokenIdFieldInfo.GetValue(null)))
					return tokenIdFieldInfo.Name;

			// Returns null when no constant has this value.
			return null;
		}
		
		/// <summary>
		/// Returns whether the given classification type id is for a comment.
		/// </summary>
		/// <param name="id">The classification type id to examine.</param>
		/// <returns>
		/// <see langword="true"/> if the given classification type id is for a comment; otherwise, <see langword="false"/>.
		/// </returns>
		public static bool IsCommentClassificationType(int id)
		{
			// Only the comment body counts as a comment; the start and end delimiter tokens (28,
			// 29) do not.
			return (id == SingleLineCommentText);
		}
		
		/// <summary>
		/// Returns whether the given classification type id is for an identifier.
		/// </summary>
		/// <param name="id">The classification type id to examine.</param>
		/// <returns>
		/// <see langword="true"/> if the given classification type id is for an identifier; otherwise, <see langword="false"/>.
		/// </returns>
		public static bool IsIdentifierClassificationType(int id)
		{
			return (id == Identifier);
		}
		
		/// <summary>
		/// Returns whether the given classification type id is for a keyword.
		/// </summary>
		/// <param name="id">The classification type id to examine.</param>
		/// <returns>
		/// <see langword="true"/> if the given classification type id is for a keyword; otherwise, <see langword="false"/>.
		/// </returns>
		public static bool IsKeywordClassificationType(int id)
		{
			// Range 10 to 11 covers ReservedWord and Boolean, so true and false are coloured as
			// keywords; operators (14) also take the keyword classification. The range relies on
			// those two constants staying adjacent.
			return ((id >= ReservedWord) && (id <= Boolean)) || (id == Operator);
		}
		
		/// <summary>
		/// Returns whether the given classification type id is for a number.
		/// </summary>
		/// <param name="id">The classification type id to examine.</param>
		/// <returns>
		/// <see langword="true"/> if the given classification type id is for a number; otherwise, <see langword="false"/>.
		/// </returns>
		public static bool IsNumberClassificationType(int id)
		{
			// Covers ids 15 to 17, RealNumber, IntegerNumber and HexNumber, which must stay
			// consecutive for this range to hold.
			return (id >= RealNumber) && (id <= HexNumber);
		}
		
		/// <summary>
		/// Returns whether the given classification type id is for a PowerShell variable.
		/// </summary>
		/// <param name="id">The classification type id to examine.</param>
		/// <returns>
		/// <see langword="true"/> if the given classification type id is for a PowerShell variable; otherwise, <see langword="false"/>.
		/// </returns>
		public static bool IsPowerShellVariableClassificationType(int id)
		{
			// Variables embedded in a primary string are classified as variables, not string text.
			return (id == Variable) || (id == PrimaryStringVariable);
		}
		
		/// <summary>
		/// Returns whether the given classification type id is for a string.
		/// </summary>
		/// <param name="id">The classification type id to examine.</param>
		/// <returns>
		/// <see langword="true"/> if the given classification type id is for a string; otherwise, <see langword="false"/>.
		/// </returns>
		public static bool IsStringClassificationType(int id)
		{
			// String delimiters and escaped delimiters (19, 20, 22, 24 to 26) are not included, so
			// only the text runs are string-classified.
			return (id == PrimaryStringText) || (id == AlternateStringText);
		}
	}
}
