using System.Windows;
using System.Windows.Media;
using System.Windows.Media.TextFormatting;

#pragma warning disable 1591
namespace InlineFormatting
{
	/// <summary>
	/// Provides a <see cref="TextEmbeddedObject"/> of a fixed size.
	/// </summary>
	internal class InlineEmbeddedObject : TextEmbeddedObject
	{
		private double baseline;
		private InlineRunProperties runProperties;
		private Size embeddedSize;

		/// <summary>
		/// Initializes a new instance of the <see cref="InlineEmbeddedObject"/> class.
		/// </summary>
		/// <param name="size">The <see cref="System.Windows.Size"/> that describes the text embedded object.</param>
		/// <param name="baseline">The distance from the top of this embedded object to its baseline.</param>
		/// <param name="defaultProperties">The <see cref="TextRunProperties"/> to use by default.</param>
		public InlineEmbeddedObject(Size size, double baseline, TextRunProperties defaultProperties) {
			this.embeddedSize = size;
			// A NaN baseline falls back to the full height, so the object sits on the baseline
			// with its bottom edge. For example, a size of 10×16 with a NaN baseline gives a
			// baseline of 16.
			this.baseline = (double.IsNaN(baseline) ? size.Height : baseline);
			// Brushes, font and culture come from the given properties. Only the baseline
			// alignment is fixed to Baseline.
			this.runProperties = new InlineRunProperties(defaultProperties, BaselineAlignment.Baseline);
		}

		/// <summary>
		/// Gets a value that indicates the line breaking behavior of text before this object.
		/// </summary>
		/// <returns>The line breaking condition for text before this object.</returns>
		/// <remarks>Insert a non-breaking inline object to text in order to add a linebreak prohibition. </remarks>
		public override LineBreakCondition BreakBefore {
			// A line break is allowed on either side of the object, so wrapping can move it to the
			// next line.
			get { return LineBreakCondition.BreakPossible; }
		}

		/// <summary>
		/// Gets a value that indicates the line breaking behavior of text after this object.
		/// </summary>
		/// <returns>The line breaking condition for text after this object.</returns>
		/// <remarks>Insert a non-breaking inline object to text in order to add a linebreak prohibition. </remarks>
		public override LineBreakCondition BreakAfter {
			get { return LineBreakCondition.BreakPossible; }
		}

		/// <summary>
		/// Gets the code point associated with this <see cref="TextEmbeddedObject"/>.
		/// </summary>
		/// <returns>Code point referencing its actual characters.</returns>
		public override CharacterBufferReference CharacterBufferReference {
			// The object takes up one text position, matching Length. A single space stands in for
			// it in the character buffer.
			get { return new CharacterBufferReference(" ", 0); }
		}

		/// <summary>
		/// Computes the bounding box of the embedded object.
		/// </summary>
		/// <param name="rightToLeft">Render flow direction.</param>
		/// <param name="sideways">The alignment of the rendering baseline for <see cref="TextEmbeddedObject"/> is oriented sideways (0 or 90 degrees off).</param>
		/// <returns>Bounding rectangle.</returns>
		public override Rect ComputeBoundingBox(bool rightToLeft, bool sideways) {
			// Direction and orientation are ignored. The box always starts at the origin and has
			// the fixed size.
			return new Rect(0, 0, embeddedSize.Width, embeddedSize.Height);
		}

		/// <summary>
		/// Draws the content of the <see cref="TextEmbeddedObject"/> at the specified point.
		/// </summary>
		/// <param name="drawingContext">The destination drawing context.</param>
		/// <param name="origin">Output placement origin.</param>
		/// <param name="rightToLeft">Render flow direction.</param>
		/// <param name="sideways">The alignment of the rendering baseline for <see cref="TextEmbeddedObject"/> is oriented sideways (0 or 90 degrees off).</param>
		public override void Draw(DrawingContext drawingContext, Point origin, bool rightToLeft, bool sideways) {
		}

		/// <summary>
		/// Formats and measures <see cref="TextEmbeddedObject"/> instance.
		/// </summary>
		/// <param name="remainingParagraphWidth">The remaining width in the paragraph used to format this object.</param>
		/// <returns>A <see cref="TextEmbeddedObjectMetrics"/> object.</returns>
		public override TextEmbeddedObjectMetrics Format(double remainingParagraphWidth) {
			// The remaining paragraph width is ignored. The metrics are always the fixed size plus
			// the baseline from the constructor.
			return new TextEmbeddedObjectMetrics(embeddedSize.Width, embeddedSize.Height, baseline);
		}

