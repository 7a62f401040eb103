using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using System;
using System.Linq;

namespace QuaneniaSoftware.Text.Languages.DotNet.Implementation {
	/// <summary>
	/// Provides a base implementation of an <see cref="ITextFormatter"/> for .NET languages.
	/// </summary>
	public abstract partial class DotNetTextFormatterBase : ITextFormatter {
	
		/// <summary>
		/// Formats the specified range.
		/// </summary>
		/// <param name="snapshotRange">A <see cref="TextSnapshotRange"/>.</param>
		public abstract void Format(TextSnapshotRange snapshotRange);

		/// <summary>
		/// Removes the text between the old ending offset and the reader offset, and ensures that a fully formatted document ends with a new line.
		/// </summary>
		/// <param name="formatState">The <see cref="FormatState"/> for the format request.</param>
		/// <param name="oldEndOffset">The old ending offset.</param>
		internal static void TrimFormattedRange(FormatState formatState, int? oldEndOffset) {
			// Text from the old end offset up to where the reader stopped is deleted, which drops
			// content the formatter consumed but did not re-emit.
			if (oldEndOffset.HasValue)
				formatState.Change.DeleteText(new TextRange(oldEndOffset.Value, formatState.Reader.Offset));

			ITextSnapshot sourceSnapshot = formatState.RequestedSnapshotRange.Snapshot;
			int oldSnapshotLength = formatState.RequestedSnapshotRange.Length;
			 
			// If the request was formatting the whole non-empty document, make sure it ends with a line feed
			if ((oldSnapshotLength > 0) && (sourceSnapshot.SnapshotRange == formatState.RequestedSnapshotRange)) {
				if (sourceSnapshot[sourceSnapshot.Length - 1] != '\n')
					formatState.Change.InsertText(formatState.RequestedSnapshotRange.EndOffset, "\n");
			}
		}

		/// <summary>
		/// Gets the <see cref="IAstNode"/> corresponding to the current offset.
		/// </summary>
		/// <param name="reader">The reader.</param>
		/// <returns>The <see cref="IAstNode"/>.</returns>
		internal static IAstNode FindAstNodeAt(ITextSnapshotReader reader) {
			ITextDocument textDocument = reader.Snapshot.Document;
			if (textDocument is ICodeDocument) {
				ICodeDocument codeDocument = (ICodeDocument)textDocument;
				IDotNetParseData parseData = codeDocument.ParseData as IDotNetParseData;
				
				// Without a syntax tree, such as before the first parse finishes, the result is
				// null, so callers must allow for no node.
				if ((parseData != null) && (((ILLParseData)parseData).Ast != null)) {
					// The tree belongs to the snapshot that was parsed, which can lag behind the
					// reader's snapshot, so the offset is moved into the parsed snapshot before
					// the search.
					TextSnapshotOffset offset = TranslateToParseDataSnapshot(parseData, new TextSnapshotOffset(reader.Snapshot, reader.Offset));
					// When no descendant contains the offset, the root is returned, so a tree that
					// exists always yields a node.
					return ((ILLParseData)parseData).Ast.FindDescendantNode(offset.Offset) ?? ((ILLParseData)parseData).Ast;
				}
			}

			return null;
		}

		/// <summary>
		/// Replaces the whitespace in the specified range with indentation, either at the desired indent level or keeping the existing indent amount.
		/// </summary>
		/// <param name="change">The text change.</param>
		/// <param name="alwaysIndent">A value indicating whether to always apply the desired indentation level.</param>
		/// <param name="range">The range.</param>
		/// <param name="desiredIndentLevel">The desired indentation level.</param>
		internal static void IndentRange(ITextChange change, bool alwaysIndent, TextRange range, int desiredIndentLevel) {
			int tabSize = change.Snapshot.Document.TabSize;

			// The width is measured in columns; level 2 with tab size 4 gives 8.
			int unitSpacing = desiredIndentLevel * tabSize;

			int indentAmount;
			if (!alwaysIndent)
				indentAmount = StringHelper.GetIndentAmount(change.Snapshot.GetSubstring(range, LineTerminator.None), tabSize);
			else
				indentAmount = unitSpacing;

			string indentText = StringHelper.GetIndentText(change.Snapshot.Document.AutoConvertTabsToSpaces, tabSize, indentAmount);

			ReplaceTextIfChanged(change, range, indentText);
		}

