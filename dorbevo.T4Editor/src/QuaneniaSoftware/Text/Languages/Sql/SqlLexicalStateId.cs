using System.ComponentModel;
using System.Reflection;
using QuaneniaSoftware.Text.Lexing.Implementation;

namespace QuaneniaSoftware.Text.Languages.Sql {
    /// Represents the lexical state ids available in the language.
    public class SqlLexicalStateId : LexicalStateIdProviderBase {
        /// <summary>
        /// Ids run contiguously from Default to MultiLineComment; ContainsId, MinId and MaxId rely
        /// on there being no gaps.
        /// </summary>
        public const int Default = 1;
        public const int String = 2;
        public const int SquareString = 3;
        public const int Comment = 4;
        public const int MultiLineComment = 5;
        /// Gets the minimum id value available in the language.
        /// 
        /// <value>The minimum id value available in the language.</value>
        public override int MinId {
            get {
                // Returning the lowest constant, 1.
                return SqlLexicalStateId.Default;
            }
        }

        /// Gets the maximum id value available in the language.
        /// 
        /// <value>The maximum id value available in the language.</value>
        public override int MaxId {
            get {
                // A new state added past MultiLineComment must also become the value returned
                // here, or ContainsId rejects it.
                return SqlLexicalStateId.MultiLineComment;
            }
        }

        /// Gets whether an id is contained within the available IDs.
        /// 
        /// <value>true if the lexical state is defined; otherwise, false.</value>
        public override bool ContainsId(int id) {
            // With ids 1 to 5, ContainsId(0) and ContainsId(6) are false.
            return ((id >= this.MinId) && (id <= this.MaxId));
        }

        /// Returns a <see cref="T:QuaneniaSoftware.Text.Lexing.ILexicalState"></see> description associated with an ID.
        /// 
        /// <param name="id">The ID value.</param>
        /// <returns>The description of the lexical state, or <see langword="null"></see> if the ID is unknown.</returns>
        public override string GetDescription(int id) {
            // Reflection over the public static fields maps an id back to its constant; any other
            // public static int field in this class would be matched too.
            foreach (FieldInfo fi in typeof(SqlLexicalStateId).GetFields(BindingFlags.Public | BindingFlags.Static)) {
                if (id.Equals(fi.GetValue(null))) {
                    object[] descAttr = fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
                    // A DescriptionAttribute on the constant wins; otherwise the field name is
                    // used, so String yields "String".
                    if ((descAttr != null) && (descAttr.Length > 0))
                        return ((DescriptionAttribute)descAttr[0]).Description;

                    return fi.Name;
                }
            }
            // Ids matching no constant give null rather than throwing.
            return null;
        }
        
        /// Returns a key associated with an ID.
        /// 
        /// <param name="id">The ID value.</param>
        /// <returns>The key of the lexical state, or <see langword="null"></see> if the ID is unknown.</returns>
        public override string GetKey(int id) {
            // The key is always the constant's field name, so renaming a constant changes the key.
            foreach (FieldInfo fi in typeof(SqlLexicalStateId).GetFields(BindingFlags.Public | BindingFlags.Static)) {
                if (id.Equals(fi.GetValue(null)))
                    return fi.Name;
            }
            return null;
        }
    }
}
