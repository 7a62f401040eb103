using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Text.Languages.Xml {

	/// <summary>
	/// Indicates how <see cref="ISyntaxLanguage "/> instances should handle attribute
	/// spacing of a <see cref="ISyntaxParser"/> in formatting XML.
	/// </summary>
	public enum XmlAttributeSpacingMode {

		/// <summary>
		/// Indicates that attribute whitespace should be preserved.
		/// </summary>
		Preserve = 0,

		/// <summary>
		/// Indicates that attribute whitespace should be normalized.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Whitespace")]
		NormalizeWhitespace = 1,

		/// <summary>
		/// Indicates that attributes should be separated on distinct lines.
		/// </summary>
		SeparateLines = 2

	}
}