		/// <summary>
		/// Replaces text when the resulting text change is different.
		/// </summary>
		/// <param name="change">The text change.</param>
		/// <param name="range">The range.</param>
		/// <param name="text">The new text.</param>
		internal static void ReplaceTextIfChanged(ITextChange change, TextRange range, string text) {
			// Nothing to do when there is no existing text and no new text
			if ((range.Length == 0) && string.IsNullOrEmpty(text))
				return;
			
			string rangeText = change.Snapshot.GetSubstring(range, LineTerminator.None);
			
			// Edits are skipped when the text is identical, so lines that are already formatted do
			// not add changes or move the caret.
			if (rangeText != text)
				change.ReplaceText(range, text);
		}

		/// <summary>
		/// Translates the specified offset, which is from the specified present date snapshot, into the corresponding offset for the parse data snapshot.
		/// </summary>
		/// <param name="parseData">The parse data.</param>
		/// <param name="offset">The offset.</param>
		/// <returns>The translated offset.</returns>
		private static TextSnapshotOffset TranslateToParseDataSnapshot(IDotNetParseData parseData, TextSnapshotOffset offset) {
			// Translation happens only within one document; an offset from another document is
			// returned unchanged.
			if ((parseData != null) && (((IParseErrorProvider)parseData).Snapshot != null) && (offset.Snapshot.Document == ((IParseErrorProvider)parseData).Snapshot.Document))
				offset = offset.TranslateTo(((IParseErrorProvider)parseData).Snapshot, TextOffsetTrackingMode.Default);
			return offset;
		}

		/// <summary>
		/// Provides storage for a format request.
		/// </summary>
		internal abstract partial class FormatState {
			private ITextChange change;
			private int indentLevel;
			private ITextSnapshotReader reader;
			private TextSnapshotRange requestedSnapshotRange;
			private int tabSize;
			
			/// <summary>
			/// Initializes a new instance of the FormatState class.
			/// </summary>
			/// <param name="snapshotRange">A <see cref="TextSnapshotRange"/> indicating the range of content to format.</param>
			protected FormatState(TextSnapshotRange snapshotRange) {
				this.RequestedSnapshotRange = snapshotRange;

				ITextSnapshot snapshot = snapshotRange.Snapshot;
				if (snapshot != null) {
					this.Reader = snapshot.GetReader(snapshotRange.StartOffset);

					ICodeDocument codeDocument = snapshot.Document as ICodeDocument;
					if (codeDocument != null) {
						this.TabSize = codeDocument.TabSize;
						
						TextChangeOptions textChangeOptions = new TextChangeOptions();
						// Offsets follow the text before the change, so each formatting edit uses
						// the original positions.
						textChangeOptions.OffsetDelta = TextChangeOffsetDelta.ImpactsTextBeforeChange;
						textChangeOptions.RetainSelection = true;
						this.Change = codeDocument.CreateTextChange(TextChangeTypes.AutoFormat, textChangeOptions);

						// First reset the indent level and compute it
						this.IndentLevel = 0;
						// A range that starts at offset 0 always begins at level 0, so the indent
						// provider is not queried.
						if (snapshotRange.StartOffset > 0) {
							IIndentProvider indentProvider = codeDocument.Language.GetIndentProvider();
							if (indentProvider != null)
								this.IndentLevel = indentProvider.GetIndentAmount(new TextSnapshotOffset(snapshotRange.Snapshot, snapshotRange.StartOffset), 0) / Math.Max(1, this.TabSize);
						}
					}
				}
			}
		}

	}

}
