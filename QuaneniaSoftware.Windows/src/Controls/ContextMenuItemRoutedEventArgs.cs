using System.Windows.Controls;

namespace QuaneniaSoftware.Windows.Controls {
	/// <summary>
	/// Provides arguments for routed events specific to <see cref="ContextMenu"/> types.
	/// </summary>
	public class ContextMenuItemRoutedEventArgs : ItemRoutedEventArgs<ContextMenu> {

		/// <summary>
		/// Initializes a new instance of the <see cref="ContextMenuItemRoutedEventArgs"/> class.
		/// </summary>
		/// <param name="item">The item associated with the event arguments.</param>
		public ContextMenuItemRoutedEventArgs(ContextMenu item) : base(item) { }
		
		/// <summary>
		/// Initializes a new instance of the <see cref="ContextMenuItemRoutedEventArgs"/> class.
		/// </summary>
		/// <param name="item">The item associated with the event arguments.</param>
		/// <param name="routedEvent">The routed event.</param>
		public ContextMenuItemRoutedEventArgs(ContextMenu item, System.Windows.RoutedEvent routedEvent) : base(item, routedEvent) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="ContextMenuItemRoutedEventArgs"/> class.
		/// </summary>
		/// <param name="item">The item associated with the event arguments.</param>
		/// <param name="routedEvent">The routed event.</param>
		/// <param name="source">An object to use as the source.</param>
		public ContextMenuItemRoutedEventArgs(ContextMenu item, System.Windows.RoutedEvent routedEvent, object source) : base(item, routedEvent, source) { }
	}

}
