/*
 * Filters a raw Visual Basic token stream so that the parser sees only significant tokens.
 * GetNextToken drops whitespace, comments, line continuations and preprocessor lines, and it can
 * drop a line terminator that comes right before a closing delimiter. Documentation comment lines
 * are gathered into a pending text and range, which BuildDocumentationComment turns into a node
 * and PushDocumentationComment or PopDocumentationComment hand to callers. Region directives are
 * recorded as start/end offset pairs. The helper scans peek ahead with Push and Pop, so they leave
 * the read position where it was.
 */
namespace QuaneniaSoftware.Text.Languages.VB.Implementation {
    using System.Collections.Generic;
    using System.Text;
    using System.Diagnostics.CodeAnalysis;
    using QuaneniaSoftware.Text;
    using QuaneniaSoftware.Text.Lexing;
    using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
    using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

    /// <summary>
    /// Performs lexical analysis for Visual Basic text.
    /// </summary>
    public class VBTokenReader : MergableTokenReader {
        /// <summary>
        /// Treated like a line terminator: the documentation and skip-to-end-of-line loops stop at
        /// a token with this id.
        /// </summary>
        private const int DocumentEndTokenId = -1;

        /// <summary>
        /// Span of the pending documentation comment; null while none is pending. The start is
        /// fixed at the first delimiter and the end grows with each token appended.
        /// </summary>
        private TextRange? documentationRange;
        /// <summary>
        /// Created on the first push; a null stack reads as empty.
        /// </summary>
        private Stack<DocumentationComment> documentationStack;
        /// <summary>
        /// Created lazily through the PreprocessorDirectives property, which callers and
        /// GetNextToken both use.
        /// </summary>
        private IList<PreprocessorDirective> preprocessorDirectives;
        /// <summary>
        /// Text of the pending documentation comment, kept in step with documentationRange and
        /// emptied when a comment is built.
        /// </summary>
        private StringBuilder documentationText = new StringBuilder();

        /// <summary>
        /// Initializes a new instance of the <see cref="VBTokenReader"/> class.
        /// </summary>
        /// <param name="reader">An <see cref="ITextBufferReader"/>.</param>
        /// <param name="rootLexer">The root <see cref="IMergableLexer"/> to use.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Lexer")]
        public VBTokenReader(ITextBufferReader reader, IMergableLexer rootLexer) : base(reader, rootLexer) {
        }

        /// <summary>
        /// Advances to the line terminator when only whitespace remains on the current line.
        /// </summary>
        private void AdvanceToLineTerminator() {
            // Sentinel meaning no line terminator was found, so the method returns without moving.
            int endOffset = int.MinValue;
            // The scan only peeks; Pop in the finally block restores the position on every exit,
            // including the early returns when a non-whitespace token turns up first.
            this.Push();
            try {
                while (!IsAtEnd) {
                    Advance();
                    IToken token = LookAheadToken;
                    if (token == null)
                        return;
                    if (token.Id == VBTokenId.LineTerminator) {
                        endOffset = token.StartOffset;
                        break;
                    }
                    if (token.Id != VBTokenId.Whitespace)
                        return;
                }
            }
            finally {
                this.Pop();
            }

            // Advance to that position
            if (endOffset == int.MinValue)
                return;
            // After restoring, advance for real until the look-ahead token starts at the
            // terminator, so trailing whitespace after the current token is consumed.
            while (LookAheadToken.StartOffset < endOffset)
                Advance();
        }

        /// <summary>
        /// Skips the rest of the logical line, honoring line continuations.
        /// </summary>
        private void SkipToEndOfLine() {
            // Set by a line continuation so that the next terminator is swallowed and the skip
            // carries on across the following physical line. For example, a directive ending in a
            // continuation skips two lines.
            bool continued = false;
            while (true) {
                IToken token = base.GetNextToken();
                if (token == null)
                    return;

                switch (token.Id) {
                    case VBTokenId.LineContinuation:
                        continued = true;
                        break;
                    case VBTokenId.LineTerminator:
                        if (!continued)
                            return;
                        continued = false;
                        break;
                }

                // Also stops at the document end; a null token stops it too, so the loop cannot
                // run past the input.
                if (token.Id == DocumentEndTokenId)
                    return;
            }
        }

