namespace QuaneniaSoftware.Text.Languages.VB
{
    using System;
    using System.ComponentModel;
    using QuaneniaSoftware.Text.Lexing;
    using QuaneniaSoftware.Text.Lexing.Implementation;

    /// <summary>
    /// Represents a simple provider for token ID's.
    /// </summary>
    public class VBTokenId : TokenIdProviderBase
    {
        /// <summary>
        /// Returns whether the specified <see cref="Int32"/> is within the range of the <see cref="TokenIdProviderBase"/>.
        /// </summary>
        /// <returns>
        /// A value indicating whether the specified <see cref="Int32"/> is within the range of the <see cref="TokenIdProviderBase"/>.
        /// </returns>
        /// <param name="id"> An ID to test for being contained within the <see cref="TokenIdProviderBase"/>. </param>
        public override bool ContainsId(int id) {
            // Inclusive on both ends, so 1 and 52 are valid; 0, negatives and anything above 52
            // are not.
            return (id >= this.MinId) && (id <= this.MaxId);
        }

        /// <summary>
        /// Returns a description for the ID at the given index.
        /// </summary>
        /// <returns>
        /// A description of the ID.
        /// </returns>
        /// <param name="id">An ID for which a description is desired.</param>
        public override string GetDescription(int id) {
            // Use reflection to extract the description using the DescriptionAttribute
            foreach (System.Reflection.FieldInfo fieldInfo in typeof(VBTokenId).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public)) {
                // Every public static field is a token ID constant, so any field whose value
                // equals id matches; the first match in reflection order wins, so no two constants
                // may share a value.
                if (id.Equals(fieldInfo.GetValue(null))) {
                    // None of the constants carry a DescriptionAttribute, so for now every ID
                    // falls through to its field name.
                    object[] description = fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
                    if ((description != null) && (description.Length > 0))
                        return ((DescriptionAttribute)description[0]).Description;
                    else
                        return fieldInfo.Name;
                }
            }
            // An ID with no matching constant, such as 0 or 53, gives null instead of throwing.
            return null;
        }

