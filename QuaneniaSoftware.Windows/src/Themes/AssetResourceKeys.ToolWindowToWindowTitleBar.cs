#pragma warning disable 1591

namespace QuaneniaSoftware.Windows.Themes {
    using System.CodeDom.Compiler;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System.Windows.Shell;

    /// <summary>
    /// Contains predefined <see cref="ResourceKey"/> objects that can be used in code to locate predefined styling resources for components bundled with this assembly.
    /// </summary>
    public static partial class AssetResourceKeys {
        /// <summary>
        /// Returns the resource key for the <see cref="ToolWindowContainerTabItemForegroundHoverBrushKey"/> value used.
        /// </summary>
        /// <returns>A brush for the foreground of tabs when hovered.</returns>
        public static ResourceKey ToolWindowContainerTabItemForegroundHoverBrushKey {
            // Each getter below follows one pattern: check the backing field, create the key once,
            // then return it. ComponentResourceKey equality compares both the type and the
            // ResourceId. If two threads race past the null check, both keys they create still
            // equal each other and find the same resource.
            get {
                // The string must match, character for character, the ResourceId used in the
                // ComponentResourceKey markup that defines this resource in the theme
                // dictionaries. If either side is renamed alone, lookups stop finding the value,
                // and styles fall back to their defaults with no error. The field is filled on
                // first read and reused afterwards, so every caller gets the same instance.
                if (toolWindowContainerTabItemForegroundHoverBrushKey is null) toolWindowContainerTabItemForegroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ToolWindowContainerTabItemForegroundHoverBrushKey");
                return toolWindowContainerTabItemForegroundHoverBrushKey;
            }
        }
        /// <summary>
        /// Returns the resource key for the <see cref="ToolWindowContainerTabItemForegroundNormalBrushKey"/> value used.
        /// </summary>
        /// <returns>A brush for the foreground of unselected tabs.</returns>
        public static ResourceKey ToolWindowContainerTabItemForegroundNormalBrushKey {
            get {
                // typeof(AssetResourceKeys) ties the key to this assembly. WPF searches the theme
                // dictionaries of the assembly that holds that type, so moving this class to
                // another assembly changes where the resource must be defined.
                if (toolWindowContainerTabItemForegroundNormalBrushKey is null) toolWindowContainerTabItemForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ToolWindowContainerTabItemForegroundNormalBrushKey");
                return toolWindowContainerTabItemForegroundNormalBrushKey;
            }
        }
        /// <summary>
        /// Returns the resource key for the <see cref="ToolWindowContainerTabItemForegroundSelectedBrushKey"/> value used.
        /// </summary>
        /// <returns>A brush for the foreground of selected tabs.</returns>
        public static ResourceKey ToolWindowContainerTabItemForegroundSelectedBrushKey {
            get {
                // A selected tab uses this key, while a hovered tab uses the hover key above. Both
                // must be defined in every theme, because a missing key leaves that state with the
                // inherited foreground.
                if (toolWindowContainerTabItemForegroundSelectedBrushKey is null) toolWindowContainerTabItemForegroundSelectedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ToolWindowContainerTabItemForegroundSelectedBrushKey");
                return toolWindowContainerTabItemForegroundSelectedBrushKey;
            }
        }
        /// <summary>
        /// Returns the resource key for the <see cref="ToolWindowContainerTabItemSpacingNormalDoubleKey"/> value used.
        /// </summary>
        /// <returns>The spacing between tab items.</returns>
        public static ResourceKey ToolWindowContainerTabItemSpacingNormalDoubleKey {
            get {
                // The Double suffix means the resource must hold a double. A style that binds it
                // to a double-typed property fails to apply if the dictionary defines it as
                // another type, such as a Thickness.
                if (toolWindowContainerTabItemSpacingNormalDoubleKey is null) toolWindowContainerTabItemSpacingNormalDoubleKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ToolWindowContainerTabItemSpacingNormalDoubleKey");
                return toolWindowContainerTabItemSpacingNormalDoubleKey;
            }
        }
        /// <summary>
        /// Returns the resource key for the <see cref="ToolWindowContainerTabItemTopMarginNormalThicknessKey"/> value used.
        /// </summary>
        /// <returns>The top margin of tab items.</returns>
        public static ResourceKey ToolWindowContainerTabItemTopMarginNormalThicknessKey {
            get {
                // The Thickness suffix means the resource must be a Thickness. Only the top edge
                // matters by name, but the value still holds all four sides, for example 0,2,0,0
                // for a 2-unit top margin.
                if (toolWindowContainerTabItemTopMarginNormalThicknessKey is null) toolWindowContainerTabItemTopMarginNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ToolWindowContainerTabItemTopMarginNormalThicknessKey");
                return toolWindowContainerTabItemTopMarginNormalThicknessKey;
            }
        }
        /// <summary>
        /// Returns the resource key for the <see cref="ToolWindowTitleBarButtonBorderNormalCornerRadiusKey"/> value used.
        /// </summary>
        /// <returns>The normal corner radius for the border of a button in a tool window title bar.</returns>
        public static ResourceKey ToolWindowTitleBarButtonBorderNormalCornerRadiusKey {
            get {
                // The CornerRadius suffix means the resource must be a CornerRadius. The
                // ResourceId keeps the full "ToolWindowTitleBarButton" prefix, so it stays
                // separate from the window title bar button keys further down.
                if (toolWindowTitleBarButtonBorderNormalCornerRadiusKey is null) toolWindowTitleBarButtonBorderNormalCornerRadiusKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ToolWindowTitleBarButtonBorderNormalCornerRadiusKey");
                return toolWindowTitleBarButtonBorderNormalCornerRadiusKey;
            }
        }
        /// <summary>
        /// Returns the resource key for the <see cref="WindowBackgroundNormalBrushKey"/> value used.
        /// </summary>
        /// <returns>A brush for the background of a window.</returns>
        public static ResourceKey WindowBackgroundNormalBrushKey {
            get {
                // The ResourceId is the property name exactly. Keeping that rule lets styles refer
                // to either the static property or the same string, and both resolve to one
                // resource.
                if (windowBackgroundNormalBrushKey is null) windowBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowBackgroundNormalBrushKey");
                return windowBackgroundNormalBrushKey;
            }
        }
        /// <summary>
        /// Returns the resource key for the <see cref="WindowBorderActiveBrushKey"/> value used.
        /// </summary>
        /// <returns>A brush for the border of a window.</returns>
        public static ResourceKey WindowBorderActiveBrushKey {
            get {
                // The active and inactive border keys come as a pair. A template that switches on
                // window activation needs both, or one state shows no themed border.
                if (windowBorderActiveBrushKey is null) windowBorderActiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowBorderActiveBrushKey");
                return windowBorderActiveBrushKey;
            }
        }
        /// <summary>
        /// Returns the resource key for the <see cref="WindowBorderInactiveBrushKey"/> value used.
        /// </summary>
        /// <returns>A brush for the border of a window.</returns>
        public static ResourceKey WindowBorderInactiveBrushKey {
            get {
                // This is the deactivated counterpart of the active border brush above. Its
                // ResourceId differs only in "Inactive", so a single typo makes two states share
                // one value.
                if (windowBorderInactiveBrushKey is null) windowBorderInactiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowBorderInactiveBrushKey");
                return windowBorderInactiveBrushKey;
            }
        }
        /// <summary>
        /// Returns the resource key for the <see cref="WindowBorderNormalCornerRadiusKey"/> value used.
        /// </summary>
        /// <returns>The normal corner radius for a window.</returns>
        public static ResourceKey WindowBorderNormalCornerRadiusKey {
            get {
                // This radius is for the outer window border. Embedded controls use the separate
                // WindowControlBorderNormalCornerRadiusKey, so changing one does not affect the
                // other.
                if (windowBorderNormalCornerRadiusKey is null) windowBorderNormalCornerRadiusKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowBorderNormalCornerRadiusKey");
                return windowBorderNormalCornerRadiusKey;
            }
        }
        /// <summary>
        /// Returns the resource key for the <see cref="WindowBorderNormalThicknessKey"/> value used.
        /// </summary>
        /// <returns>The normal thickness for a window.</returns>
        public static ResourceKey WindowBorderNormalThicknessKey {
            get {
                // The Thickness here is the drawn window border, not the resize hit area. The
                // resize area has its own key, WindowResizeBorderNormalThicknessKey, further down.
                if (windowBorderNormalThicknessKey is null) windowBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowBorderNormalThicknessKey");
                return windowBorderNormalThicknessKey;
            }
        }
        /// <summary>
        /// Returns the resource key for the <see cref="WindowControlBorderNormalCornerRadiusKey"/> value used.
        /// </summary>
        /// <returns>The normal corner radius for an embedded control within a window.</returns>
        public static ResourceKey WindowControlBorderNormalCornerRadiusKey {
            get {
                // This corner radius applies to controls placed inside a window, not to the window
                // frame itself. Themes can round the frame and the inner controls differently.
                if (windowControlBorderNormalCornerRadiusKey is null) windowControlBorderNormalCornerRadiusKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowControlBorderNormalCornerRadiusKey");
                return windowControlBorderNormalCornerRadiusKey;
            }
        }
        /// <summary>
        /// Returns the resource key for the <see cref="WindowForegroundNormalBrushKey"/> value used.
        /// </summary>
        /// <returns>A brush for the foreground of a window.</returns>
        public static ResourceKey WindowForegroundNormalBrushKey {
            get {
                // The foreground brush is defined only for the normal state. No active or inactive
                // variant exists in this set.
                if (windowForegroundNormalBrushKey is null) windowForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowForegroundNormalBrushKey");
                return windowForegroundNormalBrushKey;
            }
        }
        /// <summary>
        /// Returns the resource key for the <see cref="WindowGlassExtensionBackgroundActiveBrushKey"/> value used.
        /// </summary>
        /// <returns>A brush for the background of a window's client glass extension area when activated.</returns>
        public static ResourceKey WindowGlassExtensionBackgroundActiveBrushKey {
            get {
                // Only an active variant exists for the glass extension background. The non-glass
                // extension area below has both active and inactive keys.
                if (windowGlassExtensionBackgroundActiveBrushKey is null) windowGlassExtensionBackgroundActiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowGlassExtensionBackgroundActiveBrushKey");
                return windowGlassExtensionBackgroundActiveBrushKey;
            }
        }
        /// <summary>
        /// Returns the resource key for the <see cref="WindowHasOuterGlowBooleanKey"/> value used.
        /// </summary>
        /// <returns>Whether an outer glow is displayed for a window (typically on glass for XP).</returns>
        public static ResourceKey WindowHasOuterGlowBooleanKey {
            get {
                // The Boolean suffix means the resource must be a bool. A style trigger comparing
                // it to True or False only matches when the dictionary holds a real boolean, not a
                // string.
                if (windowHasOuterGlowBooleanKey is null) windowHasOuterGlowBooleanKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowHasOuterGlowBooleanKey");
                return windowHasOuterGlowBooleanKey;
            }
        }
        /// <summary>
        /// Returns the resource key for the <see cref="WindowInnerBorderBottomActiveBrushKey"/> value used.
        /// </summary>
        /// <returns>A brush for the bottom inner border of a window when in a normal state and activated.</returns>
        public static ResourceKey WindowInnerBorderBottomActiveBrushKey {
            get {
                // The four inner border edges each have active and inactive brushes, eight keys in
                // all. A theme must define all eight, or the edges with no key render with no
                // themed brush.
                if (windowInnerBorderBottomActiveBrushKey is null) windowInnerBorderBottomActiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowInnerBorderBottomActiveBrushKey");
                return windowInnerBorderBottomActiveBrushKey;
            }
        }
        /// <summary>
        /// Returns the resource key for the <see cref="WindowInnerBorderBottomInactiveBrushKey"/> value used.
        /// </summary>
        /// <returns>A brush for the bottom inner border of a window when in a normal state and deactivated.</returns>
        public static ResourceKey WindowInnerBorderBottomInactiveBrushKey {
            get {
                // This is the bottom edge when the window is deactivated. It pairs with
                // WindowInnerBorderBottomActiveBrushKey above.
                if (windowInnerBorderBottomInactiveBrushKey is null) windowInnerBorderBottomInactiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowInnerBorderBottomInactiveBrushKey");
                return windowInnerBorderBottomInactiveBrushKey;
            }
        }
        /// <summary>
        /// Returns the resource key for the <see cref="WindowInnerBorderLeftActiveBrushKey"/> value used.
        /// </summary>
        /// <returns>A brush for the left inner border of a window when in a normal state and activated.</returns>
        public static ResourceKey WindowInnerBorderLeftActiveBrushKey {
            get {
                // This is the left edge when the window is activated. Edge and state both appear
                // in the ResourceId, in the order edge first, then state.
                if (windowInnerBorderLeftActiveBrushKey is null) windowInnerBorderLeftActiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowInnerBorderLeftActiveBrushKey");
                return windowInnerBorderLeftActiveBrushKey;
            }
        }
        /// <summary>
        /// Returns the resource key for the <see cref="WindowInnerBorderLeftInactiveBrushKey"/> value used.
        /// </summary>
        /// <returns>A brush for the left inner border of a window when in a normal state and deactivated.</returns>
        public static ResourceKey WindowInnerBorderLeftInactiveBrushKey {
            get {
                // This is the left edge when the window is deactivated, matching the Left/Inactive
                // order of the other edges.
                if (windowInnerBorderLeftInactiveBrushKey is null) windowInnerBorderLeftInactiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowInnerBorderLeftInactiveBrushKey");
                return windowInnerBorderLeftInactiveBrushKey;
            }
        }
        /// <summary>
        /// Returns the resource key for the <see cref="WindowInnerBorderRightActiveBrushKey"/> value used.
        /// </summary>
        /// <returns>A brush for the right inner border of a window when in a normal state and activated.</returns>
        public static ResourceKey WindowInnerBorderRightActiveBrushKey {
            get {
                // This is the right edge when the window is activated. Its ResourceId follows the
                // same edge-then-state order.
                if (windowInnerBorderRightActiveBrushKey is null) windowInnerBorderRightActiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowInnerBorderRightActiveBrushKey");
                return windowInnerBorderRightActiveBrushKey;
            }
        }
        /// <summary>
        /// Returns the resource key for the <see cref="WindowInnerBorderRightInactiveBrushKey"/> value used.
        /// </summary>
        /// <returns>A brush for the right inner border of a window when in a normal state and deactivated.</returns>
        public static ResourceKey WindowInnerBorderRightInactiveBrushKey {
            get {
                // This is the right edge when the window is deactivated.
                if (windowInnerBorderRightInactiveBrushKey is null) windowInnerBorderRightInactiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowInnerBorderRightInactiveBrushKey");
                return windowInnerBorderRightInactiveBrushKey;
            }
        }
        /// <summary>
        /// Returns the resource key for the <see cref="WindowInnerBorderTopActiveBrushKey"/> value used.
        /// </summary>
        /// <returns>A brush for the top inner border of a window when in a normal state and activated.</returns>
        public static ResourceKey WindowInnerBorderTopActiveBrushKey {
            get {
                // This is the top edge when the window is activated.
                if (windowInnerBorderTopActiveBrushKey is null) windowInnerBorderTopActiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowInnerBorderTopActiveBrushKey");
                return windowInnerBorderTopActiveBrushKey;
            }
        }
        /// <summary>
        /// Returns the resource key for the <see cref="WindowInnerBorderTopInactiveBrushKey"/> value used.
        /// </summary>
        /// <returns>A brush for the top inner border of a window when in a normal state and deactivated.</returns>
        public static ResourceKey WindowInnerBorderTopInactiveBrushKey {
            get {
                // This is the top edge when the window is deactivated. It completes the eight
                // inner border keys.
                if (windowInnerBorderTopInactiveBrushKey is null) windowInnerBorderTopInactiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowInnerBorderTopInactiveBrushKey");
                return windowInnerBorderTopInactiveBrushKey;
            }
        }
        /// <summary>
        /// Returns the resource key for the <see cref="WindowIsGlassEnabledBooleanKey"/> value used.
        /// </summary>
        /// <returns>Whether Aero glass drawing is enabled for a window.</returns>
        public static ResourceKey WindowIsGlassEnabledBooleanKey {
            get {
                // This bool tells whether glass drawing is enabled. The glass and non-glass
                // extension brushes are separate keys, so a theme supplies values for both paths.
                if (windowIsGlassEnabledBooleanKey is null) windowIsGlassEnabledBooleanKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowIsGlassEnabledBooleanKey");
                return windowIsGlassEnabledBooleanKey;
            }
        }
        /// <summary>
        /// Returns the resource key for the <see cref="WindowNonGlassExtensionBackgroundActiveBrushKey"/> value used.
        /// </summary>
        /// <returns>A brush for the background of a window's client non-glass extension area when activated.</returns>
        public static ResourceKey WindowNonGlassExtensionBackgroundActiveBrushKey {
            get {
                // This is the non-glass extension area when the window is activated. It pairs with
                // the inactive key that follows.
                if (windowNonGlassExtensionBackgroundActiveBrushKey is null) windowNonGlassExtensionBackgroundActiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowNonGlassExtensionBackgroundActiveBrushKey");
                return windowNonGlassExtensionBackgroundActiveBrushKey;
            }
        }
        /// <summary>
        /// Returns the resource key for the <see cref="WindowNonGlassExtensionBackgroundInactiveBrushKey"/> value used.
        /// </summary>
        /// <returns>A brush for the background of a window's client non-glass extension area when deactivated.</returns>
        public static ResourceKey WindowNonGlassExtensionBackgroundInactiveBrushKey {
            get {
                // This is the deactivated non-glass extension background.
                if (windowNonGlassExtensionBackgroundInactiveBrushKey is null) windowNonGlassExtensionBackgroundInactiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowNonGlassExtensionBackgroundInactiveBrushKey");
                return windowNonGlassExtensionBackgroundInactiveBrushKey;
            }
        }
        /// <summary>
        /// Returns the resource key for the <see cref="WindowResizeBorderNormalThicknessKey"/> value used.
        /// </summary>
        /// <returns>The border thickness of a window's resize border area.</returns>
        public static ResourceKey WindowResizeBorderNormalThicknessKey {
            get {
                // This Thickness sets the resize hit area around the window edge, separate from
                // the drawn border thickness. For example, 4,4,4,4 gives a 4-unit grab band on
                // each side.
                if (windowResizeBorderNormalThicknessKey is null) windowResizeBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowResizeBorderNormalThicknessKey");
                return windowResizeBorderNormalThicknessKey;
            }
        }
        /// <summary>
        /// Returns the resource key for the <see cref="WindowTitleBarBackgroundActiveBrushKey"/> value used.
        /// </summary>
        /// <returns>A brush for the background of a window's title bar when activated.</returns>
        public static ResourceKey WindowTitleBarBackgroundActiveBrushKey {
            get {
                // Title bar backgrounds come in active and inactive variants, keyed on window
                // activation.
                if (windowTitleBarBackgroundActiveBrushKey is null) windowTitleBarBackgroundActiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarBackgroundActiveBrushKey");
                return windowTitleBarBackgroundActiveBrushKey;
            }
        }
        /// <summary>
        /// Returns the resource key for the <see cref="WindowTitleBarBackgroundInactiveBrushKey"/> value used.
        /// </summary>
        /// <returns>A brush for the background of a window's title bar when deactivated.</returns>
        public static ResourceKey WindowTitleBarBackgroundInactiveBrushKey {
            get {
                // This is the deactivated title bar background, the counterpart of the active key
                // above.
                if (windowTitleBarBackgroundInactiveBrushKey is null) windowTitleBarBackgroundInactiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarBackgroundInactiveBrushKey");
                return windowTitleBarBackgroundInactiveBrushKey;
            }
        }
        /// <summary>
        /// Returns the resource key for the <see cref="WindowTitleBarButtonAlternateBackgroundActiveDisabledBrushKey"/> value used.
        /// </summary>
        /// <returns>A brush for the background of a window's title bar button in a disabled state when the window is activated.</returns>
        public static ResourceKey WindowTitleBarButtonAlternateBackgroundActiveDisabledBrushKey {
            get {
                // The "Alternate" title bar button keys form a grid of part, activation and state:
                // Background, Border or Foreground; Active or Inactive; then Disabled, Hover,
                // Normal or Pressed. Inactive has only Disabled and Normal, so no hover or pressed
                // look exists for a deactivated window.
                if (windowTitleBarButtonAlternateBackgroundActiveDisabledBrushKey is null) windowTitleBarButtonAlternateBackgroundActiveDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateBackgroundActiveDisabledBrushKey");
                return windowTitleBarButtonAlternateBackgroundActiveDisabledBrushKey;
            }
        }
        /// <summary>
        /// Returns the resource key for the <see cref="WindowTitleBarButtonAlternateBackgroundActiveHoverBrushKey"/> value used.
        /// </summary>
        /// <returns>A brush for the background of a window's title bar button in a hover state when the window is activated.</returns>
        public static ResourceKey WindowTitleBarButtonAlternateBackgroundActiveHoverBrushKey {
            get {
                // This is the background of a hovered title bar button when the window is
                // activated.
                if (windowTitleBarButtonAlternateBackgroundActiveHoverBrushKey is null) windowTitleBarButtonAlternateBackgroundActiveHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateBackgroundActiveHoverBrushKey");
                return windowTitleBarButtonAlternateBackgroundActiveHoverBrushKey;
            }
        }
        /// <summary>
        /// Returns the resource key for the <see cref="WindowTitleBarButtonAlternateBackgroundActiveNormalBrushKey"/> value used.
        /// </summary>
        /// <returns>A brush for the background of a window's title bar button in a normal state when the window is activated.</returns>
        public static ResourceKey WindowTitleBarButtonAlternateBackgroundActiveNormalBrushKey {
            get {
                // This is the background of a title bar button in its normal state when the window
                // is activated.
                if (windowTitleBarButtonAlternateBackgroundActiveNormalBrushKey is null) windowTitleBarButtonAlternateBackgroundActiveNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateBackgroundActiveNormalBrushKey");
                return windowTitleBarButtonAlternateBackgroundActiveNormalBrushKey;
            }
        }
        /// <summary>
        /// Returns the resource key for the <see cref="WindowTitleBarButtonAlternateBackgroundActivePressedBrushKey"/> value used.
        /// </summary>
        /// <returns>A brush for the background of a window's title bar button in a pressed state when the window is activated.</returns>
        public static ResourceKey WindowTitleBarButtonAlternateBackgroundActivePressedBrushKey {
            get {
                // This is the background of a pressed title bar button when the window is
                // activated.
                if (windowTitleBarButtonAlternateBackgroundActivePressedBrushKey is null) windowTitleBarButtonAlternateBackgroundActivePressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateBackgroundActivePressedBrushKey");
                return windowTitleBarButtonAlternateBackgroundActivePressedBrushKey;
            }
        }
        /// <summary>
        /// Returns the resource key for the <see cref="WindowTitleBarButtonAlternateBackgroundInactiveDisabledBrushKey"/> value used.
        /// </summary>
        /// <returns>A brush for the background of a window's title bar button in a disabled state when the window is deactivated.</returns>
        public static ResourceKey WindowTitleBarButtonAlternateBackgroundInactiveDisabledBrushKey {
            get {
                // This is the background of a disabled title bar button when the window is
                // deactivated. It is one of only two inactive background states.
                if (windowTitleBarButtonAlternateBackgroundInactiveDisabledBrushKey is null) windowTitleBarButtonAlternateBackgroundInactiveDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateBackgroundInactiveDisabledBrushKey");
                return windowTitleBarButtonAlternateBackgroundInactiveDisabledBrushKey;
            }
        }
        /// <summary>
        /// Returns the resource key for the <see cref="WindowTitleBarButtonAlternateBackgroundInactiveNormalBrushKey"/> value used.
        /// </summary>
        /// <returns>A brush for the background of a window's title bar button in a normal state when the window is deactivated.</returns>
        public static ResourceKey WindowTitleBarButtonAlternateBackgroundInactiveNormalBrushKey {
            get {
                // This is the background of a title bar button in its normal state when the window
                // is deactivated.
                if (windowTitleBarButtonAlternateBackgroundInactiveNormalBrushKey is null) windowTitleBarButtonAlternateBackgroundInactiveNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateBackgroundInactiveNormalBrushKey");
                return windowTitleBarButtonAlternateBackgroundInactiveNormalBrushKey;
            }
        }
        /// <summary>
        /// Returns the resource key for the <see cref="WindowTitleBarButtonAlternateBorderActiveDisabledBrushKey"/> value used.
        /// </summary>
        /// <returns>A brush for the border of a window's title bar button in a disabled state when the window is activated.</returns>
        public static ResourceKey WindowTitleBarButtonAlternateBorderActiveDisabledBrushKey {
            get {
                // The border keys repeat the background grid: four states for an active window and
                // two for an inactive one.
                if (windowTitleBarButtonAlternateBorderActiveDisabledBrushKey is null) windowTitleBarButtonAlternateBorderActiveDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateBorderActiveDisabledBrushKey");
                return windowTitleBarButtonAlternateBorderActiveDisabledBrushKey;
            }
        }
        /// <summary>
        /// Returns the resource key for the <see cref="WindowTitleBarButtonAlternateBorderActiveHoverBrushKey"/> value used.
        /// </summary>
        /// <returns>A brush for the border of a window's title bar button in a hover state when the window is activated.</returns>
        public static ResourceKey WindowTitleBarButtonAlternateBorderActiveHoverBrushKey {
            get {
                // This is the border of a hovered title bar button when the window is activated.
                if (windowTitleBarButtonAlternateBorderActiveHoverBrushKey is null) windowTitleBarButtonAlternateBorderActiveHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateBorderActiveHoverBrushKey");
                return windowTitleBarButtonAlternateBorderActiveHoverBrushKey;
            }
        }
        /// <summary>
        /// Returns the resource key for the <see cref="WindowTitleBarButtonAlternateBorderActiveNormalBrushKey"/> value used.
        /// </summary>
        /// <returns>A brush for the border of a window's title bar button in a normal state when the window is activated.</returns>
        public static ResourceKey WindowTitleBarButtonAlternateBorderActiveNormalBrushKey {
            get {
                // This is the border of a title bar button in its normal state when the window is
                // activated.
                if (windowTitleBarButtonAlternateBorderActiveNormalBrushKey is null) windowTitleBarButtonAlternateBorderActiveNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateBorderActiveNormalBrushKey");
                return windowTitleBarButtonAlternateBorderActiveNormalBrushKey;
            }
        }
        /// <summary>
        /// Returns the resource key for the <see cref="WindowTitleBarButtonAlternateBorderActivePressedBrushKey"/> value used.
        /// </summary>
        /// <returns>A brush for the border of a window's title bar button in a pressed state when the window is activated.</returns>
        public static ResourceKey WindowTitleBarButtonAlternateBorderActivePressedBrushKey {
            get {
                // This is the border of a pressed title bar button when the window is activated.
                if (windowTitleBarButtonAlternateBorderActivePressedBrushKey is null) windowTitleBarButtonAlternateBorderActivePressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateBorderActivePressedBrushKey");
                return windowTitleBarButtonAlternateBorderActivePressedBrushKey;
            }
        }
        /// <summary>
        /// Returns the resource key for the <see cref="WindowTitleBarButtonAlternateBorderInactiveDisabledBrushKey"/> value used.
        /// </summary>
        /// <returns>A brush for the border of a window's title bar button in a disabled state when the window is deactivated.</returns>
        public static ResourceKey WindowTitleBarButtonAlternateBorderInactiveDisabledBrushKey {
            get {
                // This is the border of a disabled title bar button when the window is
                // deactivated.
                if (windowTitleBarButtonAlternateBorderInactiveDisabledBrushKey is null) windowTitleBarButtonAlternateBorderInactiveDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateBorderInactiveDisabledBrushKey");
                return windowTitleBarButtonAlternateBorderInactiveDisabledBrushKey;
            }
        }
        /// <summary>
        /// Returns the resource key for the <see cref="WindowTitleBarButtonAlternateBorderInactiveNormalBrushKey"/> value used.
        /// </summary>
        /// <returns>A brush for the border of a window's title bar button in a normal state when the window is deactivated.</returns>
        public static ResourceKey WindowTitleBarButtonAlternateBorderInactiveNormalBrushKey {
            get {
                // This is the border of a title bar button in its normal state when the window is
                // deactivated.
                if (windowTitleBarButtonAlternateBorderInactiveNormalBrushKey is null) windowTitleBarButtonAlternateBorderInactiveNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateBorderInactiveNormalBrushKey");
                return windowTitleBarButtonAlternateBorderInactiveNormalBrushKey;
            }
        }
        /// <summary>
        /// Returns the resource key for the <see cref="WindowTitleBarButtonAlternateForegroundActiveDisabledBrushKey"/> value used.
        /// </summary>
        /// <returns>A brush for the foreground of a window's title bar button in a disabled state when the window is activated.</returns>
        public static ResourceKey WindowTitleBarButtonAlternateForegroundActiveDisabledBrushKey {
            get {
                // Only the active-disabled foreground key appears in this set. Other foreground
                // states have no key here, so templates must look elsewhere for them or leave them
                // unthemed.
                if (windowTitleBarButtonAlternateForegroundActiveDisabledBrushKey is null) windowTitleBarButtonAlternateForegroundActiveDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateForegroundActiveDisabledBrushKey");
                return windowTitleBarButtonAlternateForegroundActiveDisabledBrushKey;
            }
        }
    }
}

#pragma warning restore 1591
