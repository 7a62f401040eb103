/*
 * Defines the numeric lexical state IDs for MSIL as public constants and answers range and name
 * queries over them. Both lookup methods reflect over the class's public static fields and match
 * each field's value against the ID.
 */
namespace QuaneniaSoftware.Text.Languages.Msil {
    using QuaneniaSoftware.Text.Lexing.Implementation;
    using System.ComponentModel;
    using System.Reflection;
    using System;

    /// <summary>
    /// Contains lexical state IDs for the MSIL language.
    /// </summary>
    public class MsilLexicalStateId : LexicalStateIdProviderBase {

        // Lexical State IDs
        public const int Default						= 1;
        [Description("Primary string")]
		public const int PrimaryString				= 2;
		[Description("Alternate string")]
		public const int AlternateString				= 3;
        [Description("Single-line comment")]
        public const int SingleLineComment			= 4;
        [Description("Multi-line comment")]
        public const int MultiLineComment			= 5;

        public override int MinId { get { return Default; } }
        
        public override int MaxId { get { return MultiLineComment; } }

        /// <summary>
        /// Assumes the IDs are contiguous from Default to MultiLineComment, so 3 gives true and 0
        /// or 6 false; a new state must also move MaxId.
        /// </summary>
        public override bool ContainsId(int id) {
            return ((id >= this.MinId) && (id <= this.MaxId));
        }

        public override string GetDescription(int id) {
            FieldInfo[] publicFields = typeof(MsilLexicalStateId).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy);
            for (int i = 0; i < publicFields.Length; i++) {
                FieldInfo field = (FieldInfo)publicFields[i];
                // The int is boxed and compared with Equals, so only an int field holding that
                // exact value matches, and the first match found is used.
                if (id.Equals(field.GetValue(null))) {
                    object[] attributes = field.GetCustomAttributes(typeof(DescriptionAttribute), false);
                    // Uses the field name when no Description attribute exists, so 1 yields
                    // "Default" and 2 yields "Primary string".
                    return ((attributes != null) && (attributes.Length > 0) ? ((DescriptionAttribute)attributes[0]).Description : field.Name);
                }
            }

            // Unknown lexical state
            return null;
        }

        public override string GetKey(int id) {
            FieldInfo[] publicFields = typeof(MsilLexicalStateId).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy);
            for (int i = 0; i < publicFields.Length; i++) {
                FieldInfo field = (FieldInfo)publicFields[i];
                // Returns the constant's name rather than its description, so 2 yields
                // "PrimaryString"; an unknown ID falls through to null.
                if (id.Equals(field.GetValue(null))) return field.Name;
            }

            // Unknown lexical state
            return null;
        }
    }
}
