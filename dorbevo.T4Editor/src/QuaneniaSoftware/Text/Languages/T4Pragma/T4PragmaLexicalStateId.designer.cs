#region Using Directives

using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Reflection;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Languages.CSharp.Implementation;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Lexing.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.RegularExpressions;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;
using QuaneniaSoftware.Text.Utility;

#endregion // Using Directives

namespace QuaneniaSoftware.Text.Languages.T4Pragma {
  /// <summary>
  /// Represents the common lexical state IDs for this language.
  /// </summary>
  [GeneratedCode("LanguageDesigner", "11.2.554.0")]
	public class T4PragmaLexicalStateId : LexicalStateIdProviderBase {

		public const int Default = 1;
    public const int String = 2;
    public const int Comment = 3;
    public const int PreProcessorDirective = 4;

		/// <summary>
		/// Gets the minimum ID provided by the object.
		/// </summary>
    /// <value>The minimum ID provided by the object.</value>
		public override int MinId {
      get { return 1; }
		}

		/// <summary>
		/// Gets the maximum ID provided by the object.
		/// </summary>
    /// <value>The maximum ID provided by the object.</value>
    public override int MaxId {
      get { return 4; }
		}

		/// <summary>
		/// Indicates whether the specified ID is within the provider's range of IDs.
		/// </summary>
		/// <param name="id">The state ID to evaluate.</param>
		/// <returns>
		/// <c>true</c> if the specified ID is within the provider's range of IDs; otherwise, <c>false</c>.
		/// </returns>
		public override bool ContainsId(int id) {
			return ((id >= this.MinId) && (id <= this.MaxId));
		}

		/// <summary>
		/// Returns the description of the specified state ID.
		/// </summary>
		/// <param name="id">The state ID to retrieve a description for.</param>
		/// <returns>
		/// A description for the specified state ID.
		/// </returns>
		public override string GetDescription(int id) {
			foreach (FieldInfo field in typeof(T4PragmaLexicalStateId).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy))
				if (id.Equals(field.GetValue(null))) {
					object[] attr = field.GetCustomAttributes(typeof(DescriptionAttribute), false);
					if ((attr != null) && (attr.Length > 0))
						return ((DescriptionAttribute)attr[0]).Description;
					return field.Name;
				}
			return null;
		}

		/// <summary>
		/// Returns the name or key for the specified state ID.
		/// </summary>
		/// <param name="id">The state ID to retrieve a key or name for.</param>
		/// <returns>
		/// The name or key for the specified state ID.
		/// </returns>
		public override string GetKey(int id) {
			foreach (FieldInfo field in typeof(T4PragmaLexicalStateId).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy))
				if (id.Equals(field.GetValue(null)))
					return field.Name;
			return null;
		}
	}
}
