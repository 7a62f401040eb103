using System.Windows;

namespace QuaneniaSoftware.Windows
{
	/// <summary>
	/// Provides data for routed events associated with a type's item.
	/// </summary>
	public class ObjectItemRoutedEventArgs : ItemRoutedEventArgs<object> {
		/// <summary>
		/// Initializes a new instance of <see cref="ObjectItemRoutedEventArgs"/>.
		/// </summary>
		/// <param name="item">The item associated with the event.</param>
		public ObjectItemRoutedEventArgs(object item) : base(item) { }

		/// <summary>
		/// Initializes a new instance of <see cref="ObjectItemRoutedEventArgs"/>.
		/// </summary>
		/// <param name="item">The item associated with the event.</param>
		public ObjectItemRoutedEventArgs(object item, RoutedEvent routedEvent) : base(item, routedEvent) { }

		/// <summary>
		/// Initializes a new instance of <see cref="ObjectItemRoutedEventArgs"/>.
		/// </summary>
		/// <param name="item">The item associated with the event.</param>
		public ObjectItemRoutedEventArgs(object item, RoutedEvent routedEvent, object source) : base(item, routedEvent, source) { }
	}
}
