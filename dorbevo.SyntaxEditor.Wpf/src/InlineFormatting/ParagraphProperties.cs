using System;
using System.Windows;
using System.Windows.Media.TextFormatting;

#pragma warning disable 1591
namespace InlineFormatting
{
	/// <summary>
	/// Provides an <see cref="TextParagraphProperties"/> for the text paragraph.
	/// </summary>
	internal class ParagraphProperties : TextParagraphProperties
	{
		/// <summary>
		/// Always positive and not NaN; the constructor enforces this.
		/// </summary>
		private double defaultTabSize;
		private TextRunStyle defaultRunProperties;

		/// <summary>
		/// Initializes a new instance of the <see cref="ParagraphProperties"/> class.
		/// </summary>
		/// <param name="defaultTextRunProperties">The default <see cref="TextRunProperties"/>.</param>
		/// <param name="defaultTabSize">The default distance between tab stops.</param>
		public ParagraphProperties(TextRunStyle defaultTextRunProperties, double defaultTabSize) {
			// A null run style is rejected here. DefaultTextRunProperties returns this value, and
			// the formatter would otherwise receive null.
			if (defaultTextRunProperties == null)
				throw new ArgumentNullException("defaultTextRunProperties");
			// NaN, zero and negative tab sizes are rejected, because tab stops need a positive
			// spacing. These cases throw ArgumentNullException even though the value is not null.
			if ((Double.IsNaN(defaultTabSize)) || (defaultTabSize <= 0))
				throw new ArgumentNullException("defaultTabSize");

			this.defaultRunProperties = defaultTextRunProperties;
			this.defaultTabSize = defaultTabSize;
		}

		/// <summary>
		/// Gets the type of flow direction, such as left-to-right or right-to-left.
		/// </summary>
		/// <returns>The flow direction for the text in this paragraph.</returns>
		public sealed override FlowDirection FlowDirection {
			// The flow direction is fixed at left-to-right, regardless of culture.
			get {
				return FlowDirection.LeftToRight;
			}
		}

		/// <summary>
		/// Gets the distance between tab stop positions for tabs (U+0009 or U+000B escape character) in the formatted text.
		/// </summary>
		/// <returns>The distance between tab stops, typically the value will be four times the standard.</returns>
		public sealed override double DefaultIncrementalTab {
			get {
				return defaultTabSize;
			}
		}

		/// <summary>
		/// Gets a value that indicates whether a line is the first line in this paragraph.
		/// </summary>
		/// <returns>Always <c>false</c>.</returns>
		public sealed override bool FirstLineInParagraph {
			// Always false, so no line is formatted as a paragraph's first line.
			get {
				return false;
			}
		}

		/// <summary>
		/// Gets the <see cref="TextRunProperties"/> which are effective at the beginning of the paragraph.
		/// </summary>
		/// <returns>A <see cref="TextRunProperties"/> instance.</returns>
		public sealed override TextRunProperties DefaultTextRunProperties {
			get {
				return defaultRunProperties;
			}
		}

		/// <summary>
		/// Gets the indentation applied to the first line of this paragraph.
		/// </summary>
		/// <returns>The indentation applied to the first line of this paragraph.</returns>
		public sealed override double Indent {
			get {
				return 0;
			}
		}

		/// <summary>
		/// Gets the height of a line of text in this paragraph.
		/// </summary>
		/// <returns>The line height, where 0 means the height is determined by the content.</returns>
		public sealed override double LineHeight {
			// Zero lets the content decide each line's height.
			get {
				return 0;
			}
		}

		/// <summary>
		/// Gets value that is a quality of how text should be aligned along the line's progression direction.
		/// </summary>
		/// <returns>The value that is a quality of how text should be aligned along the line's progression direction.</returns>
		public sealed override TextAlignment TextAlignment {
			get {
				return TextAlignment.Left;
			}
		}

		/// <summary>
		/// Gets the <see cref="TextMarkerProperties"/> for this paragraph.
		/// </summary>
		/// <returns>A <see cref="TextMarkerProperties"/> instance.</returns>
		public sealed override TextMarkerProperties TextMarkerProperties {
			get {
				return null;
			}
		}

		/// <summary>
		/// Gets a value that describes how inlines should wrap when they are too long to fit on a line.
		/// </summary>
		/// <returns>The wrapping style to use.</returns>
		public sealed override TextWrapping TextWrapping {
			// Wrap lets long lines break onto further lines instead of extending past the
			// available width.
			get {
				return TextWrapping.Wrap;
			}
		}
	}
}
