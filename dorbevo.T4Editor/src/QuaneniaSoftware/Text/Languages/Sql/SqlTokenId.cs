using System;
using System.ComponentModel;
using System.Reflection;

namespace QuaneniaSoftware.Text.Languages.Sql {

	/// <summary>
	/// Token ids for the SQL lexer, numbered from 1 to 27 with no gaps, so every value between
	/// MinId and MaxId names exactly one constant below. A new id must extend that run and move
	/// MaxId, or ContainsId and the reflection lookups will disagree.
	/// </summary>
	public class SqlTokenId : QuaneniaSoftware.Text.Lexing.Implementation.TokenIdProviderBase {
	
		#region Constants

		/// <summary>Referenced when the lexical state is processing a carriage return or line feed.</summary>
		public const int LineTerminator = 2;
		/// <summary>Referenced when the lexical state is multiline comment text.</summary>
		public const int MultiLineCommentText = 25;
		/// <summary>Referenced when the lexical state is a multiline comment start delimiter.</summary>
		public const int MultiLineCommentStartDelimiter = 26;
		/// <summary>Referenced when the lexical state is a multiline comment end delimiter.</summary>
		public const int MultiLineCommentEndDelimiter = 27;
		/// <summary>Referenced when the lexical state is an opening parenthesis.</summary>
		public const int OpenParenthesis = 3;
		/// <summary>Referenced when the lexical state is a closing parenthesis.</summary>
		public const int CloseParenthesis = 4;
		/// <summary>Referenced when the lexical state is Sql data type.</summary>
		public const int DataType = 8;
		/// <summary>Referenced when the lexical state is an single line comment start delimiter.</summary>
		public const int CommentStartDelimiter = 24;
		/// <summary>Referenced when the lexical state is text between square brackets.</summary>
		public const int SquareStringText = 17;
		/// <summary>Referenced when the lexical state is a square string start delimiter.</summary>
		public const int SquareStringStartDelimiter = 18;
		/// <summary>Referenced when the lexical state is a square string end delimiter.</summary>
		public const int SquareStringEndDelimiter = 19;
		/// <summary>Referenced when the lexical state is a comment string end delimiter.</summary>
		public const int CommentStringEndDelimiter = 22;
		/// <summary>Referenced when the lexical state is text within a comment.</summary>
		public const int CommentText = 20;
		/// <summary>Referenced when the lexical state is the text of an identifier.</summary>
		public const int Identifier = 9;
		/// <summary>Referenced when the lexical state is an Sql function.</summary>
		public const int Function = 6;
		/// <summary>Referenced when the lexical state is a hexadecimal number.</summary>
		public const int HexNumber = 13;
		/// <summary>Referenced when the lexical state is an Sql keyword.</summary>
		public const int Keyword = 5;
		/// <summary>Referenced when the lexical state is a number.</summary>
		public const int Number = 12;
		/// <summary>Referenced when the lexical state is an operator.</summary>
		public const int Operator = 7;
		/// <summary>Referenced when the lexical state is a single line Sql region start delimiter.</summary>
		public const int RegionStartDelimiter = 21;
		/// <summary>Referenced when the lexical state is a single line Sql end region start delimiter.</summary>
		public const int EndRegionStartDelimiter = 23;
		/// <summary>Referenced when the lexical state is a system variable.</summary>
		public const int SystemVariable = 11;
		/// <summary>Referenced when the lexical state is text within a string.</summary>
		public const int StringText = 14;
		/// <summary>Referenced when the lexical state is a string start delimiter.</summary>
		public const int StringStartDelimiter = 15;
		/// <summary>Referenced when the lexical state is a string end delimiter.</summary>
		public const int StringEndDelimiter = 16;
		/// <summary>Referenced when the lexical state is variable.</summary>
		public const int Variable = 10;
		/// <summary>Referenced when the lexical state is white space.</summary>
		public const int Whitespace = 1;

		#endregion

		#region Overrides
				
		/// <summary>
		/// Zero is left unused, so the lowest id is Whitespace at 1.
		/// </summary>
		public override int MinId { get { return 1; } }
		/// <summary>
		/// MultiLineCommentEndDelimiter is 27, the highest value declared; it is not the last
		/// constant in source order, so keep this tied to the numeric maximum rather than the last
		/// declaration.
		/// </summary>
		public override int MaxId { get { return MultiLineCommentEndDelimiter; } }
		
		/// <summary><para>Returns a value indicating whether a token id is in the range of the current token ID provider.</para></summary>
		/// <param name="id">The ID of the token to check for.</param>
		/// <returns>An value indicating whether the <see paramref="id"/> parameter is contained within the current range provided by the token ID provider.</returns>
		public override bool ContainsId(int id) {

			// Ids below 1, including 0 and negatives, belong to no SQL token.
			if (id < this.MinId)
				return false;
			// Any id from 1 to 27 counts as contained, e.g. 13 (HexNumber) is true and 28 is
			// false.
			return (id <= this.MaxId);

		}

