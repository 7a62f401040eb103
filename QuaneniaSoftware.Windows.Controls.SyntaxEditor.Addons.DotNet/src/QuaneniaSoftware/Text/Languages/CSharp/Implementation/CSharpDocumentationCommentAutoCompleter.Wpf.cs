using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Languages.CSharp;
using QuaneniaSoftware.Text.Lexing;

namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation {
	/// <summary>
	/// Automatically completes C# documentation comments when typed.
	/// </summary>
	public class CSharpDocumentationCommentAutoCompleter : DocumentationCommentAutoCompleterBase, IEditorDocumentTextChangeEventSink {

		/// <summary>
		/// The explicit interface implementation forwards to a protected virtual method, so
		/// subclasses can override the handling without re-implementing the sink interface.
		/// </summary>
		void IEditorDocumentTextChangeEventSink.NotifyDocumentTextChanged(SyntaxEditor editor, EditorSnapshotChangedEventArgs e) {
			OnDocumentTextChanged(editor, e);
		}

		void IEditorDocumentTextChangeEventSink.NotifyDocumentTextChanging(SyntaxEditor editor, EditorSnapshotChangingEventArgs e) {
			OnDocumentTextChanging(editor, e);
		}

		/// <summary>
		/// Completes the end tag on the specified editor.
		/// </summary>
		/// <param name="editor">The <see cref="IEditorView"/> to perform the action on.</param>
		private void CompleteEndTag(IEditorView editor) {
			if (editor == null)
				throw new ArgumentNullException("editor");

			ITextSnapshotReader reader = editor.GetReader();
			ITextSnapshotReader snapshotReader = reader;
			// Every check below assumes the reader sits at the caret on a token boundary.
			// Otherwise no end tag is offered.
			if ((snapshotReader != null) && (snapshotReader.IsAtTokenStart)) {
				int originalReaderOffset = reader.Offset;
				IToken currentToken = reader.Token;
				if (currentToken != null) {
					// This only applies to a start tag just closed inside an XML documentation
					// comment. The '/' test skips self-closing tags such as "<see/>".
					if (currentToken.LexicalStateId == CSharpLexicalStateId.DocumentationComment)
						if (reader.ReadCharacterReverse() == '>')
							if (((currentToken = reader.Token) != null) && (currentToken.Id == (int)CSharpTokenType.XmlDocumentationTag) && (reader.ReadCharacterReverse() != '/')) {
								// Read the tag to complete backwards
								List<string> startTagComponents = new List<string>();
								// Components are inserted at index 0 while reading backwards, so
								// the list ends up in document order.
								startTagComponents.Insert(0, reader.TokenText);
								currentToken = reader.ReadTokenReverse();
								while (currentToken != null) {
									int tokenId = currentToken.Id;
									// Whitespace, line breaks, "///" prefixes and XML text are
									// skipped, so a tag whose attributes span several comment
									// lines is still collected. Any other token ends the start
									// tag.
									if (tokenId == (int)CSharpTokenType.XmlDocumentationTag)
										startTagComponents.Insert(0, reader.TokenText);
									else if ((tokenId != (int)CSharpTokenType.Whitespace) && (tokenId != (int)CSharpTokenType.EndOfLine) &&
										(tokenId != (int)CSharpTokenType.SingleLineDocCommentMarker) && (tokenId != (int)CSharpTokenType.XmlDocumentationText))
										break;
									currentToken = reader.ReadTokenReverse();
								}

								// Read the tag to complete forward
								reader.Offset = originalReaderOffset;
								List<string> endTagComponents = new List<string>();
								currentToken = reader.Token;
								while (currentToken != null) {
									int tokenId = currentToken.Id;
									if (tokenId == (int)CSharpTokenType.XmlDocumentationTag)
										endTagComponents.Add(reader.TokenText);
									else if ((tokenId != (int)CSharpTokenType.Whitespace) && (tokenId != (int)CSharpTokenType.EndOfLine) &&
										(tokenId != (int)CSharpTokenType.SingleLineDocCommentMarker) && (tokenId != (int)CSharpTokenType.XmlDocumentationText))
										break;
									reader.ReadToken();
									currentToken = reader.Token;
								}

								// Generate end tag text
								string endTagText = BuildUnclosedTagMessage(startTagComponents, endTagComponents);
								
								// Insert the end tag
								if (!string.IsNullOrEmpty(endTagText))
									editor.InsertSurroundingText(null, endTagText);
							}
				}
			}
		}

		/// <summary>
		/// Gets the <see cref="TextSnapshotOffset"/> for completion if comment stub generation is possible.
		/// </summary>
		/// <param name="editor">The <see cref="IEditorView"/> to retrieve completion information for.</param>
		/// <returns>
		/// A <see cref="TextSnapshotOffset"/> for completion if comment stub generation is possible; otherwise, <see cref="TextSnapshotOffset.Deleted"/>.
		/// </returns>
		private static TextSnapshotOffset GetCommentStubLocation(IEditorView editor) {
			if (editor == null)
				throw new ArgumentNullException("editor");

			ITextSnapshotReader reader = editor.GetReader();
			ITextSnapshotReader snapshotReader = reader;
			if ((snapshotReader != null) && (snapshotReader.IsAtTokenStart)) {
				int originalReaderOffset = reader.Offset;
				IToken currentToken = reader.ReadTokenReverse();
				// The token just before the caret must be a "///" line, which happens when the
				// third slash was just typed.
				if ((currentToken != null) && (currentToken.Id == (int)CSharpTokenType.SingleLineDocCommentMarker)) {
					bool passedLineTerminator = false;
					currentToken = reader.ReadTokenReverse();
					// Scanning backwards, a non-whitespace token on the same line before "///", or
					// a documentation line on an earlier line, cancels the stub. The stub is
					// accepted when the first earlier non-documentation token is found, or when
					// the start of the document is reached.
					while (currentToken != null) {
						if (currentToken.Id != (int)CSharpTokenType.Whitespace) {
							if (currentToken.Id == (int)CSharpTokenType.EndOfLine)
								passedLineTerminator = true;
							else if ((!passedLineTerminator) || (currentToken.Id == (int)CSharpTokenType.SingleLineDocCommentMarker))
								return TextSnapshotOffset.Deleted;
							else if (currentToken.LexicalStateId != CSharpLexicalStateId.DocumentationComment)
								break;
							else
								return TextSnapshotOffset.Deleted;
						}

						currentToken = reader.ReadTokenReverse();
					}

					reader.Offset = originalReaderOffset;
					// The rest of the caret's line must be whitespace only. Text after "///" means
					// it was typed into existing content.
					while (!reader.IsAtSnapshotEnd) {
						if (!reader.IsCharacterWhitespace)
							return TextSnapshotOffset.Deleted;
						if (reader.IsCharacterLineTerminator)
							break;
						reader.ReadCharacter();
					}

					// Blank lines are skipped to the member being documented. A following '/'
					// means another comment comes next, so no stub is made. The returned offset is
					// the first non-whitespace character.
					while (!reader.IsAtSnapshotEnd) {
						if (reader.Character == '/')
							return TextSnapshotOffset.Deleted;
						else if (reader.IsCharacterWhitespace)
							reader.ReadCharacter();
						else
							break;
					}

					return new TextSnapshotOffset(reader.Snapshot, reader.Offset);
				}
			}

			return TextSnapshotOffset.Deleted;
		}

		/// <summary>
		/// Returns a value indicating whether comment stubs have been inserted.
		/// </summary>
		/// <param name="editor">The <see cref="IEditorView"/> in which a new line was typed.</param>
		/// <returns>
		/// <c>true</c> if the documentation comment was continued on the new line; otherwise, <c>false</c>.
		/// </returns>
		[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Windows.Controls.SyntaxEditor.IEditorView.ReplaceSelectedText(QuaneniaSoftware.Text.ITextChangeType,System.String)")]
		private static bool HasPerformedCommentStubInsertion(IEditorView editor) {
			if (editor == null)
				throw new ArgumentNullException("editor");

			ITextSnapshotReader reader = editor.GetReader();
			ITextSnapshotReader snapshotReader = reader;

			// Store whether the current line already contains text
			ITextSnapshotLine currentSnapshotLine = snapshotReader.SnapshotLine;
			bool currentLineHasText = false;
			// The line holds text when its first non-whitespace character lies before its end, for
			// example when Enter split a line.
			if (currentSnapshotLine.FirstNonWhitespaceCharacterOffset < currentSnapshotLine.EndOffset)
				currentLineHasText = true;
			// The reader moves to the start of the line where Enter was pressed.
			reader.GoToPreviousSnapshotLineEnd();

			// Locate insertion index
			reader.GoToCurrentSnapshotLineStart();
			int? insertionIndex = null;

			// Only spaces, tabs and slashes may come before the third slash. The first slash's
			// offset is kept; if it is at offset 8, the third slash leaves the reader at offset
			// 11, which gives 11 - 8 == 3.
			while (!reader.IsAtSnapshotEnd) {
				char currentCharacter = reader.ReadCharacter();
				if (currentCharacter == ' ')
					continue;
				else if (currentCharacter == '	')
					continue;
				else if (currentCharacter == '/') {
					if (!insertionIndex.HasValue) {
						insertionIndex = reader.Offset - 1;
						continue;
					} else if ((reader.Offset - insertionIndex.Value) == 3) {
						break;
					}
					continue;
				}

				return false;
			}

			// Return false if no comment line is present
			if (!insertionIndex.HasValue)
				return false;

			// Return false if the comment line is the last token
			if (reader.IsAtSnapshotEnd)
				return false;

			// Search forward for non-whitespace
			if (!currentLineHasText) {
				// If nothing but whitespace follows "///" up to the line break, continuing the
				// comment also needs the line after the caret to begin with "///". Any other
				// character lets the continuation go ahead.
				while (!reader.IsAtSnapshotEnd) {
					char currentCharacter = reader.ReadCharacter();
					if (currentCharacter == ' ')
						continue;
					else if (currentCharacter == '	')
						continue;
					else if (currentCharacter == '\n') {
						// Check whether the line after the new line continues the comment
						reader.Offset = editor.Selection.EndOffset;
						reader.GoToNextSnapshotLineStart();

						bool foundCommentLine = false;
						while (!reader.IsAtSnapshotEnd) {
							IToken currentToken = reader.ReadToken();
							if (currentToken == null)
								break;

							int tokenId = currentToken.Id;
							if (tokenId == (int)CSharpTokenType.Whitespace)
								continue;
							if (tokenId == (int)CSharpTokenType.SingleLineDocCommentMarker)
								foundCommentLine = true;
							break;
						}

						if (foundCommentLine)
							break;

						// Return false if the comment does not continue after the new line
						return false;
					} else
						break;
				}
			}

			// Move to the start of the comment delimiter
			reader.Offset = insertionIndex.Value;

			// Ensure the start-of-line is the XML documentation tag
			IToken documentationToken = reader.Token;
			// The slashes must lex as a documentation comment line, not as part of a string or a
			// regular comment.
			if (!((documentationToken != null) && (documentationToken.Id == (int)CSharpTokenType.SingleLineDocCommentMarker))) {
				return false;
			}

			editor.ReplaceSelectedText(TextChangeTypes.AutoComplete, "/// ");

			return true;
		}

		/// <summary>
		/// Occurs after the document text has changed.
		/// </summary>
		/// <param name="editor">The <see cref="SyntaxEditor"/> the content change occurred in.</param>
		/// <param name="e">An EditorSnapshotChangedEventArgs that contains the event data.</param>
		protected virtual void OnDocumentTextChanged(SyntaxEditor editor, EditorSnapshotChangedEventArgs e) {
			if ((editor != null) && (!editor.Document.IsReadOnly) &&  (e != null)) {
				// Get the last typed text
				string typedText = e.TypedText;

				if (typedText != null) {
					// Auto-Completion of Documentation Comment Stubs
					if (typedText == "/") {
						if (IsStubGenerationEnabled) {
							TextSnapshotOffset commentStubLocation = GetCommentStubLocation(editor.ActiveView);
							if (!commentStubLocation.IsDeleted)
								this.InsertStubDocumentationComment(editor.ActiveView, commentStubLocation, "<summary>{insertion}</summary>");
						}
					}
					// Auto-Completion of Documentation Comment End Tags
					else if (typedText == ">") {
						if (IsEndTagCompletionEnabled)
							this.CompleteEndTag(editor.ActiveView);
					}
					// Changes caused by typed text never go on to the Enter handling below.
					return;
				}

				// Auto-Completion of Documentation Comments with New Line and Comment Generation
				if ((IsNewLineGenerationEnabled) && (e.TextChange != null) && (e.TextChange.Type == TextChangeTypes.Enter) && (!e.TextChange.IsUndo) && (!e.TextChange.IsRedo)) {
					if (HasPerformedCommentStubInsertion(editor.ActiveView))
						return;
				}
			}
		}

		/// <summary>
		/// Occurs before the document's content changes.
		/// </summary>
		/// <param name="editor">The <see cref="SyntaxEditor"/> the content change occurred in.</param>
		/// <param name="e">An EditorSnapshotChangingEventArgs that contains the event data.</param>
		protected virtual void OnDocumentTextChanging(SyntaxEditor editor, EditorSnapshotChangingEventArgs e) {
		}
	}
}
