using System;
using System.Windows;

namespace QuaneniaSoftware.Windows
{
	/// <summary>
	/// Provides data for routed events associated with a type property changing or that has changed.
	/// </summary>
	public class StringPropertyChangingRoutedEventArgs : PropertyChangingRoutedEventArgs<System.String>
	{
		/// <summary>
		/// Initializes a new instance of <see cref="StringPropertyChangingRoutedEventArgs"/>.
		/// </summary>
		/// <param name="oldValue">The value of the item before the change.</param>
		/// <param name="newValue">The value of the item after the change.</param>
		public StringPropertyChangingRoutedEventArgs(System.String oldValue, System.String newValue)
			: base(oldValue, newValue)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="StringPropertyChangingRoutedEventArgs"/>.
		/// </summary>
		/// <param name="routedEvent">A <see cref="RoutedEvent"/> that identifies the routed event for these event data.</param>
		/// <param name="oldValue">The value of the item before the change.</param>
		/// <param name="newValue">The value of the item after the change.</param>
		public StringPropertyChangingRoutedEventArgs(RoutedEvent routedEvent, System.String oldValue, System.String newValue)
			: base(routedEvent, oldValue, newValue)
		{
		}
	}
}
