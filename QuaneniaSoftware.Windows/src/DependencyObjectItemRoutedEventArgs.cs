using System.Windows;

namespace QuaneniaSoftware.Windows
{
	/// <summary>
	/// Provides data for routed events associated with a type's item.
	/// </summary>
	public class DependencyObjectItemRoutedEventArgs : ItemRoutedEventArgs<DependencyObject> {
		/// <summary>
		/// Initializes a new instance of <see cref="DependencyObjectItemRoutedEventArgs"/>.
		/// </summary>
		/// <param name="item">The item associated with the event.</param>
		public DependencyObjectItemRoutedEventArgs(DependencyObject item) : base(item) { }

		/// <summary>
		/// Initializes a new instance of <see cref="DependencyObjectItemRoutedEventArgs"/>.
		/// </summary>
		/// <param name="item">The item associated with the event.</param>
		public DependencyObjectItemRoutedEventArgs(DependencyObject item, RoutedEvent routedEvent) : base(item, routedEvent) { }

		/// <summary>
		/// Initializes a new instance of <see cref="DependencyObjectItemRoutedEventArgs"/>.
		/// </summary>
		/// <param name="item">The item associated with the event.</param>
		public DependencyObjectItemRoutedEventArgs(DependencyObject item, RoutedEvent routedEvent, object source) : base(item, routedEvent, source) { }
	}
}
