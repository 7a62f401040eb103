namespace QuaneniaSoftware.Windows.Themes {
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Data;
	using System.Windows.Input;
	using System.Windows.Interop;
	using System.Windows.Media;
	using System.Windows.Threading;
	using QuaneniaSoftware.Windows.Controls;
	using QuaneniaSoftware.Windows.Interop;

	/// <summary>
	/// Represents a window shadow for a <see cref="Windows.Controls.Window"/> that uses a custom chrome.
	/// </summary>
	internal class WindowChromeShadow : Window {

		private const int BorderSize = 9;
		private DropShadowChrome dropShadow;
		private Color defaultDropShadowColor = Color.FromArgb(24, 0, 0, 0);
		private IntPtr shadowHandle;
		private Window primaryWindow;
		private IntPtr primaryWindowHandle;

		#region Constructor
		public WindowChromeShadow(Window primaryWindow) {
			if(primaryWindow == null) throw new ArgumentNullException("primaryWindow");

			///////////////////////////////////////////////////////////////////////////////////////////////////////
			//
			//	The primaryWindow passed is the window for which we'll create the shadow and attach events.
			//
			////
			this.AttachToPrimaryWindow(primaryWindow);

			///////////////////////////////////////////////////////////////////////////////////////////////////////
			//
			//	We create a custom drop shadow chrome with the appropriate settings.
			//
			////
			this.dropShadow = this.CreateDropShadow();

			///////////////////////////////////////////////////////////////////////////////////////////////////////
			//
			//	Window settings.
			//
			////
			this.AllowsTransparency = true;
			this.Background = Brushes.Transparent;
			this.Content = this.dropShadow;
			// ForceCursor lets the resize cursor set in OnMouseMove take effect over the whole
			// shadow.
			this.ForceCursor = true;
			// Never activating the shadow, together with WM_MOUSEACTIVATE handling, keeps focus on
			// the primary window.
			this.ShowActivated = false;
			this.ShowInTaskbar = false;
			this.Title = "ShadowWindow";
			this.WindowStartupLocation = WindowStartupLocation.Manual;
			this.WindowStyle = WindowStyle.None;

			///////////////////////////////////////////////////////////////////////////////////////////////////////
			//
			//	Setup.
			//
			////
			this.UpdateDropShadowAppearance();
			// The order matters. Appearance and position are set before the first Show in
			// UpdateVisibility, and the z-order is applied once a handle exists.
			this.Reposition();
			this.UpdateVisibility();
			this.UpdateZOrder();
			this.RepositionIfSizeToContentActive();

		}
		#endregion

		#region AttachToPrimaryWindow
		/// <summary>
		/// Attaches to the indicated primary window.
		/// </summary>
		private void AttachToPrimaryWindow(Window newPrimaryWindow) {
			this.primaryWindow = newPrimaryWindow;
			this.primaryWindowHandle = IntPtr.Zero;

			///////////////////////////////////////////////////////////////////////////////////////////////////////
			//
			//	Hook events.
			//
			////
			newPrimaryWindow.Activated += new EventHandler(OnPrimaryWindowIsActiveChanged);
			newPrimaryWindow.Closed += new EventHandler(OnPrimaryWindowClosed);
			newPrimaryWindow.Deactivated += new EventHandler(OnPrimaryWindowIsActiveChanged);
			newPrimaryWindow.LocationChanged += new EventHandler(OnPrimaryWindowLocationChanged);
			newPrimaryWindow.SizeChanged += new SizeChangedEventHandler(OnPrimaryWindowSizeChanged);
			newPrimaryWindow.StateChanged += new EventHandler(OnPrimaryWindowStateChanged);

			///////////////////////////////////////////////////////////////////////////////////////////////////////
			//
			//	Bind properties.
			//
			////
			Binding binding = new Binding {
				Source = newPrimaryWindow,
				Path = new PropertyPath(Control.BorderBrushProperty),
				Mode = BindingMode.OneWay
			};
			// The shadow mirrors the primary window's BorderBrush. OnPropertyChanged then recolors
			// the shadow whenever that brush changes.
			this.SetBinding(Control.BorderBrushProperty, binding);
		}
		#endregion

		#region CreateDropShadow
		/// <summary>
		/// Creates a <see cref="Windows.Controls.DropShadowChrome"/> suitable for the chrome shadow.
		/// </summary>
		/// <returns>A <see cref="Windows.Controls.DropShadowChrome"/> suitable for the chrome shadow.</returns>
		private DropShadowChrome CreateDropShadow() {
			DropShadowChrome newDropShadow;

			///////////////////////////////////////////////////////////////////////////////////////////////////////
			//
			//	Create an instance of the drop shadow chrome and apply settings.
			//
			////
			newDropShadow = new DropShadowChrome();
			newDropShadow.Color = this.defaultDropShadowColor;

			newDropShadow.BorderThickness = new Thickness(WindowChromeShadow.BorderSize);
			newDropShadow.CornerRadius = new CornerRadius(6);
			// The chrome ignores hit testing so that mouse events reach the window itself, which
			// maps them to resize operations.
			newDropShadow.IsHitTestVisible = false;
			// The margin matches BorderSize so the shadow is drawn within the band that the clip
			// leaves visible.
			newDropShadow.Margin = new Thickness(WindowChromeShadow.BorderSize);
			newDropShadow.XOffset = 0;
			newDropShadow.YOffset = 0;
			newDropShadow.ZOffset = WindowChromeShadow.BorderSize;

			///////////////////////////////////////////////////////////////////////////////////////////////////////
			//
			//	Return the new instance.
			//
			////
			return(newDropShadow);
		}
		#endregion

		#region DetachFromPrimaryWindow
		/// <summary>
		/// Detaches from the primary window.
		/// </summary>
		private void DetachFromPrimaryWindow() {

			///////////////////////////////////////////////////////////////////////////////////////////////////////
			//
			//	Unhook events and clear properties.
			//
			////
			if (this.primaryWindow != null) {
				// The handlers are unhooked with new delegates of the same target and method,
				// which remove the ones added in AttachToPrimaryWindow.
				BindingOperations.ClearBinding(this, Control.BorderBrushProperty);
				this.primaryWindow.Activated -= new EventHandler(this.OnPrimaryWindowIsActiveChanged);
				this.primaryWindow.Closed -= new EventHandler(this.OnPrimaryWindowClosed);
				this.primaryWindow.Deactivated -= new EventHandler(this.OnPrimaryWindowIsActiveChanged);
				this.primaryWindow.LocationChanged -= new EventHandler(this.OnPrimaryWindowLocationChanged);
				this.primaryWindow.SizeChanged -= new SizeChangedEventHandler(this.OnPrimaryWindowSizeChanged);
				this.primaryWindow.StateChanged -= new EventHandler(this.OnPrimaryWindowStateChanged);
				this.primaryWindow = null;
				this.primaryWindowHandle = IntPtr.Zero;
			}
		}
		#endregion

		#region EnsurePrimaryWindowHandle
		/// <summary>
		/// Ensures a valid handle property for the primary window.
		/// </summary>
		private void EnsurePrimaryWindowHandle() {
			if (this.primaryWindowHandle == IntPtr.Zero) {
				if (this.primaryWindow != null) {
					// The handle stays zero until the primary window's source is created. This
					// call is repeated on later updates until a non-zero handle is cached.
					this.primaryWindowHandle = new WindowInteropHelper(this.primaryWindow).Handle;
				}
			}
		}
		#endregion

		#region HitTest
		/// <summary>
		/// Returns a <see cref="ResizeOperation"/> if a resize operation is applicable.
		/// </summary>
		/// <param name="location">The location to test.</param>
		/// <returns>A <see cref="ResizeOperation"/> if a resize operation is applicable or <see cref="ResizeOperation.None"/> if not.</returns>
		private ResizeOperation HitTest(Point location) {
			// Resizing from the shadow is allowed only when the primary window is resizable and in
			// the Normal state.
			Boolean canResize = (
				(this.primaryWindow != null) && 
				((this.primaryWindow.ResizeMode == ResizeMode.CanResize) || (this.primaryWindow.ResizeMode == ResizeMode.CanResizeWithGrip)) && 
				(this.primaryWindow.WindowState == WindowState.Normal));
			if (canResize) {
				return(NativeWindowHelper.HitTest(new Rect(0, 0, this.ActualWidth, this.ActualHeight), new Thickness(BorderSize), location));
			}
			else {
				return(ResizeOperation.None);
			}
		}
		#endregion

		#region OnPrimaryWindowClosed
		/// <summary>
		/// Called when the primary window is closed.
		/// </summary>
		private void OnPrimaryWindowClosed(Object sender, EventArgs e) {
			// Closing the shadow triggers OnClosed, which unhooks every event and the binding.
			this.Close();
		}
		#endregion

		#region OnPrimaryWindowIsActiveChanged
		/// <summary>
		/// Called when the primary window active status changes.
		/// </summary>
		private void OnPrimaryWindowIsActiveChanged(Object sender, EventArgs e) {
			this.UpdateDropShadowAppearance();
			this.UpdateZOrder();
		}
		#endregion

		#region OnPrimaryWindowLocationChanged
		/// <summary>
		/// Called when the primary window location changes.
		/// </summary>
		private void OnPrimaryWindowLocationChanged(Object sender, EventArgs e) {
			this.Reposition();
		}
		#endregion

		#region OnPrimaryWindowSizeChanged
		/// <summary>
		/// Called when the primary window size changes.
		/// </summary>
		private void OnPrimaryWindowSizeChanged(Object sender, SizeChangedEventArgs e) {
			this.Reposition();
		}
		#endregion

		#region OnPrimaryWindowStateChanged
		/// <summary>
		/// Called when the primary window state changes.
		/// </summary>
		private void OnPrimaryWindowStateChanged(Object sender, EventArgs e) {
			this.UpdateVisibility();
		}
		#endregion

		#region Reposition
		/// <summary>
		/// Positions the window relative to the primary window.
		/// </summary>
		private void Reposition() {
			if (this.primaryWindow != null) {

				///////////////////////////////////////////////////////////////////////////////////////////////////////
				//
				//	Ensure that the primary window has a valid z-order.
				//
				////
				this.UpdateZOrder();

				///////////////////////////////////////////////////////////////////////////////////////////////////////
				//
				//	Position the shadow underneath the primary window, ensuring that the dimensions are not negative.
				//
				////
				Double width = ((this.primaryWindow.ActualWidth > 0) ? this.primaryWindow.ActualWidth : this.primaryWindow.Width);
				Double height = ((this.primaryWindow.ActualHeight > 0) ? this.primaryWindow.ActualHeight : this.primaryWindow.Height);
				// The shadow extends BorderSize past every edge. For a primary window at Left 100
				// with width 400, the shadow sits at Left 91 and is 418 wide.
				this.Left = this.primaryWindow.Left - BorderSize;
				this.Top = this.primaryWindow.Top - BorderSize;
				this.Width = width + (BorderSize * 2);
				this.Height = height + (BorderSize * 2);
				// The clip depends on the new Width and Height, so it must be rebuilt after they
				// are set.
				this.UpdateClip();
			}
		}
		#endregion

		#region RepositionIfSizeToContentActive
		/// <summary>
		/// Positions the window relative to the primary window, if the primary window's <see cref="SizeToContent"/> is not <see cref="SizeToContent.Manual"/>.
		/// </summary>
		private void RepositionIfSizeToContentActive() {
			// This runs at Send priority after the constructor returns. By then a SizeToContent
			// window may have measured its content, so ActualWidth and ActualHeight are real. The
			// checks are repeated inside because the primary window can close or change state
			// before the callback runs.
			this.Dispatcher.BeginInvoke(DispatcherPriority.Send, (Action)delegate() {
				if (
					(this.primaryWindow != null) && 
					(this.primaryWindow.WindowState == WindowState.Normal) && 
					(this.primaryWindow.SizeToContent != SizeToContent.Manual)) {
					this.Reposition();
				}
			});
		}
		#endregion

		#region UpdateClip
		private void UpdateClip() {
			Int32 clipInset = 1;
			Rect clipInternal = new Rect(0, 0, this.Width, this.Height);
			RectangleGeometry clipExternal = new RectangleGeometry(clipInternal);
			Double borderSizeThinkness = BorderSize;
			// The inner rectangle is cut out so that only the border band of the shadow is drawn
			// and hit-tested. The band is always 9 wide. For a 418 by 318 shadow, the hole starts
			// at (9, 9) and is 399 by 299 after the 1-pixel inset. Math.Max keeps the hole from
			// getting a negative size for tiny windows.
			this.Clip = new CombinedGeometry(GeometryCombineMode.Exclude, clipExternal, new RectangleGeometry(new Rect(borderSizeThinkness, borderSizeThinkness, Math.Max(0, (this.Width - (borderSizeThinkness * 2) - clipInset)), Math.Max(0, (this.Height - (borderSizeThinkness * 2) - clipInset)))));
		}
		#endregion

		#region UpdateDropShadowAppearance
		/// <summary>
		/// Updates the appearance of the drop shadow, using the current border brush and active status.
		/// </summary>
		private void UpdateDropShadowAppearance() {
			if (this.dropShadow != null) {
				Boolean isPrimaryWindowActive = ((this.primaryWindow != null) && (this.primaryWindow.IsActive));
				SolidColorBrush borderBrush = this.BorderBrush as SolidColorBrush;
				Color desiredColor = this.defaultDropShadowColor;
				if ((isPrimaryWindowActive) && (borderBrush != null)) {
					// The alpha of the default color, 24, is always kept, and only the RGB comes
					// from the border brush. An active window with a brush of (0, 120, 215) gets a
					// shadow of (24, 0, 120, 215). An inactive window, or a brush that is not a
					// SolidColorBrush, falls back to the default color.
					desiredColor = Color.FromArgb(this.defaultDropShadowColor.A, borderBrush.Color.R, borderBrush.Color.G, borderBrush.Color.B);
				}
				// Only a real change is assigned, to avoid needless re-rendering of the chrome.
				if (this.dropShadow.Color != desiredColor) {
					this.dropShadow.Color = desiredColor;
				}
			}
		}
		#endregion

		#region UpdateVisibility
		/// <summary>
		/// Updates the visibility of the window.
		/// </summary>
		private void UpdateVisibility() {
			if (this.primaryWindow != null) {
				WindowState windowState = this.primaryWindow.WindowState;
				if (this.primaryWindow.IsVisible) {
					// The shadow is hidden while the primary window is minimized or maximized. No
					// change is made while the primary window is not visible.
					if (windowState == WindowState.Normal) {
						if (!this.IsVisible) {
							this.Show();
						}
					}
					else {
						if (this.IsVisible) {
							this.Hide();
						}
					}
				}
			}
		}
		#endregion

		#region UpdateZOrder
		/// <summary>
		/// Updates the z-order so this window is underneath the primary window.
		/// </summary>
		private void UpdateZOrder() {
			this.EnsurePrimaryWindowHandle();
			IntPtr primaryWindowHandle = this.primaryWindowHandle;
			IntPtr shadowHandle = this.shadowHandle;
			// Nothing happens until both handles exist. The shadow handle is set in
			// OnSourceInitialized, and the primary window's handle once its source exists.
			if (primaryWindowHandle != IntPtr.Zero) {
				if (shadowHandle != IntPtr.Zero) {
					NativeWindowHelper.EnsureLayeredWindowZOrder(primaryWindowHandle, shadowHandle);
				}
			}
		}
		#endregion

		#region WindowProc
		/// <summary>
		/// Called for each window message and subclasses the window to fully control message handling.
		/// </summary>
		/// <param name="hwnd">The window handle for which the message is intended.</param>
		/// <param name="msg">The message identifier.</param>
		/// <param name="wParam">Additional message information.</param>
		/// <param name="lParam">Additional message information.</param>
		/// <param name="handled">Used to flag a message as handled.</param>
		/// <returns></returns>
		private IntPtr WindowProc(IntPtr hwnd, Int32 msg, IntPtr wParam, IntPtr lParam, ref Boolean handled) {
			switch (msg) {

				///////////////////////////////////////////////////////////////////////////////////////////////////////
				//
				//	WM_ACTIVATE
				//
				////
				case NativeWindowMessages.WM_ACTIVATE:
					// WM_ACTIVATE with a non-zero wParam means the shadow is gaining activation. The
					// activation is passed on to the primary window only when it is visible and the
					// window losing activation (lParam) is not disabled.
					if (wParam.ToInt32() != 0) {
						if (
							(this.primaryWindow != null) && 
							(this.primaryWindow.IsVisible) && 
							(!NativeWindowHelper.IsWindowDisabled(lParam))) {
							this.primaryWindow.Activate();
						}
					}
					break;

				///////////////////////////////////////////////////////////////////////////////////////////////////////
				//
				//	WM_MOUSEACTIVATE
				//
				////
				case NativeWindowMessages.WM_MOUSEACTIVATE:
					// Clicks on the shadow must not activate it, so that focus stays with the
					// primary window. The helper's result is returned directly, skipping the
					// default return below.
					return(NativeWindowHelper.MouseActivateNoActivate(ref handled));

				///////////////////////////////////////////////////////////////////////////////////////////////////////
				//
				//	WM_SHOWWINDOW
				//
				////
				case NativeWindowMessages.WM_SHOWWINDOW:
					// A wParam of 1 means the shadow is being shown. Its z-order is reapplied then
					// because a newly shown window can land above the primary window.
					if (wParam.ToInt32() == 1) {
						this.UpdateZOrder();
					}
					break;
			}

			///////////////////////////////////////////////////////////////////////////////////////////////////////
			//
			//	Return the default
			//
			////
			return(IntPtr.Zero);
		}
		#endregion

		#region Overrides
		/// <summary>
		/// Initiates termination of the <see cref="Window"/>.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains event data.</param>
		protected override void OnClosed(EventArgs e) {
			base.OnClosed(e);
			// Detaching after the base close releases the primary window's references to this
			// shadow, so the handlers no longer fire.
			this.DetachFromPrimaryWindow();
		}

		/// <summary>
		/// Occurs when the left mouse button is pressed while the mouse pointer is over this element.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e) {
			base.OnMouseLeftButtonDown(e);
			if (e != null) {
				// No resize happens until the primary window's handle has been cached.
				IntPtr handle = this.primaryWindowHandle;
				if (handle != IntPtr.Zero) {
					if (e.ClickCount == 1) {
						Point location = e.GetPosition(this);
						ResizeOperation resizeOperation = this.HitTest(location);
						if (resizeOperation != ResizeOperation.None) {
							this.Cursor = NativeWindowHelper.GetCursorForResizeOperation(resizeOperation);

							// Do the actual resize.
							Cursor restoreCursor = this.primaryWindow.Cursor;
							this.primaryWindow.Cursor = this.Cursor;
							this.primaryWindow.ForceCursor = true;
							// The sizing targets the primary window's handle, not the shadow's.
							// This branch is reached only once UpdateZOrder has cached that
							// handle.
							NativeWindowHelper.StartSizingWindow(handle, resizeOperation);
							this.Cursor = null;
							this.primaryWindow.ForceCursor = false;
							this.primaryWindow.Cursor = restoreCursor;

							// Returning here keeps a resize click from going on to the
							// double-click branch.
							return;
						}
					}
					else if (e.ClickCount == 2) {
						Point location = e.GetPosition(this);
						ResizeOperation resizeOperation = this.HitTest(location);
						if (resizeOperation != ResizeOperation.None) {
							// A double-click on an edge auto-sizes the primary window in that
							// edge's direction.
							NativeWindowHelper.AutosizeWindow(handle, resizeOperation);
						}
					}
				}
			}
		}

		/// <summary>
		/// Occurs when the mouse pointer is moved while over this element.
		/// </summary>
		/// <param name="e">An <see cref="MouseEventArgs"/> that contains event data.</param>
		protected override void OnMouseMove(MouseEventArgs e) {
			base.OnMouseMove(e);
			if (e != null) {
				Point location = e.GetPosition(this);
				ResizeOperation resizeOperation = this.HitTest(location);
				this.Cursor = NativeWindowHelper.GetCursorForResizeOperation(resizeOperation);
			}
		}

		/// <summary>
		/// Called when a dependency property changes.
		/// </summary>
		protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e) {
			base.OnPropertyChanged(e);
			if (e.Property == Control.BorderBrushProperty) {
				this.UpdateDropShadowAppearance();
			}
		}

		/// <summary>
		/// Called when the window source has been initialized.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected override void OnSourceInitialized(EventArgs e) {
			base.OnSourceInitialized(e);
			this.shadowHandle = new WindowInteropHelper(this).Handle;
			if (this.shadowHandle != IntPtr.Zero) {
				NativeWindowHelper.InitializeLayeredWindow(this.shadowHandle);
				// The hook is added only when a handle exists. The layered window is set up before
				// any messages are handled.
				HwndSource.FromHwnd(shadowHandle).AddHook(WindowProc);
			}
		}
		#endregion

	}
}
