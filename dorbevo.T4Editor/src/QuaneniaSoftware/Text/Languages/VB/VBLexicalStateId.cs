namespace QuaneniaSoftware.Text.Languages.VB {
	using System;
	using System.ComponentModel;
	using System.Reflection;
	using QuaneniaSoftware.Text.Lexing.Implementation;

	/// <summary>
	/// Defines ID constants used by the <see cref="VBLexer"/>.
	/// </summary>
	public class VBLexicalStateId : LexicalStateIdProviderBase {

		#region LexicalStateIdProviderBase Implementation

		/// <summary>
		/// Gets the ID constant representing the default lexical state.
		/// </summary>
		public const int Default = 1;

		/// <summary>
		/// Gets the minimum ID value.
		/// </summary>
		public override int MinId { get { return VBLexicalStateId.Default; } }
		
		/// <summary>
		/// Gets the maximum ID value.
		/// </summary>
		public override int MaxId { get { return VBLexicalStateId.PreprocessorDirective; } }
		
		/// <summary>
		/// Gets a value indicating whether the specified ID constant exists.
		/// </summary>
		/// <param name="id">The ID constant.</param>
		/// <returns>
		/// <c>true</c> if the specified ID constant exists; otherwise, <c>false</c>.
		/// </returns>
		public override bool ContainsId(int id) {
            // The valid range is the contiguous span Default (1) to PreprocessorDirective (5). A
            // new state ID must stay in this span, or MaxId must be moved to it; otherwise
            // ContainsId will reject it.
            return ((id >= this.MinId) && (id <= this.MaxId));
        }
		
		/// <summary>
		/// Gets the description of the specified ID constant.
		/// </summary>
		/// <param name="id">The ID constant.</param>
		/// <returns>A description for an ID constant.</returns>
		public override string GetDescription(int id) {
			// Reflection enumerates every public static field of this type. Only int constants
			// should be added here, or they will be matched against IDs as well.
			foreach (FieldInfo info in typeof(VBLexicalStateId).GetFields(BindingFlags.Public | BindingFlags.Static)) {
				// GetValue returns a boxed int. int.Equals(object) is true only for a boxed Int32
				// with the same value, so ID 3 matches Comment and nothing else.
				if (id.Equals(info.GetValue(null))) {
					object[] attributes = info.GetCustomAttributes(typeof(DescriptionAttribute), false);
					if ((attributes != null) && (attributes.Length > 0))
						return ((DescriptionAttribute)attributes[0]).Description;
					// No constant carries a DescriptionAttribute yet, so the description falls
					// back to the constant's name, for example "XmlComment" for ID 4.
					return info.Name;
				}
			}
			// IDs with no matching constant, such as 0 or 6, give null rather than throwing.
			return null;
		}
		
		/// <summary>
		/// Gets the key of the specified ID constant.
		/// </summary>
		/// <param name="id">The ID constant.</param>
		/// <returns>A key for an ID constant.</returns>
		public override string GetKey(int id) {
			foreach (FieldInfo info in typeof(VBLexicalStateId).GetFields(BindingFlags.Public | BindingFlags.Static)) {
				// The key is always the field name, for example "PreprocessorDirective" for ID 5,
				// regardless of any description attribute.
				if (id.Equals(info.GetValue(null)))
					return info.Name;
			}
			return null;
		}
		
		#endregion

		/// <summary>
		/// Gets the ID constant representing the string lexical state.
		/// </summary>
		public const int String = 2;

		/// <summary>
		/// Gets the ID constant representing the comment lexical state.
		/// </summary>
		public const int Comment = 3;

		/// <summary>
		/// Gets the ID constant representing the XML comment lexical state.
		/// </summary>
		public const int XmlComment = 4;

		/// <summary>
		/// Gets the ID constant representing the preprocessor directive lexical state.
		/// </summary>
		public const int PreprocessorDirective = 5;
		
	}
}
