using System;
using System.Collections.Generic;
using System.Windows.Input;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation {

	// The completion list's behaviour: it filters on the typed word, commits the selected item and closes on other input.
	public partial class CompletionSession {
		private partial class FlagHolder {
			private CompletionFlags flags;
		}

		private FlagHolder flagHolder = new FlagHolder();
		private List<ICompletionItem> items = new List<ICompletionItem>();
		private IntelliPromptCompletionList list;

		public CompletionSession() {
			this.AllowedCharacters = new HashSet<char>();
			this.CommitCharacters = new HashSet<char>();
		}

		public override object SessionType { get { return IntelliPromptSessionTypes.Completion; } }
		public IList<ICompletionItem> Items { get { return this.items; } }
		public CompletionSelection Selection { get; set; }
		public CompletionMatchOptions MatchOptions { get; set; }
		public bool CanCommitWithoutPopup { get; set; }
		public ICollection<char> AllowedCharacters { get; private set; }
		public ICollection<char> CommitCharacters { get; private set; }

		public T GetService<T>() {
			return (this is T) ? (T)(object)this : default(T);
		}

		public void SortItems() {
			// The compare is ordinal and ignores case, so "Item" and "item" compare equal and
			// List.Sort does not keep their relative order.
			this.items.Sort((x, y) => string.Compare(x.Text, y.Text, StringComparison.OrdinalIgnoreCase));
		}

		public override void Open(IEditorView view, TextRange textRange) {
			base.Open(view, textRange);
			this.UpdateSelection();
			// Commits at once only when this is allowed, the typed word fully selects an item, and
			// exactly one item starts with that word.
			if (this.CanCommitWithoutPopup && (this.Selection != null) && (this.Selection.State == CompletionSelectionState.Selected) && (this.MatchingItemCount() == 1))
				this.Commit();
		}

		protected override object CreatePopupContent() {
			this.list = new IntelliPromptCompletionList(this);
			return this.list;
		}

		/// <summary>
		/// The text runs from the session start to the caret in the current snapshot. Math.Max
		/// makes it empty, not a reversed range, when the caret is before the start. With start 10
		/// and caret 13 it is three characters.
		/// </summary>
		private string TypedText {
			get {
				TextSnapshotRange range = this.SnapshotRange.TranslateTo(this.View.CurrentSnapshot);
				int end = Math.Max(range.StartOffset, this.View.Selection.EndOffset);
				return this.View.CurrentSnapshot.GetSubstring(new TextRange(range.StartOffset, end));
			}
		}

		/// <summary>
		/// This is a case-insensitive prefix test, so empty typed text matches every item.
		/// </summary>
		private bool Matches(ICompletionItem item, string typedText) {
			return item.Text.StartsWith(typedText, StringComparison.OrdinalIgnoreCase);
		}

		private int MatchingItemCount() {
			string typedText = this.TypedText;
			return this.items.FindAll(item => this.Matches(item, typedText)).Count;
		}

		private void UpdateSelection() {
			string typedText = this.TypedText;
			// The first match in list order is chosen, so sorting decides which item wins.
			ICompletionItem item = this.items.Find(i => this.Matches(i, typedText));
			// The item counts as Selected once anything is typed or the list holds a single item,
			// otherwise as Partial. No match clears the selection.
			this.Selection = (item == null) ? null : new CompletionSelection(item, (typedText.Length > 0) || (this.items.Count == 1) ? CompletionSelectionState.Selected : CompletionSelectionState.Partial);
			if (this.list != null)
				this.list.SelectItem(item);
		}

		public bool Commit() {
			if (!this.IsOpen || (this.Selection == null) || this.flagHolder.GetFlag(CompletionFlags.IsCommitting))
				return false;
			// The flag stops the document and selection change handlers from refiltering or
			// cancelling during the replacement below, and it blocks a nested Commit. The finally
			// block clears it even if the edit throws.
			this.flagHolder.SetFlag(CompletionFlags.IsCommitting, true);
			try {
				ICompletionItem item = this.Selection.Item;
				TextSnapshotRange range = this.SnapshotRange.TranslateTo(this.View.CurrentSnapshot);
				this.View.Selection.StartOffset = range.StartOffset;
				this.View.Selection.EndOffset = Math.Max(range.StartOffset, this.View.Selection.EndOffset);
				string preText = item.AutoCompletePreText ?? item.Text;
				this.View.ReplaceSelectedText(TextChangeTypes.AutoComplete, preText + item.AutoCompletePostText);
				// The caret goes after the pre text, so the post text lands after it. Pre "Foo("
				// with post ")" leaves the caret between the parentheses.
				this.View.Selection.StartOffset = this.View.Selection.EndOffset = range.StartOffset + preText.Length;
				this.Close(false);
				this.OnCommitted(EventArgs.Empty);
			}
			finally {
				this.flagHolder.SetFlag(CompletionFlags.IsCommitting, false);
			}
			return true;
		}

		public void Cancel() {
			this.Close(true);
		}

		protected virtual void OnCommitted(EventArgs e) { }

		protected virtual void OnViewTextInput(IEditorView view, TextCompositionEventArgs e) {
			if ((e == null) || string.IsNullOrEmpty(e.Text))
				return;
			// Word characters and AllowedCharacters keep the session open. A commit character
			// commits only a full selection; any other input cancels. Neither path marks the input
			// handled, so the view still types the character.
			char c = e.Text[0];
			if (char.IsLetterOrDigit(c) || (c == '_') || this.AllowedCharacters.Contains(c))
				return;
			if (this.CommitCharacters.Contains(c) && (this.Selection != null) && (this.Selection.State == CompletionSelectionState.Selected))
				this.Commit();
			else
				this.Cancel();
		}

		void IEditorViewTextInputEventSink.NotifyTextInput(IEditorView view, TextCompositionEventArgs e) {
			this.OnViewTextInput(view, e);
		}

		void IEditorViewKeyInputEventSink.NotifyKeyDown(IEditorView view, KeyEventArgs e) {
			switch (e.Key) {
				case Key.Escape:
					this.Cancel();
					break;
				case Key.Enter:
				case Key.Tab:
					// Enter and Tab are left to the view when there is nothing to commit.
					if (!this.Commit())
						return;
					break;
				case Key.Up:
				case Key.Down:
					int index = (this.Selection != null) ? this.items.IndexOf(this.Selection.Item) : -1;
					// With no selection the index is -1, so Down gives 0 and Up is clamped to 0.
					// With an empty list the result is 0, which the check below rejects.
					index = Math.Max(0, Math.Min(this.items.Count - 1, index + ((e.Key == Key.Up) ? -1 : 1)));
					if (index < this.items.Count) {
						this.Selection = new CompletionSelection(this.items[index], CompletionSelectionState.Selected);
						if (this.list != null)
							this.list.SelectItem(this.items[index]);
					}
					break;
				default:
					return;
			}
			e.Handled = true;
		}

		void IEditorViewKeyInputEventSink.NotifyKeyUp(IEditorView view, KeyEventArgs e) { }

		void IEditorDocumentTextChangeEventSink.NotifyDocumentTextChanged(SyntaxEditor editor, EditorSnapshotChangedEventArgs e) {
			if (this.IsOpen && !this.flagHolder.GetFlag(CompletionFlags.IsCommitting))
				this.UpdateSelection();
		}

		void IEditorDocumentTextChangeEventSink.NotifyDocumentTextChanging(SyntaxEditor editor, EditorSnapshotChangingEventArgs e) { }

		void IEditorViewSelectionChangeEventSink.NotifySelectionChanged(IEditorView view, EditorViewSelectionEventArgs e) {
			// Cancels once the caret moves before the start of the session's range.
			if (this.IsOpen && !this.flagHolder.GetFlag(CompletionFlags.IsCommitting) && (view.Selection.EndOffset < this.SnapshotRange.TranslateTo(view.CurrentSnapshot).StartOffset))
				this.Cancel();
		}
	}
}
