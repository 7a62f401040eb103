namespace QuaneniaSoftware.Text.Languages.Ruby {

	/// <summary>
	/// Represents an identifier of a lexical state in the source code parsing system.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "11.2.550.0")]
	public class RubyLexicalStateId : QuaneniaSoftware.Text.Lexing.Implementation.LexicalStateIdProviderBase {

		/// <summary>
		/// The <c>Default</c> lexical state.
		/// </summary>
		public const int Default = 1;

		/// <summary>
		/// The <c>String</c> lexical state.
		/// </summary>
		public const int String = 2;

		/// <summary>
		/// The <c>Comment</c> lexical state.
		/// </summary>
		public const int Comment = 3;

		/// <summary>
		/// The <c>BeginEnd</c> lexical state.
		/// </summary>
		public const int BeginEnd = 4;

		/// <summary>
		/// The <c>End</c> lexical state.
		/// </summary>
		public const int End = 5;

		/// <summary>
		/// Gets the minimum lexical state identifier supported in the target language.
		/// </summary>
		/// <value>An <see cref="int"/> containing a language-defined identifier indicating the minimum lexical state identifier supported in the target language.</value>
		public override int MinId { get { return Default; } }

		/// <summary>
		/// Gets the maximum lexical state identifier supported in the target language.
		/// </summary>
		/// <value>An <see cref="int"/> containing a language-defined identifier indicating the maximum lexical state identifier supported in the target language.</value>
		public override int MaxId { get { return End; } }

		/// <summary>
		/// Returns whether the lexical state identifier provider contains a specified identifier.
		/// </summary>
		/// <param name="id">The identifier to compare against the lexical state identifiers managed by this provider.</param>
		/// <returns><see langword="true"/> if the lexical state identifier provider managed the specified identifier; otherwise, <see langword="false"/>.</returns>
		public override bool ContainsId(int id) {
			return ((id >= this.MinId) && (id <= this.MaxId));
		}

		/// <summary>
		/// Returns a description of the specified identifier.
		/// </summary>
		/// <param name="id">The identifier whose description is to be retrieved.</param>
		/// <returns>A <see cref="string"/> containing the description of the specified identifier, if it exists; otherwise, <see langword="null"/>.</returns>
		public override string GetDescription(int id) {
			foreach (System.Reflection.FieldInfo fieldInfo in typeof(RubyLexicalStateId).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)) {
				if (id.Equals(fieldInfo.GetValue(null))) {
					object[] attributes = fieldInfo.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
					if ((attributes != null) && (attributes.Length > 0))
						return ((System.ComponentModel.DescriptionAttribute)attributes[0]).Description;
					return fieldInfo.Name;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the key of the specified identifier.
		/// </summary>
		/// <param name="id">The identifier whose key is to be retrieved.</param>
		/// <returns>A <see cref="string"/> containing the key of the specified identifier, if it exists; otherwise, <see langword="null"/>.</returns>
		public override string GetKey(int id) {
			foreach (System.Reflection.FieldInfo fieldInfo in typeof(RubyLexicalStateId).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)) {
				if (id.Equals(fieldInfo.GetValue(null)))
					return fieldInfo.Name;
			}
			return null;
		}

	}

}
