#define CODE_ANALYSIS
using System;
using System.Windows;
using System.Windows.Interop;
namespace QuaneniaSoftware.Windows.Controls {
    ///  <summary>
    ///  Represents a window with explicit support for enabling the Windows Aero glass effect.
    ///  </summary>
    public class GlassWindow : Window {
        /// <summary>
        /// Stays false until OnSourceInitialized runs. The update methods return early while it is
        /// false, and OnSourceInitialized then replays every setting once the handle exists.
        /// </summary>
        private bool sourceInitialized;
        /// <summary>
        /// The read-only keys mean only this class and its subclasses can set these values. Outside
        /// code can read or bind to them but cannot write them.
        /// </summary>
        private static readonly DependencyPropertyKey IsGlassActivePropertyKey = DependencyProperty.RegisterReadOnly("IsGlassActive", typeof(bool), typeof(GlassWindow), new FrameworkPropertyMetadata((Boolean)false));
        private static readonly DependencyPropertyKey IsIconVisiblePropertyKey = DependencyProperty.RegisterReadOnly("IsIconVisible", typeof(bool), typeof(GlassWindow), new FrameworkPropertyMetadata((Boolean)true));
        private static readonly DependencyPropertyKey IsTitleVisiblePropertyKey = DependencyProperty.RegisterReadOnly("IsTitleVisible", typeof(bool), typeof(GlassWindow), new FrameworkPropertyMetadata((Boolean)true));
        ///  <summary>
        ///  Identifies the <see cref="GlassThickness"/> dependency property.
        ///  </summary>
        public static readonly DependencyProperty GlassThicknessProperty = DependencyProperty.Register("GlassThickness", typeof(Thickness), typeof(GlassWindow), new FrameworkPropertyMetadata((Thickness)new Thickness(0d), OnGlassThicknessPropertyChanged));

        ///  <summary>
        ///  Identifies the <see cref="IsFullScreenAllowed"/> dependency property.
        ///  </summary>
        public static readonly DependencyProperty IsFullScreenAllowedProperty = DependencyProperty.Register("IsFullScreenAllowed", typeof(bool), typeof(GlassWindow), new FrameworkPropertyMetadata((Boolean)true, OnIsFullScreenAllowedPropertyChanged));

        ///  <summary>
        ///  Identifies the <see cref="IsGlassActive"/> dependency property.
        ///  </summary>
        public static readonly DependencyProperty IsGlassActiveProperty = IsGlassActivePropertyKey.DependencyProperty;

        ///  <summary>
        ///  Identifies the <see cref="IsGlassEnabled"/> dependency property.
        ///  </summary>
        public static readonly DependencyProperty IsGlassEnabledProperty = DependencyProperty.Register("IsGlassEnabled", typeof(bool), typeof(GlassWindow), new FrameworkPropertyMetadata((Boolean)true, OnIsGlassEnabledPropertyChanged));

        ///  <summary>
        ///  Identifies the <see cref="IsIconVisible"/> dependency property.
        ///  </summary>
        public static readonly DependencyProperty IsIconVisibleProperty = IsIconVisiblePropertyKey.DependencyProperty;

        ///  <summary>
        ///  Identifies the <see cref="IsMaximizeButtonVisible"/> dependency property.
        ///  </summary>
        public static readonly DependencyProperty IsMaximizeButtonVisibleProperty = DependencyProperty.Register("IsMaximizeButtonVisible", typeof(bool), typeof(GlassWindow), new FrameworkPropertyMetadata((Boolean)true, OnIsMaximizeButtonVisiblePropertyChanged));

        ///  <summary>
        ///  Identifies the <see cref="IsMinimizeButtonVisible"/> dependency property.
        ///  </summary>
        public static readonly DependencyProperty IsMinimizeButtonVisibleProperty = DependencyProperty.Register("IsMinimizeButtonVisible", typeof(bool), typeof(GlassWindow), new FrameworkPropertyMetadata((Boolean)true, OnIsMinimizeButtonVisiblePropertyChanged));

        ///  <summary>
        ///  Identifies the <see cref="IsTitleVisible"/> dependency property.
        ///  </summary>
        public static readonly DependencyProperty IsTitleVisibleProperty = IsTitleVisiblePropertyKey.DependencyProperty;

