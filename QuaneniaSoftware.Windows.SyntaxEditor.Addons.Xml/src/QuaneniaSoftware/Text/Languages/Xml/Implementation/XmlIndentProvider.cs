using System;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using Support;

namespace QuaneniaSoftware.Text.Languages.Xml.Implementation {
	/// <summary>
	/// Represents an <see cref="IIndentProvider"/> for XML documents that calculates a base code indent.
	/// </summary>
	public class XmlIndentProvider : IIndentProvider, IEditorDocumentTextChangeEventSink {

		/// <summary>
		/// Determines whether the reader position is separated only by skippable tokens on the same line from a following tag token and a preceding tag end.
		/// </summary>
		/// <param name="reader">The reader.</param>
		/// <returns>
		/// 	<c>true</c> if the reader position lies between a tag end and a following tag token on the same line; otherwise, <c>false</c>.
		/// </returns>
		private static bool BeginsLine(QuaneniaSoftware.Text.ITextSnapshotReader reader) {
			if (reader == null)
				throw new ArgumentNullException(StringTable.GetString(761));

			// Get the current line index
			int lineIndex = reader.SnapshotLine.Index;

			// Look for the following tag token on the line
			QuaneniaSoftware.Text.Lexing.IToken token;
			while (!reader.IsAtSnapshotEnd) {
				token = reader.Token;
				if (token == null)
					return false;

				if (token.StartPosition.Line != lineIndex)
					return false;

				// Scans forward over tokens of id 12003 to the first token of id 12014; any other
				// token, a line change or a missing token fails the test.
				if (token.Id == XmlTokenId.EndTagStartDelimiter)
					break;
				else if (token.Id == XmlTokenId.Whitespace)
					reader.GoToNextToken();
				else
					return false;
			}
			// Steps back from the matched token so the backward scan starts on the token before
			// it.
			reader.GoToPreviousToken();

			// Verify the caret is actually watching a valid token
			while (!reader.IsAtSnapshotStart) {
				token = reader.Token;
				if (token == null)
					return false;

				if (token.StartPosition.Line != lineIndex)
					return false;

				// Succeeds only when the backward scan meets a token of id 12006 on the same line,
				// skipping only tokens of id 12003.
				if (token.Id == XmlTokenId.StartTagEndDelimiter)
					return true;
				else if (token.Id == XmlTokenId.Whitespace)
					reader.GoToPreviousToken();
				else
					return false;
			}

			// Could not verify caret is watching a valid token
			return false;
		}

		/// <summary>
		/// Gets the indent mode for the provider.
		/// </summary>
		public IndentMode Mode { get { return IndentMode.Smart; } }

		/// <summary>
		/// Gets the suggested code indent for the specified position.
		/// </summary>
		/// <param name="snapshotOffset">A <see cref="TextSnapshotOffset"/> identifying the suggested indent's requested position.</param>
		/// <param name="defaultAmount">The suggested indent amount.</param>
		/// <returns>The suggested indent amount.</returns>
		public int GetIndentAmount(TextSnapshotOffset snapshotOffset, int defaultAmount) {
			// If in an invalidate object, just return the last one
			if (snapshotOffset.IsDeleted)
				return defaultAmount;

			// Get the editor
			ITextDocument document = snapshotOffset.Snapshot.Document;
			var editorDocument = document as IEditorDocument;
			if (editorDocument == null)
				return defaultAmount;

			// Create a reader to search in the snapshot
			QuaneniaSoftware.Text.ITextSnapshotReader reader = snapshotOffset.Snapshot.GetReader(snapshotOffset.Offset);
			if (reader == null)
				return defaultAmount;

			// Move close to the current position
			if (!reader.IsAtTokenStart)
				reader.GoToCurrentTokenStart();

			// Find the first line with an xml starting token
			int? lineIndex = null;
			int extraIndentSize = 0;
			// Walks backward until a token of id 12005 or 12014 fixes the line whose indent is
			// reused.
			while (reader.GoToPreviousToken()) {
				QuaneniaSoftware.Text.Lexing.IToken token = reader.Token;
				if (token != null) {
					switch (token.Id) {
						case XmlTokenId.StartTagStartDelimiter:
						case XmlTokenId.EndTagStartDelimiter:
							lineIndex = reader.SnapshotLine.Index;
							break;
						case XmlTokenId.StartTagEndDelimiter:
							// Overwritten by each token of id 12006 passed on the way, so the one
							// nearest the line start wins; a one-character token adds one tab size
							// (for example 4) and any longer one adds nothing.
							extraIndentSize = (token.Length == 1 ? editorDocument.TabSize : 0);
							break;
					}
					// Stops at the first line found so the nearest token of id 12005 or 12014 sets
					// the base indent.
					if (lineIndex.HasValue)
						break;
				}
			}

			// Use that line's indent amount or the default if no starting token was found
			if (lineIndex.HasValue)
				return (reader.Snapshot.Lines[lineIndex.Value].IndentAmount + extraIndentSize);
			else
				return defaultAmount;
		}

