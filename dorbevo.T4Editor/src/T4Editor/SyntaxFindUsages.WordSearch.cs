using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Operations;

namespace T4Editor
{
    /// <summary>
    /// Names shared by the editor exports.
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// The content type of text templates.
        /// </summary>
        internal const string T4ContentTypeName = "dorbevoT4";
    }

    internal partial class WordHighlighter
    {
        private ITextSearchService TextSearchService { get; set; }
        private ITextStructureNavigator TextStructureNavigator { get; set; }
        private NormalizedSnapshotSpanCollection WordSpans { get; set; }
        private SnapshotSpan? CurrentWord { get; set; }
        private SnapshotPoint RequestedPoint { get; set; }

        /// <summary>
        /// The caret rested: its position is handled unless the text changed since it moved.
        /// </summary>
        private void updateTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (!_disposed && caretState.caretPosition.BufferPosition.Snapshot != null && caretState.version == View.TextSnapshot.Version.VersionNumber)
                OnCaretPositionChanged(caretState.caretPosition);
        }

        /// <summary>
        /// Finds every occurrence of the word at the requested point (whole word, matching case)
        /// and shows them, unless a newer point was requested meanwhile.
        /// </summary>
        private void UpdateWordAdornments(object threadContext)
        {
            SnapshotPoint currentRequest = RequestedPoint;
            TextExtent word = TextStructureNavigator.GetExtentOfWord(currentRequest);
            if (!IsWord(currentRequest, word))
            {
                // At the end of a word the caret touches the word before it.
                if (word.Span.Start != currentRequest || currentRequest == currentRequest.GetContainingLine().Start || char.IsWhiteSpace((currentRequest - 1).GetChar()))
                {
                    Update(currentRequest, new NormalizedSnapshotSpanCollection(), null);
                    return;
                }
                word = TextStructureNavigator.GetExtentOfWord(currentRequest - 1);
                if (!IsWord(currentRequest, word))
                {
                    Update(currentRequest, new NormalizedSnapshotSpanCollection(), null);
                    return;
                }
            }

            SnapshotSpan currentWord = word.Span;
            if (CurrentWord.HasValue && currentWord == CurrentWord.Value)
                return;
            var findData = new FindData(currentWord.GetText(), currentWord.Snapshot) { FindOptions = FindOptions.WholeWord | FindOptions.MatchCase };
            var wordSpans = new List<SnapshotSpan>(TextSearchService.FindAll(findData));
            Update(currentRequest, new NormalizedSnapshotSpanCollection(wordSpans), currentWord);
        }

        private static bool IsWord(SnapshotPoint point, TextExtent word)
        {
            return word.IsSignificant && point.Snapshot.GetText(word.Span).Any(char.IsLetter);
        }

        private void Update(SnapshotPoint currentRequest, NormalizedSnapshotSpanCollection wordSpans, SnapshotSpan? currentWord)
        {
            lock (updateLock)
            {
                if (currentRequest != RequestedPoint)
                    return;
                WordSpans = wordSpans;
                CurrentWord = currentWord;
                var handler = TagsChanged;
                if (handler != null)
                    handler(this, new SnapshotSpanEventArgs(new SnapshotSpan(View.TextBuffer.CurrentSnapshot, 0, View.TextBuffer.CurrentSnapshot.Length)));
            }
        }
    }
}
