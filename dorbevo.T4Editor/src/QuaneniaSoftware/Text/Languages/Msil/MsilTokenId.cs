namespace QuaneniaSoftware.Text.Languages.Msil {
    using QuaneniaSoftware.Text.Lexing.Implementation;
    using System.ComponentModel;
    using System.Reflection;
    using System;

    /// <summary>
    /// Contains token IDs for the MSIL language.
    /// </summary>
    public class MsilTokenId : TokenIdProviderBase {

        // Token IDs
        public const int Whitespace					= 1;
	    /// <summary>
	    /// Ids must stay contiguous and ordered, because the Is...ClassificationType helpers and
	    /// ContainsId test ranges rather than single values.
	    /// </summary>
	    public const int LineTerminator				= 2;
	    public const int OpenParenthesis				= 3;
	    public const int CloseParenthesis			= 4;
        public const int OpenCurlyBrace				= 5;
        public const int CloseCurlyBrace				= 6;
        public const int OpenSquareBrace				= 7;
        public const int CloseSquareBrace			= 8;
        /// <summary>
        /// Keyword, Directive and OpCode (9 to 11) all classify as keywords; inserting an id
        /// between them would change that.
        /// </summary>
        public const int Keyword						= 9;
	    public const int Directive					= 10;
	    public const int OpCode						= 11;
	    public const int Label						= 12;
	    public const int Identifier					= 13;
	    public const int Punctuation				= 14;
        /// <summary>
        /// RealNumber, IntegerNumber and HexNumber (15 to 17) form the number range used by
        /// IsNumberClassificationType.
        /// </summary>
        public const int RealNumber					= 15;
	    public const int IntegerNumber				= 16;
	    public const int HexNumber					= 17;
        public const int PrimaryStringText			= 18;
	    public const int PrimaryStringStartDelimiter= 19;
	    public const int PrimaryStringEndDelimiter	= 20;
	    public const int PrimaryStringEscapedDelimiter=21;
	    public const int AlternateStringText		= 22;
	    public const int AlternateStringStartDelimiter=23;
	    public const int AlternateStringEndDelimiter=24;
	    public const int AlternateStringEscapedDelimiter=25;
        public const int SingleLineCommentText		= 26;
        public const int SingleLineCommentStartDelimiter=27;
        public const int SingleLineCommentEndDelimiter=28;
	    public const int MultiLineCommentText		= 29;
	    public const int MultiLineCommentStartDelimiter=30;
	    public const int MultiLineCommentEndDelimiter=31;
	    /// <summary>
	    /// This is the highest id; adding a token after it also requires updating MaxId.
	    /// </summary>
	    public const int MultiLineCommentLineTerminator=32;

        public override int MinId { get { return Whitespace; } }
        
        public override int MaxId { get { 
            return MultiLineCommentLineTerminator;
        }}

        public override bool ContainsId(int id) {
            return ((id >= this.MinId) && (id <= this.MaxId));
        }

        public override string GetDescription(int id) {
            // With no Description attributes on these fields, the description is always the field
            // name.
            FieldInfo[] publicFields = typeof(MsilTokenId).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy);
            for (int i = 0; i < publicFields.Length; i++) {
                FieldInfo field = (FieldInfo)publicFields[i];
                if (id.Equals(field.GetValue(null))) {
                    object[] attributes = field.GetCustomAttributes(typeof(DescriptionAttribute), false);
                    return ((attributes != null) && (attributes.Length > 0) ? ((DescriptionAttribute)attributes[0]).Description : field.Name);
                }
            }

            // Unknown token
            return null;
        }

        public override string GetKey(int id) {
            FieldInfo[] publicFields = typeof(MsilTokenId).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy);
            for (int i = 0; i < publicFields.Length; i++) {
                FieldInfo field = (FieldInfo)publicFields[i];
                if (id.Equals(field.GetValue(null))) return field.Name;
            }

            // Unknown token
            return null;
        }

        /// <summary>
        /// Returns a value indicating if the specified classification type id is a comment.
        /// </summary>
        /// <param name="id">The classification type id to evaluate.</param>
        /// <returns>A value indicating if the specified classification type id is a comment.</returns>
        public static bool IsCommentClassificationType(int id) {
            // Only comment text is treated as a comment; start and end delimiters are excluded.
            return ((id == MsilTokenId.SingleLineCommentText) || (id == MsilTokenId.MultiLineCommentText));
        }

        /// <summary>
        /// Returns a value indicating if the specified classification type id is an identifier.
        /// </summary>
        /// <param name="id">The classification type id to evaluate.</param>
        /// <returns>A value indicating if the specified classification type id is an identifier.</returns>
        public static bool IsIdentifierClassificationType(int id) {
            return (id == MsilTokenId.Identifier);
        }
        
        /// <summary>
        /// Returns a value indicating if the specified classification type id is a keyword.
        /// </summary>
        /// <param name="id">The classification type id to evaluate.</param>
        /// <returns>A value indicating if the specified classification type id is a keyword.</returns>
        public static bool IsKeywordClassificationType(int id) {
            // Directives and opcodes also count as keywords because the range covers 9 through 11.
            return ((id >= MsilTokenId.Keyword) && (id <= MsilTokenId.OpCode));
        }
        
        /// <summary>
        /// Returns a value indicating if the specified classification type id is a label.
        /// </summary>
        /// <param name="id">The classification type id to evaluate.</param>
        /// <returns>A value indicating if the specified classification type id is a label.</returns>
        public static bool IsLabelClassificationType(int id) {
            return (id == MsilTokenId.Label);
        }        
        
        /// <summary>
        /// Returns a value indicating if the specified classification type id is a number.
        /// </summary>
        /// <param name="id">The classification type id to evaluate.</param>
        /// <returns>A value indicating if the specified classification type id is a number.</returns>
        public static bool IsNumberClassificationType(int id) {
            // The range covers ids 15, 16 and 17.
            return ((id >= MsilTokenId.RealNumber) && (id <= MsilTokenId.HexNumber));
        }

        /// <summary>
        /// Returns a value indicating if the specified classification type id is a string.
        /// </summary>
        /// <param name="id">The classification type id to evaluate.</param>
        /// <returns>A value indicating if the specified classification type id is a string.</returns>
        public static bool IsStringClassificationType(int id) {
            // Only string text counts as a string; start, end and escaped delimiters are not
            // included.
            return ((id == MsilTokenId.PrimaryStringText) || (id == MsilTokenId.AlternateStringText));
        }
    }
}
