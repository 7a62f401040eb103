/*
 * Renders the current text snapshot as a WPF control, with every line at a fixed height and each
 * character at a fixed width taken from the owning editor. VisibleViewLines turns snapshot lines
 * into TextViewLine objects, starting at the first visible line and going down to the viewport
 * height. OnRender draws those lines and then a caret at the selection's end offset. The
 * selection, the scroll position and text changes all lead to InvalidateVisual, so every change
 * redraws the whole control. CurrentSnapshot is shared by the selection, the view lines and the
 * scrolling code, and they all bound their offsets by its length.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	public interface ITextView {
		SyntaxEditor SyntaxEditor { get; }
		ITextSnapshot CurrentSnapshot { get; }
	}

	public interface IEditorView : ITextView {
		IEditorViewSelection Selection { get; }
		IntelliPromptManager IntelliPrompt { get; }
		ITextSnapshotReader GetReader();
		int GetCharacterColumn(TextPosition position);
		void InsertSurroundingText(string preText, string postText);
		void ReplaceSelectedText(TextChangeTypes type, string text);
	}

	public interface IEditorViewSelection {
		int StartOffset { get; set; }
		int EndOffset { get; set; }
		TextPosition StartPosition { get; set; }
		TextPosition EndPosition { get; set; }
		TextRange TextRange { get; }
		TextSnapshotRange SnapshotRange { get; }
		TextSnapshotOffset StartSnapshotOffset { get; }
		TextSnapshotOffset EndSnapshotOffset { get; }
	}

	public interface ITextViewLine {
		TextPosition StartPosition { get; }
		int StartOffset { get; }
		Rect Bounds { get; }
		TextBounds GetOverallBounds(int offset, int length);
	}

	public interface ITextViewLineCollection : IEnumerable<ITextViewLine> {
		int Count { get; }
		int FullyVisibleCount { get; }
		ITextViewLine this[int index] { get; }
		double GetMaximumWidth();
	}

	public interface ITextViewScroller {
		void ScrollVerticallyByLine(int lineCount);
	}

	public interface ITextViewLineFormattingOptions { }

	public interface IPrinterView { }

	public struct TextBounds {
		public TextBounds(double left, double top, double width, double height) : this() {
			this.Left = left;
			this.Top = top;
			this.Width = width;
			this.Height = height;
		}
		public double Left { get; private set; }
		public double Top { get; private set; }
		public double Width { get; private set; }
		public double Height { get; private set; }
	}

	internal class EditorViewSelection : IEditorViewSelection {
		private TextView view;
		private int startOffset;
		private int endOffset;

		public EditorViewSelection(TextView view) {
			this.view = view;
		}

		/// <summary>
		/// Keeps an offset between 0 and the snapshot length. With a length of 10, an offset of 14
		/// becomes 10 and -3 becomes 0.
		/// </summary>
		private int Clamp(int offset) {
			return Math.Max(0, Math.Min(offset, this.view.CurrentSnapshot.Length));
		}

		/// <summary>
		/// Each end is clamped on its own and the two are not reordered, so start may be greater
		/// than end. Notifying the view afterwards is what makes the new selection appear on
		/// screen.
		/// </summary>
		internal void Select(int start, int end) {
			this.startOffset = this.Clamp(start);
			this.endOffset = this.Clamp(end);
			this.view.NotifySelectionChanged();
		}

		/// <summary>
		/// The getters clamp again because the snapshot may have shrunk since the offset was
		/// stored. Each setter keeps the other end as it is.
		/// </summary>
		public int StartOffset { get { return this.Clamp(this.startOffset); } set { this.Select(value, this.endOffset); } }
		public int EndOffset { get { return this.Clamp(this.endOffset); } set { this.Select(this.startOffset, value); } }
		/// <summary>
		/// Positions are converted through offsets, so a position set here also goes through
		/// Select's clamping and notification.
		/// </summary>
		public TextPosition StartPosition { get { return this.view.CurrentSnapshot.OffsetToPosition(this.StartOffset); } set { this.StartOffset = this.view.CurrentSnapshot.PositionToOffset(value); } }
		public TextPosition EndPosition { get { return this.view.CurrentSnapshot.OffsetToPosition(this.EndOffset); } set { this.EndOffset = this.view.CurrentSnapshot.PositionToOffset(value); } }
		public TextRange TextRange { get { return new TextRange(this.StartOffset, this.EndOffset); } }
		public TextSnapshotRange SnapshotRange { get { return new TextSnapshotRange(this.view.CurrentSnapshot, this.TextRange); } }
		public TextSnapshotOffset StartSnapshotOffset { get { return new TextSnapshotOffset(this.view.CurrentSnapshot, this.StartOffset); } }
		public TextSnapshotOffset EndSnapshotOffset { get { return new TextSnapshotOffset(this.view.CurrentSnapshot, this.EndOffset); } }
	}

	// A view line is one document line laid out at a fixed height in the editor's plain-text style.
	internal class TextViewLine : ITextViewLine {
		private TextView view;
		private ITextSnapshotLine line;

		public TextViewLine(TextView view, ITextSnapshotLine line, double top) {
			this.view = view;
			this.line = line;
			// The left edge is moved by the horizontal scroll amount. The width is the line's
			// character count times CharacterWidth, so 12 characters at width 8 give 96.
			this.Bounds = new Rect(-view.FirstVisibleX, top, line.Length * view.SyntaxEditor.CharacterWidth, view.SyntaxEditor.LineHeight);
		}

		public TextPosition StartPosition { get { return new TextPosition(this.line.Index, 0); } }
		public int StartOffset { get { return this.line.StartOffset; } }
		public string Text { get { return this.line.Text; } }
		public Rect Bounds { get; private set; }

		/// <summary>
		/// The offset is taken relative to the line start. For a line starting at 40, offset 43,
		/// width 8 and no horizontal scroll, Left is 24. A negative length gives zero width.
		/// </summary>
		public TextBounds GetOverallBounds(int offset, int length) {
			double width = this.view.SyntaxEditor.CharacterWidth;
			return new TextBounds(this.Bounds.Left + (offset - this.line.StartOffset) * width, this.Bounds.Top, Math.Max(0, length) * width, this.Bounds.Height);
		}
	}

	internal class TextViewLineCollection : List<ITextViewLine>, ITextViewLineCollection {
		public int FullyVisibleCount { get; set; }

		/// <summary>
		/// Returns the widest line in the collection, or 0 when it is empty.
		/// </summary>
		public double GetMaximumWidth() {
			double result = 0;
			foreach (ITextViewLine line in this)
				result = Math.Max(result, line.Bounds.Width);
			return result;
		}
	}

	public class TextView : Control, ITextView, ITextViewScroller {
		private SyntaxEditor syntaxEditor;
		private ITextSnapshot currentSnapshot;
		/// <summary>
		/// The column of this position is always kept at 0, and only its line index is used for
		/// scrolling.
		/// </summary>
		private TextPosition firstVisiblePosition = new TextPosition(0, 0);
		private int firstVisibleX;

		protected TextView() { }

		protected TextView(SyntaxEditor syntaxEditor, EditorViewPlacement placement) {
			this.syntaxEditor = syntaxEditor;
			this.Placement = placement;
			this.Selection = new EditorViewSelection(this);
			this.Focusable = true;
			this.ClipToBounds = true;
		}

		public SyntaxEditor SyntaxEditor { get { return this.syntaxEditor; } }
		public EditorViewPlacement Placement { get; private set; }
		public bool IsActive { get; set; }
		public bool CanSplitHorizontally { get; set; }
		public bool CanSplitVertically { get; set; }
		public IEditorViewSelection Selection { get; private set; }

		public ITextSnapshot CurrentSnapshot {
			// Until a text change stores a snapshot, the document's current snapshot is read on
			// each access.
			get { return this.currentSnapshot ?? this.syntaxEditor.Document.CurrentSnapshot; }
		}

		public TextPosition FirstVisiblePosition {
			get { return this.firstVisiblePosition; }
			set {
				// Limits the line to the range 0 to count - 1 and resets the column to 0. If the
				// snapshot reports no lines, Min gives -1 and Max raises it to 0.
				this.firstVisiblePosition = new TextPosition(Math.Max(0, Math.Min(value.Line, this.CurrentSnapshot.Lines.Count - 1)), 0);
				this.InvalidateVisual();
			}
		}

		public int FirstVisibleX {
			get { return this.firstVisibleX; }
			set {
				// Negative horizontal scroll values are raised to 0.
				this.firstVisibleX = Math.Max(0, value);
				this.InvalidateVisual();
			}
		}

		public ITextViewScroller Scroller { get { return this; } }

		public virtual Rect TextAreaViewportBounds {
			get { return new Rect(0, 0, this.ActualWidth, this.ActualHeight); }
		}

		public ITextViewLineCollection VisibleViewLines {
			get {
				TextViewLineCollection lines = new TextViewLineCollection();
				double lineHeight = this.syntaxEditor.LineHeight;
				double height = this.TextAreaViewportBounds.Height;
				ITextSnapshotLineCollection snapshotLines = this.CurrentSnapshot.Lines;
				// A line is added while its top is still above the viewport bottom, so the last
				// line may be only partly shown. With a height of 100 and a line height of 15,
				// lines with tops 0 to 90 are added, which makes 7 lines. FullyVisibleCount is
				// then min(7, 6) = 6.
				for (int index = this.firstVisiblePosition.Line; (index < snapshotLines.Count) && (lines.Count * lineHeight < height); index++)
					lines.Add(new TextViewLine(this, snapshotLines[index], lines.Count * lineHeight));
				lines.FullyVisibleCount = Math.Min(lines.Count, (int)(height / lineHeight));
				return lines;
			}
		}

		public void ScrollVerticallyByLine(int lineCount) {
			// A negative count scrolls up. The FirstVisiblePosition setter clamps the result to
			// the existing lines.
			this.FirstVisiblePosition = new TextPosition(this.firstVisiblePosition.Line + lineCount, 0);
		}

		public ITextViewLine GetViewLine(int offset) {
			ITextSnapshotLineCollection lines = this.CurrentSnapshot.Lines;
			// The offset is clamped before the line lookup. The top is measured from the first
			// visible line, so lines above the view get a negative top.
			int index = lines.IndexOf(Math.Max(0, Math.Min(offset, this.CurrentSnapshot.Length)));
			return new TextViewLine(this, lines[index], (index - this.firstVisiblePosition.Line) * this.syntaxEditor.LineHeight);
		}

		public ITextViewLine GetViewLine(TextPosition position) {
			return this.GetViewLine(this.PositionToOffset(position));
		}

		public int PositionToOffset(TextPosition position) {
			return this.CurrentSnapshot.PositionToOffset(position);
		}

		public Rect TransformToTextArea(Rect bounds) {
			return bounds;
		}

		/// <summary>
		/// The range is not used, and the whole control is redrawn.
		/// </summary>
		public void InvalidateTextRange(TextSnapshotRange snapshotRange) {
			this.InvalidateVisual();
		}

		public void NotifyDocumentTextChanged(ITextSnapshot snapshot, ITextChange textChange) {
			// The stored snapshot replaces the fallback to the document, and scroll bar ranges are
			// updated before the redraw.
			this.currentSnapshot = snapshot;
			this.UpdateScrollBarRanges(true, true);
			this.InvalidateVisual();
		}

		internal virtual void NotifySelectionChanged() {
			this.InvalidateVisual();
		}

		public virtual void NotifyScrollBarUIChanged() { }
		public virtual void NotifyWordWrapModeChanged() { }
		public virtual void InitializeMargins() { }
		public virtual void UpdateScrollBarRanges(bool horizontal, bool vertical) { }

		public void UpdateCaretPosition() {
			this.InvalidateVisual();
		}

		public virtual void Close() {
			this.IsActive = false;
		}

		protected override void OnRender(DrawingContext drawingContext) {
			InlineFormatting.TextRunStyle style = this.syntaxEditor.RenderingCache.DefaultTextRunProperties;
			// Falls back to a white background when the rendering cache has no plain-text
			// background brush.
			drawingContext.DrawRectangle(this.syntaxEditor.RenderingCache.PlainTextBackground ?? Brushes.White, null, this.TextAreaViewportBounds);
			// The cast to TextViewLine holds because VisibleViewLines only adds TextViewLine
			// objects.
			foreach (TextViewLine line in this.VisibleViewLines) {
				// Tabs are drawn as TabSize spaces, while the line bounds count each tab as a
				// single character.
				FormattedText text = new FormattedText(line.Text.Replace("\t", new string(' ', this.syntaxEditor.Document.TabSize)), CultureInfo.CurrentCulture, FlowDirection.LeftToRight, style.Typeface, style.FontRenderingEmSize, style.ForegroundBrush);
				drawingContext.DrawText(text, line.Bounds.TopLeft);
			}
			// The caret is drawn only on the active view while the editor's caret is visible. It
			// is a black bar one unit wide and one line high.
			if (this.IsActive && this.syntaxEditor.Caret.IsVisible) {
				// The caret follows EndOffset, so for a selection whose start is greater than its
				// end, it sits at the lower offset.
				TextBounds caretBounds = this.GetViewLine(this.Selection.EndOffset).GetOverallBounds(this.Selection.EndOffset, 0);
				drawingContext.DrawRectangle(Brushes.Black, null, new Rect(caretBounds.Left, caretBounds.Top, 1, caretBounds.Height));
			}
		}
	}
}
