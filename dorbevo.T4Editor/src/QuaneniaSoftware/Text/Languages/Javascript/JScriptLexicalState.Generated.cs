using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Lexing.Implementation;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Languages.Javascript
{
    /// <summary>
    /// Specifies unique IDs for lexical states.
    /// </summary>
    [GeneratedCode("LanguageDesigner", "11.2.550.0")]
    public class JScriptLexicalStateId : LexicalStateIdProviderBase
    {
        /// <summary>
        /// The default lexical state.
        /// </summary>
        public const int Default = 1;
        /// <summary>
        /// Primary string.
        /// </summary>
        [Description("Primary string")]
        public const int PrimaryString = 2;
        /// <summary>
        /// Alternate string.
        /// </summary>
        [Description("Alternate string")]
        public const int AlternateString = 3;
        /// <summary>
        /// Single-line comment.
        /// </summary>
        [Description("Single-line comment")]
        public const int SingleLineComment = 4;
        /// <summary>
        /// Multi-line comment.
        /// </summary>
        [Description("Multi-line comment")]
        public const int MultiLineComment = 5;
        /// <summary>
        /// RegExp Literal.
        /// </summary>
        [Description("RegExp Literal")]
        public const int RegExpLiteral = 6;

        /// <summary>
        /// Gets the minimum supported ID provided.
        /// </summary>
        /// <value>The minimum supported ID provided.</value>
        public override int MinId
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Gets the maximum supported ID provided.
        /// </summary>
        /// <value>The maximum supported ID provided.</value>
        public override int MaxId
        {
            get
            {
                return 6;
            }
        }

        /// <summary>
        /// Returns a value indicating whether the specified ID is supported by the
        /// <see cref="ILexicalStateIdProvider"/>.
        /// </summary>
        /// <param name="id">The ID.</param>
        /// <returns>A value indicating whether the specified ID is supported by the
        /// <see cref="ILexicalStateIdProvider"/>.</returns>
        public override bool ContainsId(int id)
        {
			return ((id >= this.MinId) && (id <= this.MaxId));
        }

        /// <summary>
        /// Gets the description associated with an ID.
        /// </summary>
        /// <param name="id">The ID.</param>
        /// <returns>The description associated with the ID; otherwise, null if an ID has not been defined.</returns>
        public override string GetDescription(int id)
        {
			foreach (System.Reflection.FieldInfo fieldInfo in typeof(JScriptLexicalStateId).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
				if (id.Equals(fieldInfo.GetValue(null)))
				{
			        object[] attributes = fieldInfo.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
			        if ((attributes != null) && (attributes.Length > 0))
				        return ((System.ComponentModel.DescriptionAttribute)attributes[0]).Description;
				    else
				        return fieldInfo.Name;
				}
			return null;
        }

        /// <summary>
        /// Gets the name for the ID.
        /// </summary>
        /// <param name="id">The ID.</param>
        /// <returns>The name for the ID; otherwise, null if an ID has not been defined.</returns>
        public override string GetKey(int id)
        {
			foreach (System.Reflection.FieldInfo fieldInfo in typeof(JScriptLexicalStateId).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
				if (id.Equals(fieldInfo.GetValue(null)))
			        return fieldInfo.Name;
			return null;
        }
    }
}
