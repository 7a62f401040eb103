/*
 * Shows a list of error entries as error tags in the editor, and supplies error taggers for the
 * "dorbevoT4" content type. UpdateErrors swaps in a new list and raises TagsChanged for the whole
 * buffer. GetTags then maps each stored range onto the current snapshot. Both methods share the
 * list and lock on the list itself. The provider returns no tagger when the EnableIntelliSense
 * option is off, and otherwise one tagger cached in the buffer's property bag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Tagging;
using Microsoft.VisualStudio.Utilities;
using Microsoft.VisualStudio.Text.Classification;
using QuaneniaSoftware.Text;
using System.ComponentModel.Composition;
using Controls;

namespace T4Editor
{
    internal class ErrorTagger2 : ITagger<ErrorTag>, IDisposable
    {
        /// <summary>
        /// The buffer is kept so GetTags and UpdateErrors can read its current snapshot, and
        /// Dispose releases it.
        /// </summary>
        internal ErrorTagger2(ITextBuffer buffer) { _buffer = buffer; }

        #region Private Variables

        private ITextBuffer _buffer;
        private bool _disposed;
        /// <summary>
        /// UpdateErrors replaces this list wholesale and GetTags reads it, both under a lock on the
        /// list.
        /// </summary>
        private List<ErrorEntry> _tagInformation = new List<ErrorEntry>();

        #endregion
        #region tagger stuff

        public event EventHandler<SnapshotSpanEventArgs> TagsChanged;

        public IEnumerable<ITagSpan<ErrorTag>> GetTags(NormalizedSnapshotSpanCollection spans)
        {
            try
            {
                // An empty request or an empty buffer yields null rather than an empty sequence,
                // so callers of GetTags must accept null.
                if (spans.Count == 0 || _buffer.CurrentSnapshot.Length == 0)
                    return null;

                IEnumerable<ITagSpan<ErrorTag>> res;

                lock (_tagInformation)
                {
                    // Each stored range belongs to an Quanenia snapshot; only its start offset is
                    // mapped onto the current snapshot and the original length is reused, cut at
                    // the end of the snapshot, so an edit inside the range can stretch or shrink
                    // the underline.
                    res = _tagInformation.Select(q =>
                    {
                        SnapshotPoint start = new SnapshotPoint(_buffer.CurrentSnapshot, PositionMapper.TranslateOffset(q.TextSnapshotRange.Snapshot, q.TextSnapshotRange.StartOffset, _buffer.CurrentSnapshot));
                        // For example, a stored range of length 10 whose start maps to offset 95
                        // in a 100-character snapshot gives a span of length min(10, 100 - 95) =
                        // 5.
                        return new Microsoft.VisualStudio.Text.Tagging.TagSpan<ErrorTag>(
                            new SnapshotSpan(start, Math.Min(q.TextSnapshotRange.Length, start.Snapshot.Length - start.Position)),
                            new ErrorTag(q.ErrorType, q.QuickInfo));
                    }).ToList();
                }

                return res;
            }
            catch (Exception ex)
            {
                // A failure while mapping is logged with its message only, and GetTags then
                // returns null, so no tags are shown for that request.
                AppDataLocation.Log("tagger failing", ex.Message);
            }
            return null;
        }

        internal void UpdateErrors(IEnumerable<ErrorEntry> newTags)
        {
            lock (_tagInformation)
            {
                // Clearing and adding inside one lock means GetTags sees either the old list or
                // the new one, never a mix.
                _tagInformation.Clear();
                _tagInformation.AddRange(newTags);

            }

            // The whole current snapshot is reported as changed, because old and new entries can
            // lie anywhere in the buffer.
            if (TagsChanged != null)
                TagsChanged(this, new SnapshotSpanEventArgs(new SnapshotSpan(_buffer.CurrentSnapshot, 0, _buffer.CurrentSnapshot.Length)));
        }



        public void Dispose()
        {
            if (!_disposed)
            {
                if (null != _buffer)
                {
                    // Teardown happens only when the buffer carries no ITextDocument property;
                    // otherwise the call does nothing and a later Dispose can try again.
                    if (!((IPropertyOwner)_buffer).Properties.ContainsProperty(typeof(Microsoft.VisualStudio.Text.ITextDocument)))
                    {
                        GC.SuppressFinalize(this);
                        _disposed = true;
                        ((IPropertyOwner)_buffer).Properties.RemoveProperty(typeof(ErrorTagger2));
                        _buffer = null;
                    }
                }
            }
        }

        #endregion
    }

    [Export(typeof(ITaggerProvider))]
    [ContentType("dorbevoT4")]
    [TagType(typeof(ErrorTag))]
    internal class ErrorTaggerProvider3 : ITaggerProvider
    {
        public ITagger<T> CreateTagger<T>(ITextBuffer buffer) where T : ITag
        {

            var dte = dorbevo.T4Editor.VSPackage.EditorPackage.Dte;
            // Reads the EnableIntelliSense option through the DTE automation object; the cast
            // below expects a bool value.
            var Box = dte.get_Properties("dorbevo", "T4Editor2010").Item("EnableIntelliSense");
            if (!(bool)Box.Value)
                return null;

            // The singleton property makes repeated requests for the same buffer return the same
            // instance, and the as-cast yields null if T does not match.
            return ((IPropertyOwner)buffer).Properties.GetOrCreateSingletonProperty
                (() => new ErrorTagger3(buffer)) as ITagger<T>;
        }
    }


    /// <summary>
    /// One error to show: its range in the snapshot it was found in, the type given to the
    /// ErrorTag, and the QuickInfo text used as the tag's tooltip content.
    /// </summary>
    internal class ErrorEntry
    {

        public QuaneniaSoftware.Text.TextSnapshotRange TextSnapshotRange { get; set; }

        public string ErrorType { get; set; }


        public string QuickInfo { get; set; }


    }




}
