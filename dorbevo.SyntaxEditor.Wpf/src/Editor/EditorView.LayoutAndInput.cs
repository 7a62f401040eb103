using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {

	// The rest of the editor view: layout with its scroll bars, editing input, and the IEditorView members.
	public partial class EditorView {
		private EditorViewScrollBarManager scrollBarManager;
		private Grid layoutRoot;
		private TextAreaTransforms transforms = new TextAreaTransforms();

		/// <summary>
		/// This builds a two by two grid. The text area takes the star cell, the vertical scroll
		/// bar the auto column and the horizontal one the auto row; the corner cell stays empty.
		/// </summary>
		public EditorView(SyntaxEditor syntaxEditor, EditorViewPlacement placement) : base(syntaxEditor, placement) {
			this.scrollBarManager = new EditorViewScrollBarManager(this);
			ScrollBar verticalScrollBar = this.scrollBarManager.GetOrCreateVerticalScrollBar();
			ScrollBar horizontalScrollBar = this.scrollBarManager.GetOrCreateHorizontalScrollBar();
			this.layoutRoot = new InfiniteMeasureGrid();
			this.layoutRoot.ColumnDefinitions.Add(new ColumnDefinition());
			this.layoutRoot.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			this.layoutRoot.RowDefinitions.Add(new RowDefinition());
			this.layoutRoot.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			this.layoutRoot.Children.Add(new Border { Child = verticalScrollBar });
			this.layoutRoot.Children.Add(new Border { Child = horizontalScrollBar });
			// Each scroll bar sits inside a Border, and the Border is the grid's child, so the
			// cell is set on the Parent.
			Grid.SetColumn((UIElement)verticalScrollBar.Parent, 1);
			Grid.SetRow((UIElement)horizontalScrollBar.Parent, 1);
			// The grid is the only visual child; VisualChildrenCount and GetVisualChild below must
			// stay in step with this.
			this.AddVisualChild(this.layoutRoot);
			ImeSupport.ImeHelper.AttachImeHelper(this);
		}

		protected override int VisualChildrenCount { get { return 1; } }

		protected override Visual GetVisualChild(int index) { return this.layoutRoot; }

		/// <summary>
		/// The view takes the whole offered size and never sizes to its content. An infinite axis
		/// reports 0, since a measured size must be finite.
		/// </summary>
		protected override Size MeasureOverride(Size constraint) {
			this.layoutRoot.Measure(constraint);
			return new Size(double.IsInfinity(constraint.Width) ? 0 : constraint.Width, double.IsInfinity(constraint.Height) ? 0 : constraint.Height);
		}

		protected override Size ArrangeOverride(Size arrangeBounds) {
			this.layoutRoot.Arrange(new Rect(arrangeBounds));
			// The cached text area layout is reset after arranging and before the scroll bar
			// ranges are updated, so those ranges use the new size.
			this.transforms.ResetTextAreaLayout();
			this.UpdateScrollBarRanges(true, true);
			return arrangeBounds;
		}

		/// <summary>
		/// The bounds are the view size less the scroll bar column width and row height, floored at
		/// 0, and computed once until cleared. A 400 by 300 view with 17 pixel bars gives 383 by
		/// 283.
		/// </summary>
		public override Rect TextAreaViewportBounds {
			get {
				if (this.transforms.TextAreaViewportBounds == null)
					this.transforms.TextAreaViewportBounds = new Rect(0, 0, Math.Max(0, this.ActualWidth - this.layoutRoot.ColumnDefinitions[1].ActualWidth), Math.Max(0, this.ActualHeight - this.layoutRoot.RowDefinitions[1].ActualHeight));
				return this.transforms.TextAreaViewportBounds.Value;
			}
		}

		public IntelliPromptManager IntelliPrompt { get { return this.SyntaxEditor.IntelliPrompt; } }

		public ITextSnapshotReader GetReader() {
			return this.CurrentSnapshot.GetReader(this.Selection.EndOffset);
		}

		/// <summary>
		/// The line index is clamped into the snapshot, and a tab moves to the next multiple of
		/// TabSize. With TabSize 4, "a\tb" puts b at column 5. Characters past the line end are not
		/// counted.
		/// </summary>
		public int GetCharacterColumn(TextPosition position) {
			ITextSnapshot snapshot = this.CurrentSnapshot;
			ITextSnapshotLine line = snapshot.Lines[Math.Max(0, Math.Min(position.Line, snapshot.Lines.Count - 1))];
			string text = line.Text;
			int column = 0;
			for (int index = 0; (index < position.Character) && (index < text.Length); index++)
				column = (text[index] == '\t') ? (column / this.SyntaxEditor.Document.TabSize + 1) * this.SyntaxEditor.Document.TabSize : column + 1;
			return column;
		}

		/// <summary>
		/// Using the first and last offsets makes the range independent of the selection's
		/// direction. A read-only document leaves text and selection untouched, null text counts as
		/// empty, and the caret ends after the new text.
		/// </summary>
		public void ReplaceSelectedText(TextChangeTypes type, string text) {
			TextRange range = new TextRange(this.Selection.TextRange.FirstOffset, this.Selection.TextRange.LastOffset);
			if (this.SyntaxEditor.Document.IsReadOnly)
				return;
			this.SyntaxEditor.Document.ReplaceText(type, range, text ?? string.Empty, null);
			int caretOffset = range.StartOffset + (text ?? string.Empty).Length;
			((EditorViewSelection)this.Selection).Select(caretOffset, caretOffset);
		}

		public void InsertSurroundingText(string preText, string postText) {
			TextRange range = new TextRange(this.Selection.TextRange.FirstOffset, this.Selection.TextRange.LastOffset);
			string selectedText = this.CurrentSnapshot.GetSubstring(range);
			this.ReplaceSelectedText(TextChangeTypes.AutoComplete, (preText ?? string.Empty) + selectedText + (postText ?? string.Empty));
			// The caret goes after the wrapped selection, before the post text. "x" with "(" and
			// ")" gives "(x)" with the caret before ")".
			int caretOffset = range.StartOffset + (preText ?? string.Empty).Length + selectedText.Length;
			((EditorViewSelection)this.Selection).Select(caretOffset, caretOffset);
		}

		internal override void NotifySelectionChanged() {
			base.NotifySelectionChanged();
			EditorViewSelectionEventArgs e = new EditorViewSelectionEventArgs(this);
			foreach (IEditorViewSelectionChangeEventSink sink in this.SyntaxEditor.Document.GetServices<IEditorViewSelectionChangeEventSink>())
				sink.NotifySelectionChanged(this, e);
			// Sessions are copied first because a sink may close a session, which removes it from
			// the collection being walked.
			foreach (IIntelliPromptSession session in new List<IIntelliPromptSession>(this.IntelliPrompt.Sessions)) {
				IEditorViewSelectionChangeEventSink sink = session as IEditorViewSelectionChangeEventSink;
				if (sink != null)
					sink.NotifySelectionChanged(this, e);
			}
		}

		public override void NotifyScrollBarUIChanged() {
			this.scrollBarManager.NotifyScrollBarUIChanged();
		}

		public override void UpdateScrollBarRanges(bool horizontal, bool vertical) {
			this.scrollBarManager.UpdateScrollBarRanges(horizontal, vertical);
		}

		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e) {
			base.OnMouseLeftButtonDown(e);
			this.Focus();
			this.SyntaxEditor.ActivateView(this);
			Point point = e.GetPosition(this);
			// The line comes from Y over the line height, and the column is rounded to the nearest
			// character: 13 pixels at width 8 gives 2. A click below the last line leaves the
			// caret where it was, and a column past the line end clamps to the line length.
			int line = this.FirstVisiblePosition.Line + (int)(point.Y / this.SyntaxEditor.LineHeight);
			int character = (int)((point.X + this.FirstVisibleX) / this.SyntaxEditor.CharacterWidth + 0.5);
			ITextSnapshot snapshot = this.CurrentSnapshot;
			if (line < snapshot.Lines.Count) {
				int offset = snapshot.Lines[line].StartOffset + Math.Min(character, snapshot.Lines[line].Length);
				((EditorViewSelection)this.Selection).Select(offset, offset);
			}
			e.Handled = true;
		}

		protected override void OnPreviewKeyDown(KeyEventArgs e) {
			base.OnPreviewKeyDown(e);
			// Sessions see keys before the view. Once one marks a key handled, later sessions skip
			// it, and the bubbling KeyDown arrives already handled, so OnKeyDown does not act on
			// it.
			foreach (IIntelliPromptSession session in new List<IIntelliPromptSession>(this.IntelliPrompt.Sessions)) {
				IEditorViewKeyInputEventSink sink = session as IEditorViewKeyInputEventSink;
				if ((sink != null) && !e.Handled)
					sink.NotifyKeyDown(this, e);
			}
		}

		protected override void OnKeyDown(KeyEventArgs e) {
			base.OnKeyDown(e);
			EditorViewSelection selection = (EditorViewSelection)this.Selection;
			int caret = selection.EndOffset;
			switch (e.Key) {
				case Key.Left:
					selection.Select(caret - 1, caret - 1);
					break;
				case Key.Right:
					selection.Select(caret + 1, caret + 1);
					break;
				case Key.Back:
					// With no selection, Back and Delete first select the one character before or
					// after the caret, so the same replace removes it.
					if (selection.TextRange.IsZeroLength)
						selection.Select(caret - 1, caret);
					this.ReplaceSelectedText(TextChangeTypes.Delete, string.Empty);
					break;
				case Key.Delete:
					if (selection.TextRange.IsZeroLength)
						selection.Select(caret, caret + 1);
					this.ReplaceSelectedText(TextChangeTypes.Delete, string.Empty);
					break;
				case Key.Enter:
					this.ReplaceSelectedText(TextChangeTypes.Enter, Environment.NewLine);
					break;
				default:
					return;
			}
			e.Handled = true;
		}

		protected override void OnTextInput(TextCompositionEventArgs e) {
			base.OnTextInput(e);
			foreach (IIntelliPromptSession session in new List<IIntelliPromptSession>(this.IntelliPrompt.Sessions)) {
				IEditorViewTextInputEventSink sink = session as IEditorViewTextInputEventSink;
				if ((sink != null) && !e.Handled)
					sink.NotifyTextInput(this, e);
			}
			// Control characters, such as those from Enter and Back, are left to OnKeyDown; only
			// unhandled printable text is typed.
			if (!e.Handled && !string.IsNullOrEmpty(e.Text) && !char.IsControl(e.Text[0])) {
				this.SyntaxEditor.ApplyTypedText(this, e.Text);
				e.Handled = true;
			}
		}
	}
}
