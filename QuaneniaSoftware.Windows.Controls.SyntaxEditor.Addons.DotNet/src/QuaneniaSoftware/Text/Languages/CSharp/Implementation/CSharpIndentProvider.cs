using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Analysis;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using System.Diagnostics.CodeAnalysis;
using System;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Implementation;

namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation {
	/// <summary>
	/// Implements the ability to determine the amount to indent for a new line in a C# document.
	/// </summary>
	public class CSharpIndentProvider : IEditorDocumentTextChangeEventSink, IIndentProvider {
		
		/// <summary>
		/// Both sink methods forward to the protected virtual handlers, so derived classes can
		/// override them.
		/// </summary>
		void IEditorDocumentTextChangeEventSink.NotifyDocumentTextChanged(QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor e, EditorSnapshotChangedEventArgs args) {
			this.OnDocumentTextChanged(e, args);
		}

		void IEditorDocumentTextChangeEventSink.NotifyDocumentTextChanging(QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor e, EditorSnapshotChangingEventArgs args) {
			this.OnDocumentTextChanging(e, args);
		}

		/// <summary>
		/// Re-indents the line holding the position, but only when the condition accepts the
		/// trimmed text before the caret, or when no condition is given.
		/// </summary>
		private void IndentLine(QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor editor, TextSnapshotOffset position, Func<string, bool> condition) {
			if (editor == null) throw new ArgumentNullException(nameof(editor));

			// An offset of 0 leaves nothing typed before it on the line, so nothing is done.
			if ((!position.IsDeleted) && (position.Offset > 0)) {
				ITextSnapshot snapshot = position.Snapshot;
				ITextSnapshotLineCollection lines = snapshot.Lines;
				ITextSnapshotLine line = lines[position.Position.Line];
				int indentOffset = line.FirstNonWhitespaceCharacterOffset;

				if (condition != null) {
					// The leading whitespace is trimmed so that a line like "    }" compares equal
					// to "}".
					string textBeforeCursor = position.Snapshot.GetSubstring(new TextRange(line.StartOffset, position.Offset)).TrimStart();
					if (!condition(textBeforeCursor))
						return;
				}

				int currentIndentAmount = line.IndentAmount;
				int indentAmount = this.GetIndentAmount(new TextSnapshotOffset(position.Snapshot, indentOffset), currentIndentAmount);
				// The text is replaced only when the amount changes, so no edit or undo entry
				// appears when the line is already right.
				if (currentIndentAmount != indentAmount) {
					string indentText = StringHelper.GetIndentText(editor.Document.AutoConvertTabsToSpaces, editor.Document.TabSize, indentAmount);
					// The change is marked as an auto-indent and keeps the selection, so the caret
					// stays after the typed text.
					ITextChange textChange = position.Snapshot.CreateTextChange(TextChangeTypes.AutoIndent, new TextChangeOptions() { RetainSelection = true });
					textChange.ReplaceText(new TextRange(line.StartOffset, indentOffset), indentText);
					textChange.Apply();
				}
			}
		}

		    /// <summary>
	        /// Gets the mode for new line indentation within a C# document.
	        /// </summary>
	        /// <returns>An <see cref="IndentMode"/> that represents the mode to use.</returns>
		    public IndentMode Mode {
			    get { return IndentMode.Smart; }
		    }

    		/// <summary>
	        /// Gets the indentation amount, in column spaces, which should occur at the specified location.
	        /// </summary>
	        /// <param name="snapshotOffset">The <see cref="ITextSnapshot"/> <see cref="TextSnapshotOffset"/> to check.</param>
	        /// <param name="defaultAmount">The default indentation amount.</param>
	        /// <returns>The indentation amount, in column spaces.</returns>
    		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    		public int GetIndentAmount(TextSnapshotOffset snapshotOffset, int defaultAmount) {
                // When the position is deleted or the document is not a code document, the
                // caller's default amount is returned unchanged.
                if (snapshotOffset.IsDeleted) return defaultAmount;

                ICodeDocument codeDocument = snapshotOffset.Snapshot.Document as ICodeDocument;
                if (codeDocument == null) return defaultAmount;

                // Use a reader to walk back through the snapshot
			    const TextScanDirection initialScanDirection = TextScanDirection.Backward;
			    ITextSnapshotReader reader = snapshotOffset.Snapshot.GetReader(snapshotOffset.Offset);
				if (reader == null) return defaultAmount;
				reader.Options.PrimaryScanDirection = initialScanDirection;
				// The token buffer covers the whole snapshot, because the backward scan below can
				// reach the start of the document.
				reader.Options.InitialTokenLoadBufferLength = snapshotOffset.Snapshot.Length;

				// Get the token that begins nearest prior to the caret
				IToken token = reader.Token;

				// If the caret is located inside this kind of token, do not indent
				if ((token != null) && (token.Id == CSharpTokenId.LiteralVerbatimString) && (!reader.IsAtTokenStart))
					return 0;

				// The scan starts at the start of the token so that the previous-token steps never
				// skip a token partly before the caret.
				if (!reader.IsAtTokenStart)
					reader.GoToCurrentTokenStart();
					
				// If the token is a brace we need to read back by one more
				bool startsWithBrace = ((token != null) && (token.Id == (int)CSharpTokenId.CloseCurlyBrace));
				bool openBrace = ((token != null) && (token.Id == (int)CSharpTokenId.OpenCurlyBrace));
				// A line that begins with "{" is placed by the token before it, so the reader
				// steps back one token.
				if (openBrace) {
					reader.GoToPreviousToken();
					token = reader.Token;
				}

				int? firstNonBlankLineIndex = null;
				bool hasDefinedIndentAmount = false;
				bool hasSemiColon = false;
				bool hasColon = false;
				// Walks backward token by token until a brace or one of the listed token ids
				// settles the indent, or the document start is reached.
				while (token != null) {
					switch (token.Id) {
						case (int)CSharpTokenId.OpenCurlyBrace:
							#region OpenCurlyBrace
							// A closing brace on the new line lines up with the line of its
							// opening brace; otherwise the content goes one tab size deeper, plus
							// another when a keyword has already been seen.
							if (startsWithBrace)
								return reader.SnapshotLine.IndentAmount;

							return reader.SnapshotLine.IndentAmount + snapshotOffset.Snapshot.Document.TabSize + (((hasDefinedIndentAmount) && (!openBrace)) ? snapshotOffset.Snapshot.Document.TabSize : 0);
							#endregion

						case (int)CSharpTokenId.CloseCurlyBrace:
							#region CloseCurlyBrace
							// The scan jumps to the matching "{", so a whole finished block is
							// skipped and its line gives the indent.
							reader.GoToPreviousMatchingTokenById((int)CSharpTokenId.CloseCurlyBrace, (int)CSharpTokenId.OpenCurlyBrace);
							if (startsWithBrace)
								return reader.SnapshotLine.IndentAmount;

							return reader.SnapshotLine.IndentAmount + (((hasDefinedIndentAmount) && (!openBrace)) ? snapshotOffset.Snapshot.Document.TabSize : 0);
							#endregion

						case (int)CSharpTokenId.CloseParenthesis:
							#region CloseParenthesis
							// Matching brackets are skipped together with their contents, so
							// tokens inside them never set the indent.
							reader.GoToPreviousMatchingTokenById((int)CSharpTokenId.CloseParenthesis, (int)CSharpTokenId.OpenParenthesis);
							break;
							#endregion

						case (int)CSharpTokenId.CloseSquareBrace:
							#region CloseSquareBrace
							reader.GoToPreviousMatchingTokenById((int)CSharpTokenId.CloseSquareBrace, (int)CSharpTokenId.OpenSquareBrace);
							break;
							#endregion

						case CSharpTokenId.SemiColon:
							// Only the first occurrence is recorded, and it sets the base line
							// only when no keyword has already done so.
							if (hasSemiColon)
								break;

							hasSemiColon = true;

							if (hasDefinedIndentAmount)
								break;

							firstNonBlankLineIndex = reader.SnapshotLine.Index;
							break;

						case CSharpTokenId.Colon:
							hasColon = true;
							break;

						case CSharpTokenId.KeywordCase:
						case CSharpTokenId.KeywordDefault:
							if (token.Id == CSharpTokenId.KeywordDefault) {
								reader.ReadToken();
								token = reader.Token;
								bool nextMatches = ((token != null) && (token.Id == CSharpTokenId.Colon));
								reader.ReadTokenReverse();

								if (!nextMatches)
									break;
							}

							// The indent comes from the line of the earlier token with that id,
							// plus one tab size unless the line began with "{", plus one more when
							// the flag set above is present.
							reader.GoToPreviousTokenWithId(CSharpTokenId.KeywordSwitch);
							return reader.SnapshotLine.IndentAmount + (openBrace ? 0 : snapshotOffset.Snapshot.Document.TabSize) + (hasColon ? snapshotOffset.Snapshot.Document.TabSize : 0);

						case CSharpTokenId.KeywordDo:
						case CSharpTokenId.KeywordFor:
						case CSharpTokenId.KeywordForEach:
						case CSharpTokenId.KeywordIf:
						case CSharpTokenId.KeywordLock:
						case CSharpTokenId.KeywordUsing:
						case CSharpTokenId.KeywordWhile:
							if (openBrace)
								return reader.SnapshotLine.IndentAmount;

							// Only tokens that begin before the offset count; the token at the
							// offset itself is passed over.
							if (token.StartOffset < snapshotOffset.Offset)
								return reader.SnapshotLine.IndentAmount + (((!hasSemiColon) || (hasDefinedIndentAmount)) ? snapshotOffset.Snapshot.Document.TabSize : 0);

							break;

						default:
							#region Default
							// The nearest keyword before the offset fixes the base line and adds
							// one tab size, unless an earlier branch already set the base.
							if ((!hasDefinedIndentAmount) && (!hasSemiColon) && (token.StartOffset < snapshotOffset.Offset)) {
								if (CSharpTokenId.IsKeywordClassificationType(token.Id)) {
									hasDefinedIndentAmount = true;
									firstNonBlankLineIndex = reader.SnapshotLine.Index;
								}
							}

							break;
							#endregion
					}

					// Go back another token in the document
					if (!reader.GoToPreviousToken()) {
						// At the document start the first line becomes the base; any other failure
						// to step back leaves the base unset and the default is used.
						if (reader.IsAtSnapshotStart) {
							firstNonBlankLineIndex = 0;
							break;
						} else {
							break;
						}
					}

					token = reader.Token;
				} // while (token != null)

				// Return the first non-blank indent amount
				if (!firstNonBlankLineIndex.HasValue)
					return defaultAmount;

				// A line that begins with "{" takes the base line's indent without the extra tab
				// size.
				if (openBrace)
					return snapshotOffset.Snapshot.Lines[firstNonBlankLineIndex.Value].IndentAmount;

				return snapshotOffset.Snapshot.Lines[firstNonBlankLineIndex.Value].IndentAmount + (hasDefinedIndentAmount ? snapshotOffset.Snapshot.Document.TabSize : 0);
    		}

		    /// <summary>
	        /// Called after the document text has changed.
	        /// </summary>
	        /// <param name="editor">The <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor"/> that contains the document that changed.</param>
	        /// <param name="e">A <see cref="EditorSnapshotChangedEventArgs"/> that contains the event data.</param>
    		protected virtual void OnDocumentTextChanged(QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor editor, EditorSnapshotChangedEventArgs e) {
			    if ((editor != null) && (!editor.Document.IsReadOnly) && (e != null)) {
				    switch (e.TypedText) {
					    case "}":
						    // Only the first operation of the change is read, and the line is
						    // re-indented only when the typed character stands alone on its line.
						    this.IndentLine(editor, new TextSnapshotOffset(e.NewSnapshot, e.TextChange.Operations[0].InsertionEndOffset), (textBeforeCursor) => textBeforeCursor == "}");
						    break;

					    case ")":
						    this.IndentLine(editor, new TextSnapshotOffset(e.NewSnapshot, e.TextChange.Operations[0].InsertionEndOffset), (textBeforeCursor) => textBeforeCursor == ")");
						    break;

					    case "else":
						    // "else" is matched as a prefix of the line, so the line is
						    // re-indented even when text follows it.
						    this.IndentLine(editor, new TextSnapshotOffset(e.NewSnapshot, e.TextChange.Operations[0].InsertionEndOffset), (textBeforeCursor) => textBeforeCursor.StartsWith("else", StringComparison.Ordinal));
						    break;
				    }
			    }
		    }

		    /// <summary>
	        /// Called before the document text changes.
	        /// </summary>
	        /// <param name="editor">The <see cref="QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor"/> that contains the document that is changing.</param>
	        /// <param name="e">A <see cref="EditorSnapshotChangingEventArgs"/> that contains the event data.</param>
    		protected virtual void OnDocumentTextChanging(QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor editor, EditorSnapshotChangingEventArgs e) {
    		}
	} // Class
} // Namespace
