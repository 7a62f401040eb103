namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {
   using System;
   using System.Windows;
   using System.Windows.Controls;
   using System.Windows.Controls.Primitives;
   using System.Windows.Input;
   using System.Windows.Threading;
   using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives;
   using QuaneniaSoftware.Text;

   /// <summary>
   /// Provides a manager for the scroll bars associated with an <see cref="EditorView"/>.
   /// </summary>
   internal class EditorViewScrollBarManager {

      // Private internal variables
      private DispatcherTimer    acceleratedScrollTimer;
      private int                horizontalSmallChange;
      private ScrollBar          horizontalScrollBar;
      private bool               isInInternalNotification = false;
      private ScrollBar          verticalScrollBar;
      private EditorView         view;

      /// <summary>
      /// Initializes a new instance of the <see cref="EditorViewScrollBarManager"/> class.
      /// </summary>
      /// <param name="view">The <see cref="EditorView"/> the manager is for.</param>
      public EditorViewScrollBarManager(EditorView view) : base() {
         this.view = view;
      }

      /// <summary>
      /// Gets the horizontal scroll bar, creating it if necessary.
      /// </summary>
      /// <returns>The horizontal scroll bar.</returns>
      internal ScrollBar GetOrCreateHorizontalScrollBar() {
         if (this.horizontalScrollBar == null) {
            // Create the scroll bar
            this.horizontalScrollBar = new ScrollBar();
            this.horizontalScrollBar.Orientation = Orientation.Horizontal;
            // The bar has a fixed 17 px thickness, and its step is 1 until the ranges are first
            // computed.
            this.horizontalScrollBar.Height = 17;
            this.horizontalScrollBar.SmallChange = 1;

            // Wire preview events
            this.horizontalScrollBar.PreviewMouseLeftButtonDown += this.HorizontalScrollBar_PreviewMouseLeftButtonDown;
            this.horizontalScrollBar.PreviewMouseLeftButtonUp += this.HorizontalScrollBar_PreviewMouseLeftButtonUp;

            // Wire the event handler
            this.horizontalScrollBar.Scroll += this.HorizontalScrollBar_Scroll;
         }

         return this.horizontalScrollBar;
      }

      /// <summary>
      /// Gets the vertical scroll bar, creating it if necessary.
      /// </summary>
      /// <returns>The vertical scroll bar.</returns>
      internal ScrollBar GetOrCreateVerticalScrollBar() {
         if (this.verticalScrollBar == null) {
            // Create the scroll bar
            this.verticalScrollBar = new ScrollBar();
            this.verticalScrollBar.Orientation = Orientation.Vertical;
            this.verticalScrollBar.Width = 17;
            this.verticalScrollBar.SmallChange = 1;

            // Wire preview events
            this.verticalScrollBar.PreviewMouseLeftButtonDown += this.VerticalScrollBar_PreviewMouseLeftButtonDown;
            this.verticalScrollBar.PreviewMouseLeftButtonUp += this.VerticalScrollBar_PreviewMouseLeftButtonUp;

            // Wire the event handler
            this.verticalScrollBar.Scroll += this.VerticalScrollBar_Scroll;
         }

         return this.verticalScrollBar;
      }

      /// <summary>
      /// Converts the specified <see cref="ScrollBarVisibility"/> to a <see cref="Visibility"/> value.
      /// </summary>
      /// <param name="visibility">The <see cref="ScrollBarVisibility"/> to convert.</param>
      private static Visibility GetVisibility(ScrollBarVisibility visibility) {
         switch (visibility) {
            case ScrollBarVisibility.Disabled:
            case ScrollBarVisibility.Hidden:
               // Disabled and Hidden both collapse the container, so neither reserves layout
               // space.
               return Visibility.Collapsed;
            default:
               return Visibility.Visible;
         }
      }

      /// <summary>
      /// Gets the horizontal scroll bar's maximum value.
      /// </summary>
      internal int HorizontalScrollBarMaximum { get { return (this.horizontalScrollBar == null) ? 0 : (int)this.horizontalScrollBar.Maximum; } }

      /// <summary>
      /// Notifies the manager that the scroll bar UI should be updated.
      /// </summary>
      /// <remarks>This method updates the enabled state and the visibility of the scroll bars and their containers.</remarks>
      internal void NotifyScrollBarUIChanged() {
         // Update scroll bar availability
         if (!this.view.SyntaxEditor.IsMultiLine) {
            // Both scroll bars must already have been created, because this method dereferences
            // them without checks.
            this.horizontalScrollBar.Value = 0;
            this.verticalScrollBar.Value = 0;
            var horizontalParent = this.horizontalScrollBar.Parent as UIElement;
            if (horizontalParent != null) horizontalParent.Visibility = Visibility.Collapsed;
            var parent = this.verticalScrollBar.Parent as UIElement;
            if (parent != null) parent.Visibility = Visibility.Collapsed;
         }
         else {
            if (this.view.SyntaxEditor.IsWordWrapEnabled) {
               // When word wrap is enabled, the horizontal scroll bar is reset and only enabled when there are no scroll bar
               // tray templates; its container is collapsed while it is enabled.
               var horizontalScrollBar = this.horizontalScrollBar;
               horizontalScrollBar.Value = 0;
               horizontalScrollBar.IsEnabled = (this.view.SyntaxEditor.ScrollBarTrayLeftTemplate == null) && (this.view.SyntaxEditor.ScrollBarTrayRightTemplate == null);
               // Under word wrap the container is collapsed while the bar is enabled. Only a
               // disabled bar, which happens when a tray template exists, follows the visibility
               // property.
               if (horizontalScrollBar.Parent is UIElement parent) parent.Visibility = (horizontalScrollBar.IsEnabled ? Visibility.Collapsed : GetVisibility(this.view.SyntaxEditor.HorizontalScrollBarVisibility));

               // The vertical scroll bar and its tray respect the property value
               if (this.verticalScrollBar.Parent is UIElement verticalParent) verticalParent.Visibility = GetVisibility(this.view.SyntaxEditor.VerticalScrollBarVisibility);
            }
            else {
               // When word wrap is disabled, the horizontal scroll bar is always enabled and both scroll bars respect the property values.
               this.horizontalScrollBar.IsEnabled = true;
               if (this.horizontalScrollBar.Parent is UIElement parent) parent.Visibility = GetVisibility(this.view.SyntaxEditor.HorizontalScrollBarVisibility);
               if (this.verticalScrollBar.Parent is UIElement verticalParent) verticalParent.Visibility = GetVisibility(this.view.SyntaxEditor.VerticalScrollBarVisibility);
            }
         }
      }

      /// <summary>
      /// Handles the PreviewMouseLeftButtonDown event.
      /// </summary>
      private void HorizontalScrollBar_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
         this.ResetSmallChange();
      }

      /// <summary>
      /// Handles the PreviewMouseLeftButtonUp event.
      /// </summary>
      private void HorizontalScrollBar_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
         this.ResetSmallChange();
      }

      /// <summary>
      /// Handles the Scroll event.
      /// </summary>
      private void HorizontalScrollBar_Scroll(object sender, ScrollEventArgs e) {
         if (this.isInInternalNotification) return;

         int newFirstVisibleX = (int)e.NewValue;
         // FirstVisibleX is only assigned when it changes.
         if (this.view.FirstVisibleX != newFirstVisibleX) this.view.FirstVisibleX = newFirstVisibleX;

         this.UpdateScrollBarSmallChange(this.horizontalScrollBar, e);
      }

      /// <summary>
      /// Handles the PreviewMouseLeftButtonDown event.
      /// </summary>
      private void VerticalScrollBar_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
         this.ResetSmallChange();
      }

      /// <summary>
      /// Handles the PreviewMouseLeftButtonUp event.
      /// </summary>
      private void VerticalScrollBar_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
         this.ResetSmallChange();
      }

      /// <summary>
      /// Handles the Scroll event.
      /// </summary>
      private void VerticalScrollBar_Scroll(object sender, ScrollEventArgs e) {
         if (this.isInInternalNotification) return;

         switch (e.ScrollEventType) {
            case ScrollEventType.LargeDecrement:
               // A page moves one line less than the fully visible count, so one line stays in
               // view across the page. With 20 fully visible lines, a page moves 19 lines.
               this.view.Scroller.ScrollVerticallyByLine(-(this.view.VisibleViewLines.FullyVisibleCount - 1));
               break;
            case ScrollEventType.LargeIncrement:
               this.view.Scroller.ScrollVerticallyByLine(this.view.VisibleViewLines.FullyVisibleCount - 1);
               break;
            case ScrollEventType.SmallDecrement:
               // This uses the current SmallChange, which the acceleration timer may have raised
               // above one line.
               this.view.Scroller.ScrollVerticallyByLine((int)-this.verticalScrollBar.SmallChange);
               break;
            case ScrollEventType.SmallIncrement:
               this.view.Scroller.ScrollVerticallyByLine((int)this.verticalScrollBar.SmallChange);
               break;
            default:
               // Thumb drags and the other non-step events map the new value back to a text
               // position. Under word wrap that value is an offset; otherwise it is a line.
               TextPosition position = this.GetTextViewLocationFromScrollValue((int)e.NewValue);
               if (this.view.FirstVisiblePosition != position) this.view.FirstVisiblePosition = position;
               break;
         }

         this.UpdateScrollBarSmallChange(this.verticalScrollBar, e);
      }

      /// <summary>
      /// Returns the scroll value for the specified <see cref="TextPosition"/>.
      /// </summary>
      private int ConvertTextPositionToScrollValue(TextPosition textPosition) {
         // Under word wrap the scroll unit is a text offset; otherwise it is a line index. Maximum
         // and Value must use the same unit.
         if (this.view.SyntaxEditor.IsWordWrapEnabled) {
            // When word wrap is enabled, the offset is the scroll bar value
            return this.view.PositionToOffset(textPosition);
         }
         else {
            // Normal case of multi-line editor view, just use the line number
            return textPosition.Line;
         }
      }

      /// <summary>
      /// Updates the small change values for a scroll bar if necessary.
      /// </summary>
      private void UpdateScrollBarSmallChange(System.Windows.Controls.Primitives.ScrollBar scrollBar, ScrollEventArgs e) {
         switch (e.ScrollEventType) {
            case ScrollEventType.SmallDecrement:
            case ScrollEventType.SmallIncrement:
               // The timer is created even when acceleration is not configured. While it is
               // non-null, later small scrolls start no new timer until a mouse down or up resets
               // it.
               if ((this.acceleratedScrollTimer == null) && (Mouse.LeftButton == MouseButtonState.Pressed)) {
                  // Only do this action if scrolling one line and the mouse button is held down
                  this.acceleratedScrollTimer = new DispatcherTimer();
                  // An acceleration maximum of 1 or less means the small change never grows.
                  if ((this.view.SyntaxEditor != null) && (this.view.SyntaxEditor.ScrollBarAccelerationMaximum > 1)) {
                     if (this.view.SyntaxEditor.ScrollBarAccelerationInterval > TimeSpan.FromMilliseconds(250)) {
                        // Horizontal acceleration steps by the last computed horizontal small
                        // change (for example, one character width of 8 pixels), so a cap of 4
                        // gives 8, 16, 24, 32 pixels. Vertical acceleration steps by whole lines.
                        int step = (scrollBar.Orientation == Orientation.Horizontal ? this.horizontalSmallChange : 1);
                        int maximumSmallChange = step * this.view.SyntaxEditor.ScrollBarAccelerationMaximum;
                        // The tick interval is capped at 10 seconds. Intervals of 250 ms or less
                        // never start acceleration.
                        this.acceleratedScrollTimer.Interval = (this.view.SyntaxEditor.ScrollBarAccelerationInterval > TimeSpan.FromSeconds(10) ? TimeSpan.FromSeconds(10) : this.view.SyntaxEditor.ScrollBarAccelerationInterval);
                        this.acceleratedScrollTimer.Tick += (f, g) => {
                           // Each tick raises SmallChange by one step until it reaches the cap,
                           // then the timer stops. With step 1 and a maximum of 5, the values go
                           // 2, 3, 4, 5, and setting 5 stops the timer. A value above the cap
                           // restarts the climb at two steps.
                           if (scrollBar.SmallChange == maximumSmallChange - step) {
                              scrollBar.SmallChange = maximumSmallChange;
                              this.acceleratedScrollTimer.Stop();
                           }
                           else if (scrollBar.SmallChange < maximumSmallChange)
                              scrollBar.SmallChange += step;
                           else
                              scrollBar.SmallChange = 2 * step;
                        };
                        this.acceleratedScrollTimer.Start();
                     }
                  }
               }
               break;
         }
      }

      /// <summary>
      /// Sets the horizontal scroll bar value without raising scroll notifications.
      /// </summary>
      /// <param name="firstVisibleX">The X position of the first visible X offset.</param>
      internal void SetHorizontalScrollBarValue(int firstVisibleX) {
         // The scroll handlers return early while this flag is set, so programmatic value changes
         // are not fed back into the view.
         this.isInInternalNotification = true;
         this.horizontalScrollBar.Value = (double)firstVisibleX;
         this.isInInternalNotification = false;
      }

      /// <summary>
      /// Updates the vertical scroll bar value to match the specified first visible position.
      /// </summary>
      internal void UpdateVerticalScrollBarValue(TextPosition firstVisiblePosition) {
         // A viewport size of 0 means the ranges have not been computed yet, so no value is
         // pushed.
         if (this.verticalScrollBar.ViewportSize == 0) return;

         this.isInInternalNotification = true;

         // Determine the number of lines to keep at the end of the document
         int smallChange = (this.view.SyntaxEditor.CanScrollPastDocumentEnd ? 1 : this.view.VisibleViewLines.FullyVisibleCount);

         int measuredValue = this.ConvertTextPositionToScrollValue(firstVisiblePosition);
         if (!this.view.SyntaxEditor.IsMultiLine) {
            // Single-line always shows the first offset
            measuredValue = 0;
         }
         else if (this.view.SyntaxEditor.IsWordWrapEnabled) {
            // When word wrap is enabled, the offset is the scroll bar value
            measuredValue = System.Math.Max(0, System.Math.Min(measuredValue, this.view.CurrentSnapshot.Length));
         }
         else {
            // Normal case of multi-line editor view, just use the line count
            measuredValue = System.Math.Max(0, System.Math.Min(measuredValue, this.view.CurrentSnapshot.Lines.Count - smallChange));
         }

         // Value is only assigned when it differs, which avoids redundant property changes.
         if (this.verticalScrollBar.Value != measuredValue) this.verticalScrollBar.Value = (double)measuredValue;

         // The value is read back after assignment so the view follows the value the scroll bar
         // actually holds, not the requested one.
         var position = this.GetTextViewLocationFromScrollValue((int)this.verticalScrollBar.Value);
         if (this.view.FirstVisiblePosition != position) this.view.FirstVisiblePosition = position;

         this.isInInternalNotification = false;
      }

      /// <summary>
      /// Clears the small change adjustments for scroll bars.
      /// </summary>
      private void ResetSmallChange() {
         if (this.acceleratedScrollTimer != null) {
            // Both small changes return to their unaccelerated values, and the timer is dropped so
            // the next press can start a new one.
            this.horizontalScrollBar.SmallChange = this.horizontalSmallChange;
            this.verticalScrollBar.SmallChange = 1;
            if (this.acceleratedScrollTimer.IsEnabled) this.acceleratedScrollTimer.Stop();
            this.acceleratedScrollTimer = null;
         }
      }

      /// <summary>
      /// Updates the scroll bar ranges.
      /// </summary>
      private void UpdateHorizontalScrollBarRanges(int maximum, int smallChange, int largeChange) {
         // The horizontal small change is kept so that a reset after acceleration can restore it.
         this.horizontalSmallChange = smallChange;
         this.horizontalScrollBar.Maximum = maximum;
         this.horizontalScrollBar.SmallChange = smallChange;
         this.horizontalScrollBar.LargeChange = largeChange;
         this.horizontalScrollBar.ViewportSize = largeChange;
      }

      /// <summary>
      /// Updates the scroll bar ranges.
      /// </summary>
      /// <param name="updateHorizontal">True if the horizontal scroll bar should be updated.</param>
      /// <param name="updateVertical">True if the vertical scroll bar should be updated.</param>
      internal void UpdateScrollBarRanges(bool updateHorizontal, bool updateVertical) {
         Rect backgroundRenderBounds = this.view.TransformToTextArea(this.view.TextAreaViewportBounds);

         if (updateHorizontal) {
            if (!this.view.SyntaxEditor.IsWordWrapEnabled) {
               // Calculate the maximum horizontally visible pixel location based on the maximum line width
               double maximumWidth = this.view.VisibleViewLines.GetMaximumWidth();
               // The maximum never drops below the current value, so the thumb is not forced back.
               // Scrolling stops once 85% of the viewport width is left to show. For example, a
               // 1000 px widest line and a 400 px viewport give 1000 - 340 = 660.
               int maximum = (int)Math.Max(this.horizontalScrollBar.Value, Math.Max(0, Math.Ceiling(maximumWidth - 0.85 * backgroundRenderBounds.Width)));
               // The small change is one character width, but at most a fifth of the viewport and
               // at least 1. With 8 px characters it is 8 for a 400 px viewport, and 4 for a 20 px
               // viewport.
               int smallChange = Math.Max(1, (int)Math.Min(this.view.SyntaxEditor.CharacterWidth, Math.Max(3, backgroundRenderBounds.Width) / 5));
               // A page keeps two characters of overlap, at least 3 px. A 400 px viewport with 8
               // px characters gives 384.
               int largeChange = Math.Max(3, (int)(backgroundRenderBounds.Width - 2 * this.view.SyntaxEditor.CharacterWidth));
               this.UpdateHorizontalScrollBarRanges(maximum, smallChange, largeChange);
            }
            else {
               // Word wrap leaves nothing to scroll horizontally, so all ranges become 0.
               this.UpdateHorizontalScrollBarRanges(0, 0, 0);
            }
         }

         if (updateVertical) {
            // Calculate the maximum vertically visible line based on the maximum number of self-contained lines that can fit inside the text area
            int maximum = 0;
            int viewportSize = 3;
            if (this.view.SyntaxEditor.IsWordWrapEnabled) {
               // When word wrap is enabled, it's possible that every offset could be sent to a different display line,
               //  so maximum and viewport sizes must take this into consideration
               maximum = this.view.CurrentSnapshot.Length;
               // For example, a 600 x 300 area gives 180000 / 300 = 600 offsets, capped by the
               // document length.
               viewportSize = Math.Min(maximum, (int)((backgroundRenderBounds.Width * backgroundRenderBounds.Height) / 300)); // Take a wild guess of 300 square pixels per offset
            }
            else {
               // When word wrap is disabled, a 1:1 relationship exists between lines and display lines
               // ... Start with the number of fully visible display lines.
               int fullyVisibleCount = this.view.VisibleViewLines.FullyVisibleCount;

               // ... Incorporate any potentially-visible, self-contained lines past the fully visible ones.
               if (fullyVisibleCount > 0) {  // Scan at least 1 line before looking for additional lines
                  var lastVisibleLine = this.view.VisibleViewLines[this.view.VisibleViewLines.Count - 1];
                  if (lastVisibleLine != null) {
                     // Spare height below the last line is counted as more lines of the same
                     // height. For example, 30 px left below 15 px lines adds 2.
                     double remainingHeight = backgroundRenderBounds.Bottom - lastVisibleLine.Bounds.Bottom;
                     if (remainingHeight > 0) {
                        // Nodes may be variable in height and this fills as much as possible of any variable-height spacing at the
                        //  bottom of the editor view
                        if (lastVisibleLine.Bounds.Height >= 1)
                           fullyVisibleCount += (int)(remainingHeight / lastVisibleLine.Bounds.Height);
                     }
                  }
               }

               // ... Then compare this to the total number of lines
               int actualLineCount = this.view.CurrentSnapshot.Lines.Count;

               // ... The maximum is the number of lines less either 1 or the number of fully visible lines
               maximum = Math.Max(0, actualLineCount - (this.view.SyntaxEditor.CanScrollPastDocumentEnd ? 1 : fullyVisibleCount));

               // ... The visible count is the number of fully visible nodes - 1 (to allow the user to keep a common line while scrolling)
               viewportSize = Math.Max(3, fullyVisibleCount - 1);
            }

            this.UpdateVerticalScrollBarRanges(maximum, viewportSize);
         }
      }

      /// <summary>
      /// Updates the scroll bar ranges.
      /// </summary>
      private void UpdateVerticalScrollBarRanges(int maximum, int viewportSize) {
         this.verticalScrollBar.Maximum = maximum;
         this.verticalScrollBar.ViewportSize = viewportSize;
      }

      /// <summary>
      /// Gets the text view location based on a scroll bar value.
      /// </summary>
      /// <param name="value">The scroll bar value.</param>
      /// <returns>A <see cref="TextPosition"/> that identifies the location.</returns>
      private TextPosition GetTextViewLocationFromScrollValue(int value) {
         if (this.view.SyntaxEditor.IsWordWrapEnabled) {
            // Value would be an offset already
            return this.view.GetViewLine(value).StartPosition;
         }
         else {
            // Normal case of multi-line editor view, just use the line number
            return this.view.GetViewLine(new TextPosition(value, 0)).StartPosition;
         }
      }
   }
}
