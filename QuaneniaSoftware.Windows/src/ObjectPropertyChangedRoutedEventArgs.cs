using System.Windows;

namespace QuaneniaSoftware.Windows
{
	/// <summary>
	/// Provides data for routed events associated with a type property that has changed.
	/// </summary>
	public class ObjectPropertyChangedRoutedEventArgs : PropertyChangedRoutedEventArgs<System.Object> {
		/// <summary>
		/// Initializes a new instance of <see cref="ObjectPropertyChangedRoutedEventArgs"/>.
		/// </summary>
		/// <param name="oldValue">The value of the item before the change.</param>
		/// <param name="newValue">The value of the item after the change.</param>
		public ObjectPropertyChangedRoutedEventArgs(object oldValue, object newValue) : base(oldValue, newValue) { }

		/// <summary>
		/// Initializes a new instance of <see cref="ObjectPropertyChangedRoutedEventArgs"/>.
		/// </summary>
		/// <param name="routedEvent">A <see cref="RoutedEvent"/> that identifies the routed event for these event data.</param>
		/// <param name="oldValue">The value of the item before the change.</param>
		/// <param name="newValue">The value of the item after the change.</param>
		public ObjectPropertyChangedRoutedEventArgs(RoutedEvent routedEvent, object oldValue, object newValue) : base(routedEvent, oldValue, newValue) { }

		/// <summary>
		/// Initializes a new instance of <see cref="ObjectPropertyChangedRoutedEventArgs"/>.
		/// </summary>
		/// <param name="routedEvent">A <see cref="RoutedEvent"/> that identifies the routed event for these event data.</param>
		/// <param name="oldValue">The value of the item before the change.</param>
		/// <param name="newValue">The value of the item after the change.</param>
		/// <param name="source">The source of the event.</param>
		public ObjectPropertyChangedRoutedEventArgs(RoutedEvent routedEvent, object oldValue, object newValue, object source) : base(routedEvent, oldValue, newValue, source) { }
	}
}
