using Diagnostics = System.Diagnostics;
using ComponentModel = System.ComponentModel;
using System.Reflection;

using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Lexing.Implementation;

namespace QuaneniaSoftware.Text.Languages.Css {

	/// <summary>
	/// Represents all lexical states present in the languages grammar.
	/// </summary>
	public class CssLexicalStateId : LexicalStateIdProviderBase {
		/// <summary>The default lexical state.</summary>
		public const int Default = 1;
		/// <summary>The lexical state inside a property.</summary>
		public const int Property = 2;
		/// <summary>The lexical state inside a property value.</summary>
		public const int PropertyValue = 3;
		/// <summary>The lexical state inside a comment.</summary>
		public const int Comment = 4;

		/// <summary>
		/// Gets the minimum valid id.
		/// </summary>
		public override int MinId {
			get {
				// Default is the lowest constant, so the valid range starts at 1 and the value 0
				// is never a valid state id.
				return Default;
			}
		}

		/// <summary>
		/// Gets the maximum valid id.
		/// </summary>
		public override int MaxId {
			get {
				// Comment must stay the highest constant; a new state added above 4 has to be
				// returned here or ContainsId will reject it.
				return Comment;
			}
		}

		/// <summary>
		/// Returns whether the <see cref="LexicalStateIdProviderBase"/> contains the specified id.
		/// </summary>
		/// <param name="id">The id.</param>
		public override bool ContainsId(int id) {
			// A plain range check, so it relies on the state constants being contiguous from
			// Default to Comment with no gaps.
			return ((id >= this.MinId) && (id <= this.MaxId));
		}

		/// <summary>
		/// Gets the description of the specified id.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <returns>The description.</returns>
		public override string GetDescription(int id) {
			// Loop through each field
			FieldInfo[] fieldInfoArray = typeof(CssLexicalStateId).GetFields(BindingFlags.Public | BindingFlags.Static);
			for (int index = 0; index < fieldInfoArray.Length; index++) {
				FieldInfo fieldInfo = fieldInfoArray[index];
				object value = fieldInfo.GetValue(null);
				// The boxed field value is compared with Equals, which matches only int fields; a
				// public static field of another type never matches.
				if (id.Equals(value)) {
					object[] attributeArray = fieldInfo.GetCustomAttributes(typeof(ComponentModel.DescriptionAttribute), false);
					if ((attributeArray != null) && (attributeArray.Length > 0))
						return ((ComponentModel.DescriptionAttribute)attributeArray[0]).Description;
					// None of the constants carry a DescriptionAttribute, so the field name, such
					// as "PropertyValue", is what gets returned.
					return fieldInfo.Name;
				}
			}
			// An id with no matching constant, such as 0 or 5, yields null rather than throwing.
			return null;
		}

		/// <summary>
		/// Gets the key of the specified id.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <returns>The key.</returns>
		public override string GetKey(int id) {
			// Loop through each field
			FieldInfo[] fieldInfoArray = typeof(CssLexicalStateId).GetFields(BindingFlags.Public | BindingFlags.Static);
			for (int index = 0; index < fieldInfoArray.Length; index++) {
				FieldInfo fieldInfo = fieldInfoArray[index];
				object value = fieldInfo.GetValue(null);
				if (id.Equals(value))
					return fieldInfo.Name;
			}
			return null;
		}
	}
}
