/*
 * Keeps the error items of one text buffer and turns them into error tags on request. UpdateErrors
 * replaces the whole list under a lock and then raises TagsChanged over the full current snapshot,
 * so the editor asks again through GetTags. GetTags maps each stored range onto the buffer's
 * current snapshot and returns a new list built under the lock, so callers never enumerate the
 * shared list. The tagger is stored as a property of its buffer, and Dispose removes that
 * property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Tagging;
using Microsoft.VisualStudio.Utilities;
using Support;
using Controls;


namespace T4Editor
{
    internal class ErrorTagger : ITagger<ErrorTag>, IDisposable
    {
        internal ErrorTagger(ITextBuffer buffer)
        {
            this.buffer = buffer;
        }
        public IEnumerable<ITagSpan<ErrorTag>> GetTags(NormalizedSnapshotSpanCollection spans)
        {
            try
            {
                // Gives null, not an empty sequence, when no spans are asked for or the buffer is
                // empty; an exception is logged and also ends in null.
                if (0 != spans.Count && 0 != this.buffer.CurrentSnapshot.Length)
                {
                    lock (this.sourceEntries)
                    {
                        // Each stored range is mapped from the snapshot it was taken on to the
                        // current one; only the start offset is mapped, so the length stays as it
                        // was recorded, cut at the end of the snapshot.
                        return this.sourceEntries.Select(entry =>
                        {
                            SnapshotPoint start = new SnapshotPoint(this.buffer.CurrentSnapshot, PositionMapper.TranslateOffset(entry.TextSnapshotRange.Snapshot, entry.TextSnapshotRange.StartOffset, this.buffer.CurrentSnapshot));
                            // For example, a range of length 10 whose start maps to 95 in a
                            // 100-character snapshot yields a span of length 5.
                            return new TagSpan<ErrorTag>(new SnapshotSpan(start, Math.Min(entry.TextSnapshotRange.Length, start.Snapshot.Length - start.Position)),
                                    new ErrorTag(entry.ErrorType, entry.QuickInfo));
                        }).ToList();
                    }
                }
            }
            catch (System.Exception ex)
            {
                AppDataLocation.Log(StringResolver.ResolveString(22025), new object[] { ex.Message });
            }
            return null;
        }
        /// <summary>
        /// Handlers are added and removed without a lock: each try builds a new delegate from the
        /// value last read, stores it only if the field still holds that value, and retries
        /// otherwise.
        /// </summary>
        event EventHandler<SnapshotSpanEventArgs> ITagger<ErrorTag>.TagsChanged { add { EventHandler<SnapshotSpanEventArgs> snapshot = this.tagsChanged; EventHandler<SnapshotSpanEventArgs> original, modified; do { original = snapshot; modified = (EventHandler<SnapshotSpanEventArgs>)Delegate.Combine(original, value); snapshot = System.Threading.Interlocked.CompareExchange(ref this.tagsChanged, modified, original); } while (snapshot != original); } remove { EventHandler<SnapshotSpanEventArgs> snapshot = this.tagsChanged; EventHandler<SnapshotSpanEventArgs> original, modified; do { original = snapshot; modified = (EventHandler<SnapshotSpanEventArgs>)Delegate.Remove(original, value); snapshot = System.Threading.Interlocked.CompareExchange(ref this.tagsChanged, modified, original); } while (snapshot != original); } }
        internal void UpdateErrors(IEnumerable<ErrorItem> entries)
        {
            lock (this.sourceEntries)
            {
                // Clear and AddRange run under the same lock that GetTags takes, so a reader sees
                // the old list or the new one, never a half-filled one.
                this.sourceEntries.Clear();
                this.sourceEntries.AddRange(entries);
            }
            // The event is raised after the lock is released, over the whole current snapshot,
            // because any earlier error may have moved or gone.
            if (null != this.tagsChanged)
                this.tagsChanged(this, new SnapshotSpanEventArgs(new SnapshotSpan(this.buffer.CurrentSnapshot, 0, this.buffer.CurrentSnapshot.Length)));
        }
        public void Dispose()
        {
            // Disposal only happens while the buffer has no ITextDocument property; otherwise the
            // call does nothing. After it succeeds, later calls also do nothing.
            if (!disposedValue)
                if (null != this.buffer)
                    if (!((IPropertyOwner)this.buffer).Properties.ContainsProperty(typeof(ITextDocument)))
                    {
                        disposedValue = true;
                        ((IPropertyOwner)this.buffer).Properties.RemoveProperty(typeof(ErrorTagger));
                        this.buffer = null;
                        GC.SuppressFinalize(this);
                    }
        }
        /// <summary>
        /// Shared between UpdateErrors and GetTags and guarded by locking on the list itself.
        /// </summary>
        private List<ErrorItem> sourceEntries = new List<ErrorItem>();
        private ITextBuffer buffer;
        private EventHandler<SnapshotSpanEventArgs> tagsChanged;
        private bool disposedValue = false;
    }

}
