/*
 * Holds the font, size, brushes and decorations of one text run for WPF's TextFormatter. At
 * construction it also measures two resource strings with those same font settings, so layout code
 * can read fixed sizes from CharacterSize and SpaceSize. The culture is taken once from the
 * current thread, so a later culture change does not affect an existing instance.
 * FontHintingEmSize and FontRenderingEmSize both return the same font size.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.TextFormatting;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using Strings = QuaneniaSoftware.Windows.Controls.SyntaxEditor.Resources.Strings;

namespace Formatting {
	internal class FormattedTextRunProperties : TextRunProperties {
		private Brush backgroundBrush;
		private Size characterSize;
		private CultureInfo cultureInfo;
		private double fontSize;
		private Brush foregroundBrush;
		private Size spaceSize;
		private Typeface typeface;
		private TextDecorationCollection textDecorations;

		[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation.FormattedTextHelper.CreateFormattedText(System.Windows.UIElement,System.String,System.Globalization.CultureInfo,System.Windows.FlowDirection,System.Windows.Media.Typeface,System.Double,System.Windows.Media.Brush)")]
		public FormattedTextRunProperties(SyntaxEditor syntaxEditor, Typeface typeface, double fontSize, Brush foregroundBrush, Brush backgroundBrush, TextDecorationCollection textDecorations) {
			this.typeface = typeface;
			this.fontSize = fontSize;
			this.foregroundBrush = foregroundBrush;
			this.backgroundBrush = backgroundBrush;
			this.textDecorations = textDecorations;
			// Captured once here; CultureInfo returns this stored value rather than reading the
			// current culture on each call.
			this.cultureInfo = CultureInfo.CurrentCulture;

			// Measures with the editor's own TextFormattingMode so the sizes match how the text is
			// actually drawn. The brush has no effect on the size.
			// WidthIncludingTrailingWhitespace is used because FormattedText.Width leaves out
			// trailing whitespace and would report zero for a string made only of spaces.
			FormattedText formattedText = new FormattedText(Strings.SpaceText, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, typeface, fontSize, Brushes.Black, null, TextOptions.GetTextFormattingMode(syntaxEditor));
			this.spaceSize = new Size(formattedText.WidthIncludingTrailingWhitespace, formattedText.Height);

			// Reuses the same font settings for the second sample, so both sizes describe the
			// run's own typeface and em size.
			formattedText = new FormattedText(Strings.BarText, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, typeface, fontSize, Brushes.Black, null, TextOptions.GetTextFormattingMode(syntaxEditor));
			this.characterSize = new Size(formattedText.WidthIncludingTrailingWhitespace, formattedText.Height);
		}

		internal Size CharacterSize {
			get { return this.characterSize; }
		}

		internal Size SpaceSize {
			get { return this.spaceSize; }
		}

		public sealed override Brush	BackgroundBrush		{ get { return this.backgroundBrush; } }
		public sealed override CultureInfo CultureInfo		{ get { return this.cultureInfo; } }
		public sealed override double	FontHintingEmSize	{ get { return this.fontSize; } }
		public sealed override double	FontRenderingEmSize { get { return this.fontSize; } }
		public sealed override Brush	ForegroundBrush		{ get { return this.foregroundBrush; } }
		public sealed override TextDecorationCollection TextDecorations { get { return this.textDecorations; } }
		/// <summary>
		/// No text effects are ever applied to runs built from this class.
		/// </summary>
		public sealed override TextEffectCollection TextEffects { get { return null; } }
		public sealed override Typeface Typeface { get { return this.typeface; } }
	}
}