        /// <summary>
        /// Peeks to determine if the next significant token closes a parenthesis or curly brace.
        /// </summary>
        /// <returns><see langword="true"/> if the next significant token is a closing delimiter; otherwise <see langword="false"/>.</returns>
        private bool IsFollowedByCloseDelimiter() {
            // Peek only: Pop in the finally block undoes the advances whatever the result.
            this.Push();
            try {
                while (!IsAtEnd) {
                    Advance();
                    IToken token = LookAheadToken;
                    if (token == null)
                        break;
                    // Whitespace is passed over; the first token of any other kind decides the
                    // answer.
                    switch (token.Id) {
                        case VBTokenId.Whitespace:
                            continue;
                        case VBTokenId.CloseParenthesis:
                        case VBTokenId.CloseCurlyBrace:
                            return true;
                        default:
                            return false;
                    }
                }
                // Reaching the end with only whitespace counts as no closing delimiter.
                return false;
            }
            finally {
                this.Pop();
            }
        }

        /// <summary>
        /// Gets a documentation comment for a language element, if there is one available.
        /// </summary>
        /// <returns>A <see cref="DocumentationComment"/> node if a relevant comment was available; otherwise <see langword="null"/>.</returns>
        internal DocumentationComment PopDocumentationComment() {
            // Returns the most recently pushed comment, or null when the stack is missing or
            // empty.
            if ((this.documentationStack != null) && (this.documentationStack.Count > 0))
                return this.documentationStack.Pop();
            return null;
        }

        /// <summary>
        /// Gets a list of compiler directives found.
        /// </summary>
        internal IList<PreprocessorDirective> PreprocessorDirectives {
            get {
                if (this.preprocessorDirectives == null)
                    this.preprocessorDirectives = new List<PreprocessorDirective>();
                return this.preprocessorDirectives;
            }
        }

        /// <summary>
        /// Pushes the pending documentation comment onto the documentation comment stack.
        /// </summary>
        internal void PushDocumentationComment() {
            if (this.documentationStack == null)
                this.documentationStack = new Stack<DocumentationComment>();
            // BuildDocumentationComment returns null when nothing is pending, so a null can be
            // pushed and later popped.
            this.documentationStack.Push(this.BuildDocumentationComment());
        }

        /// <summary>
        /// Reads and returns a documentation comment for the current token position, if there is one available.
        /// </summary>
        /// <returns>A <see cref="DocumentationComment"/> node if a relevant comment was available; otherwise <see langword="null"/>.</returns>
        internal DocumentationComment BuildDocumentationComment() {
            // A comment exists only if a delimiter set the range; otherwise the call has no
            // effect.
            if (this.documentationRange.HasValue) {
                string text = this.documentationText.ToString();

                DocumentationComment result = new DocumentationComment();
                result.Text = text;
                result.StartOffset = this.documentationRange.Value.StartOffset;
                result.EndOffset = this.documentationRange.Value.EndOffset;

                // Clearing both text and range ends the pending comment, so a second call right
                // after returns null.
                this.documentationText.Remove(0, this.documentationText.Length);
                this.documentationRange = null;

                return result;
            }
            return null;
        }

