using System.Security;
using System.Windows;

namespace QuaneniaSoftware.Windows
{
	/// <summary>
	/// Provides data for routed events associated with a type property changing or that has changed.
	/// </summary>
	public class SecureStringPropertyChangedRoutedEventArgs : PropertyChangedRoutedEventArgs<SecureString> {
		/// <summary>
		/// Initializes a new instance of <see cref="SecureStringPropertyChangedRoutedEventArgs"/>.
		/// </summary>
		/// <param name="oldValue">The value of the item before the change.</param>
		/// <param name="newValue">The value of the item after the change.</param>
		public SecureStringPropertyChangedRoutedEventArgs(SecureString oldValue, SecureString newValue)
			: base(oldValue, newValue) { }

		/// <summary>
		/// Initializes a new instance of <see cref="SecureStringPropertyChangedRoutedEventArgs"/>.
		/// </summary>
		/// <param name="routedEvent">A <see cref="RoutedEvent"/> that identifies the routed event for these event data.</param>
		/// <param name="oldValue">The value of the item before the change.</param>
		/// <param name="newValue">The value of the item after the change.</param>
		public SecureStringPropertyChangedRoutedEventArgs(RoutedEvent routedEvent, SecureString oldValue, SecureString newValue)
			: base(routedEvent, oldValue, newValue) { }
	}
}
