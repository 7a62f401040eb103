/*
 * Defines the three Pascal lexical state ids, 1 to 3. It maps an id back to a description or key
 * by reflecting over this class's public constants.
 */
namespace QuaneniaSoftware.Text.Languages.Pascal
{
    using QuaneniaSoftware.Text.Lexing.Implementation;
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;

    public class PascalLexicalStateId : LexicalStateIdProviderBase
    {
        public const int Default = 1;
        [Description("Primary string")]
        public const int PrimaryString = 2;
        [Description("Multi-line comment")]
        public const int MultiLineComment = 3;

        /// <summary>
        /// MinId and MaxId bound a contiguous range, so a new state must take the next number and
        /// MaxId must move to it.
        /// </summary>
        public override int  MinId
        {
            get { return Default; }
        }

        public override int MaxId
        {
            get { return MultiLineComment; }
        }

        /// <summary>
        /// An inclusive range test: 1, 2 and 3 pass, while 0 and 4 fail.
        /// </summary>
        public override bool ContainsId(int id)
        {
            return (id >= this.MinId) && (id <= this.MaxId);
        }

        /// <summary>
        /// int.Equals(object) is true only for a boxed int of the same value. Default has no
        /// Description attribute, so id 1 yields its field name, ids 2 and 3 yield their attribute
        /// text, and any other id yields null.
        /// </summary>
        public override string GetDescription(int id)
        {
            foreach (FieldInfo fieldInfo in typeof(PascalLexicalStateId).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if (id.Equals(fieldInfo.GetValue(null)))
                {
                    DescriptionAttribute[] attributes = (DescriptionAttribute[])fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
                    if ((attributes != null) && (attributes.Length > 0))
                        return attributes[0].Description;

                    return fieldInfo.Name;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the matching constant's field name, so 3 gives MultiLineComment, or null when
        /// nothing matches.
        /// </summary>
        public override string GetKey(int id)
        {
            foreach (FieldInfo fieldInfo in typeof(PascalLexicalStateId).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if (id.Equals(fieldInfo.GetValue(null)))
                    return fieldInfo.Name;
            }

            return null;
        }
    }
}
