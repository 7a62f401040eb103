using System;
using System.Windows;

namespace QuaneniaSoftware.Windows.Themes {

    public static partial class AssetResourceKeys
        {
            /// <summary>
            /// Gets the key used to retrieve the brush for drawing the foreground of the scroll bar thumb glyph in the normal and highlighted states.
            /// </summary>
            public static ResourceKey ScrollBarThumbGlyphHighlightNormalBrushKey {
                get {
                    // The key is built on first read and then cached in the backing field, so
                    // every later read returns the same instance. ComponentResourceKey compares by
                    // its type and its resource id, not by reference, so a lookup matches any key
                    // built from the same pair.
                    if ((scrollBarThumbGlyphHighlightNormalBrushKey == null)) {
                        // The string must match the resource id used where the theme declares this
                        // resource. Changing it here without changing the theme makes lookups with
                        // this key find nothing. Renaming the property alone leaves lookups
                        // working, because only the type and the string take part in matching.
                        scrollBarThumbGlyphHighlightNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarThumbGlyphHighlightNormalBrushKey");
                    }
                    // The field is only ever assigned a new key here and never reset to null, so
                    // this getter never returns null.
                    return scrollBarThumbGlyphHighlightNormalBrushKey;
                }
            }

            /// <summary>
            /// Gets the key used to retrieve the value specifying a bool Boolean value indicating whether to use the alternate geometry for the thumb.
            /// </summary>
            public static ResourceKey ScrollBarThumbGlyphUseAlternateGeometryBooleanKey {
                // The cache check keeps one key instance per property for the life of the process.
                get {
                    if ((scrollBarThumbGlyphUseAlternateGeometryBooleanKey == null)) {
                        // The resource stored under this id is expected to be a Boolean. Which
                        // geometry a template picks depends on how the theme reads that value.
                        scrollBarThumbGlyphUseAlternateGeometryBooleanKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarThumbGlyphUseAlternateGeometryBooleanKey");
                    }
                    // The same key instance comes back on every read after the first.
                    return scrollBarThumbGlyphUseAlternateGeometryBooleanKey;
                }
            }

            /// <summary>
            /// Gets the key used to retrieve the brush for drawing the background of a vertical scroll bar in the disabled state.
            /// </summary>
            public static ResourceKey ScrollBarVerticalBackgroundDisabledBrushKey {
                // typeof(AssetResourceKeys) sets the type part of the key, which ties the key to
                // the assembly that defines this class. A key built with another type and the same
                // string is a different key.
                get {
                    if ((scrollBarVerticalBackgroundDisabledBrushKey == null)) {
                        // The disabled, normal and pressed vertical background keys differ only in
                        // their resource id. Each string must stay unique, or two states would
                        // resolve to the same resource.
                        scrollBarVerticalBackgroundDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarVerticalBackgroundDisabledBrushKey");
                    }
                    return scrollBarVerticalBackgroundDisabledBrushKey;
                }
            }

            /// <summary>
            /// Gets the key used to retrieve the brush for drawing the background of a vertical scroll bar in the normal state.
            /// </summary>
            public static ResourceKey ScrollBarVerticalBackgroundNormalBrushKey {
                // The normal state is the one a template uses when no other state applies.
                get {
                    if ((scrollBarVerticalBackgroundNormalBrushKey == null)) {
                        // The id follows the pattern control, part, state, value kind ("Brush").
                        // Keeping to that pattern keeps the property name and the id the same.
                        scrollBarVerticalBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarVerticalBackgroundNormalBrushKey");
                    }
                    return scrollBarVerticalBackgroundNormalBrushKey;
                }
            }

