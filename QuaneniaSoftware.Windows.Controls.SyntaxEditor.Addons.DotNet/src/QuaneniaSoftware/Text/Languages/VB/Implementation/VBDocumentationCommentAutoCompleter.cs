#define CODE_ANALYSIS

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using Support;

namespace QuaneniaSoftware.Text.Languages.VB.Implementation {

	/// <summary>Automatically inserts Visual Basic documentation comment tags as required.</summary>
	public class VBDocumentationCommentAutoCompleter: DocumentationCommentAutoCompleterBase, IEditorDocumentTextChangeEventSink {

		/// <summary>Called when a text change has occurred within the document.</summary>
		void IEditorDocumentTextChangeEventSink.NotifyDocumentTextChanged(QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor editor, EditorSnapshotChangedEventArgs e) {
			this.OnDocumentTextChanged(editor, e);
		}

		/// <summary>Called when a text change is about to occur within the document.</summary>
		void IEditorDocumentTextChangeEventSink.NotifyDocumentTextChanging(QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor editor, EditorSnapshotChangingEventArgs e) {
			this.OnDocumentTextChanging(editor, e);
		}

		/// <summary>Adds an end tag if applicable.</summary>
		/// <param name="editor">An <see cref="IEditorView"/>.</param>
		///<exception cref="System.ArgumentNullException"><paramref name="editor"/> is a null reference (<c>Nothing</c> in Visual Basic).</exception>
		private void AddEndTag(IEditorView editor) {
			if (editor == null) throw new ArgumentNullException(ResourceStrings.LookupString(4075));

			// Read the current token stream in reverse to find a valid start tag
			ITextSnapshotReader reader = editor.GetReader();
			if ((reader != null) && (reader.IsAtTokenStart)) {
				int offset = reader.Offset;
				IToken token = reader.Token;
				if (token != null) {
					// Runs only when the caret sits just after a '>' inside a doc comment, so
					// typing '>' elsewhere never inserts an end tag.
					if ((token.LexicalStateId == VBLexicalStateId.DocumentationComment) && (reader.ReadCharacterReverse() == '>')) {
						// Check for a tag that is not self-closing
						token = reader.Token;
						// A '/' just before '>' marks a self-closing tag, which needs no end tag.
						if ((token != null) && (token.Id == VBTokenId.DocumentationCommentTag) && (reader.ReadCharacterReverse() != '/')) {
							// Get the start tag name and init end-tag string
							List<string> endTagNames = new List<string>();

							// Append token and read previous
							endTagNames.Insert(0, reader.TokenText);
							// Each tag found going backwards is inserted at the front, so the list
							// stays in document order.
							token = reader.ReadTokenReverse();

							// Continue to back up until we fail
							while (token != null) {
								int tokenId = token.Id;
								switch (tokenId) {
									case VBTokenId.Whitespace:
									case VBTokenId.LineTerminator:
									case VBTokenId.DocumentationCommentDelimiter:
									case VBTokenId.DocumentationCommentText:
										// Ignore whitespace, line terminators, comment delimiters and text
										token = reader.ReadTokenReverse();
										break;
									case VBTokenId.DocumentationCommentTag:
										endTagNames.Insert(0, reader.TokenText);
										token = reader.ReadTokenReverse();
										break;
									// Any token outside the doc comment ends the scan, so tags are
									// collected only from the current contiguous comment block.
									default:
										token = null;
										break;
								}
							}

							// Restore offset
							reader.Offset = offset;

							// Create the start tag list
							List<string> startTagNames = new List<string>();

							// Read the tags that follow the current tag
							token = reader.Token;
							// Tags after the caret are gathered so that tags already closed
							// further down are not closed a second time.
							while (token != null) {
								int tokenId = token.Id;
								switch (tokenId) {
									case VBTokenId.Whitespace:
									case VBTokenId.LineTerminator:
									case VBTokenId.DocumentationCommentDelimiter:
									case VBTokenId.DocumentationCommentText:
										// Ignore whitespace, line terminators, comment delimiters and text
										reader.ReadToken();
										token = reader.Token;
										break;
									case VBTokenId.DocumentationCommentTag:
										startTagNames.Add(reader.TokenText);
										reader.ReadToken();
										token = reader.Token;
										break;
									default:
										token = null;
										break;
								}
							}

							// Compute the end tag to insert
							string tagToInsert = BuildUnclosedTagMessage(endTagNames, startTagNames);
							// A null or empty result means every start tag already has its end
							// tag, so nothing is inserted.
							if (!string.IsNullOrEmpty(tagToInsert)) {
								// The end tag goes after the caret, leaving the caret between the
								// start and end tags.
								editor.InsertSurroundingText(null, tagToInsert);
							}
						}
					}
				}
			}
		}

