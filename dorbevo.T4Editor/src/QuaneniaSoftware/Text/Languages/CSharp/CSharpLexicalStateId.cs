using System.ComponentModel;
using QuaneniaSoftware.Text.Languages.CSharp;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Lexing.Implementation;

namespace QuaneniaSoftware.Text.Languages.CSharp {

    /// <summary>
    /// Defines constants for unique lexical state IDs.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "11.2.550.0")]
    public class CSharpLexicalStateId : LexicalStateIdProviderBase {

        #region Constants...

        /// <summary>
        /// The default state.
        /// This lexical state provides lexing for tokens.
        /// </summary>
        public const int Default = 1;
        /// <summary>
        /// Lexes single-quote delimited characters.
        /// This lexical state can be popped with the EndState action.
        /// </summary>
        public const int Character = 2;
        /// <summary>
        /// Lexes double-quote delimited strings.
        /// This lexical state can be popped with the EndState action.
        /// </summary>
        public const int String = 3;
        /// <summary>
        /// Lexes @ prefixed double-quote delimited strings.
        /// </summary>
        public const int VerbatimString = 4;
        /// <summary>
        /// Lexes comments.
        /// This lexical state can be popped with the EndState action.
        /// </summary>
        public const int Comment = 5;
        /// <summary>
        /// Lexes multi-line comments.
        /// </summary>
        public const int MultiLineComment = 6;
        /// <summary>
        /// Lexes a C# <![CDATA[///]]> style XML documentation comment.
        /// </summary>
        public const int XmlComment = 7;
        /// <summary>
        /// Lexes a preprocessor directive.
        /// </summary>
        public const int PreprocessorDirective = 8;
        /// <summary>
        /// Lexes single-line comments appended to a prepocessor directive.
        /// This lexical state can be popped with the EndState action.
        /// </summary>
        public const int PreprocessorDirectiveComment = 9;
        #endregion
        
        #region Properties
        
        /// <summary>
        /// Gets the mininum id.
        /// </summary>
        /// <value>The mininum id.</value>
        public override int MinId { get { return CSharpLexicalStateId.Default; }}
        
        /// <summary>
        /// Gets the maximum id.
        /// </summary>
        /// <value>The maximum id.</value>
        public override int MaxId { get { return CSharpLexicalStateId.PreprocessorDirectiveComment; }}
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
            var fields = typeof(CSharpLexicalStateId).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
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
            var fields = typeof(CSharpLexicalStateId).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
            for (int i = 0; i < fields.Length; i++) {
                var fieldInfo = fields[i];
                if (id.Equals(fieldInfo.GetValue(null)))
                    return fieldInfo.Name;
            }
            
            return null;
        }
        #endregion

    }
}