            /// <summary>
            /// Gets the key used to retrieve the brush for drawing the background of a vertical scroll bar in the pressed state.
            /// </summary>
            public static ResourceKey ScrollBarVerticalBackgroundPressedBrushKey {
                // Lazy creation means an unused key costs only a null field.
                get {
                    if ((scrollBarVerticalBackgroundPressedBrushKey == null)) {
                        // The pressed state has its own key, so a theme can give it a different
                        // brush from the normal and disabled states.
                        scrollBarVerticalBackgroundPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarVerticalBackgroundPressedBrushKey");
                    }
                    return scrollBarVerticalBackgroundPressedBrushKey;
                }
            }

        /// <summary>
        /// Gets the key used to retrieve the padding of a vertical scroll bar in the normal state.
        /// </summary>
        public static ResourceKey ScrollBarVerticalPaddingNormalThicknessKey {
            // This key and the padding resource it names can be replaced separately from the
            // background brushes.
            get {
                if ((scrollBarVerticalPaddingNormalThicknessKey == null)) {
                    // The "Thickness" suffix marks a padding value rather than a brush. The suffix
                    // is part of the id, so it must match the theme declaration exactly.
                    scrollBarVerticalPaddingNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarVerticalPaddingNormalThicknessKey");
                }
                return scrollBarVerticalPaddingNormalThicknessKey;
            }
        }