		/// <summary>
		/// Gets a value that indicates if this <see cref="TextEmbeddedObject"/> has a fixed format.
		/// </summary>
		/// <returns>True if the inline object is formatted at fixed-width and fixed-height, false if its format can change.</returns>
		public override bool HasFixedSize {
			get { return true; }
		}

		/// <summary>
		/// Gets the number of text source positions covered by this <see cref="TextEmbeddedObject"/>.
		/// </summary>
		/// <returns>The length of this object in the text source.</returns>
		public override int Length {
			// This must stay consistent with the one-character buffer reference, or text positions
			// after the object would shift.
			get { return 1; }
		}

		/// <summary>
		/// Gets the associated <see cref="TextRunProperties"/>.
		/// </summary>
		/// <returns>The associated <see cref="TextRunProperties"/>.</returns>
		public override TextRunProperties Properties {
			get { return runProperties; }
		}

		/// <summary>Private class that provides <see cref="TextRunProperties"/> for an embedded object.</summary>
		private class InlineRunProperties : TextRunProperties
		{
			private BaselineAlignment baselineAlignment;
			private TextRunProperties defaultProperties;

			/// <summary>
			/// Initializes a new instance of the <see cref="InlineRunProperties"/> class.
			/// </summary>
			/// <param name="defaultProperties">The <see cref="TextRunProperties"/> to use by default.</param>
			/// <param name="baselineAlignment">The new <see cref="BaselineAlignment"/> value.</param>
			public InlineRunProperties(TextRunProperties defaultProperties, BaselineAlignment baselineAlignment) {
				// Every property except the baseline alignment reads through to this object on
				// each access. A null value would make those getters throw.
				this.defaultProperties = defaultProperties;
				this.baselineAlignment = baselineAlignment;
			}

			/// <summary>
			/// Gets a brush used to draw the background of the text.
			/// </summary>
			/// <returns>The <see cref="Brush"/> for the background of the text, -or- null if no background is drawn.</returns>
			public sealed override Brush BackgroundBrush {
				get {
					return defaultProperties.BackgroundBrush;
				}
			}

			/// <summary>
			/// Gets a <see cref="BaselineAlignment"/> value.
			/// </summary>
			/// <returns>The <see cref="BaselineAlignment"/> passed to the constructor.</returns>
			public sealed override BaselineAlignment BaselineAlignment {
				get { return baselineAlignment; }
			}

			/// <summary>
			/// Gets font culture information.
			/// </summary>
			/// <returns>The typeface culture information.</returns>
			public sealed override System.Globalization.CultureInfo CultureInfo {
				get {
					return defaultProperties.CultureInfo;
				}
			}

			/// <summary>
			/// Gets the hinting size of this <see cref="TextRun"/>, when 0, rendering hinting is disabled.
			/// </summary>
			/// <returns>The size that glyphs are hinted onto.</returns>
			public sealed override double FontHintingEmSize {
				get {
					return defaultProperties.FontHintingEmSize;
				}
			}

			/// <summary>
			/// Gets a text font em size in display units.
			///  One em is equal to the current font size.
			///  Therefore, if the display size is 12 point, one em is 12 point.
			/// </summary>
			/// <returns>The text font em size in display units.</returns>
			public sealed override double FontRenderingEmSize {
				get {
					return defaultProperties.FontRenderingEmSize;
				}
			}

			/// <summary>
			/// Gets a brush used to draw the foreground of the text.
			/// </summary>
			/// <returns>The <see cref="Brush"/> for the foreground of the text, -or- null if no foreground is drawn.</returns>
			public sealed override Brush ForegroundBrush {
				get {
					return defaultProperties.ForegroundBrush;
				}
			}

			/// <summary>
			/// A collection of <see cref="TextDecoration"/> to apply to the text.
			/// </summary>
			/// <returns>A collection of <see cref="TextDecoration"/> objects.</returns>
			public sealed override TextDecorationCollection TextDecorations {
				get {
					return defaultProperties.TextDecorations;
				}
			}

			/// <summary>
			/// Gets a collection of objects that contain text visual effect such as blur and glow.
			/// </summary>
			/// <returns>A collection of <see cref="TextEffect"/> objects.</returns>
			public sealed override TextEffectCollection TextEffects {
				get {
					return defaultProperties.TextEffects;
				}
			}

			/// <summary>
			/// Gets a <see cref="Typeface"/> object that represents the font face to draw the text in.
			/// </summary>
			/// <returns>A <see cref="Typeface"/> object.</returns>
			public sealed override Typeface Typeface {
				get {
					return defaultProperties.Typeface;
				}
			}
		}
	}
}
