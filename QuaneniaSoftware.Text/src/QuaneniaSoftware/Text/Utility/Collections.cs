using System;
using System.Collections;
using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Utility {

	public interface IKeyedObject {
		string Key { get; }
	}

	public interface IServiceLocator {
		T GetService<T>();
	}

	public enum OrderPlacement { Before, After }

	/// <summary>
	/// Represents a placement of an item before or after the item with a key.
	/// </summary>
	public class Ordering {
		public Ordering(string key, OrderPlacement placement) {
			this.Key = key;
			this.Placement = placement;
		}
		public string Key { get; private set; }
		public OrderPlacement Placement { get; private set; }
	}

	public interface IOrderable {
		IEnumerable<Ordering> Orderings { get; }
	}

	/// <summary>
	/// Wraps an item being sorted with the data the orderable sort keeps for it.
	/// </summary>
	public class OrderedItem<T> {
		public OrderedItem(T item, int initialIndex) {
			this.Item = item;
			this.InitialIndex = initialIndex;
		}
		public T Item { get; private set; }
		public int InitialIndex { get; private set; }
		public int AfterCount { get; set; }
	}

	public static partial class OrderableHelper {
		private partial class DelegateComparer<T> {
			private Comparison<T> primaryComparison;
			private Comparison<T> fallbackComparison;
			public DelegateComparer(Comparison<T> primaryComparison, Comparison<T> fallbackComparison) {
				this.primaryComparison = primaryComparison;
				this.fallbackComparison = fallbackComparison;
			}
		}

		private partial class OrderedItemComparer<T> {
			private Comparison<T> primaryComparison;
			private Comparison<T> fallbackComparison;
			public OrderedItemComparer(Comparison<T> primaryComparison, Comparison<T> fallbackComparison) {
				this.primaryComparison = primaryComparison;
				this.fallbackComparison = fallbackComparison;
			}
		}
	}

	public class CollectionChangeEventArgs<T> : EventArgs {
		public CollectionChangeEventArgs(int index, T item) {
			this.Index = index;
			this.Item = item;
		}
		public int Index { get; private set; }
		public T Item { get; private set; }
	}

	public interface IObservableCollection<T> : IList<T> {
		event EventHandler<CollectionChangeEventArgs<T>> ItemAdded;
		event EventHandler<CollectionChangeEventArgs<T>> ItemRemoved;
	}

	public interface IKeyedObservableCollection<T> : IObservableCollection<T> {
		T this[string key] { get; }
		bool Contains(string key);
		int IndexOf(string key);
		bool Remove(string key);
	}

	/// <summary>
	/// Represents a list that raises events as items are added and removed.
	/// </summary>
	public class SimpleObservableCollection<T> : IObservableCollection<T>, ICollection {
		private List<T> items = new List<T>();
		private object syncRoot = new object();

		public event EventHandler<CollectionChangeEventArgs<T>> ItemAdded;
		public event EventHandler<CollectionChangeEventArgs<T>> ItemRemoved;

		public SimpleObservableCollection() { }
		public SimpleObservableCollection(IEnumerable<T> items) {
			this.items.AddRange(items);
		}

		public bool IsReadOnlyCore { get; set; }
		public virtual bool IsReadOnly { get { return this.IsReadOnlyCore; } }
		public int Count { get { return items.Count; } }

		public T this[int index] {
			get { return items[index]; }
			// Setting an item removes it and then inserts the new one. This raises ItemRemoved and
			// then ItemAdded, and it runs through any overrides of both.
			set {
				this.RemoveAt(index);
				this.Insert(index, value);
			}
		}

		protected virtual void OnItemAdding(int index, T item) { }
		protected virtual void OnItemAdded(int index, T item) {
			if (this.ItemAdded != null)
				this.ItemAdded(this, new CollectionChangeEventArgs<T>(index, item));
		}
		protected virtual void OnItemRemoved(int index, T item) {
			if (this.ItemRemoved != null)
				this.ItemRemoved(this, new CollectionChangeEventArgs<T>(index, item));
		}

		private void CheckReadOnly() {
			if (this.IsReadOnly)
				throw new NotSupportedException();
		}

		/// <summary>
		/// Add goes through Insert, so read-only checks, overrides and events all apply.
		/// </summary>
		public void Add(T item) { this.Insert(items.Count, item); }

		public void AddRange(IEnumerable<T> collection) {
			foreach (T item in collection)
				this.Add(item);
		}

		public virtual void Insert(int index, T item) {
			this.CheckReadOnly();
			// OnItemAdding runs before the list changes, so an override can throw to reject an
			// item and leave the list untouched.
			this.OnItemAdding(index, item);
			lock (syncRoot)
				items.Insert(index, item);
			// Events are raised after the lock is released, so handlers run without holding
			// syncRoot.
			this.OnItemAdded(index, item);
		}

		public virtual void RemoveAt(int index) {
			this.CheckReadOnly();
			// The item is read before it is removed so that the event can report it.
			T item = items[index];
			lock (syncRoot)
				items.RemoveAt(index);
			this.OnItemRemoved(index, item);
		}

		public bool Remove(T item) {
			int index = items.IndexOf(item);
			if (index < 0)
				return false;
			this.RemoveAt(index);
			return true;
		}

		public virtual void Clear() {
			this.CheckReadOnly();
			// Items are removed one at a time from the end, so each one raises ItemRemoved with
			// its own index and the remaining indexes do not shift.
			while (items.Count > 0)
				this.RemoveAt(items.Count - 1);
		}

		public bool Contains(T item) { return items.Contains(item); }
		public int IndexOf(T item) { return items.IndexOf(item); }
		public void CopyTo(T[] array, int arrayIndex) { items.CopyTo(array, arrayIndex); }
		public T[] ToArray() { lock (syncRoot) return items.ToArray(); }
		/// <summary>
		/// Enumeration walks a copy, so the collection can change while it is being enumerated.
		/// </summary>
		public IEnumerator<T> GetEnumerator() { return ((IEnumerable<T>)this.ToArray()).GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

		void ICollection.CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
		bool ICollection.IsSynchronized { get { return true; } }
		object ICollection.SyncRoot { get { return syncRoot; } }
	}

	/// <summary>
	/// Represents an observable list whose changes are made under a lock.
	/// </summary>
	public class SimpleSynchronizedCollection<T> : SimpleObservableCollection<T> {
		public SimpleSynchronizedCollection() { }
		public SimpleSynchronizedCollection(IEnumerable<T> items) : base(items) { }
	}

	/// <summary>
	/// Represents a synchronized list whose items can also be found by key.
	/// </summary>
	public class KeyedSynchronizedCollection<T> : SimpleSynchronizedCollection<T>, IKeyedObservableCollection<T> where T : IKeyedObject {
		public T this[string key] {
			get {
				int index = this.IndexOf(key);
				// A key that is not found gives default(T), which is null for reference types.
				return index >= 0 ? this[index] : default(T);
			}
		}
		public bool Contains(string key) { return this.IndexOf(key) >= 0; }
		public int IndexOf(string key) {
			for (int index = 0; index < this.Count; index++)
				if (this[index] != null && this[index].Key == key)
					return index;
			return -1;
		}
		public bool Remove(string key) {
			int index = this.IndexOf(key);
			if (index < 0)
				return false;
			this.RemoveAt(index);
			return true;
		}
	}

	/// <summary>
	/// Represents a dictionary of properties, such as the per-document singletons.
	/// </summary>
	public partial class PropertyDictionary : Dictionary<object, object> {
		public delegate T Creator<T>();

		public T GetOrCreateSingleton<T>(object key, Creator<T> creator) {
			// The creator runs while the lock is held, so threads that use this method never
			// create two values for one key.
			lock (this) {
				object value;
				// A stored value that is not a T, including a stored null, is replaced by a new
				// one.
				if (!this.TryGetValue(key, out value) || !(value is T)) {
					value = creator();
					this[key] = value;
				}
				return (T)value;
			}
		}
	}

	/// <summary>
	/// Provides helpers for indentation text.
	/// </summary>
	public static class StringHelper {
		/// <summary>
		/// For a string that starts with a space or tab, tabSize must be above zero, because it is
		/// used as a divisor.
		/// </summary>
		public static int GetIndentAmount(string text, int tabSize) {
			int amount = 0;
			foreach (char c in text ?? string.Empty) {
				if (c == '\t')
					amount += tabSize - (amount % tabSize);
				else if (c == ' ')
					amount++;
				else
					break;
			}
			return amount;
		}

		public static string GetIndentText(bool autoConvertTabsToSpaces, int tabSize, int indentAmount) {
			// A tab size of zero or less falls back to spaces, which also avoids dividing by it.
			if (autoConvertTabsToSpaces || tabSize <= 0)
				return new string(' ', Math.Max(0, indentAmount));
			// For example, with a tab size of 4, an amount of 10 gives two tabs and two spaces.
			return new string('\t', indentAmount / tabSize) + new string(' ', indentAmount % tabSize);
		}
	}
}