		/// <summary>Returns the offset at which a stub documentation comment may be inserted, or a deleted offset if there is none.</summary>
		/// <param name="editor">An <see cref="IEditorView"/>.</param>
		///<exception cref="System.ArgumentNullException"><paramref name="editor"/> is a null reference (<c>Nothing</c> in Visual Basic).</exception>
		private static TextSnapshotOffset GetDocCommentExtensionInsertionPoint(IEditorView editor) {
			if (editor == null) throw new ArgumentNullException(ResourceStrings.LookupString(4075));

			// Check to see if the caret is right after a doc comment delimiter
			ITextSnapshotReader reader = editor.GetReader();
			if ((reader != null) && (reader.IsAtTokenStart)) {
				int offset = reader.Offset;
				IToken token = reader.ReadTokenReverse();
				if (token != null) {
					if (token.Id == VBTokenId.DocumentationCommentDelimiter) {
						// Ensure the delimiter starts its line and the previous line is not a doc comment
						bool insertionPointFound = false;
						// Walks back over whitespace: a line terminator must come first, and the
						// first token before it must be neither a delimiter nor doc comment text,
						// so a stub is offered only on the first line of a new comment block.
						token = reader.ReadTokenReverse();
						while (token != null) {
							if (token.Id != VBTokenId.Whitespace) {
								if (token.Id == VBTokenId.LineTerminator)
									insertionPointFound = true;
								else if (!insertionPointFound || (token.Id == VBTokenId.DocumentationCommentDelimiter) || (token.LexicalStateId == VBLexicalStateId.DocumentationComment))
									return TextSnapshotOffset.Deleted;
								else
									break;
							}

							token = reader.ReadTokenReverse();
						}

						// Now go forwards until we see significant text, a line terminator, or the EOF
						reader.Offset = offset;
						// Anything other than whitespace after the delimiter on the same line
						// means the user is typing a comment, so no stub is offered.
						while (!reader.IsAtSnapshotEnd) {
							if (reader.IsCharacterWhitespace) {
								if (reader.IsCharacterLineTerminator)
									break;
								else
									reader.ReadCharacter();
							}
							else
								return TextSnapshotOffset.Deleted;
						}

						// Skips blank space past the line end to the next code; a plain comment
						// there also cancels the stub.
						while (!reader.IsAtSnapshotEnd) {
							if (reader.Character == '\'') {
								// If a comment is here, abort
								return TextSnapshotOffset.Deleted;
							}
							else if (reader.IsCharacterWhitespace)
								reader.ReadCharacter();
							else
								break;
						}

						// Return the insertion point
						return new TextSnapshotOffset(reader.Snapshot, reader.Offset);
					}
				}
			}

			return TextSnapshotOffset.Deleted;
		}

