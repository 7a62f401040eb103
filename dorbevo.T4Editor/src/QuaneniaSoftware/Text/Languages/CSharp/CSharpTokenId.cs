using System.ComponentModel;
using QuaneniaSoftware.Text.Languages.CSharp;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Lexing.Implementation;

namespace QuaneniaSoftware.Text.Languages.CSharp {

    /// <summary>
    /// Defines constants for unique token IDs.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "11.2.550.0")]
    public class CSharpTokenId : TokenIdProviderBase {

        #region Constants...

        /// <summary>
        /// Represents a whitespace token.
        /// </summary>
        public const int Whitespace = 1;
        /// <summary>
        /// Represents a line terminator token.
        /// </summary>
        public const int LineTerminator = 2;
        /// <summary>
        /// Represents an open parenthesis token.
        /// </summary>
        public const int OpenParenthesis = 3;
        /// <summary>
        /// Represents a close parenthesis token.
        /// </summary>
        public const int CloseParenthesis = 4;
        /// <summary>
        /// Represents an open curly brace token.
        /// </summary>
        public const int OpenCurlyBrace = 5;
        /// <summary>
        /// Represents a close curly brace token.
        /// </summary>
        public const int CloseCurlyBrace = 6;
        /// <summary>
        /// Represents an open square brace token.
        /// </summary>
        public const int OpenSquareBrace = 7;
        /// <summary>
        /// Represents a close square brace token.
        /// </summary>
        public const int CloseSquareBrace = 8;
        /// <summary>
        /// Represents a punctuation token.
        /// </summary>
        public const int Punctuation = 9;
        /// <summary>
        /// Represents a null token.
        /// </summary>
        public const int Null = 10;
        /// <summary>
        /// Represents a native type token.
        /// </summary>
        public const int NativeType = 11;
        /// <summary>
        /// Represents a boolean token.
        /// </summary>
        public const int Boolean = 12;
        /// <summary>
        /// Represents a reserved word token.
        /// </summary>
        public const int ReservedWord = 13;
        /// <summary>
        /// Represents a reserved contextual word token.
        /// </summary>
        public const int ReservedContextualWord = 14;
        /// <summary>
        /// Represents an identifier token.
        /// </summary>
        public const int Identifier = 15;
        /// <summary>
        /// Represents an operator token.
        /// </summary>
        public const int Operator = 16;
        /// <summary>
        /// Represents a real number token.
        /// </summary>
        public const int RealNumber = 17;
        /// <summary>
        /// Represents an integer number token.
        /// </summary>
        public const int IntegerNumber = 18;
        /// <summary>
        /// Represents a hex integer number token.
        /// </summary>
        public const int HexIntegerNumber = 19;
        /// <summary>
        /// Represents a character text token.
        /// </summary>
        public const int CharacterText = 20;
        /// <summary>
        /// Represents a character start delimiter token.
        /// </summary>
        public const int CharacterStartDelimiter = 21;
        /// <summary>
        /// Represents a character end delimiter token.
        /// </summary>
        public const int CharacterEndDelimiter = 22;
        /// <summary>
        /// Represents a character escaped character token.
        /// </summary>
        public const int CharacterEscapedCharacter = 23;
        /// <summary>
        /// Represents a string text token.
        /// </summary>
        public const int StringText = 24;
        /// <summary>
        /// Represents a string start delimiter token.
        /// </summary>
        public const int StringStartDelimiter = 25;
        /// <summary>
        /// Represents a string end delimiter token.
        /// </summary>
        public const int StringEndDelimiter = 26;
        /// <summary>
        /// Represents a string escaped character token.
        /// </summary>
        public const int StringEscapedCharacter = 27;
        /// <summary>
        /// Represents a verbatim string text token.
        /// </summary>
        public const int VerbatimStringText = 28;
        /// <summary>
        /// Represents a verbatim string start delimiter token.
        /// </summary>
        public const int VerbatimStringStartDelimiter = 29;
        /// <summary>
        /// Represents a verbatim string end delimiter token.
        /// </summary>
        public const int VerbatimStringEndDelimiter = 30;
        /// <summary>
        /// Represents a verbatim string escaped delimiter token.
        /// </summary>
        public const int VerbatimStringEscapedDelimiter = 31;
        /// <summary>
        /// Represents a verbatim string line terminator token.
        /// </summary>
        public const int VerbatimStringLineTerminator = 32;
        /// <summary>
        /// Represents a comment text token.
        /// </summary>
        public const int CommentText = 33;
        /// <summary>
        /// Represents a comment start delimiter token.
        /// </summary>
        public const int CommentStartDelimiter = 34;
        /// <summary>
        /// Represents a comment end delimiter token.
        /// </summary>
        public const int CommentEndDelimiter = 35;
        /// <summary>
        /// Represents a comment line terminator token.
        /// </summary>
        public const int CommentLineTerminator = 36;
        /// <summary>
        /// Represents a multi-line comment text token.
        /// </summary>
        public const int MultiLineCommentText = 37;
        /// <summary>
        /// Represents a multi-line comment start delimiter token.
        /// </summary>
        public const int MultiLineCommentStartDelimiter = 38;
        /// <summary>
        /// Represents a multi-line comment end delimiter token.
        /// </summary>
        public const int MultiLineCommentEndDelimiter = 39;
        /// <summary>
        /// Represents a multi-line comment line terminator token.
        /// </summary>
        public const int MultiLineCommentLineTerminator = 40;
        /// <summary>
        /// Represents an XML doc text token.
        /// </summary>
        public const int XmlCommentText = 41;
        /// <summary>
        /// Represents an XML doc delimiter token.
        /// </summary>
        public const int XmlCommentStartDelimiter = 42;
        /// <summary>
        /// Represents an XML doc end delimiter token.
        /// </summary>
        public const int XmlCommentEndDelimiter = 43;
        /// <summary>
        /// Represents an XML doc start tag token.
        /// </summary>
        public const int XmlCommentStartTag = 44;
        /// <summary>
        /// Represents an XML doc end tag token.
        /// </summary>
        public const int XmlCommentEndTag = 45;
        /// <summary>
        /// Represents an XML doc line terminator token.
        /// </summary>
        public const int XmlCommentLineTerminator = 46;
        /// <summary>
        /// Represents a preprocessor directive text token.
        /// </summary>
        public const int PreprocessorDirectiveText = 47;
        /// <summary>
        /// Represents a region preprocessor directive token.
        /// </summary>
        public const int RegionPreprocessorDirective = 48;
        /// <summary>
        /// Represents a preprocessor directive end delimiter token.
        /// </summary>
        public const int PreprocessorDirectiveEndDelimiter = 49;
        /// <summary>
        /// Represents a end region preprocessor directive token.
        /// </summary>
        public const int EndRegionPreprocessorDirective = 50;
        /// <summary>
        /// Represents a define preprocessor directive token.
        /// </summary>
        public const int DefinePreprocessorDirective = 51;
        /// <summary>
        /// Represents a undef preprocessor directive token.
        /// </summary>
        public const int UndefPreprocessorDirective = 52;
        /// <summary>
        /// Represents a if preprocessor directive if token.
        /// </summary>
        public const int IfPreprocessorDirectiveIf = 53;
        /// <summary>
        /// Represents a if preprocessor directive elif token.
        /// </summary>
        public const int IfPreprocessorDirectiveElIf = 54;
        /// <summary>
        /// Represents a if preprocessor directive else token.
        /// </summary>
        public const int IfPreprocessorDirectiveElse = 55;
        /// <summary>
        /// Represents a if preprocessor directive endif token.
        /// </summary>
        public const int IfPreprocessorDirectiveEndIf = 56;
        /// <summary>
        /// Represents a line preprocessor directive token.
        /// </summary>
        public const int LinePreprocessorDirective = 57;
        /// <summary>
        /// Represents a pragma preprocessor directive token.
        /// </summary>
        public const int PragmaPreprocessorDirective = 58;
        /// <summary>
        /// Represents a warning preprocessor directive token.
        /// </summary>
        public const int WarningPreprocessorDirective = 59;
        /// <summary>
        /// Represents a error preprocessor directive token.
        /// </summary>
        public const int ErrorPreprocessorDirective = 60;
        /// <summary>
        /// The default comment token.
        /// The token representing a comment for any lexical states that do not define comment text.
        /// </summary>
        public const int CommentDefault = 61;
        #endregion
        
