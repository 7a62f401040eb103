namespace QuaneniaSoftware.Text.Languages.VBScript {
	
	using System;
	using QuaneniaSoftware.Text.Lexing;
	using QuaneniaSoftware.Text.Lexing.Implementation;

	/// <summary>
	/// Contains static constants for <see cref="ILexicalStateId"/> identifiers for the VBScript syntax highlighter.
	/// </summary>
	public class VBScriptLexicalStateId : LexicalStateIdProviderBase {

		/// <summary>
		/// Default state.
		/// </summary>
		public const int Default = 1;

		/// <summary>
		/// String state.
		/// </summary>
		public const int String = 2;

		/// <summary>
		/// Comment state.
		/// </summary>
		public const int Comment = 3;

		/// <summary>
		/// Preprocessor directive state.
		/// </summary>
		public const int PreprocessorDirective = 4;
		
		/// <summary>
		/// Gets the minimum valid <see cref="ILexicalStateId"/> identifier.
		/// </summary>
		/// <value>An <see cref="ILexicalStateId"/> identifier.</value>
		/// <remarks>This value serves as the starting point of a continuous range of identifiers.</remarks>
		public override int MinId { get { return 1; } }
		
		/// <summary>
		/// Gets the maximum valid <see cref="ILexicalStateId"/> identifier.
		/// </summary>
		/// <value>An <see cref="ILexicalStateId"/> identifier.</value>
		/// <remarks>This value serves as the ending point of a continuous range of identifiers.</remarks>
		public override int MaxId { get { return 4; } }
		
		/// <summary>
		/// Returns a value indicating whether the specified identifier is a valid value for the current
		///		<see cref="ILexicalStateIdProvider"/> instance.
		/// </summary>
		/// <param name="id">An <see cref="ILexicalStateId"/> identifier to inspect.</param>
		/// <returns>
		/// <b>true</b> if the specified identifier is a valid value for the current
		///		<see cref="ILexicalStateIdProvider"/> instance; otherwise, <b>false</b>.
		/// </returns>
		public override Boolean ContainsId(Int32 id) {
			// Valid only while the state constants stay contiguous from 1 to 4; a new state needs
			// MaxId raised to match.
			return ((id >= this.MinId) && (id <= this.MaxId));
		}
		
		/// <summary>
		/// Matches the id against every public static field; with no DescriptionAttribute present,
		/// the field name is returned, and null when nothing matches.
		/// </summary>
		public override String GetDescription(Int32 id) {
			foreach (System.Reflection.FieldInfo field in typeof(VBScriptLexicalStateId).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)) {
				// The boxed field value is compared with Equals, so only int fields with the same
				// value match.
				if (id.Equals(field.GetValue(null))) {
					Object[] attributes = field.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
					if ((attributes != null) && (attributes.Length > 0))
						return ((System.ComponentModel.DescriptionAttribute)attributes[0]).Description;
					else
						return field.Name;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Gets the key for the state that corresponds to the specified identifier.
		/// </summary>
		/// <param name="id">An <see cref="ILexicalStateId"/> identifier to inspect.</param>
		/// <returns>A <see cref="String"/> instance.</returns>
		public override String GetKey(int id) {
			// Account for None
			if (id == 0)
				return "None";
			
			// Returns null for any id outside the constants; zero is handled above as "None".
			foreach (System.Reflection.FieldInfo field in typeof(VBScriptLexicalStateId).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)) {
				if (id.Equals(field.GetValue(null)))
					return field.Name;
			}
			return null;
		}

	}

}
