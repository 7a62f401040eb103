/*
 * Parses a comma-separated style string into a HighlightingStyle by position: foreground color,
 * bold, italic, background color, and whether the background spans virtual space. An empty field
 * leaves its property unset, and fields after the fifth are ignored. For example, ",true" sets
 * only Bold to true, and ",,false" sets only Italic to false.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Lexing.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;
using QuaneniaSoftware.Windows.Media;
using QuaneniaSoftware.Windows;

namespace QuaneniaSoftware.Text.Implementation {
	public partial class SyntaxLanguageDefinitionSerializer {

		private class HighlightingStyleParser {
			[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
			public HighlightingStyle ParseStyle(string value) {
				// A null or empty input gives null, not an empty style, so callers must handle a
				// missing result.
				if (String.IsNullOrEmpty(value))
					return null;
				string[] values = value.Split(new char[] {','});
				if ((values == null) || (values.Length == 0))
					return null;

				HighlightingStyle result = new HighlightingStyle();
				// The switch is keyed on the field's position, not its content, so the order of
				// the fields fixes their meaning.
				for (int i = 0; i < values.Length; i++) {
					switch (i) {
						case 0:
							// Whitespace is not treated as empty here, so a field such as " " is
							// still passed to the color conversion.
							if (!String.IsNullOrEmpty(values[i]))
								result.Foreground = ColorExtensions.ToBrush(QuaneniaSoftware.Windows.Media.UIColor.FromWebColor(values[i]).ToColor());
							break;
						case 1:
							if (!String.IsNullOrEmpty(values[i])) {
								bool bold;
								// TryParse accepts "true" or "false" in any letter case. Any other
								// text, such as "yes", leaves the property untouched instead of
								// throwing.
								if (Boolean.TryParse(values[i], out bold))
									result.Bold = bold;
							}
							break;
						case 2:
							if (!String.IsNullOrEmpty(values[i])) {
								bool italic;
								if (Boolean.TryParse(values[i], out italic))
									result.Italic = italic;
							}
							break;
						case 3:
							if (!String.IsNullOrEmpty(values[i]))
								result.Background = ColorExtensions.ToBrush(QuaneniaSoftware.Windows.Media.UIColor.FromWebColor(values[i]).ToColor());
							break;
						case 4:
							if (!String.IsNullOrEmpty(values[i])) {
								bool spansVirtualSpace;
								if (Boolean.TryParse(values[i], out spansVirtualSpace))
									result.BackgroundSpansVirtualSpace = spansVirtualSpace;
							}
							break;
					}
				}
				return result;
			}
		}
	}
}
