using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

	// A run of a view line's text drawn in one style.
	internal abstract class TextRun {
		protected TextRun(TextRange textRange, TextRange sourceTextRange, IHighlightingStyle style) {
			this.TextRange = textRange;
			this.SourceTextRange = sourceTextRange;
			this.Style = style;
		}

		public TextRange TextRange { get; set; }
		public TextRange SourceTextRange { get; set; }
		public IHighlightingStyle Style { get; private set; }
		public bool HasBackground { get { return (this.Style != null) && (this.Style.Background != null); } }
		public bool HasBorder { get { return (this.Style != null) && (this.Style.BorderBrush != null) && (this.Style.BorderStyle != HighlightingStyleLineStyle.None); } }

		public bool CanMerge(TextRun run) {
			// Runs merge only if all of these hold: same concrete type, same style instance, same
			// source range, and the given run starting exactly where this one ends. A run that
			// precedes this one never merges.
			return (run != null) && (run.GetType() == this.GetType()) && (run.Style == this.Style) && (run.TextRange.StartOffset == this.TextRange.EndOffset) && (run.SourceTextRange == this.SourceTextRange);
		}

		/// <summary>
		/// Without overwriteStyle, a style is only filled in where none is set.
		/// </summary>
		public void CopyFrom(IHighlightingStyle style, bool overwriteStyle) {
			if (overwriteStyle || (this.Style == null))
				this.Style = style;
		}

		public TextRun Split(int offset) {
			// The shallow clone shares Style, SourceTextRange and any spacer tag with the head.
			// Example: [10,20) split at 14 leaves this as [10,14) and returns [14,20).
			TextRun tail = (TextRun)this.MemberwiseClone();
			tail.TextRange = new TextRange(offset, this.TextRange.EndOffset);
			this.TextRange = new TextRange(this.TextRange.StartOffset, offset);
			return tail;
		}

		public bool TryMerge(TextRun run) {
			if (!this.CanMerge(run))
				return false;
			// Only this run grows. Example: [10,14) merged with [14,20) becomes [10,20). The
			// caller drops the merged run.
			this.TextRange = new TextRange(this.TextRange.StartOffset, run.TextRange.EndOffset);
			return true;
		}
	}

	internal class StyledTextRun : TextRun {
		public StyledTextRun(TextRange textRange, TextRange sourceTextRange, IHighlightingStyle style) : base(textRange, sourceTextRange, style) { }
	}

	internal class SpacerTextRun : TextRun {
		/// <summary>
		/// The source range equals the text range. The style is null, so HasBackground and
		/// HasBorder are false.
		/// </summary>
		public SpacerTextRun(TextRange textRange, TagSnapshotRange<IIntraTextSpacerTag> spacerTag) : base(textRange, textRange, null) {
			this.SpacerTag = spacerTag;
		}
		public TagSnapshotRange<IIntraTextSpacerTag> SpacerTag { get; private set; }
	}

	internal class SpacerRun : TextRun {
		/// <summary>
		/// Zero-length range at the offset. BinarySearchOffset never returns such a run.
		/// </summary>
		public SpacerRun(int offset, TagSnapshotRange<IIntraTextSpacerTag> spacerTag) : base(new TextRange(offset), new TextRange(offset), null) {
			this.SpacerTag = spacerTag;
		}
		public TagSnapshotRange<IIntraTextSpacerTag> SpacerTag { get; private set; }
	}

	internal class TextRunList : List<TextRun> {
		// The index of the run holding the offset, or the complement of the index a run at the offset goes to.
		public int BinarySearchOffset(int offset) {
			// Assumes runs sorted by start offset and not overlapping. Example: with [0,5) and
			// [5,9), offset 7 gives 1 and offset 12 gives ~2 (-3).
			int low = 0, high = this.Count - 1;
			while (low <= high) {
				int middle = (low + high) / 2;
				TextRange range = this[middle].TextRange;
				if (offset < range.StartOffset)
					high = middle - 1;
				else if (offset >= range.EndOffset)
					low = middle + 1;
				else
					return middle;
			}
			return ~low;
		}
	}

	internal static class BrushFactory {
		/// <summary>
		/// One frozen brush per distinct color, kept for the process lifetime and never evicted.
		/// </summary>
		private static Dictionary<Color, SolidColorBrush> brushes = new Dictionary<Color, SolidColorBrush>();

		public static SolidColorBrush GetSolidColorBrush(Color color) {
			SolidColorBrush brush;
			if (!brushes.TryGetValue(color, out brush)) {
				brush = new SolidColorBrush(color);
				// Frozen, so the same instance can be handed out to every caller and used from
				// other threads.
				brush.Freeze();
				brushes[color] = brush;
			}
			return brush;
		}

		// Runs the action on the object's dispatcher thread, now when already on it.
		public static void InvokeOnDispatcher<T>(DispatcherObject target, Action<T> action, T argument) {
			// On the dispatcher thread the action runs synchronously. Otherwise it is queued, and
			// this method returns before the action runs.
			if (target.Dispatcher.CheckAccess())
				action(argument);
			else
				target.Dispatcher.BeginInvoke(action, argument);
		}
	}

	internal class UniversalTimer {
		/// <summary>
		/// One DispatcherTimer per id, created on first SetTimer and reused afterwards.
		/// </summary>
		private Dictionary<int, DispatcherTimer> timers = new Dictionary<int, DispatcherTimer>();
		private Action<UniversalTimer, int> tick;

		public UniversalTimer(Action<UniversalTimer, int> tick) {
			this.tick = tick;
		}

		public void SetTimer(int id, int interval) {
			DispatcherTimer timer;
			if (!this.timers.TryGetValue(id, out timer)) {
				timer = new DispatcherTimer();
				// Stopping before the callback makes each SetTimer yield at most one tick.
				timer.Tick += (sender, e) => {
					timer.Stop();
					this.tick(this, id);
				};
				this.timers[id] = timer;
			}
			// Restarting resets the countdown, so repeated calls push the tick back by a full
			// interval.
			timer.Stop();
			// Intervals below 1 ms are clamped. Example: 0 or -5 becomes 1 ms.
			timer.Interval = TimeSpan.FromMilliseconds(Math.Max(1, interval));
			timer.Start();
		}

		public void Stop(int id) {
			DispatcherTimer timer;
			// An id never passed to SetTimer is ignored.
			if (this.timers.TryGetValue(id, out timer))
				timer.Stop();
		}
	}

	internal static class FormattedTextHelper {
		public const string InitialText = " ";
		public const string TextPrototype = "X";
	}
}

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Resources {

	internal static class Strings {
		public const string BarText = "|";
		public const string SpaceText = " ";
	}
}

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting {

	public static class HighlightKeys {
		public const string CollapsedText = "CollapsedText";
		public const string CurrentLine = "CurrentLine";
		public const string DelimiterMatching = "DelimiterMatching";
		public const string IndicatorMargin = "IndicatorMargin";
		public const string LineNumbers = "LineNumbers";
		public const string PlainText = "PlainText";
		public const string VisibleWhitespace = "VisibleWhitespace";
	}

	public static class HighlightingStyleResolver {
		public static IHighlightingStyle GetStyle(IHighlightingStyleRegistry registry, IClassificationTag tag, IClassificationType classificationType) {
			// Null when the registry or the classification type is null.
			return ((registry != null) && (classificationType != null)) ? registry[classificationType.Key] : null;
		}
	}
}

