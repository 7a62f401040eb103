/*
 * Supplies WPF's TextFormatter with fixed paragraph settings: left-to-right, left-aligned,
 * wrapping, with no indent and no list marker. Only the default run properties and the tab width
 * come from the caller. Every override is sealed and returns either a constant or one of those two
 * constructor values, so a formatted line's paragraph layout depends on nothing else.
 */
using System;
using System.Windows;
using System.Windows.Media.TextFormatting;

namespace Formatting {
	internal class FormattedParagraphProperties : TextParagraphProperties {
		private double defaultTabSize;
		private FormattedTextRunProperties defaultTextRunProperties;

		public FormattedParagraphProperties(FormattedTextRunProperties defaultTextRunProperties, double defaultTabSize) {
			if (defaultTextRunProperties == null)
				throw new ArgumentNullException("defaultTextRunProperties");
			// Rejects NaN, zero and negative widths, so DefaultIncrementalTab always reports a
			// positive number to the formatter.
			if ((Double.IsNaN(defaultTabSize)) || (defaultTabSize <= 0))
				throw new ArgumentNullException("defaultTabSize");
			this.defaultTextRunProperties = defaultTextRunProperties;
			this.defaultTabSize = defaultTabSize;
		}

		/// <summary>
		/// This is the spacing the formatter uses for incremental tab stops.
		/// </summary>
		public sealed override double					DefaultIncrementalTab	{ get { return this.defaultTabSize; } }
		public sealed override TextRunProperties		DefaultTextRunProperties{ get { return this.defaultTextRunProperties; } }
		public sealed override bool						FirstLineInParagraph	{ get { return false; } }
		public sealed override bool						AlwaysCollapsible		{ get { return false; } }
		public sealed override FlowDirection			FlowDirection			{ get { return FlowDirection.LeftToRight; } }
		public sealed override double					Indent					{ get { return 0; } }
		public sealed override double					ParagraphIndent			{ get { return 0; } }
		public sealed override double					LineHeight				{ get { return 0; } }
		public sealed override TextAlignment			TextAlignment			{ get { return TextAlignment.Left; } }
		public sealed override TextMarkerProperties	TextMarkerProperties	{ get { return null; } }
		public sealed override TextWrapping				TextWrapping			{ get { return TextWrapping.Wrap; } }
	}
}
