namespace QuaneniaSoftware.Text.Languages.Xaml {
	using Lexing.Implementation;
	using System;

	/// <summary>Defines constants for the lexical states of XAML.</summary>
	public class XamlLexicalStateId : LexicalStateIdProviderBase {
		/// <summary>
		/// IDs run contiguously from 1 to 9; MinId and MaxId are hard-coded to these bounds, so
		/// adding a state means raising MaxId too or ContainsId will reject it.
		/// </summary>
		public const int Default = 1;
		public const int StartTag = 2;
		public const int StartTagAttributeDoubleQuoteValue = 3;
		public const int StartTagAttributeSingleQuoteValue = 4;
		public const int EndTag = 5;
		public const int Comment = 6;
		public const int ProcessingInstruction = 7;
		public const int Declaration = 8;
		public const int CDataSection = 9;

		/// <summary>Gets the minimum lexical state ID.</summary>
		public override int MinId {
			get { return 1; }
		}

		/// <summary>Gets the maximum lexical state ID.</summary>
		public override int MaxId {
			// Must equal the largest constant above (CDataSection); unlike the token provider this
			// is a literal, not a reference to the constant.
			get { return 9; }
		}

		/// <summary>
		/// Returns a value indicating whether a lexical state ID is within the range defined by 
		/// <see cref="LexicalStateIdProviderBase.MinId"/> and <see cref="LexicalStateIdProviderBase.MaxId"/>.
		/// </summary>
		/// <param name="id">The lexical state identifier.</param>
		/// <returns><c>True</c> if the lexical state ID is contained by this provider; otherwise, <c>false</c>.</returns>
		public override bool ContainsId(int id) {
			return (id >= MinId) && (id <= MaxId);
		}

		/// <summary>Returns the description for a lexical state ID.</summary>
		/// <param name="id">The ID.</param>
		/// <returns>The description, or null if the ID doesn't exist.</returns>
		public override string GetDescription(int id) {
			// Reflection runs on every call, so this is linear in the number of constants. The
			// first public static field whose boxed value equals the ID wins, so two constants
			// sharing a value would always report the earlier field.
			foreach (System.Reflection.FieldInfo fieldInfo in typeof(XamlLexicalStateId).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.IgnoreCase)) {
				if (id.Equals(fieldInfo.GetValue(null))) {
					// A DescriptionAttribute overrides the field name; none of these constants
					// carries one, so the field name is what comes back.
					object[] attributes = fieldInfo.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
					if ((attributes != null) && (attributes.Length > 0))
						return ((System.ComponentModel.DescriptionAttribute)attributes[0]).Description;
					else
						return fieldInfo.Name;
				}
			}
			// Reached for any ID with no matching constant, including 0 and negatives.
			return null;
		}

		/// <summary>Gets the key for a lexical state ID.</summary>
		/// <param name="id">The ID.</param>
		/// <returns>The key, or null if the ID doesn't exist.</returns>
		public override string GetKey(int id) {
			// Same lookup as GetDescription but ignores attributes, so the key is always the
			// constant's field name.
			foreach (System.Reflection.FieldInfo fieldInfo in typeof(XamlLexicalStateId).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.IgnoreCase)) {
				if (id.Equals(fieldInfo.GetValue(null)))
					return fieldInfo.Name;
			}
			return null;
		}
	}
}
