/*
 * Re-indents a Visual Basic line automatically when the user types a carriage return. The editor's
 * text-change notifications arrive through the explicit interface members, which forward to the
 * virtual handlers. The changed handler checks that the typed text is a lone "\r" and then calls
 * HandleOnDocumentTextChanged with a keyword filter. That method asks GetIndentAmount for a target
 * indent and replaces the line's leading whitespace when the target differs. GetIndentAmount scans
 * tokens backward, using LookBackward and the token-id sets, to find the line whose indent it
 * copies, optionally adding or removing one tab size.
 */
namespace QuaneniaSoftware.Text.Languages.VB.Implementation
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using QuaneniaSoftware.Text;
    using QuaneniaSoftware.Text.Implementation;
    using QuaneniaSoftware.Text.Lexing;
    using QuaneniaSoftware.Text.Utility;
    using QuaneniaSoftware.Windows.Controls.SyntaxEditor;

    /// <summary>
    /// The indent provider used with the Visual Basic language.
    /// </summary>
    public class VBIndentProvider : IEditorDocumentTextChangeEventSink, IIndentProvider
    {
        /// <summary>
        /// Forwards to the virtual handler so a subclass can override the behavior without
        /// reimplementing the interface.
        /// </summary>
        void IEditorDocumentTextChangeEventSink.NotifyDocumentTextChanged(QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor e, EditorSnapshotChangedEventArgs ea)
        {
            VBIndentProvider provider = this;
            provider.OnDocumentTextChanged(e, ea);
        }

        void IEditorDocumentTextChangeEventSink.NotifyDocumentTextChanging(QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor e, EditorSnapshotChangingEventArgs ea)
        {
            VBIndentProvider provider = this;
            provider.OnDocumentTextChanging(e, ea);
        }

        /// <summary>
        /// Rewrites the leading whitespace of the line holding offset so it matches
        /// GetIndentAmount; a null checkIndentText means every line qualifies.
        /// </summary>
        private void HandleOnDocumentTextChanged(SyntaxEditor editor, TextSnapshotOffset offset, Func<string, bool> checkIndentText)
        {
            if (editor == null)
            {
                throw new ArgumentNullException("editor");
            }
            // A deleted offset or offset 0 leaves the document untouched.
            if (!offset.IsDeleted && (offset.Offset > 0))
            {
                ITextSnapshot snapshot = offset.Snapshot;
                ITextSnapshotLineCollection lines = snapshot.Lines;
                TextPosition position = offset.Position;
                ITextSnapshotLine line = lines[position.Line];
                int firstNonWhitespaceCharacterOffset = line.FirstNonWhitespaceCharacterOffset;
                if (checkIndentText != null)
                {
                    // TrimStart with an empty array strips leading whitespace, so the predicate
                    // sees the text from line start to the offset without indentation.
                    string textBeforeNewLine = offset.Snapshot.GetSubstring(new TextRange(line.StartOffset, offset.Offset)).TrimStart(new char[0]);
                    if (!checkIndentText(textBeforeNewLine))
                    {
                        return;
                    }
                }
                int indentAmount = line.IndentAmount;
                // The line's current indent is passed as the default, so whenever no anchor is
                // found the amount is unchanged and no edit is made.
                int amount = this.GetIndentAmount(new TextSnapshotOffset(offset.Snapshot, firstNonWhitespaceCharacterOffset), indentAmount);
                if (indentAmount != amount)
                {
                    // Indent text is built as tabs or spaces according to the document's
                    // AutoConvertTabsToSpaces and TabSize settings.
                    string indentText = StringHelper.GetIndentText(editor.Document.AutoConvertTabsToSpaces, editor.Document.TabSize, amount);
                    // A single AutoIndent change replaces only the range from line start to the
                    // first non-whitespace character, keeping the selection in place.
                    ITextChange change = offset.Snapshot.CreateTextChange(TextChangeTypes.AutoIndent, new TextChangeOptions { RetainSelection = true });
                    change.ReplaceText(new TextRange(line.StartOffset, firstNonWhitespaceCharacterOffset), indentText);
                    change.Apply();
                }
            }
        }

        /// <summary>
        /// Token ids for which GetIndentAmount removes one tab size when the token sits at the
        /// requested offset.
        /// </summary>
        private static bool IsIndentIncrease(int tokenId)
        {
            if ((tokenId == 0x2b3b) || (tokenId == 0x2b3c))
            {
                return true;
            }
            if (((tokenId == 0x2b5c) || (tokenId == 0x2b5d)) || (tokenId == 0x2b5e))
            {
                return true;
            }
            if (tokenId == 0x2b66)
            {
                return true;
            }
            switch (tokenId)
            {
                case 0x2b7e:
                case 0x2b89:
                    return true;
            }
            return false;
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private static bool IsKeywordClassificationTypeForDecrease(int tokenId)
        {
            switch (tokenId)
            {
                case 0x2b30:
                case 0x2b3b:
                case 0x2b3c:
                case 0x2b45:
                case 0x2b59:
                case 0x2b5c:
                case 0x2b5d:
                case 0x2b60:
                case 0x2b63:
                case 0x2b66:
                case 0x2b67:
                case 0x2b69:
                case 0x2b6a:
                case 0x2b71:
                case 0x2b77:
                case 0x2b81:
                case 0x2b86:
                case 0x2b91:
                case 0x2b9c:
                case 0x2b9f:
                case 0x2ba3:
                case 0x2ba7:
                case 0x2ba8:
                case 0x2bb1:
                case 0x2bb2:
                case 0x2bb3:
                case 0x2bb8:
                case 0x2bc3:
                case 0x2bc5:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Keyword ids that LookBackward skips over while searching for the token whose line
        /// supplies the indent.
        /// </summary>
        private static bool IsKeywordClassificationTypeForIndent(int tokenId)
        {
            switch (tokenId)
            {
                case 0x2b55:
                case 0x2b57:
                case 0x2b68:
                case 0x2b82:
                case 0x2b83:
                case 0x2b87:
                case 0x2b8c:
                case 0x2b8d:
                case 0x2b96:
                case 0x2b97:
                case 0x2b98:
                case 0x2b9a:
                case 0x2b9b:
                case 0x2b9d:
                case 0x2b9e:
                case 0x2ba0:
                case 0x2ba9:
                case 0x2baa:
                case 0x2bad:
                case 0x2bc4:
                case 0x2bc6:
                case 0x2bc7:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Reads forward from the reader's position toward textChangeEndOffset, looking for the
        /// first token that is neither one of the two skipped ids nor a skipped keyword. Returns
        /// true with that token's offset, otherwise false when the end is reached or a null token
        /// is met.
        /// </summary>
        private static bool LookBackward(ITextSnapshotReader reader, int textChangeEndOffset, out int indentLineOffset, out bool isScopeStart)
        {
            indentLineOffset = reader.Offset;
            isScopeStart = false;
            // Steps past the token the reader starts on, unless the reader is already at the
            // snapshot start.
            if (!reader.IsAtSnapshotStart)
            {
                reader.ReadToken();
            }
            while (reader.Offset < textChangeEndOffset)
            {
                IToken token = reader.Token;
                if (token == null)
                {
                    return false;
                }
                switch (token.Id)
                {
                    case 0x2af8:
                    case 0x2afa:
                        reader.ReadToken();
                        continue;
                }
                if (VBTokenId.IsKeywordClassificationType(token.Id))
                {
                    if (IsKeywordClassificationTypeForIndent(token.Id))
                    {
                        reader.ReadToken();
                        continue;
                    }
                    // Only keywords in the decrease set set isScopeStart; a non-keyword token
                    // stops the scan with isScopeStart false.
                    isScopeStart = IsKeywordClassificationTypeForDecrease(token.Id);
                }
                indentLineOffset = reader.Offset;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the amount of indentation for the line that contains the specified offset.
        /// </summary>
        public int GetIndentAmount(TextSnapshotOffset snapshotOffset, int defaultAmount)
        {
            // A deleted offset, a document that is not an ICodeDocument, or a missing reader all
            // return defaultAmount unchanged.
            if (snapshotOffset.IsDeleted)
            {
                return defaultAmount;
            }
            ITextDocument document = snapshotOffset.Snapshot.Document;
            ICodeDocument codeDocument = document as ICodeDocument;
            if (codeDocument == null)
            {
                return defaultAmount;
            }
            ITextSnapshotReader reader = snapshotOffset.Snapshot.GetReader(snapshotOffset.Offset);
            if (reader == null)
            {
                return defaultAmount;
            }
            reader.Options.PrimaryScanDirection = new TextScanDirection?(TextScanDirection.Backward);
            // The token buffer is sized to the whole snapshot so the backward scan can reach the
            // start of the document.
            reader.Options.InitialTokenLoadBufferLength = snapshotOffset.Snapshot.Length;
            if (!reader.IsAtTokenStart)
            {
                reader.GoToCurrentTokenStart();
            }
            int amount = defaultAmount;
            IToken token = reader.Token;
            // Evaluated at the requested offset before the reader moves, because the loop below
            // repositions it.
            bool isOffsetAtKeywordInDecrease = (token != null) && IsIndentIncrease(token.Id);
            // Each pass jumps back to the previous token with one of the two listed ids, then lets
            // LookBackward scan forward from there up to where the pass began. When LookBackward
            // fails, the reader is restored and the search continues further back.
            while (!reader.IsAtSnapshotStart)
            {
                int tempOffset = reader.Offset;
                if (!reader.GoToPreviousTokenWithId(new int[] { 0x2af9, 0x2b01 }))
                {
                    break;
                }
                int savedOffset = reader.Offset;
                int indentLineOffset = 0;
                bool isScopeStart = false;
                if (LookBackward(reader, tempOffset, out indentLineOffset, out isScopeStart))
                {
                    // Example: an anchor line indented 4 with isScopeStart true and TabSize 4
                    // gives 8; if the token at the offset is in the IsIndentIncrease set, the
                    // return below is 4.
                    amount = reader.Snapshot.Lines[reader.Snapshot.Lines.IndexOf(indentLineOffset)].IndentAmount + (isScopeStart ? document.TabSize : 0);
                    break;
                }
                reader.Offset = savedOffset;
            }
            // Math.Max clamps the result so subtracting a tab size never yields a negative indent.
            return Math.Max(0, amount - (isOffsetAtKeywordInDecrease ? document.TabSize : 0));
        }

        /// <summary>
        /// Occurs when the document text was changed.
        /// </summary>
        protected virtual void OnDocumentTextChanged(QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor editor, EditorSnapshotChangedEventArgs e)
        {
            // Nothing happens for a null editor, null arguments or a read-only document.
            if (((editor != null) && (e != null)) && !editor.Document.IsReadOnly)
            {
                string typedString;
                if ((typedString = e.TypedText) != null)
                {
                    // Any typed text other than exactly "\r" returns without re-indenting.
                    if (!(typedString == "\r"))
                    {
                        return;
                    }
                    QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor editor2 = editor;
                    // The target offset is the end of the first insertion operation in the new
                    // snapshot.
                    TextSnapshotOffset offset = new TextSnapshotOffset(e.NewSnapshot, e.TextChange.Operations[0].InsertionEndOffset);
                    // The comparison is exact and case-sensitive against these words, so the line
                    // must hold nothing else once leading whitespace is trimmed.
                    Func<string, bool> checkIndentText = currentText => (((((((currentText == "Then") || (currentText == "try")) || (currentText == "Catch")) || (currentText == "Sub")) || (currentText == "Function")) || (currentText == "Get")) || (currentText == "Select")) || (currentText == "Case");
                    this.HandleOnDocumentTextChanged(editor2, offset, checkIndentText);
                }
            }
        }

        /// <summary>
        /// Occurs when the document text is changing.
        /// </summary>
        protected virtual void OnDocumentTextChanging(QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor editor, EditorSnapshotChangingEventArgs e)
        {
        }

        /// <summary>
        /// Represents the indentation mode for this provider.
        /// </summary>
        /// <value>An <see cref="IndentMode"/> enumeration value.</value>
        public IndentMode Mode
        {
            get
            {
                // Always reports smart indentation.
                return IndentMode.Smart;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VBIndentProvider"/> class.
        /// </summary>
        public VBIndentProvider()
        {
        }
    }
}
