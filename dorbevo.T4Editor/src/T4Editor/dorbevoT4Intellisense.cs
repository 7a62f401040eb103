/*
 * Routes editor commands for a T4 text view through a filter that drives completion sessions and
 * code-snippet expansions. The filter inserts itself into the view's command chain. It handles
 * Tab, Back-Tab, Esc and Enter while a snippet session is open, and starts, filters, commits or
 * dismisses completion as keys arrive. Everything else goes to the next target. When an
 * ExpansionCompletion is committed, it is kept as pending with a tracking span, and the next Tab
 * expands it through the buffer's IVsExpansion. The completion, session and pending fields are
 * shared state, updated by Exec and by the Committed and Dismissed handlers.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Runtime.InteropServices;
using CommonImage = QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.CommonImage;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using Controls;
using EnvDTE;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Language.Intellisense;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Operations;
using Microsoft.VisualStudio.Text.Tagging;
using Microsoft.VisualStudio.TextManager.Interop;
using Microsoft.VisualStudio.Utilities;
using Support;
using dorbevo.T4Editor.VSPackage;
using MSXML;

namespace T4Editor
{
    /// <summary>
    /// An intellisense source that provides completion sets that can be tied to expansions, or simple insertion text values.
    /// </summary>
    [Export(typeof(ICompletionSourceProvider))]
    [ContentType("dorbevoT4")]
    [Name("dorbevoT4Completion")]
    partial class CompletionSourceProvider : ICompletionSourceProvider
    {
        /// <summary>
        /// Imports the text structure navigator selector service to support Code Snippets.
        /// </summary>
        [Import]
        private ITextStructureNavigatorSelectorService NavigatorService = null;
    }

    partial class ExpansionCompletion : Completion
    {
        private VsExpansion expansion_;
        private string language_;

        /// <summary>
        /// The snippet shortcut is both the display text and the insertion text, so committing the
        /// entry first types the shortcut; the expansion and language are kept so a later Tab can
        /// expand it in place.
        /// </summary>
        internal ExpansionCompletion(VsExpansion expansion, string language)
        {
            Expansion = expansion;
            Language = language;
            this.DisplayText = expansion.shortcut;
            this.InsertionText = expansion.shortcut;
            this.Description = expansion.description;
            this.IconAutomationText = expansion.title;
            // Every expansion entry gets the same generic object icon.
            this.IconSource = new CommonImageSourceProvider(CommonImage.Object).GetImageSource();
        }
    }

    /// <summary>
    /// The command filter/manager for the editor.
    /// </summary>
    partial class ExpansionCommandFilter : IOleCommandTarget,
                    IVsExpansionClient
    {
        private DorbevoT4ViewListener dorbevoT4Provider;
        private IOleCommandTarget target;
        private IWpfTextView view;
        private IVsTextView adapter;
        /// <summary>
        /// Open snippet session, filled through the out parameter of InsertNamedExpansion and
        /// cleared in Exec when Esc or Enter ends the expansion.
        /// </summary>
        private IVsExpansionSession session;
        /// <summary>
        /// Current completion session; null when none is open, and reset to null by
        /// OnCompletionDismissed.
        /// </summary>
        private ICompletionSession completion;
        /// <summary>
        /// Snippet chosen from the completion list, waiting for a Tab to expand it; typing a
        /// character or pressing Return abandons it.
        /// </summary>
        private ExpansionCompletion pendingExpansion;
        /// <summary>
        /// Span of the committed shortcut, tracked so it still points at the right text after later
        /// edits.
        /// </summary>
        private ITrackingSpan pendingSpan;
        /// <summary>
        /// Kept sorted and distinct because Exec searches it with Array.BinarySearch; while empty,
        /// no typed character commits a completion.
        /// </summary>
        private char[] commitChars = new char[0];

        public ExpansionCommandFilter(IVsTextView textViewAdapter, IWpfTextView textView, DorbevoT4ViewListener provider)
        {
            try
            {
                this.adapter = textViewAdapter;
                this.view = textView;
                this.dorbevoT4Provider = provider;

                // Closing the view and changing the buffer's content type both lead to
                // OnViewClosed.
                this.view.Closed += this.OnViewClosed;
                this.view.TextBuffer.ContentTypeChanged += this.OnContentTypeChanged;

                // Puts this filter in front of the view's command chain; the returned next target
                // is where every unhandled command is forwarded.
                textViewAdapter.AddCommandFilter(this, out this.target);

                // Each character of this string setting from the DTE properties becomes a possible
                // commit character.
                var charlist = ((string)((DTE)EditorPackage.Dte).Properties[StringResolver.ResolveString(15248), StringResolver.ResolveString(15265)].Item(StringResolver.ResolveString(15286)).Value).ToList();
                bool commitSpaces = Convert.ToBoolean(((DTE)EditorPackage.Dte).Properties[StringResolver.ResolveString(15248), StringResolver.ResolveString(15265)].Item(StringResolver.ResolveString(15323)).Value);
                // A second boolean setting adds space as a commit character.
                if (commitSpaces) charlist.Add(' ');
                // Sorting before Distinct matters because Distinct keeps first-seen order. For
                // example, the characters "(.(" plus a space become [' ', '(', '.'], which
                // BinarySearch needs.
                charlist.Sort();

                this.commitChars = charlist.ToArray().Distinct().ToArray();
            }
            catch (Exception ex)
            {
                // If the settings cannot be read, commitChars stays empty, so only Return, Tab and
                // the completion commands commit, and the error is only logged.
                AppDataLocation.Log(StringResolver.ResolveString(15344), ex.Message);
            }
        }

        private void OnContentTypeChanged(object sender, ContentTypeChangedEventArgs e)
        {
            // A null new content type is ignored; any other type name than the expected one is
            // handled like closing the view.
            if (e.AfterContentType != null && e.AfterContentType.TypeName != StringResolver.ResolveString(1596))
                OnViewClosed(this, EventArgs.Empty);
        }

        /// <summary>
        /// Query Status.
        /// </summary>
        /// <returns>Query status.</returns>
        public int QueryStatus(ref Guid pguidCmdGroup, uint cCmds, OLECMD[] prgCmds, IntPtr pCmdText)
        {
            try
            {
                // Only the first command in prgCmds is inspected.
                if (pguidCmdGroup == VSConstants.VSStd2K)
                    switch ((VSConstants.VSStd2KCmdID)(int)prgCmds[0].cmdID)
                    {
                        case VSConstants.VSStd2KCmdID.COMPLETEWORD:
                        case VSConstants.VSStd2KCmdID.AUTOCOMPLETE:
                            // Reporting the two completion commands as supported and enabled makes
                            // the shell send them to Exec even when the next target would not.
                            prgCmds[0].cmdf = (uint)OLECMDF.OLECMDF_SUPPORTED | (uint)OLECMDF.OLECMDF_ENABLED;
                            return VSConstants.S_OK;
                    }

                return target.QueryStatus(ref pguidCmdGroup, cCmds, prgCmds, pCmdText);
            }
            catch (Exception ex)
            {
                AppDataLocation.Log(StringResolver.ResolveString(15393), ex.Message);
                // Any exception is logged and reported as S_FALSE instead of reaching the shell.
                return VSConstants.S_FALSE;
            }
        }

        /// <summary>
        /// Exec.
        /// </summary>
        /// <returns>Result of exec.</returns>
        public int Exec(ref Guid pguidCmdGroup, uint nCmdID, uint nCmdexecopt, IntPtr pvaIn, IntPtr pvaOut)
        {
            try
            {
                // Automation calls and commands outside the standard editor group skip all
                // completion and snippet handling.
                if (VsShellUtilities.IsInAutomationFunction(this.dorbevoT4Provider.ServiceProvider) || pguidCmdGroup != VSConstants.VSStd2K)
                    return target.Exec(ref pguidCmdGroup, nCmdID, nCmdexecopt, pvaIn, pvaOut);

                if (this.pendingExpansion != null)
                {
                    // Tab with no completion list open expands the pending snippet over the
                    // shortcut text, with the span mapped to the current snapshot, and Tab is
                    // consumed.
                    if (this.completion == null && nCmdID == (uint)VSConstants.VSStd2KCmdID.TAB)
                    {
                        int result = InsertNamedExpansion(this.pendingExpansion.Expansion, this.pendingExpansion.Language, this.pendingSpan.GetSpan(this.view.TextSnapshot));
                        this.pendingExpansion = null;
                        this.pendingSpan = null;
                        return result;
                    }
                    else if (nCmdID == (uint)VSConstants.VSStd2KCmdID.TYPECHAR || nCmdID == (uint)VSConstants.VSStd2KCmdID.RETURN)
                    {
                        // Typing or Return abandons the pending snippet. Other commands, such as
                        // caret moves, leave it waiting.
                        this.pendingExpansion = null;
                        this.pendingSpan = null;
                    }
                }

                // Intercept Tab keys to walk expansion
                if (this.session != null)
                {
                    if (nCmdID == (uint)VSConstants.VSStd2KCmdID.TAB)
                    {
                        // If there is no next field, the call does not return S_OK and Tab falls
                        // through to normal handling.
                        if (this.session.GoToNextExpansionField(0) == VSConstants.S_OK)
                            return VSConstants.S_OK;
                    }
                    else if (nCmdID == (uint)VSConstants.VSStd2KCmdID.BACKTAB)
                    {
                        if (this.session.GoToPreviousExpansionField() == VSConstants.S_OK)
                            return VSConstants.S_OK;
                    }

                    // Cancel tracking session with Esc or Enter
                    else if (nCmdID == (uint)VSConstants.VSStd2KCmdID.CANCEL || nCmdID == (uint)VSConstants.VSStd2KCmdID.RETURN)
                    {
                        // Only when the session really ends is it dropped and the key swallowed;
                        // otherwise Esc or Enter continues down the method.
                        if (session.EndCurrentExpansion(0) == VSConstants.S_OK)
                        {
                            this.session = null;
                            return VSConstants.S_OK;
                        }
                    }
                }

                if (this.completion == null)
                {
                    if (nCmdID == (uint)VSConstants.VSStd2KCmdID.COMPLETEWORD || nCmdID == (uint)VSConstants.VSStd2KCmdID.AUTOCOMPLETE)
                    {
                        if (this.TriggerCompletion())
                        {
                            // Commit a possible selection
                            string selection = this.completion.SelectedCompletionSet.ApplicableTo.GetText(this.completion.TextView.TextBuffer.CurrentSnapshot).Trim();
                            // After the explicit completion command opens a list, it commits at
                            // once only when exactly one entry matches; the command is consumed in
                            // every case.
                            if (this.completion.SelectedCompletionSet != null && this.completion.SelectedCompletionSet.SelectionStatus.IsUnique)
                                this.completion.Commit();
                        }
                        return VSConstants.S_OK;
                    }
                }

                // Cache the typed character for use by completion.
                uint commandID = nCmdID;
                // Stays '\0' for every command that is not TYPECHAR, and later checks treat that
                // value as "no character typed".
                char typedChar = char.MinValue;
                if (nCmdID == (uint)VSConstants.VSStd2KCmdID.TYPECHAR)
                    typedChar = (char)(ushort)Marshal.GetObjectForNativeVariant(pvaIn);

                // Commit an in-progress completion.
                bool completionCommitted = false;
                // A commit is considered when a list is open and not dismissed, and the command is
                // Return, Tab, one of the completion commands, or a typed character found in the
                // sorted commitChars.
                if (this.completion != null && !this.completion.IsDismissed && (nCmdID == (uint)VSConstants.VSStd2KCmdID.RETURN || nCmdID == (uint)VSConstants.VSStd2KCmdID.TAB || nCmdID == (uint)VSConstants.VSStd2KCmdID.COMPLETEWORD || nCmdID == (uint)VSConstants.VSStd2KCmdID.AUTOCOMPLETE || Array.BinarySearch(this.commitChars, typedChar) >= 0))
                {
                    // Only commit with an actual selection.  This is important because Intellisense may be in a completion session with no selection.
                    if (this.completion.SelectedCompletionSet.SelectionStatus.IsSelected || nCmdID == (uint)VSConstants.VSStd2KCmdID.TAB)
                    {
                        string getSelection = this.completion.SelectedCompletionSet.ApplicableTo.GetText(this.completion.SelectedCompletionSet.ApplicableTo.TextBuffer.CurrentSnapshot);
                        // When the applicable text starts with this prefix and the key is
                        // punctuation, nothing is committed and the character goes to the next
                        // target as plain typing.
                        if (getSelection.StartsWith(StringResolver.ResolveString(15454)) && char.IsPunctuation(typedChar))
                        {
                            //nop - just write it
                        }
                        else
                        {
                            if (typedChar != '\0')
                            {
                                var c = this.completion.SelectedCompletionSet.SelectionStatus.Completion;
                                // The typed commit character is appended so the commit writes it
                                // too. For example, "Foo" plus '(' becomes "Foo(", and the length
                                // 4 is stored so OnCompletionCommitted can trim the insertion text
                                // back to "Foo".
                                c.InsertionText = c.InsertionText + typedChar;
                                this.completion.SelectedCompletionSet.SelectionStatus.Completion.Properties.AddProperty(StringResolver.ResolveString(15459), this.completion.SelectedCompletionSet.SelectionStatus.Completion.InsertionText.Length);
                            }

                            this.completion.Commit();
                            // The commit already wrote the text, so the command is not forwarded
                            // to the next target.
                            completionCommitted = true;

                            // For Return, Tab or the completion commands the key only commits and
                            // is consumed. A typed character goes on to the retrigger checks
                            // below.
                            if (typedChar == '\0')
                                return VSConstants.S_OK;
                        }
                    }
                    else
                    {
                        // Dismiss the session if there is no active selection to avoid commiting in this case
                        this.completion.Dismiss();
                    }
                }

                // Pass along the command so the char is inserted
                int retVal = 0;
                // When set, S_OK is returned in place of the next target's result.
                bool handled = false;
                if (!completionCommitted)
                    retVal = target.Exec(ref pguidCmdGroup, nCmdID, nCmdexecopt, pvaIn, pvaOut);

                // Because && binds tighter than ||, this is true for any letter, or for '<' or
                // '.'. A new list opens when none is active; otherwise an existing list with a
                // display name is filtered.
                if (!typedChar.Equals(char.MinValue) && char.IsLetter(typedChar) || typedChar == '<' || typedChar == '.')
                {
                    // Within an identifer, so update or trigger complete-word
                    if (this.completion == null || this.completion.IsDismissed)
                        TriggerCompletion();
                    else if (this.completion.SelectedCompletionSet != null && !string.IsNullOrEmpty(this.completion.SelectedCompletionSet.DisplayName))
                        this.completion.Filter();

                    handled = true;
                }
                else if (commandID == (uint)VSConstants.VSStd2KCmdID.BACKSPACE || commandID == (uint)VSConstants.VSStd2KCmdID.DELETE)
                {
                    // Backspace or delete, so update complete-word (but don't trigger)
                    if (this.completion != null && !this.completion.IsDismissed)
                        this.completion.Filter();

                    // Backspace and Delete refine an open list but never open a new one.
                    handled = true;
                }
                else if (char.IsWhiteSpace(typedChar))
                {
                    // If the character typed is whitespace, check the token before the caret
                    var tags = T4TaggerProvider.GetOrCreateTagger(this.view.TextBuffer)
                                 .GetTags(new NormalizedSnapshotSpanCollection(new SnapshotSpan(this.view.Caret.Position.BufferPosition, 0)));
                    if (tags != null)
                    {
                        // Tags at a zero-length span at the caret are asked, through
                        // IsCompletionTriggerTag, whether the token before the whitespace should
                        // open completion.
                        bool triggerFound = tags.Any(IsCompletionTriggerTag);
                        if (triggerFound)
                        {
                            // If so, trigger completion
                            TriggerCompletion();
                            handled = true;
                        }
                    }
                }
                else if (typedChar == '}' || typedChar == '{')
                {
                    string lineText = this.view.Caret.ContainingTextViewLine.Extent.GetText();
                    // The trimmed line must equal one of two resolved strings, that is, a line
                    // holding little more than the brace.
                    if (lineText.Trim() == StringResolver.ResolveString(5956) || lineText.Trim() == StringResolver.ResolveString(15476))
                    {
                        // The one-character span just before the caret covers the brace that was
                        // typed.
                        var braceTags = T4TaggerProvider.GetOrCreateTagger(this.view.TextBuffer)
                                         .GetTags(new NormalizedSnapshotSpanCollection(new SnapshotSpan(this.view.Caret.Position.BufferPosition - 1, 1)));
                        if (braceTags != null && braceTags.Any(IsCodeBlockTag))
                        {
                            // One SmartIndenter is stored per view in its property bag and shared
                            // with FormatSpan.
                            SmartIndenter indenter = this.view.Properties.GetOrCreateSingletonProperty<SmartIndenter>(this.CreateSmartIndenter);
                            indenter.ReindentCaretLine();
                        }
                    }
                }

                if (handled)
                    return VSConstants.S_OK;

                return retVal;
            }
            catch (Exception ex)
            {
                AppDataLocation.Log(StringResolver.ResolveString(15481), ex.Message);
                // The exception is logged, and the command is not forwarded to the next target.
                return VSConstants.S_FALSE;
            }
        }

        private bool TriggerCompletion()
        {
            // The caret is mapped to the first buffer that is not a projection, taking the
            // preceding position at boundaries; the method returns false if that mapping fails.
            SnapshotPoint? caretPoint = this.view.Caret.Position.Point.GetPoint(textBuffer => (!textBuffer.ContentType.IsOfType("projection")), PositionAffinity.Predecessor);
            if (!caretPoint.HasValue)
                return false;

            int attempts = 0;
            do
            {
                // Positive tracking keeps the trigger point after text inserted exactly at it, and
                // true makes the session follow the caret.
                this.completion = this.dorbevoT4Provider.CompletionBroker.CreateCompletionSession(this.view, caretPoint.Value.Snapshot.CreateTrackingPoint(caretPoint.Value.Position, PointTrackingMode.Positive), true);
                // Both handlers are attached before Start, so events raised while the session
                // starts also reach them.
                this.completion.Dismissed += this.OnCompletionDismissed;
                this.completion.Committed += this.OnCompletionCommitted;
                this.completion.Start();
                attempts++;
            } while (this.completion == null && attempts < 3);
            return (this.completion != null);
        }

        private void OnCompletionCommitted(object sender, EventArgs e)
        {
            try
            {
                ICompletionSession completion = sender as ICompletionSession;
                // Each link of the selection chain is checked for null before the committed entry
                // is read.
                if (completion != null && completion.SelectedCompletionSet != null && completion.SelectedCompletionSet.SelectionStatus != null && completion.SelectedCompletionSet.SelectionStatus.Completion != null)
                {
                    // Remember a committed snippet so it can be expanded
                    if (completion.SelectedCompletionSet.SelectionStatus.Completion is ExpansionCompletion)
                    {
                        // The snippet and its span are kept so the next Tab in Exec can expand the
                        // shortcut that was just inserted.
                        this.pendingExpansion = completion.SelectedCompletionSet.SelectionStatus.Completion as ExpansionCompletion;
                        this.pendingSpan = completion.SelectedCompletionSet.ApplicableTo;
                    }

                    // Adjust the caret if the completion asks for it
                    if (completion.SelectedCompletionSet.SelectionStatus.Completion.Properties.ContainsProperty(StringResolver.ResolveString(7384)))
                    {
                        // The stored integer is a relative offset from the current caret position;
                        // a negative value moves the caret back into the inserted text.
                        int caretAdjustment = (int)completion.SelectedCompletionSet.SelectionStatus.Completion.Properties[StringResolver.ResolveString(7384)];
                        this.view.Caret.MoveTo(this.view.Caret.Position.BufferPosition.Add(caretAdjustment));
                    }

                    if (completion.SelectedCompletionSet.SelectionStatus.Completion.Properties.ContainsProperty(StringResolver.ResolveString(15459)) && !string.IsNullOrEmpty(completion.SelectedCompletionSet.SelectionStatus.Completion.InsertionText))
                    {
                        int propInsertCharDone = (int)completion.SelectedCompletionSet.SelectionStatus.Completion.Properties[StringResolver.ResolveString(15459)];
                        // Remove(length - 1) drops the commit character appended in Exec; for
                        // example, "Foo(" with length 4 becomes "Foo", so the entry shows its own
                        // text next time.
                        completion.SelectedCompletionSet.SelectionStatus.Completion.InsertionText = completion.SelectedCompletionSet.SelectionStatus.Completion.InsertionText.Remove(propInsertCharDone - 1);

                        // Removing the key lets a later commit add it again, since AddProperty
                        // throws when the key already exists.
                        completion.SelectedCompletionSet.SelectionStatus.Completion.Properties.RemoveProperty(StringResolver.ResolveString(15459));
                    }
                }

            }
            catch (Exception ex)
            {
                AppDataLocation.Log(StringResolver.ResolveString(15530), ex.Message);
            }
        }

        private void OnCompletionDismissed(object sender, EventArgs e)
        {
            try
            {
                ICompletionSession completion = sender as ICompletionSession;
                // Removing delegates built from the same instance methods detaches the handlers
                // that TriggerCompletion attached.
                completion.Dismissed -= new EventHandler(this.OnCompletionDismissed);
                completion.Committed -= new EventHandler(this.OnCompletionCommitted);
                // With no session, the next letter typed in Exec opens a fresh completion list.
                this.completion = null;
            }
            catch (Exception ex)
            {
                AppDataLocation.Log(StringResolver.ResolveString(15530), ex.Message);
            }
        }

        private int InsertNamedExpansion(VsExpansion expansion, string language, SnapshotSpan span)
        {
            IVsTextLines lines;
            this.adapter.GetBuffer(out lines);
            // The buffer adapter is cast directly to IVsExpansion, the interface that inserts
            // named snippets.
            IVsExpansion expansionManager = (IVsExpansion)lines;

            TextSpan result = new TextSpan();
            result.iStartLine = span.Start.GetContainingLine().LineNumber;
            // Columns are offsets from the start of the line. For example, a span starting at
            // buffer position 105 on a line starting at 100 gets iStartIndex 5.
            result.iStartIndex = span.Start.Position - span.Start.GetContainingLine().Start.Position;
            result.iEndLine = span.End.GetContainingLine().LineNumber;
            result.iEndIndex = span.End.Position - span.Start.GetContainingLine().Start.Position;
            // The language string is parsed as a Guid, so it must be GUID text or the constructor
            // throws. The new session is written straight into the field that Exec uses for Tab
            // navigation.
            return expansionManager.InsertNamedExpansion(expansion.title, expansion.path, result, (IVsExpansionClient)this, new Guid(language), 0, out this.session);
        }

        int IVsExpansionClient.EndExpansion() { return VSConstants.S_OK; }

        int IVsExpansionClient.FormatSpan(IVsTextLines pBuffer, TextSpan[] ts)
        {
            // Indenting runs from the smallest start line to the largest end line across all
            // spans; an empty array makes Min throw.
            int startLine = ts.Min(GetStartLine);
            int endLine = ts.Max(GetEndLine);
            SmartIndenter indenter = this.view.Properties.GetOrCreateSingletonProperty<SmartIndenter>(this.CreateSmartIndenter);
            indenter.ReindentLines(startLine, endLine);
            return VSConstants.S_OK;
        }

        /// <summary>
        /// No snippet functions are supplied: the out value is null and the result is S_OK.
        /// </summary>
        int IVsExpansionClient.GetExpansionFunction(IXMLDOMNode xmlFunctionNode, string bstrFieldName, out IVsExpansionFunction pFunc) { pFunc = null; return VSConstants.S_OK; }
    }
}