        /// <summary>
        /// Returns the ID's unique key at the specified index.
        /// </summary>
        /// <returns>The ID's unique key at the specified index; otherwise <see langword="null"/> if the ID does not have a unique key.</returns>
        /// <param name="id">An ID for which the unique key is desired.</param>
        public override string GetKey(int id) {
            // Use reflection to extract the unique key using the field's metadata name
            foreach (System.Reflection.FieldInfo fieldInfo in typeof(VBTokenId).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public)) {
                // The boxed int from GetValue compares equal to id only when the values match,
                // since Int32.Equals checks type and value.
                if (id.Equals(fieldInfo.GetValue(null))) {
                    // The key is the field name exactly, such as "HexIntegerNumber" for 35, so
                    // renaming a constant changes its key.
                    return fieldInfo.Name;
                }
            }
            // Unknown IDs have no key and give null.
            return null;
        }

        /// <summary>
        /// Returns whether the specified ID represents a comment classification type.
        /// </summary>
        /// <returns>Whether the specified ID represents a comment classification type.</returns>
        /// <param name="id">The ID for which to return whether it represents a comment classification type.</param>
        public static bool IsCommentClassificationType(int id) {
            // Only the comment body counts; the start and end delimiters (41, 42) are not comments
            // here.
            return (id == VBTokenId.CommentText);
        }

        /// <summary>
        /// Returns whether the specified ID represents an identifier classification type.
        /// </summary>
        /// <returns>Whether the specified ID represents an identifier classification type.</returns>
        /// <param name="id">The ID for which to return whether it represents an identifier classification type.</param>
        public static bool IsIdentifierClassificationType(int id) {
            // A single ID, so contextual keywords (30) are keywords, not identifiers.
            return (id == VBTokenId.Identifier);
        }

        /// <summary>
        /// Returns whether the specified ID represents a keyword classification type.
        /// </summary>
        /// <returns>Whether the specified ID represents a keyword classification type.</returns>
        /// <param name="id">The ID for which to return whether it represents a keyword classification type.</param>
        public static bool IsKeywordClassificationType(int id) {
            // Two ranges: ExitKeyword through EndNamespaceKeyword (5 to 23) and NativeType through
            // ContextualKeyword (25 to 30). Punctuation (24) sits between them and is excluded, so
            // a new keyword ID must go inside one of these ranges or the bounds must move.
            return ((id >= VBTokenId.ExitKeyword) && (id <= VBTokenId.EndNamespaceKeyword)) || ((id >= VBTokenId.NativeType) && (id <= VBTokenId.ContextualKeyword));
        }

        /// <summary>
        /// Returns whether the specified ID represents a number classification type.
        /// </summary>
        /// <returns>Whether the specified ID represents a number classification type.</returns>
        /// <param name="id">The ID for which to return whether it represents a number classification type.</param>
        public static bool IsNumberClassificationType(int id) {
            // Relies on RealNumber, IntegerNumber and HexIntegerNumber being consecutive (33 to
            // 35); inserting another ID between them would count it as a number.
            return (id >= VBTokenId.RealNumber) && (id <= VBTokenId.HexIntegerNumber);
        }

        /// <summary>
        /// Returns whether the specified ID represents an operator classification type.
        /// </summary>
        /// <returns>Whether the specified ID represents an operator classification type.</returns>
        /// <param name="id">The ID for which to return whether it represents an operator classification type.</param>
        public static bool IsOperatorClassificationType(int id) {
            // Word operators use OperatorKeyword (28), which is a keyword, not an operator.
            return (id == VBTokenId.Operator);
        }

        /// <summary>
        /// Returns whether the specified ID represents a preprocessor keyword classification type.
        /// </summary>
        /// <returns>Whether the specified ID represents a preprocessor keyword classification type.</returns>
        /// <param name="id">The ID for which to return whether it represents a preprocessor keyword classification type.</param>
        public static bool IsPreprocessorKeywordClassificationType(int id) {
            // Only the region and end-region directives count; PreprocessorDirectiveText (49) and
            // its end delimiter (51) are not keywords.
            return (id == VBTokenId.RegionPreprocessorDirective) || (id == VBTokenId.EndRegionPreprocessorDirective);
        }

        /// <summary>
        /// Returns whether the specified ID represents a string classification type.
        /// </summary>
        /// <returns>Whether the specified ID represents a string classification type.</returns>
        /// <param name="id">The ID for which to return whether it represents a string classification type.</param>
        public static bool IsStringClassificationType(int id) {
            // Only the string body counts; delimiters and escaped characters (37 to 39) fall
            // outside.
            return (id == VBTokenId.StringText);
        }

        /// <summary>
        /// Returns whether the specified ID represents an XML documentation comment classification type.
        /// </summary>
        /// <returns>Whether the specified ID represents an XML documentation comment classification type.</returns>
        /// <param name="id">The ID for which to return whether it represents an XML documentation comment classification type.</param>
        public static bool IsXmlDocumentationCommentClassificationType(int id) {
            // Only the XML comment body counts; its delimiters, tags and line terminator each have
            // their own IDs.
            return (id == VBTokenId.XmlCommentText);
        }

        /// <summary>
        /// Returns whether the specified ID represents an XML documentation tag classification type.
        /// </summary>
        /// <returns>Whether the specified ID represents an XML documentation tag classification type.</returns>
        /// <param name="id">The ID for which to return whether it represents an XML documentation tag classification type.</param>
        public static bool IsXmlDocumentationTagClassificationType(int id) {
            // Covers only 46 and 47, the start and end tag IDs; XmlCommentLineTerminator (48) and
            // the XML comment delimiters (44, 45) are not tags.
            return (id >= VBTokenId.XmlCommentStartTag) && (id <= VBTokenId.XmlCommentEndTag);
        }

        /// <summary>
        /// Gets the minimum ID of the range.
        /// </summary>
        /// <returns>The minimum ID of the range.</returns>
        public override int MinId {
            // The lowest constant; IDs start at 1, so 0 is never a valid ID.
            get { return VBTokenId.Whitespace; }
        }

        /// <summary>
        /// Gets the maximum ID of the range.
        /// </summary>
        /// <returns>The maximum ID of the range.</returns>
        public override int MaxId {
            // Must be the highest constant; a new ID above 52 needs this bound moved or ContainsId
            // will reject it.
            get { return VBTokenId.EndRegionPreprocessorDirective; }
        }

        /// <summary>Represents Whitespace.</summary>
        public const int Whitespace = 1;

        /// <summary>Represents LineTerminator.</summary>
        public const int LineTerminator = 2;

        /// <summary>Represents OpenParenthesis.</summary>
        public const int OpenParenthesis = 3;

        /// <summary>Represents CloseParenthesis.</summary>
        public const int CloseParenthesis = 4;

        /// <summary>Represents ExitKeyword.</summary>
        public const int ExitKeyword = 5;

        /// <summary>Represents SubKeyword.</summary>
        public const int SubKeyword = 6;

        /// <summary>Represents FunctionKeyword.</summary>
        public const int FunctionKeyword = 7;

        /// <summary>Represents PropertyKeyword.</summary>
        public const int PropertyKeyword = 8;

        /// <summary>Represents ClassKeyword.</summary>
        public const int ClassKeyword = 9;

        /// <summary>Represents InterfaceKeyword.</summary>
        public const int InterfaceKeyword = 10;

        /// <summary>Represents EnumKeyword.</summary>
        public const int EnumKeyword = 11;

        /// <summary>Represents StructureKeyword.</summary>
        public const int StructureKeyword = 12;

        /// <summary>Represents ModuleKeyword.</summary>
        public const int ModuleKeyword = 13;

        /// <summary>Represents NamespaceKeyword.</summary>
        public const int NamespaceKeyword = 14;

        /// <summary>Represents EndSubKeyword.</summary>
        public const int EndSubKeyword = 15;

        /// <summary>Represents EndFunctionKeyword.</summary>
        public const int EndFunctionKeyword = 16;

        /// <summary>Represents EndPropertyKeyword.</summary>
        public const int EndPropertyKeyword = 17;

        /// <summary>Represents EndClassKeyword.</summary>
        public const int EndClassKeyword = 18;

        /// <summary>Represents EndInterfaceKeyword.</summary>
        public const int EndInterfaceKeyword = 19;

        /// <summary>Represents EndEnumKeyword.</summary>
        public const int EndEnumKeyword = 20;

        /// <summary>Represents EndStructureKeyword.</summary>
        public const int EndStructureKeyword = 21;

        /// <summary>Represents EndModuleKeyword.</summary>
        public const int EndModuleKeyword = 22;

        /// <summary>Represents EndNamespaceKeyword.</summary>
        public const int EndNamespaceKeyword = 23;

        /// <summary>Represents Punctuation.</summary>
        public const int Punctuation = 24;

        /// <summary>Represents NativeType.</summary>
        public const int NativeType = 25;

        /// <summary>Represents Boolean.</summary>
        public const int Boolean = 26;

        /// <summary>Represents Me.</summary>
        public const int Me = 27;

        /// <summary>Represents OperatorKeyword.</summary>
        public const int OperatorKeyword = 28;

        /// <summary>Represents Keyword.</summary>
        public const int Keyword = 29;

        /// <summary>Represents ContextualKeyword.</summary>
        public const int ContextualKeyword = 30;

        /// <summary>Represents Identifier.</summary>
        public const int Identifier = 31;

        /// <summary>Represents Operator.</summary>
        public const int Operator = 32;

        /// <summary>Represents RealNumber.</summary>
        public const int RealNumber = 33;

        /// <summary>Represents IntegerNumber.</summary>
        public const int IntegerNumber = 34;

        /// <summary>Represents HexIntegerNumber.</summary>
        public const int HexIntegerNumber = 35;

        /// <summary>Represents StringText.</summary>
        public const int StringText = 36;

        /// <summary>Represents StringStartDelimiter.</summary>
        public const int StringStartDelimiter = 37;

        /// <summary>Represents StringEndDelimiter.</summary>
        public const int StringEndDelimiter = 38;

        /// <summary>Represents StringEscapedCharacter.</summary>
        public const int StringEscapedCharacter = 39;

        /// <summary>Represents CommentText.</summary>
        public const int CommentText = 40;

        /// <summary>Represents CommentStartDelimiter.</summary>
        public const int CommentStartDelimiter = 41;

        /// <summary>Represents CommentEndDelimiter.</summary>
        public const int CommentEndDelimiter = 42;

        /// <summary>Represents XmlCommentText.</summary>
        public const int XmlCommentText = 43;

        /// <summary>Represents XMLCommentStartDelimiter.</summary>
        public const int XMLCommentStartDelimiter = 44;

        /// <summary>Represents XMLCommentEndDelimiter.</summary>
        public const int XMLCommentEndDelimiter = 45;

        /// <summary>Represents XmlCommentStartTag.</summary>
        public const int XmlCommentStartTag = 46;

        /// <summary>Represents XmlCommentEndTag.</summary>
        public const int XmlCommentEndTag = 47;

        /// <summary>Represents XmlCommentLineTerminator.</summary>
        public const int XmlCommentLineTerminator = 48;

        /// <summary>Represents PreprocessorDirectiveText.</summary>
        public const int PreprocessorDirectiveText = 49;

        /// <summary>Represents RegionPreprocessorDirective.</summary>
        public const int RegionPreprocessorDirective = 50;

        /// <summary>Represents PreprocessorDirectiveEndDelimiter.</summary>
        public const int PreprocessorDirectiveEndDelimiter = 51;

        /// <summary>Represents EndRegionPreprocessorDirective.</summary>
        public const int EndRegionPreprocessorDirective = 52;
    }
}
