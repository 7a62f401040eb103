using System;
using System.Windows;

namespace QuaneniaSoftware.Windows
{
	/// <summary>
	/// Provides data for routed events associated with a type property that has changed.
	/// </summary>
	public class StringPropertyChangedRoutedEventArgs : PropertyChangedRoutedEventArgs<System.String> {
		/// <summary>
		/// Initializes a new instance of <see cref="StringPropertyChangedRoutedEventArgs"/>.
		/// </summary>
		/// <param name="oldValue">The value of the item before the change.</param>
		/// <param name="newValue">The value of the item after the change.</param>
		public StringPropertyChangedRoutedEventArgs(System.String oldValue, System.String newValue) : base(oldValue, newValue) { }

		/// <summary>
		/// Initializes a new instance of <see cref="StringPropertyChangedRoutedEventArgs"/>.
		/// </summary>
		/// <param name="routedEvent">A <see cref="RoutedEvent"/> that identifies the routed event for these event data.</param>
		/// <param name="oldValue">The value of the item before the change.</param>
		/// <param name="newValue">The value of the item after the change.</param>
		public StringPropertyChangedRoutedEventArgs(RoutedEvent routedEvent, System.String oldValue, System.String newValue) : base(routedEvent, oldValue, newValue) { }
	}
}
