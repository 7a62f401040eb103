using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.TextFormatting;
using System.Globalization;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;

#pragma warning disable 1591
namespace InlineFormatting
{
	/// <summary>
	/// Provides an <see cref="TextRunProperties"/> for a formatted string.
	/// </summary>
	internal class TextRunStyle : TextRunProperties
	{
		private Brush backgroundBrush;
		private Size characterSize;
		private CultureInfo culture;
		private double fontSize;
		private Brush foregroundBrush;
		private Size spaceSize;
		private Typeface typeface;
		private TextDecorationCollection textDecorations;

		/// <summary>
		/// Initializes a new instance of the <see cref="TextRunStyle"/> class.
		/// </summary>
		/// <param name="syntaxEditor">The <see cref="SyntaxEditor"/> the properties are for.</param>
		/// <param name="typeface">The <see cref="Typeface"/>.</param>
		/// <param name="fontSize">The font size to use.</param>
		/// <param name="foregroundBrush">The <see cref="Brush"/> that colorizes the foreground.</param>
		/// <param name="backgroundBrush">The <see cref="Brush"/> that colorizes the background.</param>
		/// <param name="textDecorations">The collection of <see cref="TextDecorations"/>.</param>
		[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation.FormattedTextHelper.CreateFormattedText(System.Windows.UIElement,System.String,System.Globalization.CultureInfo,System.Windows.FlowDirection,System.Windows.Media.Typeface,System.Double,System.Windows.Media.Brush)")]
		public TextRunStyle(SyntaxEditor syntaxEditor, Typeface typeface, double fontSize, Brush foregroundBrush, Brush backgroundBrush, TextDecorationCollection textDecorations) {
			// Save state
			this.typeface = typeface;
			// The same size is used for both rendering and hinting.
			this.fontSize = fontSize;
			this.foregroundBrush = foregroundBrush;
			this.backgroundBrush = backgroundBrush;
			this.textDecorations = textDecorations;
			// The culture is captured once at construction. A later change to the current culture
			// does not affect an existing instance.
			this.culture = CultureInfo.CurrentCulture;

			// Calculate the size of a space
			FormattedText formattedText = new FormattedText(
				QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation.FormattedTextHelper.InitialText,
				CultureInfo.CurrentCulture,
				FlowDirection.LeftToRight,
				typeface,
				fontSize,
				Brushes.Black,
				null,
				TextOptions.GetTextFormattingMode(syntaxEditor));
			// The width includes trailing whitespace, so a text made of spaces still measures a
			// non-zero width.
			spaceSize = new Size(formattedText.WidthIncludingTrailingWhitespace,
				formattedText.Height);

			// Calculate the width of a character
			formattedText = new FormattedText(
				QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation.FormattedTextHelper.TextPrototype,
				CultureInfo.CurrentCulture,
				FlowDirection.LeftToRight,
				typeface,
				fontSize,
				Brushes.Black,
				null,
				TextOptions.GetTextFormattingMode(syntaxEditor));
			// Both measurements use the editor's text formatting mode, so the sizes match how the
			// editor renders with the same typeface and size.
			characterSize = new Size(formattedText.WidthIncludingTrailingWhitespace,
				formattedText.Height);
		}

		/// <summary>
		/// Gets the character size.
		/// </summary>
		internal Size CharacterSize {
			get {
				return characterSize;
			}
		}

		/// <summary>
		/// Gets the space size.
		/// </summary>
		internal Size SpaceSize {
			get {
				return spaceSize;
			}
		}
		
		/// <summary>
		/// Gets the <see cref="Brush"/> that colorizes the background.
		/// </summary>
		/// <returns>The brush to use.</returns>
		public sealed override Brush BackgroundBrush {
			get {
				return backgroundBrush;
			}
		}

		/// <summary>
		/// Gets the culture info for this <see cref="TextRun"/>.
		/// </summary>
		/// <returns>The font culture info.</returns>
		public sealed override CultureInfo CultureInfo {
			get {
				return culture;
			}
		}

		/// <summary>
		/// Gets the hinting size of this <see cref="TextRun"/>, when 0, rendering hinting is disabled.
		/// </summary>
		/// <returns>The size that glyphs are hinted onto.</returns>
		public sealed override double FontHintingEmSize {
			get {
				return fontSize;
			}
		}

		/// <summary>
		/// Gets the font size (em size) of this <see cref="TextRun"/>.
		/// </summary>
		/// <returns>The size in pixels of the text run.</returns>
		public sealed override double FontRenderingEmSize {
			get {
				return fontSize;
			}
		}

		/// <summary>
		/// Gets the <see cref="Brush"/> that colorizes the foreground.
		/// </summary>
		/// <returns>The brush to use.</returns>
		public sealed override Brush ForegroundBrush {
			get {
				return foregroundBrush;
			}
		}

		/// <summary>
		/// Gets a collection of <see cref="TextDecoration"/> objects.
		/// </summary>
		/// <returns>A collection of <see cref="TextDecoration"/> objects to use in the formatting of the text.</returns>
		public sealed override TextDecorationCollection TextDecorations {
			get {
				return textDecorations;
			}
		}

		/// <summary>
		/// Gets a collection of <see cref="TextEffect"/> objects.
		/// </summary>
		/// <returns>A collection of <see cref="TextEffect"/> objects to use in the formatting of the text.</returns>
		public sealed override TextEffectCollection TextEffects {
			// Text effects are always null; none are applied to runs.
			get {
				return null;
			}
		}

		/// <summary>
		/// Gets the <see cref="Typeface"/> of this <see cref="TextRun"/>.
		/// </summary>
		/// <returns>The typeface of this text run.</returns>
		public sealed override Typeface Typeface {
			get {
				return typeface;
			}
		}
	}
}