namespace QuaneniaSoftware.Windows.Media {

	public static class ColorExtensions {
		public static Brush ToBrush(this Color color) {
			// Unlike BrushFactory, a new frozen brush on every call.
			SolidColorBrush brush = new SolidColorBrush(color);
			brush.Freeze();
			return brush;
		}
	}

	public static class VisualTreeHelperExtended {
		// The index-th descendant (depth first) of the given type, or null.
		public static DependencyObject GetDescendant(DependencyObject parent, Type type, int index) {
			Stack<DependencyObject> stack = new Stack<DependencyObject>();
			// The parent itself is never counted. Index 0 is the first match, and a negative index
			// always yields null.
			stack.Push(parent);
			while (stack.Count > 0) {
				DependencyObject current = stack.Pop();
				if ((current != parent) && type.IsInstanceOfType(current) && (index-- == 0))
					return current;
				// Children are pushed in reverse so they pop in visual order, giving depth-first,
				// left-to-right search.
				for (int child = VisualTreeHelper.GetChildrenCount(current) - 1; child >= 0; child--)
					stack.Push(VisualTreeHelper.GetChild(current, child));
			}
			return null;
		}
	}
}

namespace QuaneniaSoftware.Text.Tagging {

	public interface IIntraTextSpacerTag : ITag { }

	public interface ITagAggregator<T> where T : ITag {
		IEnumerable<TagSnapshotRange<T>> GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, TextSnapshotRange contextSnapshotRange);
	}
}

namespace QuaneniaSoftware.Products.SyntaxEditor {

	internal enum SRName { ExpectedValueGreaterThanZeroLessThanNine }

	// The editor's resource table is not in the project; a message is its name.
	internal static class SR {
		public static string GetString(SRName name) {
			return name.ToString();
		}
	}
}

namespace q {

	// Declaration only: the obfuscated error-message table is not in the project.
	internal static class ErrorMessages {
		internal static string GetString(int index) {
			throw new NotSupportedException("The string table is not part of the project.");
		}
	}
}