        #region Properties
        
        /// <summary>
        /// Gets the mininum id.
        /// </summary>
        /// <value>The mininum id.</value>
        public override int MinId { get { return CSharpTokenId.Whitespace; }}
        
        /// <summary>
        /// Gets the maximum id.
        /// </summary>
        /// <value>The maximum id.</value>
        public override int MaxId { get { return CSharpTokenId.CommentDefault; }}
        #endregion

        #region Methods...

        /// <summary>
        /// Gets whether there is a description for the specified ID.
        /// </summary>
        /// <param name="id">The ID to check.</param>
        /// <returns>
        /// <see langword="true"/> if a description is associated with the specified ID; otherwise, <see langword="false"/>.
        /// </returns>
        public override bool ContainsId(int id) {
            return (id >= MinId) && (id <= MaxId);
        }
        
        /// <summary>
        /// Returns the description of the specified ID.
        /// </summary>
        /// <param name="id">The ID for which to retrieve the description.</param>
        /// <returns>A <see cref="string"/> containing the description for the specified ID.</returns>
        public override string GetDescription(int id) {
            var fields = typeof(CSharpTokenId).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
            for (int i = 0; i < fields.Length; i++) {
                var fieldInfo = fields[i];
                if (id.Equals(fieldInfo.GetValue(null))) {
                    object[] attributes = fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
                    if ((attributes != null) && (attributes.Length > 0))
                        return ((DescriptionAttribute)attributes[0]).Description;

                    return fieldInfo.Name;
                }
            }

            return null;
        }
        