		/// <summary>Returns the token ID description given a token id.</summary>
		/// <param name="id">The ID of the token for which to return the associated description.</param>
		/// <returns>The description of the token.</returns>
		public override string GetDescription(int id) {

			// Scans the public static fields by reflection on every call, which also picks up any
			// public static field added later, not only the int constants. The int id is boxed by
			// Equals and compared to each boxed field value, so only int-typed fields can match.
			foreach (FieldInfo field in typeof(SqlTokenId).GetFields(BindingFlags.Public | BindingFlags.Static)) {
				// Compare id
				if (id.Equals(field.GetValue(null))) {
					// Get the description attributes
					DescriptionAttribute[] attributes = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
					// If there's a description, return it
					if ((attributes != null) && (attributes.Length > 0))
						return attributes[0].Description;
					else
						return field.Name;
				}
			}
			// An id that matches no constant, such as 0 or 28, gives null rather than a fallback
			// text.
			return null;
		}

		/// <summary>Returns the token ID key given a token id.</summary>
		/// <param name="id">The ID of the token for which to return the associated key.</param>
		/// <returns>The key of the token.</returns>
		public override string GetKey(int id) {

			// Same reflection scan as GetDescription, but always returns the field name, so keys
			// change if a constant is renamed.
			foreach (FieldInfo field in typeof(SqlTokenId).GetFields(BindingFlags.Public | BindingFlags.Static)) {
				// Compare id and return name
				if (id.Equals(field.GetValue(null)))
					return field.Name;
			}
			// Unknown ids give null.
			return null;
		}
		#endregion		

		#region Methods (static)
		
		/// <summary>Returns a value indicating whether the specified classification type is a Sql comment classification type.</summary>
		/// <param name="id">The id of the classification type to check.</param>
		/// <returns>An value indicating whether the specified id represents a Sql comment classification type.</returns>
		public static bool IsSqlCommentClassificationType(int id) {
			// Only the comment text counts; the start and end delimiters (22, 24, 26, 27) are not
			// treated as comments here.
			return ((id == SqlTokenId.CommentText) || (id == SqlTokenId.MultiLineCommentText));
		}

		///<summary>Returns a value indicating whether the specified classification type is a Sql data type classification type.</summary>
		/// <param name="id">The id of the classification type to check.</param>
		/// <returns>An value indicating whether the specified id represents a Sql data type classification type.</returns>
		public static bool IsSqlDataTypeClassificationType(int id) {
			return (id == SqlTokenId.DataType);
		}

		/// <summary>Returns a value indicating whether the specified classification type is a Sql function classification type.</summary>
		/// <param name="id">The id of the classification type to check.</param>
		/// <returns>An value indicating whether the specified id represents a Sql function classification type.</returns>
		public static bool IsSqlFunctionClassificationType(int id) {
			return (id == SqlTokenId.Function);
		}

		///<summary>Returns a value indicating whether the specified classification type is a Sql keyword classification type.</summary>
		/// <param name="id">The id of the classification type to check.</param>
		/// <returns>An value indicating whether the specified id represents a Sql keyword classification type.</returns>
		public static bool IsSqlKeywordClassificationType(int id) {
			return (id == SqlTokenId.Keyword);
		}

		///<summary>Returns a value indicating whether the specified classification type is a Sql number classification type.</summary>
		/// <param name="id">The id of the classification type to check.</param>
		/// <returns>An value indicating whether the specified id represents a Sql number classification type.</returns>
		public static bool IsSqlNumberClassificationType(int id) {
			// Relies on Number (12) and HexNumber (13) being adjacent, so the range holds just
			// those two; renumbering either would widen or break it.
			return ((id >= SqlTokenId.Number) && (id <= HexNumber));
		}

		///<summary>Returns a value indicating whether the specified classification type is a Sql operator classification type.</summary>
		/// <param name="id">The id of the classification type to check.</param>
		/// <returns>An value indicating whether the specified id represents a Sql operator classification type.</returns>
		public static bool IsSqlOperatorClassificationType(int id) {
			return (id == SqlTokenId.Operator);
		}

		///<summary>Returns a value indicating whether the specified classification type is a Sql string classification type.</summary>
		/// <param name="id">The id of the classification type to check.</param>
		/// <returns>An value indicating whether the specified id represents a Sql string classification type.</returns>
		public static bool IsSqlStringClassificationType(int id) {
			// Covers only the text inside quotes or square brackets; the delimiter ids 15, 16, 18
			// and 19 are excluded.
			return ((id == SqlTokenId.StringText) || (id == SqlTokenId.SquareStringText));
		}

		///<summary>Returns a value indicating whether the specified classification type is a Sql system variable classification type.</summary>
		/// <param name="id">The id of the classification type to check.</param>
		/// <returns>An value indicating whether the specified id represents a Sql system variable classification type.</returns>
		public static bool IsSqlSystemVariableClassificationType(int id) {
			return (id == SqlTokenId.SystemVariable);
		}

		///<summary>Returns a value indicating whether the specified classification type is a Sql variable classification type.</summary>
		/// <param name="id">The id of the classification type to check.</param>
		/// <returns>An value indicating whether the specified id represents a Sql variable classification type.</returns>
		public static bool IsSqlVariableClassificationType(int id) {
			return (id == SqlTokenId.Variable);
		}

		#endregion
		
	}

}