        ///  <summary>
        ///  Occurs when the <see cref="GlassThickness"/> property has changed.
        ///  </summary>
        private static void OnGlassThicknessPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
            GlassWindow window = (GlassWindow)obj;
            window.UpdateWindowGlassSettings();
            return;
        }
        ///  <summary>
        ///  Occurs when the <see cref="IsFullScreenAllowed"/> property has changed.
        ///  </summary>
        private static void OnIsFullScreenAllowedPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
            // The new value needs no push to the window. WindowProc reads IsFullScreenAllowed on
            // each WM_GETMINMAXINFO, so the change applies at the next such message.
            GlassWindow window = (GlassWindow)obj;
            window.UpdateWindowGlassSettings();
            return;
        }
        ///  <summary>
        ///  Occurs when the <see cref="IsGlassEnabled"/> property has changed.
        ///  </summary>
        private static void OnIsGlassEnabledPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
            GlassWindow window = (GlassWindow)obj;
            window.UpdateWindowGlassSettings();
            return;
        }
        ///  <summary>
        ///  Occurs when the <see cref="IsMaximizeButtonVisible"/> property has changed.
        ///  </summary>
        private static void OnIsMaximizeButtonVisiblePropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
            GlassWindow window = (GlassWindow)obj;
            window.UpdateWindowButtonVisibility();
            return;
        }
        ///  <summary>
        ///  Occurs when the <see cref="IsMinimizeButtonVisible"/> property has changed.
        ///  </summary>
        private static void OnIsMinimizeButtonVisiblePropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
            GlassWindow window = (GlassWindow)obj;
            window.UpdateWindowButtonVisibility();
            return;
        }
        private void UpdateWindowButtonVisibility() {
            // Changes made before the window has a handle are skipped here and applied later from
            // OnSourceInitialized.
            if (!this.sourceInitialized)
                return;
            bool minimizeButtonVisible = this.IsMinimizeButtonVisible;
            bool maximizeButtonVisible = this.IsMaximizeButtonVisible;
            // This always passes true. IsFullScreenAllowed takes effect only in WindowProc, when
            // WM_GETMINMAXINFO arrives.
            bool fullScreenAllowed = true;
            WindowChromeHelper.ManageWindowVisibility(this, minimizeButtonVisible, maximizeButtonVisible, fullScreenAllowed);
            return;
        }
        ///  <summary>
        ///  Updates the <see cref="Window"/>'s glass settings based on the current <see cref="IsGlassEnabled"/> and <see cref="GlassThickness"/> property values.
        ///  </summary>
        private void UpdateWindowGlassSettings() {
            // Until the handle exists, IsGlassActive keeps its default of false.
            if (!this.sourceInitialized)
                return;
            // Glass is active only when the property allows it and the system reports composition
            // enabled. The value is recomputed on every call, including after composition-change
            // messages.
            if (this.IsGlassEnabled)
                this.IsGlassActive = WindowChromeHelper.IsAeroCompositionEnabled;
            else
                this.IsGlassActive = false;
            // When glass is disabled or unavailable, composition is turned off and GlassThickness
            // is ignored.
            if (this.IsGlassActive == false) {
                WindowChromeHelper.DisableAeroComposition(this);
                return;
            }
            WindowChromeHelper.EnableAeroComposition(this, this.GlassThickness);
            return;
        }
        ///  <summary>
        ///  Updates the <see cref="Window"/>'s non-client settings based on the current <see cref="IsIconVisible"/> and <see cref="IsTitleVisible"/> property values.
        ///  </summary>
        private void UpdateWindowNonClientSettings() {
            // This has no sourceInitialized guard and runs only from OnSourceInitialized. Neither
            // IsIconVisible nor IsTitleVisible registers a change callback.
            WindowChromeHelper.UpdateWindowNonClientSettings(this, this.IsIconVisible, this.IsTitleVisible);
            return;
        }
        ///<summary>Gets whether the window can be closed.</summary>
        public virtual bool CanClose {
            get {
                // The base class always allows closing. Subclasses override this to veto.
                return true;
            }
        }
        ///<summary>Gets whether the window's maximized state can be toggled.</summary>
        public virtual bool CanToggleMaximizedState {
            get {
                // This is true only for CanResize and CanResizeWithGrip. NoResize and CanMinimize
                // both give false.
                if (this.ResizeMode == ResizeMode.CanResize)
                    return true;
                return this.ResizeMode == ResizeMode.CanResizeWithGrip;
            }
        }
        ///  <summary>
        ///  Gets or sets the thickness of the glass frame of the <see cref="Window"/>.
        ///  </summary>
        public Thickness GlassThickness {
            get {
                return (Thickness)((Thickness)this.GetValue(GlassWindow.GlassThicknessProperty));
            }
            set {
                this.SetValue(GlassWindow.GlassThicknessProperty, (Thickness)value);
                return;
            }
        }
        ///  <summary>
        ///  Gets or sets whether the <see cref="Window"/> can enter full screen mode.
        ///  </summary>
        public bool IsFullScreenAllowed {
            get {
                return (Boolean)((Boolean)this.GetValue(GlassWindow.IsFullScreenAllowedProperty));
            }
            set {
                this.SetValue(GlassWindow.IsFullScreenAllowedProperty, (Boolean)value);
                return;
            }
        }
        ///  <summary>
        ///  Gets whether glass is active for the <see cref="Window"/>.
        ///  </summary>
        public bool IsGlassActive {
            get {
                return (Boolean)((Boolean)this.GetValue(GlassWindow.IsGlassActiveProperty));
            }
            private set {
                this.SetValue(GlassWindow.IsGlassActivePropertyKey, (Boolean)value);
                return;
            }
        }
        ///  <summary>
        ///  Gets or sets whether glass is enabled for the <see cref="Window"/>.
        ///  </summary>
        public bool IsGlassEnabled {
            get {
                return (Boolean)((Boolean)this.GetValue(GlassWindow.IsGlassEnabledProperty));
            }
            set {
                this.SetValue(GlassWindow.IsGlassEnabledProperty, (Boolean)value);
                return;
            }
        }
        ///  <summary>
        ///  Gets whether or not the icon is visible.
        ///  </summary>
        public bool IsIconVisible {
            get {
                return (Boolean)((Boolean)this.GetValue(GlassWindow.IsIconVisibleProperty));
            }
            protected set {
                this.SetValue(GlassWindow.IsIconVisiblePropertyKey, (Boolean)value);
                return;
            }
        }
        ///  <summary>
        ///  Gets or sets whether the maximize button is visible.
        ///  </summary>
        public bool IsMaximizeButtonVisible {
            get {
                return (Boolean)((Boolean)this.GetValue(GlassWindow.IsMaximizeButtonVisibleProperty));
            }
            set {
                this.SetValue(GlassWindow.IsMaximizeButtonVisibleProperty, (Boolean)value);
                return;
            }
        }
        ///  <summary>
        ///  Gets or sets whether the minimize button is visible.
        ///  </summary>
        public bool IsMinimizeButtonVisible {
            get {
                return (Boolean)((Boolean)this.GetValue(GlassWindow.IsMinimizeButtonVisibleProperty));
            }
            set {
                this.SetValue(GlassWindow.IsMinimizeButtonVisibleProperty, (Boolean)value);
                return;
            }
        }
        ///  <summary>
        ///  Gets or sets whether the title is visible.
        ///  </summary>
        public bool IsTitleVisible {
            get {
                return (Boolean)((Boolean)this.GetValue(GlassWindow.IsTitleVisiblePropertyKey.DependencyProperty));
            }
            protected set {
                this.SetValue(GlassWindow.IsTitleVisiblePropertyKey, (Boolean)value);
                return;
            }
        }
        ///  <summary>
        ///  Raises the <see cref="Window.SourceInitialized"/> event.
        ///  </summary>
        /// <param name="e">The event arguments.</param>
        /// <remarks>Overriders of this method should call <strong>MyBase.OnSourceInitialized</strong> to ensure that the event is raised properly.</remarks>
        protected override void OnSourceInitialized(EventArgs e) {
            base.OnSourceInitialized(e);
            // The flag must be set before the update calls below, or they would all return early.
            // It is set even when the handle turns out to be zero.
            this.sourceInitialized = true;
            WindowInteropHelper interopHelper = new WindowInteropHelper(this);
            IntPtr handle = interopHelper.Handle;
            // The hook is added only when a handle exists. Without it, neither full-screen
            // blocking nor composition-change tracking happens.
            if (handle != IntPtr.Zero)
                HwndSource.FromHwnd(handle).AddHook(new HwndSourceHook(this.WindowProc));
            // These calls push the property values that were set before the handle existed.
            this.UpdateWindowNonClientSettings();
            this.UpdateWindowGlassSettings();
            this.UpdateWindowButtonVisibility();
            return;
        }
        ///  <summary>
        ///  Shows the system menu for the specified point.
        ///  </summary>
        public void ShowSystemMenu(Point point) {
            WindowChromeHelper.ShowSystemMenu(this, point);
            return;
        }
        ///  <summary>
        ///  Shows the system menu for the specified element.
        ///  </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        public void ShowSystemMenu(FrameworkElement element) {
            WindowChromeHelper.ShowSystemMenu(element);
            return;
        }
        ///  <summary>
        ///  Begins resizing the <see cref="Window"/>.
        ///  </summary>
        public void StartResize(ResizeOperation operation) {
            WindowChromeHelper.StartResize(this, operation);
            return;
        }
        ///  <summary>
        ///  Toggles the <see cref="Window"/>'s maximized state.
        ///  </summary>
        public void ToggleMaximizedState() {
            // A minimized window also goes to Normal, not to Maximized. CanToggleMaximizedState is
            // not consulted here.
            if (this.WindowState == WindowState.Normal)
                this.WindowState = WindowState.Maximized;
            else
                this.WindowState = WindowState.Normal;
            return;
        }
        // The window procedure to hook up to the Window.
        private IntPtr WindowProc(IntPtr hwnd, Int32 msg, IntPtr wParam, IntPtr lParam, ref Boolean handled) {
            // The handled flag is left as passed unless the helper changes it. Returning zero
            // without setting it lets WPF carry on with its normal processing.
            switch (msg) {
            case 36: // WM_GETMINMAXINFO
                // The message is intercepted only when full-screen is blocked. Otherwise the
                // system's default maximized size and position stand.
                if (!this.IsFullScreenAllowed)
                    return WindowChromeHelper.ProcessGetMinMaxInfo(this, hwnd, lParam, ref handled);
                break;
            case 798: // WM_DWMCOMPOSITIONCHANGED
                // When the user or system turns composition on or off, this recomputes
                // IsGlassActive and reapplies or removes the glass frame.
                this.UpdateWindowGlassSettings();
                break;
            }
            return IntPtr.Zero;
        }
    }
}
