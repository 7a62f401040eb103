/*
 * Adds signature help to a text view by sitting in its command chain and watching typed
 * characters. The constructor stores the view, broker and adapter, hooks view closing and
 * content-type changes, then registers itself so that it receives commands before the next target.
 * Typing '(' or ',' with no open session opens one at the caret. Typing ')' dismisses it. The
 * Dismissed handler clears the shared session field so that a later '(' can open a new session.
 */
namespace T4Editor
{
    using System;
    using System.Runtime.InteropServices;
    using Microsoft.VisualStudio;
    using Microsoft.VisualStudio.OLE.Interop;
    using Microsoft.VisualStudio.Text;
    using Microsoft.VisualStudio.Text.Editor;
    using Microsoft.VisualStudio.Text.Operations;
    using Microsoft.VisualStudio.TextManager.Interop;
    using Microsoft.VisualStudio.Utilities;
    using Microsoft.VisualStudio.Language.Intellisense;

    internal sealed partial class SignatureHelpCommandFilter : IOleCommandTarget
    {
        /// <summary>
        /// Next filter in the view's chain, filled in by AddCommandFilter; every command this
        /// filter handles or skips is forwarded here.
        /// </summary>
        private IOleCommandTarget nextCommandTarget;
        private ITextView view;
        private IVsTextView viewAdapter;
        private ISignatureHelpBroker signatureHelpBroker;
        /// <summary>
        /// Non-null only while a session opened by this filter is live; OnSessionDismissed resets
        /// it to null.
        /// </summary>
        private ISignatureHelpSession signatureHelpSession;
        private ITextStructureNavigator textStructureNavigator;

        internal SignatureHelpCommandFilter(IVsTextView textViewAdapter, ITextView textView, ITextStructureNavigator nav, ISignatureHelpBroker broker)
        {
            view = textView;
            viewAdapter = textViewAdapter;
            signatureHelpBroker = broker;
            textStructureNavigator = nav;

            // Closing the view calls Detach, the same path used when the buffer leaves its content
            // type.
            view.Closed += Detach;
            view.TextBuffer.ContentTypeChanged += OnContentTypeChanged;

            // Registration comes last so that all fields are set before the first command can
            // arrive.
            textViewAdapter.AddCommandFilter(this, out nextCommandTarget);
        }

        private void OnContentTypeChanged(object sender, ContentTypeChangedEventArgs e)
        {
            // Check the new content type. Disconnect view if ejected from type.
            if (e.AfterContentType != null && e.AfterContentType.TypeName != Support.StringResolver.ResolveString(1596))
                Detach(this, EventArgs.Empty);
        }

        public int Exec(ref Guid pguidCmdGroup, uint nCmdID, uint nCmdexecopt, IntPtr pvaIn, IntPtr pvaOut)
        {
            char typedChar;
            int result;

            try
            {
                typedChar = char.MinValue;
                if (pguidCmdGroup == VSConstants.VSStd2K && nCmdID == (uint)VSConstants.VSStd2KCmdID.TYPECHAR)
                {
                    // For TYPECHAR the input VARIANT carries the character as an unsigned 16-bit
                    // value.
                    typedChar = (char)(ushort)Marshal.GetObjectForNativeVariant(pvaIn);

                    if ((typedChar.Equals('(') || typedChar.Equals(',')) && signatureHelpSession == null)
                    {
                        // pass the typed character on first, then trigger signature help
                        result = nextCommandTarget.Exec(ref pguidCmdGroup, nCmdID, nCmdexecopt, pvaIn, pvaOut);

                        // The character has already reached the buffer, so the caret sits just
                        // after it; Positive tracking keeps the point after text inserted at that
                        // spot.
                        signatureHelpSession = signatureHelpBroker.TriggerSignatureHelp(view, view.TextSnapshot.CreateTrackingPoint(view.Caret.Position.BufferPosition.Position, PointTrackingMode.Positive), true);
                        if (signatureHelpSession != null) signatureHelpSession.Dismissed += OnSessionDismissed;
                        return result;
                    }
                    else if (typedChar.Equals(')') && signatureHelpSession != null)
                    {
                        // dismiss signature help on ')'
                        signatureHelpSession.Dismiss();

                        // Dismissing first raises Dismissed, which clears signatureHelpSession
                        // before the ')' is inserted.
                        return nextCommandTarget.Exec(ref pguidCmdGroup, nCmdID, nCmdexecopt, pvaIn, pvaOut);
                    }
                }

                return nextCommandTarget.Exec(ref pguidCmdGroup, nCmdID, nCmdexecopt, pvaIn, pvaOut);
            }
            catch (Exception ex)
            {
                Controls.AppDataLocation.Log(Support.StringResolver.ResolveString(15914), ex.Message);
                // Any exception is logged and reported as S_FALSE; on the '(' path the character
                // may already have been passed on.
                return VSConstants.S_FALSE;
            }
        }

        public int QueryStatus(ref Guid pguidCmdGroup, uint cCmds, OLECMD[] prgCmds, IntPtr pCmdText)
        {
            try
            {
                // Status queries go through unchanged, since this filter only reacts to typing.
                return nextCommandTarget.QueryStatus(ref pguidCmdGroup, cCmds, prgCmds, pCmdText);
            }
            catch (Exception ex)
            {
                Controls.AppDataLocation.Log(Support.StringResolver.ResolveString(15967), ex.Message);
                return VSConstants.S_FALSE;
            }
        }

        private void OnSessionDismissed(object sender, EventArgs e)
        {
            ISignatureHelpSession session = sender as ISignatureHelpSession;
            // Unhooking stops a finished session from keeping this filter alive or calling it
            // again.
            session.Dismissed -= OnSessionDismissed;
            signatureHelpSession = null;
        }
    }
}
