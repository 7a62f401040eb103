/*
 * Supplies Visual Studio signature help for C# or VB code inside a T4 template.
 * AugmentSignatureHelpSession refills the session's list from GetSignatures. GetSignatures uses
 * the T4 tagger to find the language at the trigger point, waits briefly for the parse, and then
 * asks that language's parameter info provider through GetAlternateSource.
 * CreateIntellipromptSignature turns each provider result into a HelpSignature with parameter
 * spans cut from its first line. If the parse is still not current, a background parse is started
 * and a single placeholder signature asking the user to retry is returned.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using Microsoft.VisualStudio.Language.Intellisense;
using Microsoft.VisualStudio.Text;
using QuaneniaSoftware.Text.Languages.CSharp.Implementation;
using QuaneniaSoftware.Text.Languages.VB.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Lexing.Implementation;
using Support;
using Controls;

namespace T4Editor
{
    partial class SignatureHelpSource : IDisposable, ISignatureHelpSource
    {
        /// <summary>
        /// Dispose sets this so that a repeated call does nothing.
        /// </summary>
        private bool isDisposed;


        public void AugmentSignatureHelpSession(ISignatureHelpSession session, IList<ISignature> signatures)
        {
            // An exception raised while gathering signatures is logged with its message and
            // swallowed. The list is then left cleared or only partly filled.
            try
            {
                // Clear list.

                signatures.Clear();

                // Add a new item for each signature.

                foreach (ISignature signature in GetSignatures(session))
                {
                    // GetAlternateSource returns a lazy Select, so each HelpSignature is built,
                    // and its constructor subscribes to events, during this loop and inside the
                    // try.
                    signatures.Add(signature);
                }  
            }
            catch (Exception e)
            {
                AppDataLocation.Log(StringResolver.ResolveString(15702), new object[] { e.Message });
            }
        }

        /// <summary>
        /// The trigger point and session are collected in a TriggerState so the same values can be
        /// handed to the background parse thread.
        /// </summary>
        IEnumerable<ISignature> GetSignatures(ISignatureHelpSession session)
        {
            TriggerState state = new TriggerState();
            state.Session = session;

            // Get the trigger point.

            var snapshot = state.Session.TextView.TextSnapshot;
            // .Value throws if the trigger point cannot be mapped into the view's snapshot, and
            // that exception reaches the catch in AugmentSignatureHelpSession.
            state.TriggerPoint = state.Session.GetTriggerPoint(snapshot).Value;

            // Only the last tag over the single character before the trigger is kept, and the
            // lexer of that tag's token decides the language.
            var tags = T4TaggerProvider.GetOrCreateTagger(snapshot.TextBuffer);
            // just making sure text is built to the point

            var lexScan = System.Linq.Enumerable.LastOrDefault(
                tags.GetTags(new NormalizedSnapshotSpanCollection(
                    new SnapshotSpan(snapshot, state.TriggerPoint.Position - 1, 1))));

            // When no tag covers that character, an empty list is returned.
            if (lexScan != null)
            {

                // Tokens from any lexer other than CSharpLexer or VBLexer produce an empty list.
                if (((MergableToken)lexScan.Tag.token).Lexer is CSharpLexer || ((MergableToken)lexScan.Tag.token).Lexer is VBLexer)
                {
                    // wait for parsing to complete

                    int maxWait = 8;
                    // This polls up to 8 times with a 25 ms pause each time, so the caller is
                    // blocked for at most about 200 ms.
                    while (!SignatureHelpUtilities.IsParseCurrent(state.TriggerPoint.Snapshot) && maxWait > 0)
                    {
                        Thread.Sleep(25);
                        maxWait--;
                    }

                    // Provider results are used only while maxWait is still positive and a second
                    // IsParseCurrent check passes. For example, a parse that is current at the
                    // first check leaves maxWait at 8 and goes straight to GetAlternateSource.
                    if (maxWait > 0 && SignatureHelpUtilities.IsParseCurrent(state.TriggerPoint.Snapshot))
                    {
                        return GetAlternateSource(state.TriggerPoint, state.Session);
                    }

                    // A background thread runs ParseInBackground on the same TriggerState. This
                    // method does not wait for that thread to finish.
                    Thread parseThread = new Thread(state.ParseInBackground);
                    parseThread.IsBackground = true;
                    parseThread.Name = StringResolver.ResolveString(15775);
                    parseThread.Start();

                    // Create a dummy signature to use when the parser cannot handle this input.

                    HelpSignature sig = new HelpSignature(
                        state.Session, state.TriggerPoint.Snapshot.TextBuffer, state.Session.TextView,
                        "<Syntax tree incomplete - please try again.>", "");

                    // Add blank parameter list.

                    sig.Parameters = new ReadOnlyCollection<IParameter>(new List<IParameter>());

                    // Set the location to the trigger point.

                    sig.ApplicableToSpan = snapshot.CreateTrackingSpan(
                        new Microsoft.VisualStudio.Text.Span(state.TriggerPoint.Position, 0), SpanTrackingMode.EdgeInclusive, TrackingFidelityMode.Forward);

                    // Add the signature to the list.

                    var tt = new List<ISignature>();
                    // The placeholder has no parameters and a zero-length span at the trigger, so
                    // the session shows only its retry message.
                    tt.Add(sig);
                    return tt;
                }
            }

            return new List<ISignature>();
        }

        /// <summary>
        /// Maps the trigger point to an offset in the language document for that snapshot, asks the
        /// matching provider for items, and wraps each item in a HelpSignature.
        /// </summary>
        IEnumerable<ISignature> GetAlternateSource(SnapshotPoint trigger, ISignatureHelpSession session)
        {
            var document = DocumentUtilities.ResolveDocumentForSnapshot(trigger.Snapshot);

            // Try to get results from provider.  If successful, handle them; otherwise handle noresults case.
            var offset = DocumentUtilities.ToSnapshotOffset(trigger);
            // When the trigger cannot be mapped to an offset, no signatures are returned.
            if (offset.HasValue)
            {
                int? initialSelectedIndex = null;
                int? finalSelectedIndex = null;

                List<QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation.SignatureItem> results = null;
                var language = document.Language;
                // Only the keys "vb" and "cs" are handled here. Any other key, or a missing
                // service, leaves results null and produces an empty list.
                if (language.Key == "vb")
                {
                    VBParameterInfoProvider parameterInfoProvider = language.GetService<VBParameterInfoProvider>();
                    if (parameterInfoProvider != null)
                    {
                        // The out values are offsets in the language document's snapshot, and
                        // either of them may come back null.
                        results = parameterInfoProvider.RequestSessionResults(
                            offset.Value,
                            out initialSelectedIndex,
                            out finalSelectedIndex);
                    }
                }
                else if (language.Key == "cs")
                {
                    CSharpParameterInfoProvider parameterInfoProvider = language.GetService<CSharpParameterInfoProvider>();
                    if (parameterInfoProvider != null)
                    {
                        results = parameterInfoProvider.RequestSessionResults(
                            offset.Value,
                            out initialSelectedIndex,
                            out finalSelectedIndex);
                    }
                }

                if (results != null)
                {
                    // Track from the trigger point.
                    ITrackingSpan applicableToSpan = trigger.Snapshot.CreateTrackingSpan(new Microsoft.VisualStudio.Text.Span(trigger.Position, 0), SpanTrackingMode.EdgeInclusive, TrackingFidelityMode.Forward);
                    
                    // Only finalSelectedIndex is tested, but initialSelectedIndex.Value is read as
                    // well, so the provider must set both together.
                    if (finalSelectedIndex.HasValue)
                    {
                        // Both offsets are translated into the trigger's snapshot and replace the
                        // zero-length span. For example, offsets 40 and 52 with no edits in
                        // between give a span starting at 40 with length 12.
                        int startOffset = PositionMapper.TranslateOffset(document.CurrentSnapshot, initialSelectedIndex.Value, trigger.Snapshot);
                        int endOffset = PositionMapper.TranslateOffset(document.CurrentSnapshot, finalSelectedIndex.Value, trigger.Snapshot);

                        applicableToSpan = trigger.Snapshot.CreateTrackingSpan(startOffset, endOffset - startOffset, SpanTrackingMode.EdgeInclusive);
                    }

                    // Every signature shares one applicableToSpan. Each result's content provider
                    // must be a DotNetContentProviderBase, because CreateIntellipromptSignature
                    // calls GetHtmlSnippet on it.
                    return results.Select(crr => CreateIntellipromptSignature(session, trigger.Snapshot.TextBuffer, session.TextView, applicableToSpan, crr.ContentProvider as DotNetContentProviderBase));
                }
            }

            return new List<ISignature>();
        }


        /// <summary>
        /// Splits the cleaned snippet at its first newline into content and documentation, then
        /// turns each piece between the parentheses of the content into a parameter whose span is
        /// measured in the content string.
        /// </summary>
        private HelpSignature CreateIntellipromptSignature(ISignatureHelpSession session, ITextBuffer subjectBuffer,
            Microsoft.VisualStudio.Text.Editor.ITextView textView, ITrackingSpan applicableToSpan, DotNetContentProviderBase contentProvider)
        {
            string raw = SignatureHelpUtilities.CleanText(contentProvider.GetHtmlSnippet());

            // Get parameter list.

            int parameterListStart = raw.IndexOf('\n');
            
            // For example, "void F(int a, string b)\nDoes a thing." has its newline at index 23,
            // which gives content "void F(int a, string b)" and documentation "Does a thing.".
            string mainDesc = raw, mainDocDesc = null;

            // A newline at index 0, or no newline at all, leaves the whole text as content with
            // null documentation.
            if (parameterListStart > 0)
            {
                mainDesc = raw.Substring(0, parameterListStart).Trim();
                mainDocDesc = raw.Substring(parameterListStart).Trim();
            }
            else
            {
                mainDocDesc = null;
            }

            // Create the signature.
            QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.IParameterizedContentProvider paramaterizeble = contentProvider as QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.IParameterizedContentProvider;
            var sig = new HelpSignature(session, subjectBuffer, textView, mainDesc, mainDocDesc);

            List<IParameter> paramsOut = new List<IParameter>();

            // begin parameter location

            if (mainDesc != null) {
                // res[0] holds the text before '(', which is why the loop starts at 1. The example
                // gives ["void F", "int a", " string b", ""], producing "int a" at 7 and "string
                // b" at 14. Empty pieces are skipped, but they still advance i.
                string[] res = mainDesc.Split(new char[] { '(', ',', ')' }); 
                int start = 0;
                for (int i = 1; i < res.Length; i++)
                {
                    string s = res[i].Trim();
                    if (!string.IsNullOrEmpty(s))
                    {
                        // Searching from the end of the previous match places repeated text, such
                        // as two identical "int x" pieces, at successive positions instead of both
                        // at the first one.
                        int newOff = mainDesc.IndexOf(s, start);
                        if (newOff >= 0) {
                            Microsoft.VisualStudio.Text.Span span = new Microsoft.VisualStudio.Text.Span(newOff, s.Length);
                            start = newOff + s.Length;

                            if (paramaterizeble != null)
                            {
                                // Setting ParameterIndex changes the snippet the provider returns.
                                // The documentation is then the text after the first ':' that
                                // follows the last newline, so a last line "b: The name." gives
                                // "The name.". If no ':' follows that newline, IndexOf returns -1
                                // and the whole snippet is used.
                                paramaterizeble.ParameterIndex = i - 1;
                                var pp = SignatureHelpUtilities.CleanText(contentProvider.GetHtmlSnippet());

                                if (pp.IndexOf(':') > 0 && pp.LastIndexOf('\n') > 0)
                                {
                                    pp = pp.Substring(pp.IndexOf(':', pp.LastIndexOf('\n')) + 1).Trim();
                                    paramsOut.Add(new SignatureParameter(pp, span, s, sig));
                                }
                                else
                                {
                                    paramsOut.Add(new SignatureParameter("", span, s, sig));
                                }
                            }
                            else
                            {
                                // A provider that is not parameterized gives every parameter empty
                                // documentation.
                                paramsOut.Add(new SignatureParameter("", span, s, sig));                                    
                            } 
                        }
                    }                    
                }
            }
            // end parameter location
            sig.Parameters = new ReadOnlyCollection<IParameter>(paramsOut);

            sig.ApplicableToSpan = applicableToSpan;

            // Update selected parameter if supported.
            sig.UpdateSelectedParameter(null);

            
            return sig;
        }

        /// <summary>
        /// Gets the best match signature.
        /// </summary>
        public ISignature GetBestMatch(ISignatureHelpSession session)
        {
            // The signature returned is always the first one. The text read from its span is
            // discarded, so the only effect of that read is that any exception it throws is logged
            // and null is returned instead.
            try { 
            if (session.Signatures.Count > 0)
            {
                ITrackingSpan applicableToSpan = session.Signatures[0].ApplicableToSpan;
                applicableToSpan.GetText(applicableToSpan.TextBuffer.CurrentSnapshot);
                return session.Signatures[0];
            }}
            catch (Exception ex)
            {
                AppDataLocation.Log(StringResolver.ResolveString(15804), new object[] { ex.Message });
            }

            return null;
        }

        /// <summary>
        /// This only marks the object and suppresses finalization, and the isDisposed check makes a
        /// second call a no-op.
        /// </summary>
        public void Dispose()
        {
            if (!isDisposed)
            {
                GC.SuppressFinalize(this);

                isDisposed = true;
            }
        }

        private sealed partial class TriggerState
        {
            /// <summary>
            /// These are filled in before the parse thread starts and are not changed here
            /// afterwards.
            /// </summary>
            public SnapshotPoint TriggerPoint;
            public ISignatureHelpSession Session;
        }
    }
}
