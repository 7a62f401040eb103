namespace T4Editor
{   
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.VisualStudio.Text;
    using Microsoft.VisualStudio.Text.Tagging;
    
    /// <summary>
    /// Provides error tags.
    /// </summary>
    internal class ErrorTagger3 : ITagger<ErrorTag>, IDisposable
    {
        private ITextBuffer textBuffer;
        private EventHandler<SnapshotSpanEventArgs> tagsChangedEventHandler;
        private bool isDisposed;
        private List<ErrorSpan> tagList = new List<ErrorSpan>();  // The error tags (Accessed by both the UI thread and analysis thread)

        /// <summary>
        /// Creates an instance of this type.
        /// </summary>
        internal ErrorTagger3(ITextBuffer buffer)
        {
            this.textBuffer = buffer;
        }

        #region Events

        /// <summary>
        /// Occurs when tags have changed.
        /// </summary>
        event EventHandler<SnapshotSpanEventArgs> ITagger<ErrorTag>.TagsChanged
        {
            add
            {
                EventHandler<SnapshotSpanEventArgs> eventHandler = this.tagsChangedEventHandler;

                while (true)
                {
                    EventHandler<SnapshotSpanEventArgs> previousEventHandler = eventHandler;
                    // Lock-free subscribe: combine with the handler read earlier and publish only
                    // if the field still holds it; otherwise retry with the handler another thread
                    // stored meanwhile.
                    eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler<SnapshotSpanEventArgs>>(ref this.tagsChangedEventHandler, ((EventHandler<SnapshotSpanEventArgs>)System.Delegate.Combine(previousEventHandler, value)), previousEventHandler);
                    if ((object)eventHandler == (object)previousEventHandler)
                        return;
                }
            }
            remove
            {
                EventHandler<SnapshotSpanEventArgs> eventHandler = this.tagsChangedEventHandler;

                while (true)
                {
                    EventHandler<SnapshotSpanEventArgs> previousEventHandler = eventHandler;
                    // Same retry loop as add, so a concurrent subscribe or unsubscribe is never
                    // lost.
                    eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler<SnapshotSpanEventArgs>>(ref this.tagsChangedEventHandler, ((EventHandler<SnapshotSpanEventArgs>)System.Delegate.Remove(previousEventHandler, value)), previousEventHandler);
                    if ((object)eventHandler == (object)previousEventHandler)
                        return;
                }
            }
        }

        #endregion

        #region ITagger<ErrorTag> Members (incl. GetTags)

        /// <summary>
        /// Gets all tags.
        /// </summary>
        public IEnumerable<ITagSpan<ErrorTag>> GetTags(NormalizedSnapshotSpanCollection spans)
        {
            try
            {
                #region Sanity Check

                // Nothing to tag for an empty request or empty buffer; null is returned rather
                // than an empty sequence.
                if (spans.Count <= 0 || this.textBuffer.CurrentSnapshot.Length <= 0)
                    return null;

                #endregion

                IEnumerable<ITagSpan<ErrorTag>> tempResult;
                lock (this.tagList)
                {
                    // Tags are built while the lock is held, and ToList forces it, so the returned
                    // list never sees a later ReplaceErrors clearing the list mid-enumeration.
                    tempResult = tagList.Select(item => this.CreateTagSpan(item)).ToList();
                }

                return tempResult;
            }
            catch (Exception ex)
            {
                // Tagging failures are logged and yield null instead of propagating to the editor.
                global::Controls.AppDataLocation.Log(global::Support.StringResolver.ResolveString(22193), ex.Message);
            }

            return null;
        }
        
        #endregion

        #region ReplaceErrors

        /// <summary>
        /// Replaces the tags and raises an event when the tags have changed.
        /// </summary>
        internal void ReplaceErrors(IEnumerable<ErrorSpan> tags)
        {
            lock (this.tagList)
            {
                // Clear and refill under one lock so GetTags sees either the old list or the new
                // one, never a partial list.
                tagList.Clear();
                tagList.AddRange(tags);
            }

            // The whole current snapshot is reported as changed, since the new errors may sit
            // anywhere.
            if (this.tagsChangedEventHandler != null)
                this.tagsChangedEventHandler(this, new SnapshotSpanEventArgs(new SnapshotSpan(this.textBuffer.CurrentSnapshot, 0, this.textBuffer.CurrentSnapshot.Length)));
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Called when this object is disposed.
        /// </summary>
        public void Dispose()
        {
            if (!this.isDisposed)
            {
                // Disposal runs only when the buffer has no ITextDocument property; otherwise the
                // tagger stays registered and usable.
                if (this.textBuffer != null && !this.textBuffer.Properties.ContainsProperty(typeof(ITextDocument)))
                {
                    GC.SuppressFinalize(this);
                    this.isDisposed = true;

                    // Remove ourself as a property
                    this.textBuffer.Properties.RemoveProperty(typeof(ErrorTagger3));
                    this.textBuffer = null;
                }
            }
        }

        #endregion

        /// <summary>
        /// Creates a <see cref="TagSpan{ErrorTag}" /> for the specified <see cref="ErrorSpan" />.
        /// </summary>
        /// <param name="error">The <see cref="ErrorSpan" /> to create tag span for.</param>
        /// <returns>Returns the created <see cref="TagSpan{ErrorTag}" />.</returns>
        private TagSpan<ErrorTag> CreateTagSpan(ErrorSpan error)
        {
            var textSnapshotRange = error.TextSnapshotRange;
            var currentSnapshot = textBuffer.CurrentSnapshot;
            // Each error holds its start from the snapshot it was parsed against; the start is
            // mapped forward to the current snapshot so underlines follow edits made since then.
            var snapshotPoint = new SnapshotPoint(currentSnapshot, global::PositionMapper.TranslateOffset(textSnapshotRange.Snapshot, textSnapshotRange.StartOffset, this.textBuffer.CurrentSnapshot));
            // Only the start is mapped; the length is the original range length, cut at the end of
            // the snapshot, so an edit inside the error does not resize the underline.
            var snapshotSpan = new SnapshotSpan(snapshotPoint, Math.Min(error.TextSnapshotRange.Length, currentSnapshot.Length - snapshotPoint.Position));
            var errorTag = new ErrorTag(error.ErrorType, error.QuickInfo);
            return new TagSpan<ErrorTag>(snapshotSpan, errorTag);
        }
    }
}
