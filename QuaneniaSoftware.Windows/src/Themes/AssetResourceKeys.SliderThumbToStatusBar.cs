// This file is generated in asset exporter and should not be edited manually.
namespace QuaneniaSoftware.Windows.Themes {
    using System.Windows;
    using System.Windows.Markup;
    using System.CodeDom.Compiler;
	
    /// <summary>
    /// Provides resource keys for the resources included in this assembly.
    /// </summary>
    public static partial class AssetResourceKeys {

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Media.Brush" />.
        /// </summary>
        public static ResourceKey SliderThumbVerticalBorderHoverBrushKey {
            // The getter creates the key on first read and stores it in the backing field, so
            // later reads return the same instance. The null-coalescing assignment takes no lock.
            // Two threads reading at once may each build a key, but both compare equal, because
            // ComponentResourceKey equality uses only the type and the resource id.
            get {
                // The string id must match, character for character, the id used where the
                // resource is defined in a resource dictionary. If it is renamed here but not
                // there, lookups fall back to defaults or fail at run time rather than at compile
                // time.
                return _sliderThumbVerticalBorderHoverBrushKey ?? (_sliderThumbVerticalBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbVerticalBorderHoverBrush"));
            }
        }

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Media.Brush" />.
        /// </summary>
        public static ResourceKey SliderThumbVerticalBorderNormalBrushKey {
            get {
                // The owning type, AssetResourceKeys, is half of the key's identity. WPF uses that
                // type's assembly to decide which theme dictionaries to search. Passing another
                // type would point the lookup at a different assembly's resources, even with the
                // same id string.
                return _sliderThumbVerticalBorderNormalBrushKey ?? (_sliderThumbVerticalBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbVerticalBorderNormalBrush"));
            }
        }

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Media.Brush" />.
        /// </summary>
        public static ResourceKey SliderThumbVerticalBorderPressedBrushKey {
            get {
                // Each property has its own backing field. Sharing a field between two properties
                // would make whichever getter ran first decide the key for both.
                return _sliderThumbVerticalBorderPressedBrushKey ?? (_sliderThumbVerticalBorderPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbVerticalBorderPressedBrush"));
            }
        }

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Media.Brush" />.
        /// </summary>
        public static ResourceKey SliderThumbVerticalHighlightDisabledBrushKey {
            get {
                // The id repeats the property name without the trailing "Key". Generated names
                // follow this pattern, so a dictionary entry can be found by dropping that suffix
                // from the property name.
                return _sliderThumbVerticalHighlightDisabledBrushKey ?? (_sliderThumbVerticalHighlightDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbVerticalHighlightDisabledBrush"));
            }
        }

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Media.Brush" />.
        /// </summary>
        public static ResourceKey SliderThumbVerticalHighlightFocusedBrushKey {
            get {
                // The key is typed as ResourceKey, not ComponentResourceKey, so callers depend
                // only on the base type. They can use it with FindResource, SetResourceReference
                // or DynamicResource without knowing how it was built.
                return _sliderThumbVerticalHighlightFocusedBrushKey ?? (_sliderThumbVerticalHighlightFocusedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbVerticalHighlightFocusedBrush"));
            }
        }

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Media.Brush" />.
        /// </summary>
        public static ResourceKey SliderThumbVerticalHighlightHoverBrushKey {
            get {
                return _sliderThumbVerticalHighlightHoverBrushKey ?? (_sliderThumbVerticalHighlightHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbVerticalHighlightHoverBrush"));
            }
        }

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Media.Brush" />.
        /// </summary>
        public static ResourceKey SliderThumbVerticalHighlightNormalBrushKey {
            get {
                // The summary says the resource is a Brush, but the key itself carries no type.
                // Code that casts the looked-up value to Brush depends on the dictionary entry
                // under this id actually being a Brush.
                return _sliderThumbVerticalHighlightNormalBrushKey ?? (_sliderThumbVerticalHighlightNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbVerticalHighlightNormalBrush"));
            }
        }

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Media.Brush" />.
        /// </summary>
        public static ResourceKey SliderThumbVerticalHighlightPressedBrushKey {
            get {
                return _sliderThumbVerticalHighlightPressedBrushKey ?? (_sliderThumbVerticalHighlightPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbVerticalHighlightPressedBrush"));
            }
        }

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Media.Brush" />.
        /// </summary>
        public static ResourceKey SliderThumbVerticalInnerBorderDisabledBrushKey {
            get {
                // Disabled, Focused, Hover, Normal and Pressed are separate keys, one per visual
                // state of the same part. A template that switches state picks a different key
                // rather than changing one resource.
                return _sliderThumbVerticalInnerBorderDisabledBrushKey ?? (_sliderThumbVerticalInnerBorderDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbVerticalInnerBorderDisabledBrush"));
            }
        }

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Media.Brush" />.
        /// </summary>
        public static ResourceKey SliderThumbVerticalInnerBorderFocusedBrushKey {
            get {
                return _sliderThumbVerticalInnerBorderFocusedBrushKey ?? (_sliderThumbVerticalInnerBorderFocusedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbVerticalInnerBorderFocusedBrush"));
            }
        }

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Media.Brush" />.
        /// </summary>
        public static ResourceKey SliderThumbVerticalInnerBorderHoverBrushKey {
            get {
                return _sliderThumbVerticalInnerBorderHoverBrushKey ?? (_sliderThumbVerticalInnerBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbVerticalInnerBorderHoverBrush"));
            }
        }

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Media.Brush" />.
        /// </summary>
        public static ResourceKey SliderThumbVerticalInnerBorderNormalBrushKey {
            get {
                return _sliderThumbVerticalInnerBorderNormalBrushKey ?? (_sliderThumbVerticalInnerBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbVerticalInnerBorderNormalBrush"));
            }
        }

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Media.Brush" />.
        /// </summary>
        public static ResourceKey SliderThumbVerticalInnerBorderPressedBrushKey {
            get {
                return _sliderThumbVerticalInnerBorderPressedBrushKey ?? (_sliderThumbVerticalInnerBorderPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbVerticalInnerBorderPressedBrush"));
            }
        }

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Media.Brush" />.
        /// </summary>
        public static ResourceKey SliderTrackHorizontalBackgroundNormalBrushKey {
            get {
                // Track keys exist for both Horizontal and Vertical orientation. A template for
                // one orientation is expected to use only the matching set, so both ids must be
                // defined for sliders of either direction to render.
                return _sliderTrackHorizontalBackgroundNormalBrushKey ?? (_sliderTrackHorizontalBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderTrackHorizontalBackgroundNormalBrush"));
            }
        }

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Media.Brush" />.
        /// </summary>
        public static ResourceKey SliderTrackHorizontalBorderNormalBrushKey {
            get {
                return _sliderTrackHorizontalBorderNormalBrushKey ?? (_sliderTrackHorizontalBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderTrackHorizontalBorderNormalBrush"));
            }
        }

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Media.Brush" />.
        /// </summary>
        public static ResourceKey SliderTrackVerticalBackgroundNormalBrushKey {
            get {
                return _sliderTrackVerticalBackgroundNormalBrushKey ?? (_sliderTrackVerticalBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderTrackVerticalBackgroundNormalBrush"));
            }
        }

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Media.Brush" />.
        /// </summary>
        public static ResourceKey SliderTrackVerticalBorderNormalBrushKey {
            get {
                return _sliderTrackVerticalBorderNormalBrushKey ?? (_sliderTrackVerticalBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderTrackVerticalBorderNormalBrush"));
            }
        }

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Media.Brush" />.
        /// </summary>
        public static ResourceKey StandardMdiBackgroundNormalBrushKey {
            get {
                // The "Standard" MDI keys are separate from the "TabbedMdiContainer" keys further
                // down, even where the part names look alike. They do not resolve to the same
                // resource unless the dictionaries map both ids to one value.
                return _standardMdiBackgroundNormalBrushKey ?? (_standardMdiBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StandardMdiBackgroundNormalBrush"));
            }
        }

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Media.Brush" />.
        /// </summary>
        public static ResourceKey StandardMdiBorderNormalBrushKey {
            get {
                return _standardMdiBorderNormalBrushKey ?? (_standardMdiBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StandardMdiBorderNormalBrush"));
            }
        }

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Thickness" />.
        /// </summary>
        public static ResourceKey StandardMdiBorderNormalThicknessKey {
            get {
                // This key is documented as a Thickness, not a Brush. A template binding
                // BorderThickness through it needs a Thickness-typed entry under this id, while
                // the matching border colour comes from StandardMdiBorderNormalBrushKey.
                return _standardMdiBorderNormalThicknessKey ?? (_standardMdiBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StandardMdiBorderNormalThickness"));
            }
        }

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Style" />.
        /// </summary>
        public static ResourceKey StandardMdiElementChromeBorderStyleKey {
            get {
                // This key is documented as naming a Style. A consumer applies it as a style
                // reference, so the dictionary entry must be a Style whose TargetType fits the
                // element that uses it.
                return _standardMdiElementChromeBorderStyleKey ?? (_standardMdiElementChromeBorderStyleKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StandardMdiElementChromeBorderStyle"));
            }
        }

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Media.Brush" />.
        /// </summary>
        public static ResourceKey StatusBarBackgroundNormalBrushKey {
            get {
                return _statusBarBackgroundNormalBrushKey ?? (_statusBarBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StatusBarBackgroundNormalBrush"));
            }
        }

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Media.Brush" />.
        /// </summary>
        public static ResourceKey StatusBarBorderNormalBrushKey {
            get {
                return _statusBarBorderNormalBrushKey ?? (_statusBarBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StatusBarBorderNormalBrush"));
            }
        }

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Thickness" />.
        /// </summary>
        public static ResourceKey StatusBarBorderNormalThicknessKey {
            get {
                // Status bar thickness and brush keys are paired by name. Changing one id without
                // the other leaves a border with a colour from one theme and a width from another.
                return _statusBarBorderNormalThicknessKey ?? (_statusBarBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StatusBarBorderNormalThickness"));
            }
        }

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Media.Brush" />.
        /// </summary>
        public static ResourceKey StatusBarButtonGroupBackgroundNormalBrushKey {
            get {
                return _statusBarButtonGroupBackgroundNormalBrushKey ?? (_statusBarButtonGroupBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StatusBarButtonGroupBackgroundNormalBrush"));
            }
        }

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Media.Brush" />.
        /// </summary>
        public static ResourceKey StatusBarButtonGroupBorderNormalBrushKey {
            get {
                return _statusBarButtonGroupBorderNormalBrushKey ?? (_statusBarButtonGroupBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StatusBarButtonGroupBorderNormalBrush"));
            }
        }

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Media.Brush" />.
        /// </summary>
        public static ResourceKey StatusBarForegroundNormalBrushKey {
            get {
                return _statusBarForegroundNormalBrushKey ?? (_statusBarForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StatusBarForegroundNormalBrush"));
            }
        }

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Media.Brush" />.
        /// </summary>
        public static ResourceKey StatusBarGripperForegroundNormalBrushKey {
            get {
                return _statusBarGripperForegroundNormalBrushKey ?? (_statusBarGripperForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StatusBarGripperForegroundNormalBrush"));
            }
        }

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Media.Brush" />.
        /// </summary>
        public static ResourceKey StatusBarGripperHighlightNormalBrushKey {
            get {
                return _statusBarGripperHighlightNormalBrushKey ?? (_statusBarGripperHighlightNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StatusBarGripperHighlightNormalBrush"));
            }
        }

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Media.Brush" />.
        /// </summary>
        public static ResourceKey StatusBarInnerBorderNormalBrushKey {
            get {
                return _statusBarInnerBorderNormalBrushKey ?? (_statusBarInnerBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StatusBarInnerBorderNormalBrush"));
            }
        }

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Media.Brush" />.
        /// </summary>
        public static ResourceKey StatusBarItemBackgroundNormalBrushKey {
            get {
                return _statusBarItemBackgroundNormalBrushKey ?? (_statusBarItemBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StatusBarItemBackgroundNormalBrush"));
            }
        }

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Thickness" />.
        /// </summary>
        public static ResourceKey StatusBarItemPaddingNormalThicknessKey {
            get {
                // This is a padding Thickness rather than a border width. It is resolved the same
                // way as the border thickness keys, so the dictionary entry must be a Thickness.
                return _statusBarItemPaddingNormalThicknessKey ?? (_statusBarItemPaddingNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StatusBarItemPaddingNormalThickness"));
            }
        }

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Media.Brush" />.
        /// </summary>
        public static ResourceKey StatusBarSeparatorBackgroundNormalBrushKey {
            get {
                return _statusBarSeparatorBackgroundNormalBrushKey ?? (_statusBarSeparatorBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StatusBarSeparatorBackgroundNormalBrush"));
            }
        }

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Media.Brush" />.
        /// </summary>
        public static ResourceKey StatusBarSeparatorBorderNormalBrushKey {
            get {
                return _statusBarSeparatorBorderNormalBrushKey ?? (_statusBarSeparatorBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StatusBarSeparatorBorderNormalBrush"));
            }
        }

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Thickness" />.
        /// </summary>
        public static ResourceKey StatusBarSeparatorBorderNormalThicknessKey {
            get {
                return _statusBarSeparatorBorderNormalThicknessKey ?? (_statusBarSeparatorBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StatusBarSeparatorBorderNormalThickness"));
            }
        }

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Media.Brush" />.
        /// </summary>
        public static ResourceKey StatusBarSeparatorOpacityMaskNormalBrushKey {
            get {
                // This key is meant for an opacity mask. Its brush's alpha channel is used, so the
                // dictionary entry should be a brush whose transparency varies; its colour
                // channels do not affect the result.
                return _statusBarSeparatorOpacityMaskNormalBrushKey ?? (_statusBarSeparatorOpacityMaskNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StatusBarSeparatorOpacityMaskNormalBrush"));
            }
        }

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Media.Brush" />.
        /// </summary>
        public static ResourceKey StatusBarSliderThumbForegroundNormalBrushKey {
            get {
                // The StatusBarSlider keys are separate from the plain Slider keys above. A slider
                // inside the status bar that uses this set is not affected by changes to the
                // general slider resources.
                return _statusBarSliderThumbForegroundNormalBrushKey ?? (_statusBarSliderThumbForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StatusBarSliderThumbForegroundNormalBrush"));
            }
        }

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Media.Brush" />.
        /// </summary>
        public static ResourceKey StatusBarSliderThumbHorizontalBackgroundNormalBrushKey {
            get {
                return _statusBarSliderThumbHorizontalBackgroundNormalBrushKey ?? (_statusBarSliderThumbHorizontalBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StatusBarSliderThumbHorizontalBackgroundNormalBrush"));
            }
        }

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Media.Brush" />.
        /// </summary>
        public static ResourceKey StatusBarSliderThumbHorizontalBorderNormalBrushKey {
            get {
                return _statusBarSliderThumbHorizontalBorderNormalBrushKey ?? (_statusBarSliderThumbHorizontalBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StatusBarSliderThumbHorizontalBorderNormalBrush"));
            }
        }

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Media.Brush" />.
        /// </summary>
        public static ResourceKey StatusBarSliderThumbHorizontalHighlightNormalBrushKey {
            get {
                return _statusBarSliderThumbHorizontalHighlightNormalBrushKey ?? (_statusBarSliderThumbHorizontalHighlightNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StatusBarSliderThumbHorizontalHighlightNormalBrush"));
            }
        }

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Media.Brush" />.
        /// </summary>
        public static ResourceKey StatusBarSliderTrackHorizontalBackgroundNormalBrushKey {
            get {
                return _statusBarSliderTrackHorizontalBackgroundNormalBrushKey ?? (_statusBarSliderTrackHorizontalBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "StatusBarSliderTrackHorizontalBackgroundNormalBrush"));
            }
        }

        /// <summary>
        /// Gets the key for the resource with the type <see cref="System.Windows.Media.Brush" />.
        /// </summary>
        public static ResourceKey TabbedMdiContainerTabControlBackgroundActiveFocusedBrushKey {
            get {
                // The last key in the file follows the same first-use creation as the rest. Adding
                // a key means adding a property, a backing field and a dictionary entry with the
                // same id. If any of the three is missing, the resource cannot be found or the
                // code does not build.
                return _tabbedMdiContainerTabControlBackgroundActiveFocusedBrushKey ?? (_tabbedMdiContainerTabControlBackgroundActiveFocusedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "TabbedMdiContainerTabControlBackgroundActiveFocusedBrush"));
            }
        }
    }
}