		/// <summary>Adds comments characters to the start of the line as required.</summary>
		/// <param name="editor">An <see cref="IEditorView"/>.</param>
		///<exception cref="System.ArgumentNullException"><paramref name="editor"/> is a null reference (<c>Nothing</c> in Visual Basic).</exception>
		[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Windows.Controls.SyntaxEditor.IEditorView.ReplaceSelectedText(QuaneniaSoftware.Text.ITextChangeType,System.String)")]
		private static bool HandleDocCommentExtension(IEditorView editor) {
			if (editor == null) throw new ArgumentNullException(ResourceStrings.LookupString(4075));

			// Check to see if the previous line starts with three single-quotes and only whitespace before that
			ITextSnapshotReader reader = editor.GetReader();

			// Get the line
			ITextSnapshotLine line = reader.SnapshotLine;
			bool insertMarker = false;
			// A line with non-whitespace after the caret means Enter split existing text, so the
			// delimiter is always inserted without checking the following line.
			if (line.FirstNonWhitespaceCharacterOffset < line.EndOffset)
				insertMarker = true;

			// Find the comment delimiter on the previous line
			reader.GoToPreviousSnapshotLineEnd();
			reader.GoToCurrentSnapshotLineStart();
			int? firstComment = null;
			while (!reader.IsAtSnapshotEnd) {
				char ch = reader.ReadCharacter();
				// Only spaces, tabs and quotes may precede the delimiter; any other character
				// means the previous line is not a doc comment line.
				if ((ch != ' ') && (ch != '\t')) {
					if (ch == '\'') {
						if (!firstComment.HasValue)
							firstComment = reader.Offset - 1;
						else if (reader.Offset - firstComment.Value == 3)
							break;
					}
					else
						return false;
				}
			}

			// Reaching the snapshot end means no three-quote run was found.
			if ((firstComment == null) || reader.IsAtSnapshotEnd)
				return false;

			if (!insertMarker) {
				// Search forwards in same line for the line end
				while (!reader.IsAtSnapshotEnd) {
					char ch = reader.ReadCharacter();
					if ((ch != ' ') && (ch != '\t')) {
						if (ch == '\n') {
							// Check whether the next line continues the doc comment
							reader.Offset = editor.Selection.EndOffset;
							reader.GoToNextSnapshotLineStart();
							bool docCommentFound = false;
							while (!reader.IsAtSnapshotEnd) {
								IToken token = reader.ReadToken();
								if (token == null)
									break;
								int tokenId = token.Id;
								if (tokenId != VBTokenId.Whitespace) {
									if (tokenId == VBTokenId.DocumentationCommentDelimiter)
										docCommentFound = true;
									break;
								}
							}

							if (!docCommentFound) {
								return false;
							}
						}
						break;
					}
				}
			}

			reader.Offset = firstComment.Value;
			IToken tokenBackwards = reader.Token;
			// Checks the lexer token as well, so three quotes inside a string or other context do
			// not count.
			if ((tokenBackwards != null) && (tokenBackwards.Id == VBTokenId.DocumentationCommentDelimiter)) {
				editor.ReplaceSelectedText(TextChangeTypes.AutoComplete, ResourceStrings.LookupString(8725));
				return true;
			}

			return false;
		}

		/// <summary>Called when a text change has occurred within the document.</summary>
		/// <param name="editor">A <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor"/>.</param>
		/// <param name="e">An <see cref="EditorSnapshotChangedEventArgs"/> that describes the changes in the editor since the last time changes were notified.</param>
		protected virtual void OnDocumentTextChanged(QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor editor, EditorSnapshotChangedEventArgs e) {
			if ((editor != null) && !editor.Document.IsReadOnly && (e != null)) {
				string text = e.TypedText;
				if (text == null) {
					// Undo and redo are skipped so replaying an Enter does not insert the
					// delimiter again.
					if (this.IsNewLineGenerationEnabled && (e.TextChange != null) && (e.TextChange.Type == TextChangeTypes.Enter) && (!e.TextChange.IsUndo && !e.TextChange.IsRedo))
						HandleDocCommentExtension(editor.ActiveView);
				}
				else if (text == ResourceStrings.LookupString(8734)) {
					if (this.IsStubGenerationEnabled) {
						TextSnapshotOffset startOffset = GetDocCommentExtensionInsertionPoint(editor.ActiveView);
						if (!startOffset.IsDeleted) {
							this.InsertStubDocumentationComment(editor.ActiveView, startOffset, ResourceStrings.LookupString(8739));
						}
					}
				}
				else if (text == ResourceStrings.LookupString(3127)) {
					if (this.IsEndTagCompletionEnabled)
						this.AddEndTag(editor.ActiveView);
				}
			}
		}

		/// <summary>Called when a text change is about to occur within the document.</summary>
		/// <param name="editor">A <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor"/>.</param>
		/// <param name="e">An <see cref="EditorSnapshotChangingEventArgs"/> that describes the changes about to occur within the editor.</param>
		protected virtual void OnDocumentTextChanging(QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor editor, EditorSnapshotChangingEventArgs e) { }

	}

}
