/*
 * Marks the other places in a T4 buffer where the word under the caret appears.
 * MarkerTaggerProvider hands the editor one WordHighlighter per view, and only when the marker
 * setting is enabled. WordHighlighter listens to caret moves and waits through a one-second quiet
 * period. It then queues the word update on the thread pool, which sets the spans that GetTags
 * reports as T4MarkerTag tags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Threading;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Operations;
using Microsoft.VisualStudio.Text.Tagging;
using Microsoft.VisualStudio.Utilities;
using System.Timers;
using dorbevo.T4Editor;
using dorbevo.T4Editor.VSPackage;
using Controls;

namespace T4Editor {
    /// <summary>
    /// This class implements the mechanism to mark other locations of the same name the caret is currently at.
    /// </summary>
    [Export(typeof(IViewTaggerProvider))]
    [TagType(typeof(T4MarkerTag))]
    [ContentType("dorbevoT4")]
    internal sealed class MarkerTaggerProvider : IViewTaggerProvider
    {
        [Import]
        public ITextSearchService TextSearchService { get; set; }

        [Import]
        public ITextStructureNavigatorSelectorService TextStructureNavigatorSelector { get; set; }

        public ITagger<T> CreateTagger<T>(ITextView view, ITextBuffer buffer) where T : ITag
        {
            // Null is returned when the buffer is not the view's own buffer or is not T4 content,
            // so the editor attaches no marker tags there.
            if (view == null || buffer == null || view.TextBuffer != buffer || buffer.ContentType.TypeName != Constants.T4ContentTypeName) {
                return null;
            }

            // When the EnableMarker setting is false, no tagger is created.
            if (!(bool)EditorPackage.Dte.get_Properties("T4Editor2010/Search", "Search").Item("EnableMarker").Value) {
                return null;
            }

            ITextStructureNavigator tsn = TextStructureNavigatorSelector.GetTextStructureNavigator(buffer);

            // The highlighter is stored in the view's properties under typeof(WordHighlighter), so
            // repeated calls for the same view share one instance; Dispose removes that entry so a
            // later call builds a fresh one.
            return view.Properties.GetOrCreateSingletonProperty<ITagger<T>>(typeof (WordHighlighter), () => new WordHighlighter(view, TextSearchService, tsn) as ITagger<T>);
        }
    }

    internal class T4MarkerTag : TextMarkerTag
    {
        /// <summary>
        /// The name passed to the base selects the marker format definition registered under that
        /// name, which decides how marked words look.
        /// </summary>
        public T4MarkerTag() : base("MarkerFormatDefinition/DorbevoFormatDefinition_11") {}
    }

    internal partial class WordHighlighter : IDisposable, ITagger<T4MarkerTag>
    {
        /// <summary>
        /// This timer delays the update: each caret move restarts it, and its Elapsed handler runs
        /// only after the caret has rested.
        /// </summary>
        private System.Timers.Timer updateTimer;
        private object updateLock = new object();
        private ITextView View { get; set; }

        /// <summary>
        /// Holds the last caret position and the snapshot version number at that moment; each caret
        /// move overwrites both.
        /// </summary>
        internal class CaretState {
            public CaretPosition caretPosition;
            public int version;
        }

        private CaretState caretState = new CaretState();

        private bool _disposed;

        public WordHighlighter(ITextView view, ITextSearchService textSearchService, ITextStructureNavigator textStructureNavigator)
        {
            View = view;
            updateTimer = new System.Timers.Timer(1000);
            // With AutoReset false the timer fires once per Start rather than repeating every
            // second.
            updateTimer.AutoReset = false;
            updateTimer.Elapsed += new ElapsedEventHandler(updateTimer_Elapsed);

            TextSearchService = textSearchService;
            TextStructureNavigator = textStructureNavigator;
            WordSpans = new NormalizedSnapshotSpanCollection();
            CurrentWord = null;
            View.Caret.PositionChanged += CaretPositionChanged;
        }

        public void Dispose()
        {
          // The _disposed flag turns repeated Dispose calls into no-ops.
          if (!_disposed)
          {
                _disposed = true;
                GC.SuppressFinalize(this);
                updateTimer.Stop();

                if (View != null)
                {
                    if (View.Caret != null)
                        View.Caret.PositionChanged -= CaretPositionChanged;

                    bool result = View.Properties.RemoveProperty(typeof(WordHighlighter));
                }
          }
        }

        void CaretPositionChanged(object sender, CaretPositionChangedEventArgs e)
        {
            caretState.caretPosition = e.NewPosition;
            caretState.version = e.TextView.TextSnapshot.Version.VersionNumber;

            // Stop then Start restarts the one-second countdown. For example, caret moves at 0,
            // 300 and 700 ms give a single elapse at about 1700 ms.
            updateTimer.Stop();
            updateTimer.Start();
        }

        private void OnCaretPositionChanged(CaretPosition position)
        {
           try
           { 
            // The caret is mapped into the view's own buffer; when it cannot be mapped there, the
            // method does nothing.
            SnapshotPoint? caretPoint = position.Point.GetPoint(View.TextBuffer, position.Affinity);

            if (!caretPoint.HasValue)
                return;

            // Both bounds are inclusive, so a caret just past the word's last character still
            // counts as inside it, and the search is skipped.
            if (CurrentWord.HasValue 
                && CurrentWord.Value.Snapshot == View.TextSnapshot 
                && caretPoint.Value >= CurrentWord.Value.Start 
                && caretPoint.Value <= CurrentWord.Value.End) {
                return;
            }

            // RequestedPoint is set before the work item is queued, so UpdateWordAdornments sees
            // the new point.
            RequestedPoint = caretPoint.Value;
            
            // Any exception is logged instead of rethrown, so a failed update leaves the current
            // marks in place.
            ThreadPool.QueueUserWorkItem(UpdateWordAdornments);
           } catch (Exception ex) {
                 AppDataLocation.Log("FindTagger.OnCaretPositionChanged(CaretPosition) failed: {0}", ex.Message);
           }
        }

        #region ITagger<T4MarkerTag> Members
        public IEnumerable<ITagSpan<T4MarkerTag>> GetTags(NormalizedSnapshotSpanCollection spans)
        {
            // The requested spans are ignored except for their snapshot: every span in WordSpans
            // is translated to the first requested span's snapshot and returned.
            foreach (SnapshotSpan span in WordSpans) {
                yield return new TagSpan<T4MarkerTag>(
                    span.TranslateTo(spans[0].Snapshot, SpanTrackingMode.EdgeExclusive),
                    new T4MarkerTag());
            }
        }

        public event EventHandler<SnapshotSpanEventArgs> TagsChanged;
        #endregion
    }
}
