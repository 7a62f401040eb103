using System;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.TextManager.Interop;
using Support;
using IServiceProvider = Microsoft.VisualStudio.OLE.Interop.IServiceProvider;

namespace T4Editor
{
    internal partial class SnippetExpansionClient
    {
        /// <summary>
        /// Handles Insert Snippet and Surround With, the snippet fields while a snippet is being
        /// filled in, F1 help and Go To Definition; every other command goes down the chain.
        /// </summary>
        public int Exec(ref Guid pguidCmdGroup, uint nCmdID, uint nCmdexecopt, IntPtr pvaIn, IntPtr pvaOut)
        {
            // F1 and Go To Definition are handled here and never passed down the chain.
            if (pguidCmdGroup == VSConstants.GUID_VSStandardCommandSet97)
            {
                if (nCmdID == (uint)VSConstants.VSStd97CmdID.F1Help)
                {
                    ShowContextHelp();
                    return VSConstants.S_OK;
                }
                if (nCmdID == (uint)VSConstants.VSStd97CmdID.GotoDefn)
                {
                    GotoDefinition();
                    return VSConstants.S_OK;
                }
            }
            else if (pguidCmdGroup == VSConstants.VSStd2K)
            {
                // Buffer and caret are captured before the picker opens; the start position is an
                // empty span at the caret.
                if (nCmdID == (uint)VSConstants.VSStd2KCmdID.INSERTSNIPPET || nCmdID == (uint)VSConstants.VSStd2KCmdID.SURROUNDWITH)
                {
                    IVsTextLines lines;
                    _textViewAdapter.GetBuffer(out lines);
                    _expansion = (IVsExpansion)lines;
                    int line, column;
                    _textViewAdapter.GetCaretPos(out line, out column);
                    _startPosition = new TextSpan { iStartLine = line, iStartIndex = column, iEndLine = line, iEndIndex = column };
                    // The language key decides which of the two expansion guids the picker is
                    // opened with.
                    _langguid = new Guid(DocumentUtilities.ResolveDocumentForBuffer(_textView.TextBuffer).Language.Key == StringResolver.ResolveString(983) ? PrimaryExpansionGuid : SecondaryExpansionGuid);
                    // The expansion manager is fetched on first use and kept.
                    if (_expansionManager == null)
                        _expansionManager = GetVsExpansionManager(_serviceProvider);
                    _expansionManager.InvokeInsertionUI(_textViewAdapter, this, _langguid, null, 0, 0, null, 0, 0, null, null);
                    return VSConstants.S_OK;
                }
                // With a snippet open, Tab and Shift+Tab move between fields. If the move fails,
                // the key goes down the chain as normal typing.
                if (_expansionSession != null)
                {
                    if (nCmdID == (uint)VSConstants.VSStd2KCmdID.TAB && _expansionSession.GoToNextExpansionField(0) == VSConstants.S_OK)
                        return VSConstants.S_OK;
                    if (nCmdID == (uint)VSConstants.VSStd2KCmdID.BACKTAB && _expansionSession.GoToPreviousExpansionField() == VSConstants.S_OK)
                        return VSConstants.S_OK;
                    // Return or Escape ends the snippet and drops the session. If ending fails,
                    // the session stays and the key is passed on.
                    if ((nCmdID == (uint)VSConstants.VSStd2KCmdID.RETURN || nCmdID == (uint)VSConstants.VSStd2KCmdID.CANCEL) && _expansionSession.EndCurrentExpansion(0) == VSConstants.S_OK)
                    {
                        _expansionSession = null;
                        return VSConstants.S_OK;
                    }
                }
            }
            // Commands not handled above, including a failed field move, go to the next filter.
            return _nextCommandHandler.Exec(ref pguidCmdGroup, nCmdID, nCmdexecopt, pvaIn, pvaOut);
        }

        public int QueryStatus(ref Guid pguidCmdGroup, uint cCmds, OLECMD[] prgCmds, IntPtr pCmdText)
        {
            // Only the first queried command is checked, and it is reported as supported and
            // enabled in every state.
            if (pguidCmdGroup == VSConstants.VSStd2K && cCmds > 0 &&
                (prgCmds[0].cmdID == (uint)VSConstants.VSStd2KCmdID.INSERTSNIPPET || prgCmds[0].cmdID == (uint)VSConstants.VSStd2KCmdID.SURROUNDWITH))
            {
                prgCmds[0].cmdf = (uint)(OLECMDF.OLECMDF_SUPPORTED | OLECMDF.OLECMDF_ENABLED);
                return VSConstants.S_OK;
            }
            return _nextCommandHandler.QueryStatus(ref pguidCmdGroup, cCmds, prgCmds, pCmdText);
        }

        /// <summary>
        /// Gets the service provider the view is sited in.
        /// </summary>
        private static IServiceProvider GetServiceProvider(IVsTextView view)
        {
            Guid iid = typeof(IServiceProvider).GUID;
            IntPtr site;
            ((IObjectWithSite)view).GetSite(ref iid, out site);
            try
            {
                // GetObjectForIUnknown holds its own reference, so the one GetSite returned is
                // released in finally, even when the cast throws.
                return (IServiceProvider)Marshal.GetObjectForIUnknown(site);
            }
            finally
            {
                Marshal.Release(site);
            }
        }

        private static IVsExpansionManager GetVsExpansionManager(IServiceProvider serviceProvider)
        {
            var textManager = (IVsTextManager2)new ServiceProvider(serviceProvider).GetService(typeof(SVsTextManager));
            IVsExpansionManager expansionManager;
            textManager.GetExpansionManager(out expansionManager);
            return expansionManager;
        }

        /// <summary>
        /// The view closed or left its content type: the client leaves the command chain.
        /// </summary>
        private void _textView_Closed(object sender, EventArgs e)
        {
            // Leaves the command chain, drops both handlers and removes the view property, so
            // nothing reaches this client afterwards.
            _textViewAdapter.RemoveCommandFilter(this);
            _textView.Closed -= _textView_Closed;
            _textView.TextBuffer.ContentTypeChanged -= TextBuffer_ContentTypeChanged;
            _textView.Properties.RemoveProperty(typeof(SnippetExpansionClient));
        }
    }
}
