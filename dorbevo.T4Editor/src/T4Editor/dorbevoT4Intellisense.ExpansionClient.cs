using System;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Language.Intellisense;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Tagging;
using Microsoft.VisualStudio.TextManager.Interop;
using QuaneniaSoftware.Text.Languages.T4Pragma;
using QuaneniaSoftware.Text.Lexing.Implementation;
using Support;

namespace T4Editor
{
    partial class CompletionSourceProvider
    {
        public ICompletionSource TryCreateCompletionSource(ITextBuffer textBuffer)
        {
            // One completion source per buffer, stored in its properties and reused afterwards.
            return textBuffer.Properties.GetOrCreateSingletonProperty(() => new T4CompletionSource(this, textBuffer));
        }
    }

    partial class ExpansionCompletion
    {
        internal VsExpansion Expansion
        {
            get { return expansion_; }
            private set { expansion_ = value; }
        }

        internal string Language
        {
            get { return language_; }
            private set { language_ = value; }
        }
    }

    partial class ExpansionCommandFilter
    {
        /// <summary>
        /// Detaches the filter from the view and its buffer.
        /// </summary>
        private void OnViewClosed(object sender, EventArgs e)
        {
            // Leaves the command chain and unhooks both handlers. Removing the property lets a
            // later lookup on the view find no filter.
            this.adapter.RemoveCommandFilter(this);
            this.view.Closed -= this.OnViewClosed;
            this.view.TextBuffer.ContentTypeChanged -= this.OnContentTypeChanged;
            this.view.Properties.RemoveProperty(typeof(ExpansionCommandFilter));
        }

        private SmartIndenter CreateSmartIndenter()
        {
            return new SmartIndenter(this.view);
        }

        /// <summary>
        /// A completion list opens after whitespace that follows a block start or a directive name.
        /// </summary>
        private static bool IsCompletionTriggerTag(ITagSpan<T4Tag> tagSpan)
        {
            var token = tagSpan.Tag.token as MergableToken;
            // A list opens after a block start token, or after the native-type token of the
            // directive lexer. Other tokens do not trigger it.
            return token != null && (token.Id == SyntaxLanguages.BlockStartTokenId || (token.Lexer is T4PragmaLexer && token.Id == T4PragmaTokenId.NativeType));
        }

        /// <summary>
        /// A code block token is one read by the C# or VB lexer.
        /// </summary>
        private static bool IsCodeBlockTag(ITagSpan<T4Tag> tagSpan)
        {
            var token = tagSpan.Tag.token as MergableToken;
            // Only tokens from the C# or VB lexer count; directive and text tokens do not.
            return token != null && (token.Lexer is QuaneniaSoftware.Text.Languages.CSharp.Implementation.CSharpLexer || token.Lexer is QuaneniaSoftware.Text.Languages.VB.Implementation.VBLexer);
        }

        private static int GetStartLine(TextSpan span)
        {
            return span.iStartLine;
        }

        private static int GetEndLine(TextSpan span)
        {
            return span.iEndLine;
        }

        int IVsExpansionClient.IsValidKind(IVsTextLines pBuffer, TextSpan[] ts, string bstrKind, out int pfIsValidKind)
        {
            // Every snippet kind is accepted.
            pfIsValidKind = 1;
            return VSConstants.S_OK;
        }

        int IVsExpansionClient.IsValidType(IVsTextLines pBuffer, TextSpan[] ts, string[] rgTypes, int iCountTypes, out int pfIsValidType)
        {
            // Every snippet type is accepted.
            pfIsValidType = 1;
            return VSConstants.S_OK;
        }

        int IVsExpansionClient.OnAfterInsertion(IVsExpansionSession pSession)
        {
            return VSConstants.S_OK;
        }

        int IVsExpansionClient.OnBeforeInsertion(IVsExpansionSession pSession)
        {
            // The session is kept before insertion so Tab, Shift+Tab, Return and Escape can drive
            // its fields afterwards.
            this.session = pSession;
            return VSConstants.S_OK;
        }

        /// <summary>
        /// A snippet chosen from the snippet picker is inserted at the caret.
        /// </summary>
        int IVsExpansionClient.OnItemChosen(string pszTitle, string pszPath)
        {
            IVsTextLines lines;
            this.adapter.GetBuffer(out lines);
            int line, column;
            this.adapter.GetCaretPos(out line, out column);
            var span = new TextSpan { iStartLine = line, iStartIndex = column, iEndLine = line, iEndIndex = column };
            // Inserts at an empty span at the caret. The returned session replaces any stored one.
            return ((IVsExpansion)lines).InsertNamedExpansion(pszTitle, pszPath, span, this, new Guid(StringResolver.ResolveString(14747)), 0, out this.session);
        }

        int IVsExpansionClient.PositionCaretForEditing(IVsTextLines pBuffer, TextSpan[] ts)
        {
            // The caret stays where the expansion left it.
            return VSConstants.S_OK;
        }
    }
}
