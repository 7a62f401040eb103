namespace QuaneniaSoftware.Text.Languages.Python {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Reflection;
    using QuaneniaSoftware.Text.Lexing.Implementation;
    
    /// <summary>
    /// Represents lexical token ID values.
    /// </summary>
    [GeneratedCodeAttribute("LanguageDesigner", "11.2.550.0")]
    public class PythonTokenId : TokenIdProviderBase {
        
        /// <summary>
        /// Lexical Token ID for the Whitespace token.
        /// </summary>
        public const int @Whitespace = 1;
        
        /// <summary>
        /// Lexical Token ID for the LineTerminator token.
        /// </summary>
        public const int @LineTerminator = 2;
        
        /// <summary>
        /// Lexical Token ID for the BackSlash token.
        /// </summary>
        public const int @BackSlash = 3;
        
        /// <summary>
        /// Lexical Token ID for the OpenParenthesis token.
        /// </summary>
        public const int @OpenParenthesis = 4;
        
        /// <summary>
        /// Lexical Token ID for the CloseParenthesis token.
        /// </summary>
        public const int @CloseParenthesis = 5;
        
        /// <summary>
        /// Lexical Token ID for the OpenCurlyBrace token.
        /// </summary>
        public const int @OpenCurlyBrace = 6;
        
        /// <summary>
        /// Lexical Token ID for the CloseCurlyBrace token.
        /// </summary>
        public const int @CloseCurlyBrace = 7;
        
        /// <summary>
        /// Lexical Token ID for the OpenSquareBrace token.
        /// </summary>
        public const int @OpenSquareBrace = 8;
        
        /// <summary>
        /// Lexical Token ID for the CloseSquareBrace token.
        /// </summary>
        public const int @CloseSquareBrace = 9;
        
        /// <summary>
        /// Lexical Token ID for the Punctuation token.
        /// </summary>
        public const int @Punctuation = 10;
        
        /// <summary>
        /// Lexical Token ID for the Keyword token.
        /// </summary>
        public const int @Keyword = 11;
        
        /// <summary>
        /// Lexical Token ID for the SystemIdentifier token.
        /// </summary>
        public const int @SystemIdentifier = 12;
        
        /// <summary>
        /// Lexical Token ID for the Identifier token.
        /// </summary>
        public const int @Identifier = 13;
        
        /// <summary>
        /// Lexical Token ID for the Operator token.
        /// </summary>
        public const int @Operator = 14;
        
        /// <summary>
        /// Lexical Token ID for the RealNumber token.
        /// </summary>
        public const int @RealNumber = 15;
        
        /// <summary>
        /// Lexical Token ID for the IntegerNumber token.
        /// </summary>
        public const int @IntegerNumber = 16;
        
        /// <summary>
        /// Lexical Token ID for the OctalNumber token.
        /// </summary>
        public const int @OctalNumber = 17;
        
        /// <summary>
        /// Lexical Token ID for the HexNumber token.
        /// </summary>
        public const int @HexNumber = 18;
        
        /// <summary>
        /// Lexical Token ID for the MultiLineStringText token.
        /// </summary>
        public const int @MultiLineStringText = 19;
        
        /// <summary>
        /// Lexical Token ID for the MultiLineStringStartDelimiter token.
        /// </summary>
        public const int @MultiLineStringStartDelimiter = 20;
        
        /// <summary>
        /// Lexical Token ID for the MultiLineStringEndDelimiter token.
        /// </summary>
        public const int @MultiLineStringEndDelimiter = 21;
        
        /// <summary>
        /// Lexical Token ID for the MultiLineStringEscapedCharacter token.
        /// </summary>
        public const int @MultiLineStringEscapedCharacter = 22;
        
        /// <summary>
        /// Lexical Token ID for the StringText token.
        /// </summary>
        public const int @StringText = 23;
        
        /// <summary>
        /// Lexical Token ID for the StringStartDelimiter token.
        /// </summary>
        public const int @StringStartDelimiter = 24;
        
        /// <summary>
        /// Lexical Token ID for the StringEndDelimiter token.
        /// </summary>
        public const int @StringEndDelimiter = 25;
        
        /// <summary>
        /// Lexical Token ID for the StringEscapedCharacter token.
        /// </summary>
        public const int @StringEscapedCharacter = 26;
        
        /// <summary>
        /// Lexical Token ID for the CommentText token.
        /// </summary>
        public const int @CommentText = 27;
        
        /// <summary>
        /// Lexical Token ID for the CommentStartDelimiter token.
        /// </summary>
        public const int @CommentStartDelimiter = 28;
        
        /// <summary>
        /// Lexical Token ID for the CommentEndDelimiter token.
        /// </summary>
        public const int @CommentEndDelimiter = 29;
        
        /// <summary>
        /// Gets the minimum ID in the enumeration.
        /// </summary>
        public override int MinId {
            get {
                return PythonTokenId.@Whitespace;
            }
        }
        
        /// <summary>
        /// Gets the maximum ID in the enumeration.
        /// </summary>
        public override int MaxId {
            get {
                return PythonTokenId.@CommentEndDelimiter;
            }
        }	
        
        /// <summary>
        /// Determines if the specified ID is within the range for the provider.
        /// </summary>
        /// <param name="id">A numeric ID to test whether it is within the enumeration's range of defined values.</param>
        /// <returns>
        /// <b>True</b> if <paramref name="id"/> is within the range for the provider; otherwise, <b>false</b>.
        /// </returns>
        public override bool ContainsId(int id) {
            return ((id >= this.MinId) 
                        && (id <= this.MaxId));
        }
        
        /// <summary>
        /// Returns an exception description for the specified <see cref="LexicalTokenId"/> value.
        /// </summary>
        /// <param name="id">A numeric ID to return an exception description for.</param>
        /// <returns>The exception description for <paramref name="id"/>.</returns>
        public override string GetDescription(int id) {
            // Check all fields for a related custom attribute instance
            FieldInfo information = typeof(PythonTokenId).GetField("Unknown", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
            if ((information != null) 
                        && id.Equals(information.GetValue(null))) {
                // Get any custom attributes for the field
                object[] attributeList = information.GetCustomAttributes(typeof(DescriptionAttribute), false);
                if ((attributeList != null) 
                            && (attributeList.Length > 0))
                    return ((DescriptionAttribute)attributeList[0]).Description;
                else
                    return information.Name;
            }
            
            FieldInfo[] fieldList = typeof(PythonTokenId).GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
            foreach (FieldInfo field in fieldList) {
                // Determine if the field value is the specified ID
                object value = field.GetValue(null);
                if (id.Equals(value)) {
                    // Get any custom attributes for the field
                    object[] attributeList = field.GetCustomAttributes(typeof(DescriptionAttribute), false);
                    if ((attributeList != null) 
                                && (attributeList.Length > 0))
                        return ((DescriptionAttribute)attributeList[0]).Description;
                    else
                        return field.Name;
                }
            }
			
            return null;
        }
        
        /// <summary>
        /// Returns the key for the specified <see cref="LexicalTokenId"/> value.
        /// </summary>
        /// <param name="id">A numeric ID to return the key for.</param>
        /// <returns>The key related to <paramref name="id"/>.</returns>
        public override string GetKey(int id) {
            // Check all constants for a related custom attribute instance
            FieldInfo information = typeof(PythonTokenId).GetField("Unknown", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
            if ((information != null) 
                        && id.Equals(information.GetValue(null)))
                return information.Name;
			
            // Check all fields for a related custom attribute instance
            FieldInfo[] fieldList = typeof(PythonTokenId).GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
            foreach (FieldInfo field in fieldList) {
                // Determine if the field value is the specified ID
                object value = field.GetValue(null);
                if (id.Equals(value))
                    return field.Name;
            }
			
            return null;
        }
        
        /// <summary>
        /// Determines whether or not the specified ID is within the range associated with a Comment node.
        /// </summary>
        /// <param name="id">The ID to check.</param>
        /// <returns>
        /// <c>true</c> if the specified ID is within the range associated with a Comment node; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsCommentClassificationType(int id) {
            return (id == PythonTokenId.@CommentText);
        }
        
        /// <summary>
        /// Determines whether or not the specified ID is within the range associated with a Keyword node.
        /// </summary>
        /// <param name="id">The ID to check.</param>
        /// <returns>
        /// <c>true</c> if the specified ID is within the range associated with a Keyword node; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsKeywordClassificationType(int id) {
            return (id == PythonTokenId.@Keyword);
        }
        
        /// <summary>
        /// Determines whether or not the specified ID is within the range associated with a Number node.
        /// </summary>
        /// <param name="id">The ID to check.</param>
        /// <returns>
        /// <c>true</c> if the specified ID is within the range associated with a Number node; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsNumberClassificationType(int id) {
            return ((id >= PythonTokenId.@RealNumber) 
                        && (id <= PythonTokenId.@HexNumber));
        }
        
        /// <summary>
        /// Determines whether or not the specified ID is within the range associated with a Operator node.
        /// </summary>
        /// <param name="id">The ID to check.</param>
        /// <returns>
        /// <c>true</c> if the specified ID is within the range associated with a Operator node; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsOperatorClassificationType(int id) {
            return (id == PythonTokenId.@Operator);
        }
        
        /// <summary>
        /// Determines whether or not the specified ID is within the range associated with a SystemIdentifier node.
        /// </summary>
        /// <param name="id">The ID to check.</param>
        /// <returns>
        /// <c>true</c> if the specified ID is within the range associated with a SystemIdentifier node; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsPythonSystemIdentifierClassificationType(int id) {
            return (id == PythonTokenId.@SystemIdentifier);
        }
        
        /// <summary>
        /// Determines whether or not the specified ID is within the range associated with a String node.
        /// </summary>
        /// <param name="id">The ID to check.</param>
        /// <returns>
        /// <c>true</c> if the specified ID is within the range associated with a String node; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsStringClassificationType(int id) {
            return ((id == PythonTokenId.@MultiLineStringText) 
                        || (id == PythonTokenId.@StringText));
        }
    }
}
