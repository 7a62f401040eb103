using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
namespace QuaneniaSoftware.Windows.Controls
{
    /// <summary>
    /// Represents an element that allows custom drawing.
    /// </summary>
    public class CustomDrawElement : FrameworkElement
    {
        /// <summary>
        /// Identifies the 'CustomDraw' routed event.
        /// </summary>
        public static readonly RoutedEvent CustomDrawEvent;

        /// <summary>
        /// Initializes static members of the <see cref="CustomDrawElement"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
        static CustomDrawElement()
        {
            // Register routed events
            CustomDrawEvent = EventManager.RegisterRoutedEvent("CustomDraw", RoutingStrategy.Bubble, typeof(EventHandler<CustomDrawElementCustomDrawEventArgs>), typeof(CustomDrawElement));

            // Override properties
            KeyboardNavigation.IsTabStopProperty.OverrideMetadata(typeof(CustomDrawElement), new FrameworkPropertyMetadata(false));
            // Together with IsTabStop, this keeps the element out of focus and tab navigation.
            UIElement.FocusableProperty.OverrideMetadata(typeof(CustomDrawElement), new FrameworkPropertyMetadata(false));
            // Keeps the custom drawing aligned to device pixels.
            UIElement.SnapsToDevicePixelsProperty.OverrideMetadata(typeof(CustomDrawElement), new FrameworkPropertyMetadata(true));
        }

        /// <summary>
        /// Occurs when this element wants to be custom drawn.
        /// </summary>
        [Description("Occurs when the element requests to be custom drawn.")]
        public event EventHandler<CustomDrawElementCustomDrawEventArgs> CustomDraw
        {
            // Handlers go into the routed event store instead of a delegate field, which lets
            // ancestors attach through AddHandler too.
            add { this.AddHandler(CustomDrawEvent, value); }
            remove { this.RemoveHandler(CustomDrawEvent, value); }
        }

        /// <summary>
        /// Raises the <see cref="CustomDrawElement.CustomDraw"/> event.
        /// </summary>
        /// <param name="drawingContext">The <see cref="DrawingContext"/> instance containing the event data.</param>
        protected virtual void OnCustomDraw(DrawingContext drawingContext)
        {
            // The event bubbles, so an ancestor can paint every descendant CustomDrawElement from
            // one handler.
            this.RaiseEvent(new CustomDrawElementCustomDrawEventArgs(CustomDrawEvent, this, drawingContext));
        }

        /// <summary>
        /// When overridden in a derived class, participates in rendering operations that are directed by the layout system.
        /// </summary>
        /// <param name="drawingContext">The drawing instructions for a specific element. This context is provided to the layout system.</param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            // Runs after the base rendering, so handlers draw on top of it; the drawing context is
            // only valid while the handlers run.
            this.OnCustomDraw(drawingContext);
        }
    }
}
