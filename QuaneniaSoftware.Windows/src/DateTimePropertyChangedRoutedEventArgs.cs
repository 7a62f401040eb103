using System;
using System.Windows;

namespace QuaneniaSoftware.Windows
{
	/// <summary>
	/// Provides data for routed events associated with a type property that has changed.
	/// </summary>
	public class DateTimePropertyChangedRoutedEventArgs : PropertyChangedRoutedEventArgs<System.DateTime> {
		/// <summary>
		/// Initializes a new instance of <see cref="DateTimePropertyChangedRoutedEventArgs"/>.
		/// </summary>
		/// <param name="oldValue">The value of the item before the change.</param>
		/// <param name="newValue">The value of the item after the change.</param>
		public DateTimePropertyChangedRoutedEventArgs(System.DateTime oldValue, System.DateTime newValue) : base(oldValue, newValue) { }

		/// <summary>
		/// Initializes a new instance of <see cref="DateTimePropertyChangedRoutedEventArgs"/>.
		/// </summary>
		/// <param name="routedEvent">A <see cref="RoutedEvent"/> that identifies the routed event for these event data.</param>
		/// <param name="oldValue">The value of the item before the change.</param>
		/// <param name="newValue">The value of the item after the change.</param>
		public DateTimePropertyChangedRoutedEventArgs(RoutedEvent routedEvent, System.DateTime oldValue, System.DateTime newValue) : base(routedEvent, oldValue, newValue) { }
	}
}