		/// <summary>
		/// Notifies the event sink that the event happened on an <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor"/>.
		/// </summary>
		/// <param name="editor">The editor.</param>
		/// <param name="e">The event arguments.</param>
		void IEditorDocumentTextChangeEventSink.NotifyDocumentTextChanged(QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor editor, QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditorSnapshotChangedEventArgs e) {
			this.OnDocumentTextChanged(editor, e);
		}

		/// <summary>
		/// Notifies the event sink that the event happened on an <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor"/>.
		/// </summary>
		/// <param name="editor">The editor.</param>
		/// <param name="e">The event arguments.</param>
		void IEditorDocumentTextChangeEventSink.NotifyDocumentTextChanging(QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor editor, QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditorSnapshotChangingEventArgs e) {
			this.OnDocumentTextChanging(editor, e);
		}

		/// <summary>
		/// Is called after the document text has changed in the specified editor.
		/// </summary>
		/// <param name="editor">The editor.</param>
		/// <param name="e">An <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditorSnapshotChangedEventArgs"/> that contains the event data.</param>
		protected virtual void OnDocumentTextChanged(QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor editor, QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditorSnapshotChangedEventArgs e) {
			if (editor != null) {
				// Reacts only to a real Enter; undo, redo and read-only documents are ignored so
				// those edits are not followed by an extra insert.
				if ((!editor.Document.IsReadOnly) && (e != null) && (e.TextChange != null) && (e.TextChange.Type == QuaneniaSoftware.Text.TextChangeTypes.Enter) && (!e.TextChange.IsUndo) && (!e.TextChange.IsRedo)) {
					var editorDocument = editor.Document;
					// Reads the old snapshot at the first operation's start, which is where the
					// Enter was typed.
					var operation = e.TextChange.Operations[0];
					var reader = e.OldSnapshot.GetReader(operation.StartOffset);
					if (BeginsLine(reader)) {
						// Uses the indent of the line the Enter was typed on, taken from the old
						// snapshot before the new line existed.
						int indentAmount = e.OldSnapshot.Lines[operation.StartPosition.Line].IndentAmount;
						string xmlIndentText = QuaneniaSoftware.Text.Utility.StringHelper.GetIndentText(editorDocument.AutoConvertTabsToSpaces, editorDocument.TabSize, indentAmount);

						// The added text goes after the caret, so the caret stays on the new
						// middle line and the following tag moves down to a line with the old
						// indent.
						editor.ActiveView.InsertSurroundingText(string.Empty, StringTable.GetString(770) + xmlIndentText);
					}
				}
			}
		}

		/// <summary>
		/// Is called before the document text changes in the specified editor.
		/// </summary>
		/// <param name="editor">The editor.</param>
		/// <param name="e">An <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditorSnapshotChangingEventArgs"/> that contains the event data.</param>
		protected virtual void OnDocumentTextChanging(QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor editor, QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditorSnapshotChangingEventArgs e) {
		}
	}
}
