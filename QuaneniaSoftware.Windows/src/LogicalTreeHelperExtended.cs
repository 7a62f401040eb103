/*
 * Helpers over the WPF logical tree. Merge flattens a mix of collections, enumerators and single
 * objects into one enumerator over a snapshot list. GetRoot climbs logical parents from a node to
 * the top of its tree.
 */
using System.Collections;
using System.Windows;

namespace QuaneniaSoftware.Windows
{
    public static class LogicalTreeHelperExtended
    {
        /// <summary>
        /// Returns null rather than an empty enumerator when items is null, empty, or adds nothing;
        /// for example, Merge(new[] { a, b }, null, c) yields a, b, c.
        /// </summary>
        public static IEnumerator Merge(params object[] items)
        {
            if (items != null && items.Length != 0)
            {
                ArrayList arrayList = new ArrayList();
                for (int i = 0; i < items.Length; i++)
                {
                    object item = items[i];
                    if (item != null)
                    {
                        ICollection collection = item as ICollection;
                        if (collection != null)
                        {
                            // AddRange copies the elements now, so later changes to the collection
                            // are not seen through the returned enumerator.
                            arrayList.AddRange(collection);
                        }
                        else
                        {
                            IEnumerator enumerator = item as IEnumerator;
                            if (enumerator != null)
                            {
                                // Reset rewinds an enumerator that may already have been advanced,
                                // so all of its elements are read.
                                enumerator.Reset();
                                while (enumerator.MoveNext())
                                {
                                    arrayList.Add(enumerator.Current);
                                }
                            }
                            else
                            {
                                // Anything that is neither an ICollection nor an IEnumerator
                                // becomes one element; a string is added whole.
                                arrayList.Add(item);
                            }
                        }
                    }
                }
                if (arrayList.Count > 0)
                {
                    return arrayList.GetEnumerator();
                }
            }
            return null;
        }

        public static DependencyObject GetRoot(DependencyObject source)
        {
            DependencyObject parent;
            // A node with no logical parent is returned unchanged as its own root.
            while ((parent = LogicalTreeHelper.GetParent(source)) != null)
            {
                source = parent;
            }
            return source;
        }
    }
}
