using System.Windows;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls {
	/// <summary>
	/// Provides arguments for drawing events.
	/// </summary>
	public class CustomDrawEventArgs<T> : RoutedEventArgs {
		
		private DrawingContext drawingContext;
		private T element;

		/// <summary>
		/// Initializes a new instance of the <see cref="CustomDrawEventArgs{T}"/> class.
		/// </summary>
		/// <param name="routedEvent">The routed event.</param>
		/// <param name="element">The element that should be drawn.</param>
		/// <param name="drawingContext">The <see cref="DrawingContext"/> to use for rendering.</param>
		public CustomDrawEventArgs(RoutedEvent routedEvent, T element, DrawingContext drawingContext) : base(routedEvent) {
			// Neither argument is checked, so DrawingContext and Element may be null. Handlers
			// must test them before drawing.
			this.element = element;
			this.drawingContext = drawingContext;
		}

		/// <summary>
		/// Gets the <see cref="DrawingContext"/> to use for rendering.
		/// </summary>
		/// <value>The <see cref="DrawingContext"/> to use for rendering, or <c>null</c>.</value>
		public DrawingContext DrawingContext {
			get {
				return this.drawingContext;
			}
		}

		/// <summary>
		/// Gets the element that should be drawn.
		/// </summary>
		public T Element {
			get {
				return this.element;
			}
		}
	}

}
