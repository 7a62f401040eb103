namespace QuaneniaSoftware.Text.Languages.Xml {

	/// <summary>
	/// Indicates how <see cref="ISyntaxLanguage"/> instances should handle element
	/// spacing of a <see cref="ISyntaxParser"/> in formatting XML.
	/// </summary>
	public enum XmlElementSpacingMode {

		/// <summary>
		/// Indicates that element whitespace should be preserved.
		/// </summary>
		Preserve = 0,

		/// <summary>
		/// Indicates that element empty lines should be normalized to one empty line.
		/// </summary>
		NormalizeEmptyLines = 1,

		/// <summary>
		/// Indicates that element empty lines should be removed.
		/// </summary>
		RemoveEmptyLines = 2

	}
}