        /// <summary>
        /// Gets the next token.
        /// </summary>
        /// <returns>An <see cref="IToken"/> that represents the next token.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity") ]
        protected override IToken GetNextToken() {

            // Get the next token
            IToken token = base.GetNextToken();
            // Each case below reads a replacement token and re-enters the loop; only tokens that
            // reach the second switch are returned.
            while (!IsAtEnd) {

                // Determine action based on token
                switch (token.Id) {
                    // Documentation tag and text tokens reach here only when the delimiter case
                    // did not collect them, and they are dropped like other trivia.
                    case VBTokenId.Whitespace:
                    case VBTokenId.CommentSingleLine:
                    case VBTokenId.CommentRem:
                    case VBTokenId.DocumentationCommentTag:
                    case VBTokenId.DocumentationCommentText: {
                        token = base.GetNextToken();
                        continue;
                    }

                    // SkipToEndOfLine consumes the rest of the logical line and its terminator.
                    // For a line continuation this removes the following terminator, so two
                    // physical lines read as one.
                    case VBTokenId.LineContinuation:
                    case VBTokenId.PreprocessorDirectiveKeywordConst:
                    case VBTokenId.PreprocessorDirectiveKeywordIf:
                    case VBTokenId.PreprocessorDirectiveKeywordElseIf:
                    case VBTokenId.PreprocessorDirectiveKeywordElse:
                    case VBTokenId.PreprocessorDirectiveKeywordEndIf:
                    case VBTokenId.PreprocessorDirectiveKeywordExternalSource:
                    case VBTokenId.PreprocessorDirectiveKeywordEndExternalSource:
                    case VBTokenId.PreprocessorDirectiveKeywordExternalChecksum:
                    case VBTokenId.PreprocessorDirectiveText: {
                        SkipToEndOfLine();
                        token = base.GetNextToken();
                        continue;
                    }

                    // A documentation line is collected only at StackLevel zero; at any other
                    // level the delimiter is just skipped.
                    case VBTokenId.DocumentationCommentDelimiter: {
                        if ((this.StackLevel == 0) && (token != null)) {
                            if (!this.documentationRange.HasValue)
                                this.documentationRange = token.TextRange;

                            token = base.GetNextToken();
                            while ((token != null) && (token.Id != VBTokenId.LineTerminator) && (token.Id != DocumentEndTokenId)) {
                                // Keeps the original start and moves the end to this token.
                                // Consecutive documentation lines therefore form one range from
                                // the first delimiter to the last token.
                                this.documentationRange = new TextRange(this.documentationRange.Value.StartOffset, token.EndOffset);

                                this.documentationText.Append(this.GetTokenText(token));
                                token = base.GetNextToken();
                            }

                            // After each line a fixed resource string is appended in place of the
                            // terminator, whose text is not included.
                            this.documentationText.Append(Resources2.ResourceStrings.GetStringAt(15138));

                            // The token that stopped the loop, usually the line terminator, is
                            // processed again by the loop rather than discarded.
                            continue;
                        }
                        else {
                            token = base.GetNextToken();
                            continue;
                        }
                    }

                    case VBTokenId.PreprocessorDirectiveKeywordRegion: {
                        if (this.StackLevel == 0)
                            this.PreprocessorDirectives.Add(new RegionPreprocessorDirective() { StartOffset = token.StartOffset });
                        SkipToEndOfLine();
                        token = base.GetNextToken();
                        continue;
                    }

                    case VBTokenId.PreprocessorDirectiveKeywordEndRegion: {
                        if (this.StackLevel == 0) {
                            // Walking backwards closes the innermost region still open. For
                            // example, with Region A, Region B and End Region, B is closed, and a
                            // second End Region closes A. An unmatched End Region changes nothing.
                            for (int index = this.PreprocessorDirectives.Count - 1; index >= 0; index--) {
                                // The id check stops other directive kinds in the shared list from
                                // being matched.
                                if (this.PreprocessorDirectives[index].Id == DotNetAstNodeId.RegionPreprocessorDirective) {
                                    if (!this.PreprocessorDirectives[index].EndOffset.HasValue) {
                                        this.PreprocessorDirectives[index].EndOffset = token.EndOffset;
                                        break;
                                    }
                                }
                            }
                        }
                        SkipToEndOfLine();
                        token = base.GetNextToken();
                        continue;
                    }
                }

                switch (token.Id) {
                    // After these tokens the statement can continue on the next line, so trailing
                    // whitespace up to the terminator is consumed before the token is returned.
                    case VBTokenId.OpenParenthesis:
                    case VBTokenId.OpenCurlyBrace:
                    case VBTokenId.Comma:
                    case VBTokenId.Dot:
                    case VBTokenId.ColonEquals:
                    case VBTokenId.OperatorEquality:
                        AdvanceToLineTerminator();
                        break;
                    case VBTokenId.LineTerminator:
                        // A terminator directly before a closing parenthesis or brace is dropped,
                        // so a closing delimiter on its own line still belongs to the open
                        // construct.
                        if (IsFollowedByCloseDelimiter()) {
                            token = base.GetNextToken();
                            continue;
                        }
                        break;
                    case VBTokenId.CloseParenthesis:
                    case VBTokenId.Colon:
                        break;
                }
                return token;
            }
            // Reached only at the end of input; the last token read is returned whatever its kind.
            return token;
        }
    }
}
