using System.Windows;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls {
	/// <summary>
	/// Provides arguments for the <see cref="CustomDrawEventArgs{T}"/> type.
	/// </summary>
	public class CustomDrawElementCustomDrawEventArgs : CustomDrawEventArgs<CustomDrawElement> {
		
		/// <summary>
		/// Initializes a new instance of the <see cref="CustomDrawElementCustomDrawEventArgs"/> class.
		/// </summary>
		/// <param name="routedEvent">The routed event.</param>
		/// <param name="element">The element that should be drawn.</param>
		/// <param name="drawingContext">The <see cref="DrawingContext"/> to use for rendering.</param>
		public CustomDrawElementCustomDrawEventArgs(RoutedEvent routedEvent, CustomDrawElement element, DrawingContext drawingContext) : base(routedEvent, element, drawingContext) {}
	}

}
