namespace QuaneniaSoftware.Text.Languages.Python {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Reflection;
    using QuaneniaSoftware.Text.Lexing.Implementation;
    
    /// <summary>
    /// Represents lexical state ID values.
    /// </summary>
    [GeneratedCodeAttribute("LanguageDesigner", "11.2.550.0")]
    public class PythonLexicalStateId : LexicalStateIdProviderBase {
        
        /// <summary>
        /// Lexical State ID for the Default state.
        /// </summary>
        public const int @Default = 1;
        
        /// <summary>
        /// Lexical State ID for the MultiLineString state.
        /// </summary>
        public const int MultiLineString = 2;
        
        /// <summary>
        /// Lexical State ID for the String state.
        /// </summary>
        public const int @String = 3;
        
        /// <summary>
        /// Lexical State ID for the Comment state.
        /// </summary>
        public const int @Comment = 4;
        
        /// <summary>
        /// Gets the minimum ID in the enumeration.
        /// </summary>
        public override int MinId {
            get {
                return PythonLexicalStateId.@Default;
            }
        }
        
        /// <summary>
        /// Gets the maximum ID in the enumeration.
        /// </summary>
        public override int MaxId {
            get {
                return PythonLexicalStateId.@Comment;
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
        /// Returns an exception description for the specified <see cref="LexicalStateId"/> value.
        /// </summary>
        /// <param name="id">A numeric ID to return an exception description for.</param>
        /// <returns>The exception description for <paramref name="id"/>.</returns>
        public override string GetDescription(int id) {
            // Check all fields for a related custom attribute instance
            FieldInfo[] fieldList = typeof(PythonLexicalStateId).GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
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
        /// Returns the key for the specified <see cref="LexicalStateId"/> value.
        /// </summary>
        /// <param name="id">A numeric ID to return the key for.</param>
        /// <returns>The key related to <paramref name="id"/>.</returns>
        public override string GetKey(int id) {
            // Check all fields for a related custom attribute instance
            FieldInfo[] fieldList = typeof(PythonLexicalStateId).GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
            foreach (FieldInfo field in fieldList) {
                // Determine if the field value is the specified ID
                object value = field.GetValue(null);
                if (id.Equals(value))
                    return field.Name;
            }
			
            return null;
        }
    }
}