        /// <summary>
        /// Gets the key for the specified ID.
        /// </summary>
        /// <returns>A <see cref="string"/> containing the key for the specified ID.</returns>
        public override string GetKey(int id) {
            var fields = typeof(CSharpTokenId).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
            for (int i = 0; i < fields.Length; i++) {
                var fieldInfo = fields[i];
                if (id.Equals(fieldInfo.GetValue(null)))
                    return fieldInfo.Name;
            }
            
            return null;
        }
        #endregion


        #region Methods... (IsTypeClassificationType)
        
        /// <summary>
        /// Returns a value indicating whether an classification type is a comment type.
        /// </summary>
        /// <param name="id">The ID to test.</param>
        /// <returns><see langword="true"/> if the specified id is a comment type; otherwise, <see langword="false"/>.</returns>
        public static bool IsCommentClassificationType(int id) {
            return (id == CommentText) || (id == MultiLineCommentText);
        }
        
        /// <summary>
        /// Returns a value indicating whether an classification type is a C Sharp verbatim string type.
        /// </summary>
        /// <param name="id">The ID to test.</param>
        /// <returns><see langword="true"/> if the specified id is a C Sharp verbatim string type; otherwise, <see langword="false"/>.</returns>
        public static bool IsCSharpVerbatimStringClassificationType(int id) {
            return (id == VerbatimStringText);
        }
        
        /// <summary>
        /// Returns a value indicating whether an classification type is a identifier type.
        /// </summary>
        /// <param name="id">The ID to test.</param>
        /// <returns><see langword="true"/> if the specified id is a identifier type; otherwise, <see langword="false"/>.</returns>
        public static bool IsIdentifierClassificationType(int id) {
            return (id == Identifier);
        }
        
        /// <summary>
        /// Returns a value indicating whether an classification type is a keyword type.
        /// </summary>
        /// <param name="id">The ID to test.</param>
        /// <returns><see langword="true"/> if the specified id is a keyword type; otherwise, <see langword="false"/>.</returns>
        public static bool IsKeywordClassificationType(int id) {
            return (id >= Null) && (id <= ReservedContextualWord);
        }
        
        /// <summary>
        /// Returns a value indicating whether an classification type is a number type.
        /// </summary>
        /// <param name="id">The ID to test.</param>
        /// <returns><see langword="true"/> if the specified id is a number type; otherwise, <see langword="false"/>.</returns>
        public static bool IsNumberClassificationType(int id) {
            return (id >= RealNumber) && (id <= HexIntegerNumber);
        }
        
        /// <summary>
        /// Returns a value indicating whether an classification type is a operator type.
        /// </summary>
        /// <param name="id">The ID to test.</param>
        /// <returns><see langword="true"/> if the specified id is a operator type; otherwise, <see langword="false"/>.</returns>
        public static bool IsOperatorClassificationType(int id) {
            return (id == Operator);
        }
        
        /// <summary>
        /// Returns a value indicating whether an classification type is a preprocessor keyword type.
        /// </summary>
        /// <param name="id">The ID to test.</param>
        /// <returns><see langword="true"/> if the specified id is a preprocessor keyword type; otherwise, <see langword="false"/>.</returns>
        public static bool IsPreprocessorKeywordClassificationType(int id) {
            return (id == RegionPreprocessorDirective) || ((id >= EndRegionPreprocessorDirective) && (id <= ErrorPreprocessorDirective));
        }
        
        /// <summary>
        /// Returns a value indicating whether an classification type is a C Sharp string type.
        /// </summary>
        /// <param name="id">The ID to test.</param>
        /// <returns><see langword="true"/> if the specified id is a C Sharp string type; otherwise, <see langword="false"/>.</returns>
        public static bool IsStringClassificationType(int id) {
            return (id == CharacterText) || (id == StringText);
        }
        
        /// <summary>
        /// Returns a value indicating whether an classification type is a XML doc comment type.
        /// </summary>
        /// <param name="id">The ID to test.</param>
        /// <returns><see langword="true"/> if the specified id is a XML doc comment type; otherwise, <see langword="false"/>.</returns>
        public static bool IsXmlDocumentationCommentClassificationType(int id) {
            return (id == XmlCommentText);
        }
        
        /// <summary>
        /// Returns a value indicating whether an classification type is a XML doc tag type.
        /// </summary>
        /// <param name="id">The ID to test.</param>
        /// <returns><see langword="true"/> if the specified id is a XML doc tag type; otherwise, <see langword="false"/>.</returns>
        public static bool IsXmlDocumentationTagClassificationType(int id) {
            return (id >= XmlCommentStartTag) && (id <= XmlCommentEndTag);
        }
        #endregion
    }
}
