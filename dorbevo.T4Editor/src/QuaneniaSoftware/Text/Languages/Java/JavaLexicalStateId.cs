namespace QuaneniaSoftware.Text.Languages.Java {


	/// <summary>
	/// Provides a list of constant state identifier values for the Java language.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "11.2.550.0")]
	public class JavaLexicalStateId : QuaneniaSoftware.Text.Lexing.Implementation.LexicalStateIdProviderBase {

		/// <summary>
		/// Represents the default state.
		/// </summary>
		public const int Default = 1;

		/// <summary>
		/// Represents the primary string state.
		/// </summary>
		[System.ComponentModel.Description("Primary string")]
		public const int PrimaryString = 2;

		/// <summary>
		/// Represents the character state.
		/// </summary>
		public const int Character = 3;

		/// <summary>
		/// Represents the single-line comment state.
		/// </summary>
		[System.ComponentModel.Description("Single-line comment")]
		public const int SingleLineComment = 4;

		/// <summary>
		/// Represents the Javadoc comment state.
		/// </summary>
		[System.ComponentModel.Description("Javadoc comment")]
		public const int JavadocComment = 5;

		/// <summary>
		/// Represents the multi-line comment state.
		/// </summary>
		[System.ComponentModel.Description("Multi-line comment")]
		public const int MultiLineComment = 6;

		/// <summary>
		/// Gets the minimum id.
		/// </summary>
		public override int MinId { get { return JavaLexicalStateId.Default; } }

		/// <summary>
		/// Gets the maximum id.
		/// </summary>
		public override int MaxId { get { return JavaLexicalStateId.MultiLineComment; } }

		/// <summary>
		/// Returns a value indicating if the specified id is valid.
		/// </summary>
		/// <param name="id">The id to check.</param>
		/// <returns>
		/// <see langword="true"/> if the id is valid; otherwise, <see langword="false"/>.
		/// </returns>
		public override bool ContainsId(int id) {
			return ((id >= this.MinId) && (id <= this.MaxId));
		}

		/// <summary>
		/// Returns the description for the specified id.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <returns>The description or <see langword="null"/> if the id is not contained in the integer set.</returns>
		public override string GetDescription(int id) {

			foreach (System.Reflection.FieldInfo field in typeof(JavaLexicalStateId).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)) {
				if (id.Equals(field.GetValue(null))) {
					object[] attributes = field.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
					return ((attributes != null) && (attributes.Length > 0) ? ((System.ComponentModel.DescriptionAttribute)attributes[0]).Description : field.Name);
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the key for the specified id.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <returns>The key or <see langword="null"/> if the id is not contained in the integer set.</returns>
		public override string GetKey(int id) {
			foreach (System.Reflection.FieldInfo field in typeof(JavaLexicalStateId).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)) {
				if (id.Equals(field.GetValue(null))) return field.Name;
			}
			return null;
		}

	}
}
