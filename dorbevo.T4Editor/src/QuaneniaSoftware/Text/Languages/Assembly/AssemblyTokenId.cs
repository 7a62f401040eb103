namespace QuaneniaSoftware.Text.Languages.Assembly
{
	using System;
	using System.ComponentModel;
	using System.Reflection;
	using QuaneniaSoftware.Text.Lexing.Implementation;

	/// <summary>
	/// Represents the ids of all the token in the Assembly language.
	/// </summary>
	public class AssemblyTokenId : TokenIdProviderBase
	{
		/// <summary>
		/// The id for the <b>Whitespace</b> token.
		/// </summary>
		public const int Whitespace = 1;
		/// <summary>
		/// The id for the <b>LineTerminator</b> token.
		/// </summary>
		public const int LineTerminator = 2;
		/// <summary>
		/// The id for the <b>OpenParenthesis</b> token.
		/// </summary>
		public const int OpenParenthesis = 3;
		/// <summary>
		/// The id for the <b>CloseParenthesis</b> token.
		/// </summary>
		public const int CloseParenthesis = 4;
		/// <summary>
		/// The id for the <b>OpenSquareBrace</b> token.
		/// </summary>
		public const int OpenSquareBrace = 5;
		/// <summary>
		/// The id for the <b>CloseSquareBrace</b> token.
		/// </summary>
		public const int CloseSquareBrace = 6;
		/// <summary>
		/// The id for the <b>Keyword</b> token.
		/// </summary>
		public const int Keyword = 7;
		/// <summary>
		/// The id for the <b>Label</b> token.
		/// </summary>
		public const int Label = 8;
		/// <summary>
		/// The id for the <b>Identifier</b> token.
		/// </summary>
		public const int Identifier = 9;
		/// <summary>
		/// The id for the <b>Punctuation</b> token.
		/// </summary>
		public const int Punctuation = 10;
		/// <summary>
		/// The id for the <b>HexNumber</b> token.
		/// </summary>
		public const int HexNumber = 11;
		/// <summary>
		/// The id for the <b>OctalNumber</b> token.
		/// </summary>
		public const int OctalNumber = 12;
		/// <summary>
		/// The id for the <b>BinaryNumber</b> token.
		/// </summary>
		public const int BinaryNumber = 13;
		/// <summary>
		/// The id for the <b>DecimalNumber</b> token.
		/// </summary>
		public const int DecimalNumber = 14;
		/// <summary>
		/// The id for the <b>PrimaryStringText</b> token.
		/// </summary>
		public const int PrimaryStringText = 15;
		/// <summary>
		/// The id for the <b>PrimaryStringStartDelimiter</b> token.
		/// </summary>
		public const int PrimaryStringStartDelimiter = 16;
		/// <summary>
		/// The id for the <b>PrimaryStringEndDelimiter</b> token.
		/// </summary>
		public const int PrimaryStringEndDelimiter = 17;
		/// <summary>
		/// The id for the <b>PrimaryStringEscapedDelimiter</b> token.
		/// </summary>
		public const int PrimaryStringEscapedDelimiter = 18;
		/// <summary>
		/// The id for the <b>AlternateStringText</b> token.
		/// </summary>
		public const int AlternateStringText = 19;
		/// <summary>
		/// The id for the <b>AlternateStringStartDelimiter</b> token.
		/// </summary>
		public const int AlternateStringStartDelimiter = 20;
		/// <summary>
		/// The id for the <b>AlternateStringEndDelimiter</b> token.
		/// </summary>
		public const int AlternateStringEndDelimiter = 21;
		/// <summary>
		/// The id for the <b>AlternateStringEscapedDelimiter</b> token.
		/// </summary>
		public const int AlternateStringEscapedDelimiter = 22;
		/// <summary>
		/// The id for the <b>SingleLineCommentText</b> token.
		/// </summary>
		public const int SingleLineCommentText = 23;
		/// <summary>
		/// The id for the <b>SingleLineCommentStartDelimiter</b> token.
		/// </summary>
		public const int SingleLineCommentStartDelimiter = 24;
		/// <summary>
		/// The id for the <b>SingleLineCommentEndDelimiter</b> token.
		/// </summary>
		public const int SingleLineCommentEndDelimiter = 25;
		
		/// <summary>
		/// Gets the minimum valid id.
		/// </summary>
		/// <value>The minimum valid id.</value>
		public override int MinId { 
			// Token ids are contiguous from Whitespace (1) to SingleLineCommentEndDelimiter (25);
			// adding a token means taking 26 and moving MaxId.
			get { return Whitespace; }
		}

		/// <summary>
		/// Gets the maximum valid id.
		/// </summary>
		/// <value>The maximum valid id.</value>
		public override int MaxId { 
			// Must remain the largest token constant, or ContainsId rejects the newer ids.
			get { return SingleLineCommentEndDelimiter; }
		}
	
		/// <summary>
		/// Returns a value indicating whether this <see cref="IIdProvider">id provider</see> contains the specified id.
		/// </summary>
		/// <param name="id">The contextual keyword id.</param>
		/// <returns>
		/// <c>true</c> if this <see cref="IIdProvider">id provider</see> contains the specified id; otherwise, <c>false</c>.
		/// </returns>
		public override bool ContainsId(int id) {
			// Relies on the 1 to 25 range having no gaps.
			return ((id >= MinId) && (id <= MaxId));
		}
		
		/// <summary>
		/// Gets the description for the specified id.
		/// </summary>
		/// <param name="id">The id</param>
		/// <returns>The description for the specified id.</returns>
		public override string GetDescription(int id) {
			// Every token constant lacks a Description attribute, so this always returns the field
			// name for a declared id.
			foreach (FieldInfo field in typeof(AssemblyTokenId).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy)) {
				if (id.Equals(field.GetValue(null))) {
					object[] attributes = field.GetCustomAttributes(typeof(DescriptionAttribute), false);
					if ((attributes != null) && (attributes.Length > 0))
						return ((DescriptionAttribute)attributes[0]).Description;
					else
						return field.Name;
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// Gets the key for the specified id.
		/// </summary>
		/// <param name="id">The id</param>
		/// <returns>The key for the specified id.</returns>
		public override string GetKey(int id) {
			foreach (FieldInfo field in typeof(AssemblyTokenId).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy)) {
				if (id.Equals(field.GetValue(null))) {
					return field.Name;
				}
			}
			
			// Unknown ids give null.
			return null;
		}

		/// <summary>
		/// Returns a value indicating if the id represents a comment classification type.
		/// </summary>
		/// <param name="id">The id to check</param>
		/// <returns><c>true</c> if the id represents a comment classification type; otherwise, <c>false</c>.</returns>
		public static bool IsCommentClassificationType(int id) {
			// The start and end delimiters (24, 25) are not classed as comment.
			return (
				(id == SingleLineCommentText)
			);
		}

		/// <summary>
		/// Returns a value indicating if the id represents a identifier classification type.
		/// </summary>
		/// <param name="id">The id to check</param>
		/// <returns><c>true</c> if the id represents a identifier classification type; otherwise, <c>false</c>.</returns>
		public static bool IsIdentifierClassificationType(int id) {
			return (
				(id == Identifier)
			);
		}

		/// <summary>
		/// Returns a value indicating if the id represents a keyword classification type.
		/// </summary>
		/// <param name="id">The id to check</param>
		/// <returns><c>true</c> if the id represents a keyword classification type; otherwise, <c>false</c>.</returns>
		public static bool IsKeywordClassificationType(int id) {
			return (
				(id == Keyword)
			);
		}

		/// <summary>
		/// Returns a value indicating if the id represents a label classification type.
		/// </summary>
		/// <param name="id">The id to check</param>
		/// <returns><c>true</c> if the id represents a label classification type; otherwise, <c>false</c>.</returns>
		public static bool IsLabelClassificationType(int id) {
			return (
				(id == Label)
			);
		}

		/// <summary>
		/// Returns a value indicating if the id represents a number classification type.
		/// </summary>
		/// <param name="id">The id to check</param>
		/// <returns><c>true</c> if the id represents a number classification type; otherwise, <c>false</c>.</returns>
		public static bool IsNumberClassificationType(int id) {
			// Range test over 11 to 14, so it depends on HexNumber, OctalNumber, BinaryNumber and
			// DecimalNumber staying adjacent with HexNumber lowest and DecimalNumber highest.
			return (id >= HexNumber && id <= DecimalNumber);
		}

		/// <summary>
		/// Returns a value indicating if the id represents a string classification type.
		/// </summary>
		/// <param name="id">The id to check</param>
		/// <returns><c>true</c> if the id represents a string classification type; otherwise, <c>false</c>.</returns>
		public static bool IsStringClassificationType(int id) {
			// Only the text tokens 15 and 19 count as string; the delimiters and escaped
			// delimiters (16 to 18, 20 to 22) do not.
			return (
				(id == PrimaryStringText)
				|| 
				(id == AlternateStringText)
			);
		}
	}
}
