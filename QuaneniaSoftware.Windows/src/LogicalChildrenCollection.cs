/*
 * Keeps every item held by the collection registered as a logical child of an owner, and
 * optionally as a visual child too. The overrides of insert, replace, remove and clear wrap the
 * base collection's own steps with calls to the owner's AddLogicalChild and RemoveLogicalChild.
 * When visual mode is on, items that are Visual also go through AddVisualChild and
 * RemoveVisualChild. Items are detached before the base removes them and attached after the base
 * inserts them.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Media;

namespace QuaneniaSoftware.Windows
{
    public class LogicalChildrenCollection<T> : DeferrableObservableCollection<T>
    {
        private ILogicalParent logicalParent;
        /// <summary>
        /// Null unless areVisualChildren was true and the owner implements IVisualParent; while
        /// null, only logical registration happens.
        /// </summary>
        private IVisualParent visualParent;
        public LogicalChildrenCollection(ILogicalParent parent) : this(parent, false)
        {
        }

        public LogicalChildrenCollection(ILogicalParent parent, bool areVisualChildren)
        {
            this.logicalParent = parent;
            if (areVisualChildren)
            {
                // The "as" cast yields null for an owner that is not an IVisualParent, so visual
                // mode quietly falls back to logical-only.
                this.visualParent = parent as IVisualParent;
            }
        }

        protected override void ClearItems()
        {
            if (this.logicalParent != null)
            {
                // Every current item is detached before base.ClearItems runs, because after that
                // the enumeration would find nothing left to detach.
                using (IEnumerator<T> enumerator = this.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        T item = enumerator.Current;
                        if (this.visualParent != null)
                        {
                            // Items that are not Visual, such as plain strings, get only logical
                            // registration.
                            Visual visual = item as Visual;
                            if (visual != null)
                            {
                                this.visualParent.RemoveVisualChild(visual);
                            }
                        }
                        this.logicalParent.RemoveLogicalChild(item);
                    }
                }
            }
            base.ClearItems();
        }

        protected override void InsertItem(int index, T item)
        {
            // The item is attached only after the base has placed it in the list.
            base.InsertItem(index, item);
            if (this.logicalParent != null)
            {
                this.logicalParent.AddLogicalChild(item);
                if (this.visualParent != null)
                {
                    Visual visual = item as Visual;
                    if (visual != null)
                    {
                        this.visualParent.AddVisualChild(visual);
                    }
                }
            }
        }

        protected override void RemoveItem(int index)
        {
            if (this.logicalParent != null)
            {
                // The item is read before base.RemoveItem runs, because afterwards this index
                // refers to the following item.
                T item = base[index];
                if (this.visualParent != null)
                {
                    Visual visual = item as Visual;
                    if (visual != null)
                    {
                        this.visualParent.RemoveVisualChild(visual);
                    }
                }
                this.logicalParent.RemoveLogicalChild(item);
            }
            base.RemoveItem(index);
        }

        public ILogicalParent Parent
        {
            get { return this.logicalParent; }
        }

        protected override void SetItem(int index, T item)
        {
            if (this.logicalParent != null)
            {
                T oldItem = base[index];
                // Assigning the same instance to its own slot skips the detach and reattach and
                // falls through to the plain base.SetItem.
                if (!object.ReferenceEquals(oldItem, item))
                {
                    if (this.visualParent != null)
                    {
                        Visual oldVisual = oldItem as Visual;
                        if (oldVisual != null)
                        {
                            this.visualParent.RemoveVisualChild(oldVisual);
                        }
                    }
                    // The order mirrors RemoveItem followed by InsertItem: old visual out, old
                    // logical out, slot replaced, new logical in, new visual in.
                    this.logicalParent.RemoveLogicalChild(oldItem);
                    base.SetItem(index, item);
                    this.logicalParent.AddLogicalChild(item);
                    if (this.visualParent != null)
                    {
                        Visual newVisual = item as Visual;
                        if (newVisual != null)
                        {
                            this.visualParent.AddVisualChild(newVisual);
                        }
                        return;
                    }
                    return;
                }
            }
            base.SetItem(index, item);
        }
    }
}
