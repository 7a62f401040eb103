/*
 * Supplies completions for a T4 text buffer and refreshes a live completion session once the
 * buffer's parse catches up. CompletionUpdater waits on the trigger snapshot's parse. Then, on the
 * UI thread, it fetches fresh completions from the owning source, replaces the target set's
 * contents, records the trigger point and results on the owner, and makes the session re-filter
 * and re-match. CompletionComparer orders strings case-sensitively by culture, except that one
 * resolved keyword always sorts last. Dispose detaches the source from its buffer's property bag.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Controls;
using Microsoft.VisualStudio.Language.Intellisense;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.TextManager.Interop;
using Support;

namespace T4Editor
{
    internal partial class T4CompletionSource : IDisposable, ICompletionSource
    {
        /// <summary>
        /// Keywords arrays
        /// </summary>
        private static readonly string[] _Keywords = new string[]
        {
            StringResolver.ResolveString(14800),
            StringResolver.ResolveString(14853),
            StringResolver.ResolveString(4422),
            StringResolver.ResolveString(14910),
            StringResolver.ResolveString(4548),
            StringResolver.ResolveString(4621),
            StringResolver.ResolveString(14975),
            StringResolver.ResolveString(15044),
            StringResolver.ResolveString(4769),
            StringResolver.ResolveString(4379),
            StringResolver.ResolveString(4388),
            StringResolver.ResolveString(15113)
        };

        private CompletionSourceProvider _sourceProvider;
        private ITextBuffer _textBuffer;

        /// <summary>
        /// Completions of the last update
        /// </summary>
        IEnumerable<Completion> _completions;

        /// <summary>
        /// These lists are static, so every source instance shares them.
        /// </summary>
        static List<Completion> _autoCompletions;

        static List<Completion> _exactCompletions;

        /// <summary>
        /// Trigger point of the last update
        /// </summary>
        SnapshotPoint? _promotionPoint = null;

        /// <summary>
        /// Whether the source has been disposed
        /// </summary>
        bool _disposed;

        #region Comparer

        internal partial class CompletionComparer : IComparer<string>, IEqualityComparer<Completion>
        {
            /// <summary>
            /// Compares two strings for its order when sorting
            /// </summary>
            /// <param name="x">First item</param>
            /// <param name="y">Second item</param>
            /// <returns></returns>
            public int Compare(string x, string y)
            {
                // Equal strings return 0 here, which also keeps two copies of the special keyword
                // from both claiming to sort last.
                if (x == y)
                    return string.Compare(x, y, false);

                // The resolved keyword sorts after every other string: comparing it to "a" returns
                // 1, and comparing "a" to it returns -1.
                if (x == StringResolver.ResolveString(7354))
                    return 1;

                if (y == StringResolver.ResolveString(7354))
                    return -1;

                return string.Compare(x, y, false);
            }
        }

        #endregion

        public T4CompletionSource(CompletionSourceProvider sourceProvider, ITextBuffer textBuffer)
        {
            _sourceProvider = sourceProvider;
            _textBuffer = textBuffer;            
        }

        private static ExpansionCompletion CreateExpansionCompletion(VsExpansion expansion)
        {
            return new ExpansionCompletion(expansion, StringResolver.ResolveString(14747));
        }

        public void Dispose()
        {
            // The guard makes a second Dispose call do nothing.
            if (!_disposed)
            {
                GC.SuppressFinalize(this);
                _disposed = true;
                // Removes the buffer property keyed by this type, so the buffer no longer holds
                // this source under that key.
                _textBuffer.Properties.RemoveProperty(typeof(T4CompletionSource));
            }
        }

        private sealed class CompletionContext
        {
            public T4CompletionSource Owner;
            public SnapshotPoint TriggerPoint;
            public ICompletionSession Session;
        }

        private sealed class CompletionUpdater
        {
            public CompletionContext Context;
            public AutoSelectCompletionSet SourceList;
            public AutoSelectCompletionSet TargetList;

            /// <summary>
            /// Waits until the parse is current, then updates the completions on the UI thread
            /// </summary>
            public void ScheduleUpdate()
            {
                // Polls in 10 ms sleeps, blocking the calling thread, until the trigger snapshot's
                // parse is current or the session is dismissed. Only then is UpdateCompletions
                // marshalled onto the UI thread.
                try
                {
                    // wait for change to register
                    while (!SignatureHelpUtilities.IsParseCurrent(Context.TriggerPoint.Snapshot) && !Context.Session.IsDismissed)
                        Thread.Sleep(10);

                    // on UIThread
                    if (!Context.Session.IsDismissed)
                        ThreadHelper.Generic.Invoke(new Action(UpdateCompletions));
                }
                catch (Exception ex)
                {
                    AppDataLocation.Log(StringResolver.ResolveString(117670), ex.Message);
                }
            }

            public void UpdateCompletions()
            {
                try
                {
                    // Checked again because the session can be dismissed between scheduling and
                    // this call running on the UI thread.
                    if (Context.Session.IsDismissed)
                        return;

                    IEnumerable<Completion> completions = Context.Owner.GetCompletionData(Context.TriggerPoint);

                    // Clearing before AddRange replaces the target set's completions rather than
                    // appending to them.
                    TargetList.InnerCompletionsList.Clear();
                    TargetList.InnerCompletionsList.AddRange(completions);

                    Context.Owner._promotionPoint = Context.TriggerPoint;
                    Context.Owner._completions = completions;

                    if (!Context.Session.IsDismissed)
                    {
                        // Selects the second completion set by index, so the session must hold at
                        // least two sets. The source list is then emptied, and the session is
                        // recalculated and filtered over the new contents.
                        Context.Session.SelectedCompletionSet = Context.Session.CompletionSets[1];
                        SourceList.InnerCompletionsList.Clear();
                        Context.Session.Recalculate();
                        Context.Session.Filter();
                    }

                    // Checked again before Match, so a session dismissed during recalculating or
                    // filtering is not matched.
                    if (!Context.Session.IsDismissed)
                        Context.Session.Match();
                }
                catch (Exception ex)
                {
                    AppDataLocation.Log(StringResolver.ResolveString(117735), ex.Message);
                }
            }
        }
    }
}
