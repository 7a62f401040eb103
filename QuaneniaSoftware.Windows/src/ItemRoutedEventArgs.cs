using System.Windows;

namespace QuaneniaSoftware.Windows
{
	/// <summary>
	/// Provides data for routed events associated with a type's item.
	/// </summary>
	public class ItemRoutedEventArgs<T> : RoutedEventArgs {
		private T item;

		/// <summary>
		/// Initializes a new instance of <see cref="ItemRoutedEventArgs{T}"/>.
		/// </summary>
		/// <param name="item">The item associated with the event.</param>
		public ItemRoutedEventArgs(T item) : this(item, null, null) { }

		/// <summary>
		/// Initializes a new instance of <see cref="ItemRoutedEventArgs{T}"/>.
		/// </summary>
		/// <param name="item">The item associated with the event.</param>
		public ItemRoutedEventArgs(T item, RoutedEvent routedEvent) : this(item, routedEvent, null) { }

		/// <summary>
		/// Initializes a new instance of <see cref="ItemRoutedEventArgs{T}"/>.
		/// </summary>
		/// <param name="item">The item associated with the event.</param>
		public ItemRoutedEventArgs(T item, RoutedEvent routedEvent, object source) : base(routedEvent, source) {
			// All constructors funnel here, so the shorter ones pass null for the routed event and
			// the source.
			this.item = item;
		}

		/// <summary>
		/// Gets or sets the item associated with the event.
		/// </summary>
		public T Item {
			get { return this.item; }
			// The setter lets a handler replace the item, and later handlers on the same route see
			// that change because they share these event data.
			set { this.item = value; }
		}
	}
}
