using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Tagging.Implementation {

    /// <summary>
    /// Represents a base implementation of a tag source.
    /// </summary>
    /// <typeparam name="T">The type of <see cref="ITag"/> to return from <see cref="GetTags"/>.</typeparam>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Tagger")] 
    public abstract partial class TaggerBase<T> : ITagger<T>, IKeyedObject, IOrderable where T : ITag {

        //.....REGIONS.....
        //Public Instance Properties
        //<editor-fold desc="Public Instance Properties">
        /// <summary>
        /// Gets a unique key for the object.
        /// </summary>
        /// <returns>
        /// A unique object identifier.
        /// </returns>
        public object Key {
            // The instance is its own key, so two taggers of the same type still get distinct
            // keys.
            get {
                return this;
            }
        }

        /// <summary>
        /// Gets an element from the current <see cref="IOrderable"/>.
        /// </summary>
        /// <param name="index">The zero-based index of the element.</param>
        /// <returns>
        /// An <see cref="ITagger"/> placed at the specified index within the current collection.
        /// </returns>
        public ITagger this[int index] {
            // A tagger has no child elements, so any index is out of range. This matches GetCount
            // returning zero.
            get {
                throw new IndexOutOfRangeException();
            }
        }
        //</editor-fold>

        //Public Instance Methods
        //<editor-fold desc="Public Instance Methods">
        /// <summary>
        /// Determines the number of elements contained within the <see cref="IOrderable"/>.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Int32"/> indicating the number of elements contained within the <see cref="IOrderable"/>.
        /// </returns>
        public int GetCount() {
            // Always zero, because a tagger is a leaf in the orderable structure.
            return 0;
        }

        /// <summary>
        /// Returns an object that can be used to enumerate the current collection.
        /// </summary>
        /// <returns>
        /// An <see cref="System.Collections.IEnumerator"/> instance that can be used to enumerate the current collection.
        /// </returns>
        public IEnumerator<ITagger> GetEnumerator() {
            return null;
        }

        /// <summary>
        /// Gets the tags in the snapshot that intersect the given range of text.
        /// </summary>
        /// <param name="snapshotSpans">A snapshot span collection.</param>
        /// <returns>
        /// A tag span collection that intersects the given snapshot span collection.
        /// </returns>
        public abstract ITagSpanCollection<T> GetTags(ITextSnapshotSpanCollection snapshotSpans);
        //</editor-fold>

        //.....NESTED.....
        #region TaggerFlagsHolder
        private partial class TaggerFlagsHolder {
        #region TaggerFlags

        /// <summary>
        /// True only when every bit of flag is set, so a combined flag needs all its bits. A zero
        /// flag always reports true.
        /// </summary>
        internal bool HasFlag(TaggerFlags flag) { return (this.flags & flag) == flag; }

        /// <summary>
        /// Setting ORs the bits in and clearing masks them out. Bits outside flag are never
        /// changed, and a combined flag sets or clears all its bits together.
        /// </summary>
        internal void SetFlag(TaggerFlags flag, bool value) { if (value) this.flags = this.flags | flag; else this.flags = this.flags & ~flag; }

        #endregion
        }
        #endregion
    }

}
