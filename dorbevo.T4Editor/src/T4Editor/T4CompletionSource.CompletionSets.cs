using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.VisualStudio.Language.Intellisense;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.TextManager.Interop;
using QuaneniaSoftware.Text.Languages.T4Pragma;
using QuaneniaSoftware.Text.Lexing.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

namespace T4Editor
{
    internal partial class T4CompletionSource
    {
        internal partial class CompletionComparer
        {
            public bool Equals(Completion x, Completion y)
            {
                // Completions are equal by display text alone, which lets Distinct drop duplicate
                // names.
                return x.DisplayText == y.DisplayText;
            }

            public int GetHashCode(Completion obj)
            {
                // A null display text hashes to 0, matching Equals for two null texts.
                return obj.DisplayText == null ? 0 : obj.DisplayText.GetHashCode();
            }
        }

        /// <summary>
        /// Adds two sets: the first shows the completions of the last update at once, the second
        /// receives the completions for this trigger point once the parse has caught up.
        /// </summary>
        public void AugmentCompletionSession(ICompletionSession session, IList<CompletionSet> completionSets)
        {
            // Without a trigger point in the current snapshot, no sets are added.
            SnapshotPoint? triggerPoint = session.GetTriggerPoint(_textBuffer.CurrentSnapshot);
            if (!triggerPoint.HasValue)
                return;

            // The word at the trigger point is replaced. Without one, an empty edge-inclusive span
            // at the trigger grows as the user types.
            ITrackingSpan applicableTo = SignatureHelpUtilities.GetWordSpan(session.GetTriggerPoint(_textBuffer))
                ?? _textBuffer.CurrentSnapshot.CreateTrackingSpan(triggerPoint.Value.Position, 0, SpanTrackingMode.EdgeInclusive);
            // Before the first update there are no stored completions, so the first set starts
            // empty.
            var sourceList = new AutoSelectCompletionSet("T4Last", "T4", applicableTo, _completions ?? Enumerable.Empty<Completion>(), null);
            var targetList = new AutoSelectCompletionSet("T4", "T4", applicableTo, Enumerable.Empty<Completion>(), null);
            completionSets.Add(sourceList);
            completionSets.Add(targetList);

            var updater = new CompletionUpdater
            {
                Context = new CompletionContext { Owner = this, TriggerPoint = triggerPoint.Value, Session = session },
                SourceList = sourceList,
                TargetList = targetList
            };
            // The update runs off the UI thread so the session opens at once. As a background
            // thread, it does not keep the process alive.
            new Thread(updater.ScheduleUpdate) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Inside a template directive the completions are the directive entries; elsewhere they
        /// are the keywords and the code snippets. The list is sorted by display text.
        /// </summary>
        private IEnumerable<Completion> GetCompletionData(SnapshotPoint triggerPoint)
        {
            var completions = new List<Completion>();
            if (IsInDirective(T4TaggerProvider.GetOrCreateTagger(_textBuffer), triggerPoint))
            {
                foreach (T4CompletionEntry entry in T4CompletionEntry.Entries.Values)
                    completions.Add(new Completion(entry.Name, entry.CompletionText, entry.Description, new CommonImageSourceProvider(entry.CommonImageKey).GetImageSource(), entry.Name));
            }
            else
            {
                foreach (string keyword in _Keywords)
                    completions.Add(new Completion(keyword, keyword, keyword, null, keyword));
                if (SnippetExpansionClient.PrimaryExpansions != null)
                    foreach (VsExpansion expansion in SnippetExpansionClient.PrimaryExpansions)
                        completions.Add(CreateExpansionCompletion(expansion));
            }
            var comparer = new CompletionComparer();
            // Distinct keeps the first of equal names, so a keyword wins over a snippet with the
            // same display text.
            return completions.Distinct(comparer).OrderBy(c => c.DisplayText, comparer).ToList();
        }

        /// <summary>
        /// Tells whether the token before the trigger point was read by the directive lexer.
        /// </summary>
        private static bool IsInDirective(T4Tagger tagger, SnapshotPoint triggerPoint)
        {
            // At position 0 there is no preceding character to look up.
            if (tagger == null || triggerPoint.Position == 0)
                return false;
            // Only the character just before the trigger point is checked, and the last tag over
            // it decides.
            var tag = tagger.GetTags(new NormalizedSnapshotSpanCollection(new SnapshotSpan(triggerPoint - 1, 1))).LastOrDefault();
            var token = tag != null ? tag.Tag.token as MergableToken : null;
            return token != null && token.Lexer is T4PragmaLexer;
        }
    }
}
