using System;
using System.Collections.Generic;
using System.Windows.Media;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting {

	[Flags]
	public enum HighlightingStyleLineStyle {
		Default = 0, None = 1, Solid = 2, Dot = 4, Dotted = Dot, Squiggle = 16, Straight = 32, Normal = 64, RoundedRectangle = 128, Underline = 256, Double = 512
	}

	/// <summary>
	/// Holds a WPF brush of a style and converts to <see cref="Brush"/>; styles refer to brushes
	/// through it, so that styles can be made and registered where WPF is not present.
	/// </summary>
	public sealed class HighlightingBrush {
		private object brush;

		private HighlightingBrush(object brush) {
			this.brush = brush;
		}

		internal static HighlightingBrush Create(object brush) {
			return (brush != null) ? new HighlightingBrush(brush) : null;
		}

		public static implicit operator Brush(HighlightingBrush highlightingBrush) {
			return (highlightingBrush != null) ? (Brush)highlightingBrush.brush : null;
		}
	}

	public interface IHighlightingStyle {
		HighlightingBrush Background { get; }
		bool BackgroundSpansVirtualSpace { get; }
		bool? Bold { get; }
		HighlightingBrush BorderBrush { get; }
		HighlightingStyleLineStyle BorderStyle { get; }
		string FontFamilyName { get; }
		double FontSize { get; }
		HighlightingBrush Foreground { get; }
		bool HasDefaultFormatting { get; }
		bool? Italic { get; }
	}

	public interface IHighlightingStyleRegistry {
		IHighlightingStyle this[string key] { get; }
		IHighlightingStyle this[IClassificationType classificationType] { get; }
		IEnumerable<IClassificationType> ClassificationTypes { get; }
		IClassificationType GetClassificationType(string key);
		void Register(IClassificationType classificationType, IHighlightingStyle style);
		void Register(IClassificationType classificationType, IHighlightingStyle style, bool overwriteExisting);
	}

	/// <summary>
	/// Represents a registry of classification types and their highlighting styles, keyed by the
	/// classification type key.  It reads no style member, so it runs without WPF.
	/// </summary>
	public class HighlightingStyleRegistry : IHighlightingStyleRegistry {
		private Dictionary<string, KeyValuePair<IClassificationType, IHighlightingStyle>> entries = new Dictionary<string, KeyValuePair<IClassificationType, IHighlightingStyle>>();
		private List<IClassificationType> classificationTypes = new List<IClassificationType>();

		public IHighlightingStyle this[string key] {
			get {
				KeyValuePair<IClassificationType, IHighlightingStyle> entry;
				lock (entries)
					return (key != null && entries.TryGetValue(key, out entry)) ? entry.Value : null;
			}
		}

		public IHighlightingStyle this[IClassificationType classificationType] {
			get { return (classificationType != null) ? this[classificationType.Key] : null; }
		}

		public IEnumerable<IClassificationType> ClassificationTypes {
			get { lock (entries) return classificationTypes.ToArray(); }
		}

		public IClassificationType GetClassificationType(string key) {
			KeyValuePair<IClassificationType, IHighlightingStyle> entry;
			lock (entries)
				return (key != null && entries.TryGetValue(key, out entry)) ? entry.Key : null;
		}

		public void Register(IClassificationType classificationType, IHighlightingStyle style) {
			this.Register(classificationType, style, false);
		}

		public void Register(IClassificationType classificationType, IHighlightingStyle style, bool overwriteExisting) {
			if (classificationType == null)
				throw new ArgumentNullException("classificationType");
			lock (entries) {
				KeyValuePair<IClassificationType, IHighlightingStyle> entry;
				bool exists = entries.TryGetValue(classificationType.Key, out entry);
				if (exists && !overwriteExisting && entry.Value != null)
					return;
				if (exists)
					classificationTypes.Remove(entry.Key);
				classificationTypes.Add(classificationType);
				entries[classificationType.Key] = new KeyValuePair<IClassificationType, IHighlightingStyle>(classificationType, style);
			}
		}

		public static void RegisterBuiltInStyleKeys(IHighlightingStyleRegistry registry) {
			foreach (string key in new[] { "PlainText", "LineNumbers", "CurrentLine", "IndicatorMargin", "VisibleWhitespace", "DelimiterMatching", "CollapsedText" })
				if (registry.GetClassificationType(key) == null)
					registry.Register(new ClassificationType(key, key), new HighlightingStyle());
		}
	}

	public static class AmbientHighlightingStyleRegistry {
		private static IHighlightingStyleRegistry instance = new HighlightingStyleRegistry();

		public static IHighlightingStyleRegistry Instance {
			get { return instance; }
			set { instance = value ?? new HighlightingStyleRegistry(); }
		}
	}
}

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation {

	/// <summary>
	/// Represents a highlighting style; its brushes are kept untyped, so a style can be made without
	/// WPF.
	/// </summary>
	public class HighlightingStyle : IHighlightingStyle {
		private object foreground;
		private object background;
		private object borderBrush;

		public HighlightingStyle() { }
		public HighlightingStyle(Brush foreground) : this(foreground, null) { }
		public HighlightingStyle(Brush foreground, Brush background) : this(foreground, background, null, null, HighlightingStyleLineStyle.Default) { }
		public HighlightingStyle(Brush foreground, Brush background, bool? bold, bool? italic, HighlightingStyleLineStyle underlineStyle) {
			this.foreground = foreground;
			this.background = background;
			this.Bold = bold;
			this.Italic = italic;
		}

		public Brush Foreground { get { return (Brush)foreground; } set { foreground = value; } }
		public Brush Background { get { return (Brush)background; } set { background = value; } }
		public Brush BorderBrush { get { return (Brush)borderBrush; } set { borderBrush = value; } }
		HighlightingBrush IHighlightingStyle.Foreground { get { return HighlightingBrush.Create(foreground); } }
		HighlightingBrush IHighlightingStyle.Background { get { return HighlightingBrush.Create(background); } }
		HighlightingBrush IHighlightingStyle.BorderBrush { get { return HighlightingBrush.Create(borderBrush); } }
		public bool BackgroundSpansVirtualSpace { get; set; }
		public bool? Bold { get; set; }
		public bool? Italic { get; set; }
		public HighlightingStyleLineStyle BorderStyle { get; set; }
		public string FontFamilyName { get; set; }
		public double FontSize { get; set; }
		public bool HasDefaultFormatting {
			get { return foreground == null && background == null && borderBrush == null && !this.Bold.HasValue && !this.Italic.HasValue && this.FontFamilyName == null && this.FontSize == 0; }
		}
	}
}