        /// <summary>
        /// Gets the key used to retrieve the background brush for the normal state of the scroll viewer spacer.
        /// </summary>
        public static ResourceKey ScrollViewerSpacerBackgroundNormalBrushKey {
            // The spacer has only a normal-state key. No other state is given a separate resource
            // in this set.
            get {
                if ((scrollViewerSpacerBackgroundNormalBrushKey == null)) {
                    // The resource id repeats the property name, as every key here does, so a key
                    // can be found in the theme by searching for the property name.
                    scrollViewerSpacerBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollViewerSpacerBackgroundNormalBrushKey");
                }
                return scrollViewerSpacerBackgroundNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the key used to retrieve the brush for drawing a normal separator background.
        /// </summary>
        public static ResourceKey SeparatorBackgroundNormalBrushKey {
            // Separator keys cover only the normal state. Templates that want state changes must
            // take them from elsewhere.
            get {
                if ((separatorBackgroundNormalBrushKey == null)) {
                    // The background and highlight separator keys are separate ids, so a theme can
                    // paint the two separator lines in different brushes.
                    separatorBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SeparatorBackgroundNormalBrushKey");
                }
                return separatorBackgroundNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the key used to retrieve the brush for drawing a normal separator highlight.
        /// </summary>
        public static ResourceKey SeparatorHighlightNormalBrushKey {
            // This highlight brush is looked up apart from the background brush above.
            get {
                if ((separatorHighlightNormalBrushKey == null)) {
                    separatorHighlightNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SeparatorHighlightNormalBrushKey");
                }
                return separatorHighlightNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the key used to retrieve the brush for drawing slider background in the normal state.
        /// </summary>
        public static ResourceKey SliderBackgroundNormalBrushKey {
            // The slider keys below split the control into background, border, foreground,
            // selection and thumb, each with its own id.
            get {
                if ((sliderBackgroundNormalBrushKey == null)) {
                    sliderBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderBackgroundNormalBrushKey");
                }
                return sliderBackgroundNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the key used to retrieve the slider border thickness in the normal state.
        /// </summary>
        public static ResourceKey SliderBorderNormalThicknessKey {
            // This key names a thickness, not a brush. A theme must store a value of the matching
            // kind under it for templates to use it.
            get {
                if ((sliderBorderNormalThicknessKey == null)) {
                    sliderBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderBorderNormalThicknessKey");
                }
                return sliderBorderNormalThicknessKey;
            }
        }

        /// <summary>
        /// Gets the key used to retrieve the border for the element chrome.
        /// </summary>
        public static ResourceKey SliderElementChromeBorderStyleKey {
            // The id ends in "StyleKey", so the resource stored under it is expected to be a
            // style, not a brush or a thickness.
            get {
                if ((sliderElementChromeBorderStyleKey == null)) {
                    sliderElementChromeBorderStyleKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderElementChromeBorderStyleKey");
                }
                return sliderElementChromeBorderStyleKey;
            }
        }

        /// <summary>
        /// Gets the key used to retrieve the brush for drawing slider foreground in the normal state.
        /// </summary>
        public static ResourceKey SliderForegroundNormalBrushKey {
            get {
                if ((sliderForegroundNormalBrushKey == null)) {
                    sliderForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderForegroundNormalBrushKey");
                }
                return sliderForegroundNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the key used to retrieve the brush for drawing slider selection background in the normal state.
        /// </summary>
        public static ResourceKey SliderSelectionBackgroundNormalBrushKey {
            // Selection background and selection border have separate keys, so the selected range
            // can be filled and outlined differently.
            get {
                if ((sliderSelectionBackgroundNormalBrushKey == null)) {
                    sliderSelectionBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderSelectionBackgroundNormalBrushKey");
                }
                return sliderSelectionBackgroundNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the key used to retrieve the brush for drawing slider selection border in the normal state.
        /// </summary>
        public static ResourceKey SliderSelectionBorderNormalBrushKey {
            get {
                if ((sliderSelectionBorderNormalBrushKey == null)) {
                    sliderSelectionBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderSelectionBorderNormalBrushKey");
                }
                return sliderSelectionBorderNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the key used to retrieve the normal, disabled state, background brush for drawing slider thumbs.
        /// </summary>
        public static ResourceKey SliderThumbHorizontalBackgroundDisabledBrushKey {
            // The horizontal thumb keys come in five states, disabled, focused, hover, normal and
            // pressed, for each of background, border, highlight and inner border. A template can
            // switch between them on state changes.
            get {
                if ((sliderThumbHorizontalBackgroundDisabledBrushKey == null)) {
                    // The vertical thumb uses its own ids, so the horizontal and vertical thumbs
                    // can be themed apart even where their brushes match.
                    sliderThumbHorizontalBackgroundDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbHorizontalBackgroundDisabledBrushKey");
                }
                return sliderThumbHorizontalBackgroundDisabledBrushKey;
            }
        }

        /// <summary>
        /// Gets the key used to retrieve the focused background brush for drawing slider thumbs.
        /// </summary>
        public static ResourceKey SliderThumbHorizontalBackgroundFocusedBrushKey {
            // The focused state has its own id, so keyboard focus can look different from hover.
            get {
                if ((sliderThumbHorizontalBackgroundFocusedBrushKey == null)) {
                    sliderThumbHorizontalBackgroundFocusedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbHorizontalBackgroundFocusedBrushKey");
                }
                return sliderThumbHorizontalBackgroundFocusedBrushKey;
            }
        }

        /// <summary>
        /// Gets the key used to retrieve the hover background brush for drawing slider thumbs.
        /// </summary>
        public static ResourceKey SliderThumbHorizontalBackgroundHoverBrushKey {
            get {
                if ((sliderThumbHorizontalBackgroundHoverBrushKey == null)) {
                    sliderThumbHorizontalBackgroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbHorizontalBackgroundHoverBrushKey");
                }
                return sliderThumbHorizontalBackgroundHoverBrushKey;
            }
        }

        /// <summary>
        /// Gets the key used to retrieve the normal, normal state, background brush for drawing slider thumbs.
        /// </summary>
        public static ResourceKey SliderThumbHorizontalBackgroundNormalBrushKey {
            get {
                if ((sliderThumbHorizontalBackgroundNormalBrushKey == null)) {
                    sliderThumbHorizontalBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbHorizontalBackgroundNormalBrushKey");
                }
                return sliderThumbHorizontalBackgroundNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the key used to retrieve the normal, pressed state, background brush for drawing slider thumbs.
        /// </summary>
        public static ResourceKey SliderThumbHorizontalBackgroundPressedBrushKey {
            get {
                if ((sliderThumbHorizontalBackgroundPressedBrushKey == null)) {
                    sliderThumbHorizontalBackgroundPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbHorizontalBackgroundPressedBrushKey");
                }
                return sliderThumbHorizontalBackgroundPressedBrushKey;
            }
        }

        /// <summary>
        /// Gets the key used to retrieve the outer, disabled state, border brush for drawing slider thumbs.
        /// </summary>
        public static ResourceKey SliderThumbHorizontalBorderDisabledBrushKey {
            // The outer border and the inner border ids are different, so the thumb can draw two
            // nested borders in separate brushes.
            get {
                if ((sliderThumbHorizontalBorderDisabledBrushKey == null)) {
                    sliderThumbHorizontalBorderDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbHorizontalBorderDisabledBrushKey");
                }
                return sliderThumbHorizontalBorderDisabledBrushKey;
            }
        }

        /// <summary>
        /// Gets the key used to retrieve the focused outer border brush for drawing slider thumbs.
        /// </summary>
        public static ResourceKey SliderThumbHorizontalBorderFocusedBrushKey {
            get {
                if ((sliderThumbHorizontalBorderFocusedBrushKey == null)) {
                    sliderThumbHorizontalBorderFocusedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbHorizontalBorderFocusedBrushKey");
                }
                return sliderThumbHorizontalBorderFocusedBrushKey;
            }
        }

        /// <summary>
        /// Gets the key used to retrieve the hover, outer border brush for drawing slider thumbs.
        /// </summary>
        public static ResourceKey SliderThumbHorizontalBorderHoverBrushKey {
            get {
                if ((sliderThumbHorizontalBorderHoverBrushKey == null)) {
                    sliderThumbHorizontalBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbHorizontalBorderHoverBrushKey");
                }
                return sliderThumbHorizontalBorderHoverBrushKey;
            }
        }

        /// <summary>
        /// Gets the key used to retrieve the normal, normal state, outer border brush for drawing slider thumbs.
        /// </summary>
        public static ResourceKey SliderThumbHorizontalBorderNormalBrushKey {
            get {
                if ((sliderThumbHorizontalBorderNormalBrushKey == null)) {
                    sliderThumbHorizontalBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbHorizontalBorderNormalBrushKey");
                }
                return sliderThumbHorizontalBorderNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the key used to retrieve the normal, pressed state, outer border brush for drawing slider thumbs.
        /// </summary>
        public static ResourceKey SliderThumbHorizontalBorderPressedBrushKey {
            get {
                if ((sliderThumbHorizontalBorderPressedBrushKey == null)) {
                    sliderThumbHorizontalBorderPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbHorizontalBorderPressedBrushKey");
                }
                return sliderThumbHorizontalBorderPressedBrushKey;
            }
        }

        /// <summary>
        /// Gets the key used to retrieve the dim brush for drawing disabled slider thumb highlights.
        /// </summary>
        public static ResourceKey SliderThumbHorizontalHighlightDisabledBrushKey {
            // The highlight keys are separate from the background keys, so a theme can change the
            // highlight without touching the fill.
            get {
                if ((sliderThumbHorizontalHighlightDisabledBrushKey == null)) {
                    sliderThumbHorizontalHighlightDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbHorizontalHighlightDisabledBrushKey");
                }
                return sliderThumbHorizontalHighlightDisabledBrushKey;
            }
        }

        /// <summary>
        /// Gets the key used to retrieve the focused highlight brush for drawing slider thumbs.
        /// </summary>
        public static ResourceKey SliderThumbHorizontalHighlightFocusedBrushKey {
            get {
                if ((sliderThumbHorizontalHighlightFocusedBrushKey == null)) {
                    sliderThumbHorizontalHighlightFocusedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbHorizontalHighlightFocusedBrushKey");
                }
                return sliderThumbHorizontalHighlightFocusedBrushKey;
            }
        }

        /// <summary>
        /// Gets the key used to retrieve the hover highlight brush for drawing slider thumbs.
        /// </summary>
        public static ResourceKey SliderThumbHorizontalHighlightHoverBrushKey {
            get {
                if ((sliderThumbHorizontalHighlightHoverBrushKey == null)) {
                    sliderThumbHorizontalHighlightHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbHorizontalHighlightHoverBrushKey");
                }
                return sliderThumbHorizontalHighlightHoverBrushKey;
            }
        }

        /// <summary>
        /// Gets the key used to retrieve the dim brush for drawing slider thumb highlights.
        /// </summary>
        public static ResourceKey SliderThumbHorizontalHighlightNormalBrushKey {
            get {
                if ((sliderThumbHorizontalHighlightNormalBrushKey == null)) {
                    sliderThumbHorizontalHighlightNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbHorizontalHighlightNormalBrushKey");
                }
                return sliderThumbHorizontalHighlightNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the key used to retrieve the normal, pressed highlight brush for drawing slider thumbs.
        /// </summary>
        public static ResourceKey SliderThumbHorizontalHighlightPressedBrushKey {
            get {
                if ((sliderThumbHorizontalHighlightPressedBrushKey == null)) {
                    sliderThumbHorizontalHighlightPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbHorizontalHighlightPressedBrushKey");
                }
                return sliderThumbHorizontalHighlightPressedBrushKey;
            }
        }

        /// <summary>
        /// Gets the key used to retrieve the inner, disabled state, border brush for drawing slider thumbs.
        /// </summary>
        public static ResourceKey SliderThumbHorizontalInnerBorderDisabledBrushKey {
            // Inner border ids carry "InnerBorder" so they cannot collide with the outer "Border"
            // ids of the same state.
            get {
                if ((sliderThumbHorizontalInnerBorderDisabledBrushKey == null)) {
                    sliderThumbHorizontalInnerBorderDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbHorizontalInnerBorderDisabledBrushKey");
                }
                return sliderThumbHorizontalInnerBorderDisabledBrushKey;
            }
        }

        /// <summary>
        /// Gets the key used to retrieve the focused inner border brush for drawing slider thumbs.
        /// </summary>
        public static ResourceKey SliderThumbHorizontalInnerBorderFocusedBrushKey {
            get {
                if ((sliderThumbHorizontalInnerBorderFocusedBrushKey == null)) {
                    sliderThumbHorizontalInnerBorderFocusedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbHorizontalInnerBorderFocusedBrushKey");
                }
                return sliderThumbHorizontalInnerBorderFocusedBrushKey;
            }
        }

        /// <summary>
        /// Gets the key used to retrieve the hover, inner border brush for drawing slider thumbs.
        /// </summary>
        public static ResourceKey SliderThumbHorizontalInnerBorderHoverBrushKey {
            get {
                if ((sliderThumbHorizontalInnerBorderHoverBrushKey == null)) {
                    sliderThumbHorizontalInnerBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbHorizontalInnerBorderHoverBrushKey");
                }
                return sliderThumbHorizontalInnerBorderHoverBrushKey;
            }
        }

        /// <summary>
        /// Gets the key used to retrieve the normal, normal state, inner border brush for drawing slider thumbs.
        /// </summary>
        public static ResourceKey SliderThumbHorizontalInnerBorderNormalBrushKey {
            get {
                if ((sliderThumbHorizontalInnerBorderNormalBrushKey == null)) {
                    sliderThumbHorizontalInnerBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbHorizontalInnerBorderNormalBrushKey");
                }
                return sliderThumbHorizontalInnerBorderNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the key used to retrieve the normal, pressed state, inner border brush for drawing slider thumbs.
        /// </summary>
        public static ResourceKey SliderThumbHorizontalInnerBorderPressedBrushKey {
            get {
                if ((sliderThumbHorizontalInnerBorderPressedBrushKey == null)) {
                    sliderThumbHorizontalInnerBorderPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbHorizontalInnerBorderPressedBrushKey");
                }
                return sliderThumbHorizontalInnerBorderPressedBrushKey;
            }
        }

        /// <summary>
        /// Gets the key used to retrieve the normal, disabled state, background brush for drawing slider thumbs.
        /// </summary>
        public static ResourceKey SliderThumbVerticalBackgroundDisabledBrushKey {
            // The vertical thumb set repeats the horizontal set's states. Keeping both sets in
            // step lets templates for either orientation use the same state names.
            get {
                if ((sliderThumbVerticalBackgroundDisabledBrushKey == null)) {
                    sliderThumbVerticalBackgroundDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbVerticalBackgroundDisabledBrushKey");
                }
                return sliderThumbVerticalBackgroundDisabledBrushKey;
            }
        }

        /// <summary>
        /// Gets the key used to retrieve the focused background brush for drawing slider thumbs.
        /// </summary>
        public static ResourceKey SliderThumbVerticalBackgroundFocusedBrushKey {
            get {
                if ((sliderThumbVerticalBackgroundFocusedBrushKey == null)) {
                    sliderThumbVerticalBackgroundFocusedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbVerticalBackgroundFocusedBrushKey");
                }
                return sliderThumbVerticalBackgroundFocusedBrushKey;
            }
        }

        /// <summary>
        /// Gets the key used to retrieve the hover background brush for drawing slider thumbs.
        /// </summary>
        public static ResourceKey SliderThumbVerticalBackgroundHoverBrushKey {
            get {
                if ((sliderThumbVerticalBackgroundHoverBrushKey == null)) {
                    sliderThumbVerticalBackgroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbVerticalBackgroundHoverBrushKey");
                }
                return sliderThumbVerticalBackgroundHoverBrushKey;
            }
        }

        /// <summary>
        /// Gets the key used to retrieve the normal, normal state, background brush for drawing slider thumbs.
        /// </summary>
        public static ResourceKey SliderThumbVerticalBackgroundNormalBrushKey {
            get {
                if ((sliderThumbVerticalBackgroundNormalBrushKey == null)) {
                    sliderThumbVerticalBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbVerticalBackgroundNormalBrushKey");
                }
                return sliderThumbVerticalBackgroundNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the key used to retrieve the normal, pressed state, background brush for drawing slider thumbs.
        /// </summary>
        public static ResourceKey SliderThumbVerticalBackgroundPressedBrushKey {
            get {
                if ((sliderThumbVerticalBackgroundPressedBrushKey == null)) {
                    sliderThumbVerticalBackgroundPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbVerticalBackgroundPressedBrushKey");
                }
                return sliderThumbVerticalBackgroundPressedBrushKey;
            }
        }

        /// <summary>
        /// Gets the key used to retrieve the outer, disabled state, border brush for drawing slider thumbs.
        /// </summary>
        public static ResourceKey SliderThumbVerticalBorderDisabledBrushKey {
            // The vertical border keys use the same lazy caching as every other key in this class.
            get {
                if ((sliderThumbVerticalBorderDisabledBrushKey == null)) {
                    sliderThumbVerticalBorderDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbVerticalBorderDisabledBrushKey");
                }
                return sliderThumbVerticalBorderDisabledBrushKey;
            }
        }

        /// <summary>
        /// Gets the key used to retrieve the focused outer border brush for drawing slider thumbs.
        /// </summary>
        public static ResourceKey SliderThumbVerticalBorderFocusedBrushKey {
            // The same key instance comes back on every read after the first, so code may cache it
            // or compare it freely.
            get {
                if ((sliderThumbVerticalBorderFocusedBrushKey == null)) {
                    sliderThumbVerticalBorderFocusedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SliderThumbVerticalBorderFocusedBrushKey");
                }
                return sliderThumbVerticalBorderFocusedBrushKey;
            }
        }
        }
}
