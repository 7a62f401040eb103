/*
 * Supplies WPF resource keys by which themes and controls look up brushes, boolean settings, a
 * corner radius, a thickness and an element style for bullet glyphs and buttons. Each public
 * static property is paired with one private static field. The first read of a property builds a
 * ComponentResourceKey from typeof(AssetResourceKeys) and a dotted id string, stores it in the
 * field, and returns it. Later reads return that stored object. No property reads another, so they
 * can be used in any order. Because the type argument is AssetResourceKeys, WPF ties every key to
 * the assembly holding this class when it searches theme dictionaries.
 */
namespace QuaneniaSoftware.Windows.Themes {
    using System.Windows;
    
    
    /// <summary>
    /// Provides a typed dictionary of component resource keys.
    /// </summary>
    public static partial class AssetResourceKeys {
        /// <summary>
        /// Starts null and caches the key built on the first read of
        /// BulletGlyphUseAlternateGeometryBooleanKey. Each field below is paired the same way with
        /// the property whose name drops the leading underscore.
        /// </summary>
        private static ResourceKey _BulletGlyphUseAlternateGeometryBooleanKey;
        
        /// <summary>
        /// Holds the key for the disabled inner background brush of a bullet once
        /// BulletInnerBackgroundDisabledBrushKey has been read, and stays null before that.
        /// </summary>
        private static ResourceKey _BulletInnerBackgroundDisabledBrushKey;
        
        private static ResourceKey _BulletInnerBackgroundHoverBrushKey;
        
        /// <summary>
        /// Cache for the normal-state inner background key. The four InnerBackground fields differ
        /// only in the state word of their id strings: Disabled, Hover, Normal and Pressed.
        /// </summary>
        private static ResourceKey _BulletInnerBackgroundNormalBrushKey;
        
        private static ResourceKey _BulletInnerBackgroundPressedBrushKey;
        
        /// <summary>
        /// Inner border caches repeat the four-state set of the inner background caches, with
        /// InnerBorder as the part name.
        /// </summary>
        private static ResourceKey _BulletInnerBorderDisabledBrushKey;
        
        private static ResourceKey _BulletInnerBorderHoverBrushKey;
        
        private static ResourceKey _BulletInnerBorderNormalBrushKey;
        
        private static ResourceKey _BulletInnerBorderPressedBrushKey;
        
        /// <summary>
        /// Caches the key of a boolean setting rather than a brush. Every field is typed
        /// ResourceKey, so the kind of value is carried only by the name and the id string.
        /// </summary>
        private static ResourceKey _BulletIsAnimationEnabledBooleanKey;
        
        /// <summary>
        /// Round glyph checked-state caches start here. The background has four states, but the
        /// border below has only Disabled and Normal, with no Hover or Pressed field.
        /// </summary>
        private static ResourceKey _BulletRoundGlyphBackgroundCheckedDisabledBrushKey;
        
        private static ResourceKey _BulletRoundGlyphBackgroundCheckedHoverBrushKey;
        
        private static ResourceKey _BulletRoundGlyphBackgroundCheckedNormalBrushKey;
        
        private static ResourceKey _BulletRoundGlyphBackgroundCheckedPressedBrushKey;
        
        private static ResourceKey _BulletRoundGlyphBorderCheckedDisabledBrushKey;
        
        private static ResourceKey _BulletRoundGlyphBorderCheckedNormalBrushKey;
        
        /// <summary>
        /// Square glyph caches mirror the round glyph set one for one: four background states
        /// followed by two border states.
        /// </summary>
        private static ResourceKey _BulletSquareGlyphBackgroundCheckedDisabledBrushKey;
        
        private static ResourceKey _BulletSquareGlyphBackgroundCheckedHoverBrushKey;
        
        private static ResourceKey _BulletSquareGlyphBackgroundCheckedNormalBrushKey;
        
        private static ResourceKey _BulletSquareGlyphBackgroundCheckedPressedBrushKey;
        
        private static ResourceKey _BulletSquareGlyphBorderCheckedDisabledBrushKey;
        
        private static ResourceKey _BulletSquareGlyphBorderCheckedNormalBrushKey;
        
        /// <summary>
        /// Button caches begin here. Besides brushes they include a corner radius, a thickness and
        /// a style key, all held as ResourceKey.
        /// </summary>
        private static ResourceKey _ButtonBackgroundDefaultedBrushKey;
        
        private static ResourceKey _ButtonBackgroundDisabledBrushKey;
        
        private static ResourceKey _ButtonBackgroundHoverBrushKey;
        
        private static ResourceKey _ButtonBackgroundNormalBrushKey;
        
        private static ResourceKey _ButtonBackgroundPressedBrushKey;
        
        private static ResourceKey _ButtonBorderDefaultedBrushKey;
        
        private static ResourceKey _ButtonBorderDisabledBrushKey;
        
        private static ResourceKey _ButtonBorderHoverBrushKey;
        
        private static ResourceKey _ButtonBorderNormalBrushKey;
        
        /// <summary>
        /// Caches a key whose id names a CornerRadius resource instead of a brush.
        /// </summary>
        private static ResourceKey _ButtonBorderNormalCornerRadiusKey;
        
        /// <summary>
        /// Caches a key whose id names a Thickness resource.
        /// </summary>
        private static ResourceKey _ButtonBorderNormalThicknessKey;
        
        private static ResourceKey _ButtonBorderPressedBrushKey;
        
        /// <summary>
        /// Holds the only dark-background key among these fields, and it exists for the Normal
        /// state alone.
        /// </summary>
        private static ResourceKey _ButtonDarkBackgroundNormalBrushKey;
        
        /// <summary>
        /// Caches the key for a style resource. Its id string carries neither a state word nor a
        /// value-kind suffix.
        /// </summary>
        private static ResourceKey _ButtonElementChromeBorderStyleKey;
        
        /// <summary>
        /// Foreground caches cover Defaulted, Hover and Pressed. No Normal or Disabled foreground
        /// field is declared among these members.
        /// </summary>
        private static ResourceKey _ButtonForegroundDefaultedBrushKey;
        
        private static ResourceKey _ButtonForegroundHoverBrushKey;
        
        private static ResourceKey _ButtonForegroundPressedBrushKey;
        
        /// <summary>
        /// Highlight caches cover Defaulted, Disabled and Hover only.
        /// </summary>
        private static ResourceKey _ButtonHighlightDefaultedBrushKey;
        
        private static ResourceKey _ButtonHighlightDisabledBrushKey;
        
        /// <summary>
        /// Last backing field. Its property at the end of the class follows the same lazy pattern
        /// as every other.
        /// </summary>
        private static ResourceKey _ButtonHighlightHoverBrushKey;
        
        /// <summary>
        /// Gets a resource key for the "BulletGlyph.UseAlternateGeometry" boolean.
        /// </summary>
        public static ResourceKey BulletGlyphUseAlternateGeometryBooleanKey {
            // On the first call the backing field is null, so the key is built and stored. Later
            // calls skip creation and hand back the same instance, so two reads compare equal even
            // by reference.
            get {
                // Null is the only marker for "not built yet". Apart from the assignment inside
                // this branch, none of the members here write to the field.
                if ((_BulletGlyphUseAlternateGeometryBooleanKey == null)) {
                    // A dictionary entry matches only if it is keyed with a ComponentResourceKey
                    // that has the same type and exactly this id string, because
                    // ComponentResourceKey equality compares both. Editing the string alone breaks
                    // every lookup made through this property.
                    _BulletGlyphUseAlternateGeometryBooleanKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BulletGlyph.UseAlternateGeometryBooleanKey");
                }
                // Returns the cached key. Two reads in a row yield one object, whose ResourceId is
                // the string above and whose TypeInTargetAssembly is AssetResourceKeys.
                return _BulletGlyphUseAlternateGeometryBooleanKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "Bullet.InnerBackground.Disabled.Brush" brush.
        /// </summary>
        public static ResourceKey BulletInnerBackgroundDisabledBrushKey {
            get {
                if ((_BulletInnerBackgroundDisabledBrushKey == null)) {
                    // The id segments run component, part, state and value kind: "Bullet",
                    // "InnerBackground", "Disabled", "Brush". The sibling getters below change
                    // only the state segment.
                    _BulletInnerBackgroundDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Bullet.InnerBackground.Disabled.Brush");
                }
                return _BulletInnerBackgroundDisabledBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "Bullet.InnerBackground.Hover.Brush" brush.
        /// </summary>
        public static ResourceKey BulletInnerBackgroundHoverBrushKey {
            // Reading this getter fills only its own field. Whether the Disabled key or any other
            // key was built earlier has no effect here.
            get {
                if ((_BulletInnerBackgroundHoverBrushKey == null)) {
                    _BulletInnerBackgroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Bullet.InnerBackground.Hover.Brush");
                }
                return _BulletInnerBackgroundHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "Bullet.InnerBackground.Normal.Brush" brush.
        /// </summary>
        public static ResourceKey BulletInnerBackgroundNormalBrushKey {
            get {
                if ((_BulletInnerBackgroundNormalBrushKey == null)) {
                    // Trace: the first read finds the field null, creates a key with id
                    // "Bullet.InnerBackground.Normal.Brush", stores it and returns it. A second
                    // read finds the field set and returns that object without allocating.
                    _BulletInnerBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Bullet.InnerBackground.Normal.Brush");
                }
                return _BulletInnerBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "Bullet.InnerBackground.Pressed.Brush" brush.
        /// </summary>
        public static ResourceKey BulletInnerBackgroundPressedBrushKey {
            get {
                if ((_BulletInnerBackgroundPressedBrushKey == null)) {
                    // Pressed variant of the inner background id. Because the state segment
                    // differs, this key never equals the Normal, Hover or Disabled key.
                    _BulletInnerBackgroundPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Bullet.InnerBackground.Pressed.Brush");
                }
                return _BulletInnerBackgroundPressedBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "Bullet.InnerBorder.Disabled.Brush" brush.
        /// </summary>
        public static ResourceKey BulletInnerBorderDisabledBrushKey {
            get {
                if ((_BulletInnerBorderDisabledBrushKey == null)) {
                    // Inner border ids keep the four-segment layout, with "InnerBorder" in the
                    // part position.
                    _BulletInnerBorderDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Bullet.InnerBorder.Disabled.Brush");
                }
                return _BulletInnerBorderDisabledBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "Bullet.InnerBorder.Hover.Brush" brush.
        /// </summary>
        public static ResourceKey BulletInnerBorderHoverBrushKey {
            get {
                if ((_BulletInnerBorderHoverBrushKey == null)) {
                    _BulletInnerBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Bullet.InnerBorder.Hover.Brush");
                }
                return _BulletInnerBorderHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "Bullet.InnerBorder.Normal.Brush" brush.
        /// </summary>
        public static ResourceKey BulletInnerBorderNormalBrushKey {
            get {
                if ((_BulletInnerBorderNormalBrushKey == null)) {
                    // If this id string is changed without changing the dictionary entry keyed by
                    // it, lookups through this property no longer match that entry.
                    _BulletInnerBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Bullet.InnerBorder.Normal.Brush");
                }
                return _BulletInnerBorderNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "Bullet.InnerBorder.Pressed.Brush" brush.
        /// </summary>
        public static ResourceKey BulletInnerBorderPressedBrushKey {
            get {
                if ((_BulletInnerBorderPressedBrushKey == null)) {
                    _BulletInnerBorderPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Bullet.InnerBorder.Pressed.Brush");
                }
                return _BulletInnerBorderPressedBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "Bullet.IsAnimationEnabled" boolean.
        /// </summary>
        public static ResourceKey BulletIsAnimationEnabledBooleanKey {
            // Follows the same build-once-then-reuse pattern as the brush getters. Only the id
            // string shows that the value is a boolean.
            get {
                if ((_BulletIsAnimationEnabledBooleanKey == null)) {
                    // The id for the animation flag ends in "IsAnimationEnabledBooleanKey" rather
                    // than in a separate "Brush" segment, so it has two dotted segments instead of
                    // four.
                    _BulletIsAnimationEnabledBooleanKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Bullet.IsAnimationEnabledBooleanKey");
                }
                return _BulletIsAnimationEnabledBooleanKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "Bullet.RoundGlyph.BackgroundChecked.Disabled.Brush" brush.
        /// </summary>
        public static ResourceKey BulletRoundGlyphBackgroundCheckedDisabledBrushKey {
            get {
                if ((_BulletRoundGlyphBackgroundCheckedDisabledBrushKey == null)) {
                    // Round glyph ids have four segments, "Bullet", "RoundGlyph",
                    // "BackgroundChecked", "Disabled", with "Brush" as a fifth. The checked state
                    // is folded into the part name rather than given its own segment.
                    _BulletRoundGlyphBackgroundCheckedDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Bullet.RoundGlyph.BackgroundChecked.Disabled.Brush");
                }
                return _BulletRoundGlyphBackgroundCheckedDisabledBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "Bullet.RoundGlyph.BackgroundChecked.Hover.Brush" brush.
        /// </summary>
        public static ResourceKey BulletRoundGlyphBackgroundCheckedHoverBrushKey {
            get {
                if ((_BulletRoundGlyphBackgroundCheckedHoverBrushKey == null)) {
                    _BulletRoundGlyphBackgroundCheckedHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Bullet.RoundGlyph.BackgroundChecked.Hover.Brush");
                }
                return _BulletRoundGlyphBackgroundCheckedHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "Bullet.RoundGlyph.BackgroundChecked.Normal.Brush" brush.
        /// </summary>
        public static ResourceKey BulletRoundGlyphBackgroundCheckedNormalBrushKey {
            get {
                if ((_BulletRoundGlyphBackgroundCheckedNormalBrushKey == null)) {
                    // Normal-state checked background for the round glyph. A first read allocates
                    // the key once, and every later read reuses it.
                    _BulletRoundGlyphBackgroundCheckedNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Bullet.RoundGlyph.BackgroundChecked.Normal.Brush");
                }
                return _BulletRoundGlyphBackgroundCheckedNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "Bullet.RoundGlyph.BackgroundChecked.Pressed.Brush" brush.
        /// </summary>
        public static ResourceKey BulletRoundGlyphBackgroundCheckedPressedBrushKey {
            get {
                if ((_BulletRoundGlyphBackgroundCheckedPressedBrushKey == null)) {
                    // Pressed state of the round glyph background, the last of its four background
                    // variants.
                    _BulletRoundGlyphBackgroundCheckedPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Bullet.RoundGlyph.BackgroundChecked.Pressed.Brush");
                }
                return _BulletRoundGlyphBackgroundCheckedPressedBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "Bullet.RoundGlyph.BorderChecked.Disabled.Brush" brush.
        /// </summary>
        public static ResourceKey BulletRoundGlyphBorderCheckedDisabledBrushKey {
            get {
                if ((_BulletRoundGlyphBorderCheckedDisabledBrushKey == null)) {
                    // Round glyph border ids exist only for Disabled and Normal, so there is no
                    // border key here to pair with a hover or pressed background.
                    _BulletRoundGlyphBorderCheckedDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Bullet.RoundGlyph.BorderChecked.Disabled.Brush");
                }
                return _BulletRoundGlyphBorderCheckedDisabledBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "Bullet.RoundGlyph.BorderChecked.Normal.Brush" brush.
        /// </summary>
        public static ResourceKey BulletRoundGlyphBorderCheckedNormalBrushKey {
            get {
                if ((_BulletRoundGlyphBorderCheckedNormalBrushKey == null)) {
                    _BulletRoundGlyphBorderCheckedNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Bullet.RoundGlyph.BorderChecked.Normal.Brush");
                }
                return _BulletRoundGlyphBorderCheckedNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "Bullet.SquareGlyph.BackgroundChecked.Disabled.Brush" brush.
        /// </summary>
        public static ResourceKey BulletSquareGlyphBackgroundCheckedDisabledBrushKey {
            get {
                if ((_BulletSquareGlyphBackgroundCheckedDisabledBrushKey == null)) {
                    // Square glyph ids match the round glyph ids except for "SquareGlyph" in the
                    // second segment. As a result a round key and a square key never compare
                    // equal.
                    _BulletSquareGlyphBackgroundCheckedDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Bullet.SquareGlyph.BackgroundChecked.Disabled.Brush");
                }
                return _BulletSquareGlyphBackgroundCheckedDisabledBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "Bullet.SquareGlyph.BackgroundChecked.Hover.Brush" brush.
        /// </summary>
        public static ResourceKey BulletSquareGlyphBackgroundCheckedHoverBrushKey {
            get {
                if ((_BulletSquareGlyphBackgroundCheckedHoverBrushKey == null)) {
                    _BulletSquareGlyphBackgroundCheckedHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Bullet.SquareGlyph.BackgroundChecked.Hover.Brush");
                }
                return _BulletSquareGlyphBackgroundCheckedHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "Bullet.SquareGlyph.BackgroundChecked.Normal.Brush" brush.
        /// </summary>
        public static ResourceKey BulletSquareGlyphBackgroundCheckedNormalBrushKey {
            get {
                if ((_BulletSquareGlyphBackgroundCheckedNormalBrushKey == null)) {
                    // Trace: the first read stores a key with id
                    // "Bullet.SquareGlyph.BackgroundChecked.Normal.Brush". The next read of the
                    // round glyph Normal getter still builds its own, different key.
                    _BulletSquareGlyphBackgroundCheckedNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Bullet.SquareGlyph.BackgroundChecked.Normal.Brush");
                }
                return _BulletSquareGlyphBackgroundCheckedNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "Bullet.SquareGlyph.BackgroundChecked.Pressed.Brush" brush.
        /// </summary>
        public static ResourceKey BulletSquareGlyphBackgroundCheckedPressedBrushKey {
            get {
                if ((_BulletSquareGlyphBackgroundCheckedPressedBrushKey == null)) {
                    _BulletSquareGlyphBackgroundCheckedPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Bullet.SquareGlyph.BackgroundChecked.Pressed.Brush");
                }
                return _BulletSquareGlyphBackgroundCheckedPressedBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "Bullet.SquareGlyph.BorderChecked.Disabled.Brush" brush.
        /// </summary>
        public static ResourceKey BulletSquareGlyphBorderCheckedDisabledBrushKey {
            get {
                if ((_BulletSquareGlyphBorderCheckedDisabledBrushKey == null)) {
                    // Disabled square border, the first of the two square border entries.
                    _BulletSquareGlyphBorderCheckedDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Bullet.SquareGlyph.BorderChecked.Disabled.Brush");
                }
                return _BulletSquareGlyphBorderCheckedDisabledBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "Bullet.SquareGlyph.BorderChecked.Normal.Brush" brush.
        /// </summary>
        public static ResourceKey BulletSquareGlyphBorderCheckedNormalBrushKey {
            get {
                if ((_BulletSquareGlyphBorderCheckedNormalBrushKey == null)) {
                    // Normal square border, the last bullet-related key before the button keys
                    // start.
                    _BulletSquareGlyphBorderCheckedNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Bullet.SquareGlyph.BorderChecked.Normal.Brush");
                }
                return _BulletSquareGlyphBorderCheckedNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "Button.BackgroundDefaulted" brush.
        /// </summary>
        public static ResourceKey ButtonBackgroundDefaultedBrushKey {
            // Button getters start here. Their ids take the form "Button.<part>.<state>.Brush",
            // for example "Button.Background.Defaulted.Brush".
            get {
                if ((_ButtonBackgroundDefaultedBrushKey == null)) {
                    // Background and Defaulted are separate dotted segments in this id, and an
                    // entry has to be keyed with this exact dotted form to match.
                    _ButtonBackgroundDefaultedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Button.Background.Defaulted.Brush");
                }
                return _ButtonBackgroundDefaultedBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "Button.BackgroundDisabled" brush.
        /// </summary>
        public static ResourceKey ButtonBackgroundDisabledBrushKey {
            get {
                if ((_ButtonBackgroundDisabledBrushKey == null)) {
                    _ButtonBackgroundDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Button.Background.Disabled.Brush");
                }
                return _ButtonBackgroundDisabledBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "Button.BackgroundHover" brush.
        /// </summary>
        public static ResourceKey ButtonBackgroundHoverBrushKey {
            get {
                if ((_ButtonBackgroundHoverBrushKey == null)) {
                    _ButtonBackgroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Button.Background.Hover.Brush");
                }
                return _ButtonBackgroundHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "Button.BackgroundNormal" brush.
        /// </summary>
        public static ResourceKey ButtonBackgroundNormalBrushKey {
            get {
                if ((_ButtonBackgroundNormalBrushKey == null)) {
                    // Normal button background. Like every getter it is independent, so reading it
                    // does not build the Hover, Pressed, Disabled or Defaulted keys.
                    _ButtonBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Button.Background.Normal.Brush");
                }
                return _ButtonBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "Button.BackgroundPressed" brush.
        /// </summary>
        public static ResourceKey ButtonBackgroundPressedBrushKey {
            get {
                if ((_ButtonBackgroundPressedBrushKey == null)) {
                    _ButtonBackgroundPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Button.Background.Pressed.Brush");
                }
                return _ButtonBackgroundPressedBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "Button.BorderDefaulted" brush.
        /// </summary>
        public static ResourceKey ButtonBorderDefaultedBrushKey {
            get {
                if ((_ButtonBorderDefaultedBrushKey == null)) {
                    // Border keys reuse the background state words, so the Defaulted border and
                    // the Defaulted background differ only in their second segment.
                    _ButtonBorderDefaultedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Button.Border.Defaulted.Brush");
                }
                return _ButtonBorderDefaultedBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "Button.BorderDisabled" brush.
        /// </summary>
        public static ResourceKey ButtonBorderDisabledBrushKey {
            get {
                if ((_ButtonBorderDisabledBrushKey == null)) {
                    _ButtonBorderDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Button.Border.Disabled.Brush");
                }
                return _ButtonBorderDisabledBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "Button.BorderHover" brush.
        /// </summary>
        public static ResourceKey ButtonBorderHoverBrushKey {
            get {
                if ((_ButtonBorderHoverBrushKey == null)) {
                    _ButtonBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Button.Border.Hover.Brush");
                }
                return _ButtonBorderHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "Button.BorderNormal" brush.
        /// </summary>
        public static ResourceKey ButtonBorderNormalBrushKey {
            get {
                if ((_ButtonBorderNormalBrushKey == null)) {
                    _ButtonBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Button.Border.Normal.Brush");
                }
                return _ButtonBorderNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "Button.BorderNormalCornerRadius" corner radius.
        /// </summary>
        public static ResourceKey ButtonBorderNormalCornerRadiusKey {
            // Getter for the corner radius key. Only the id suffix distinguishes it from the brush
            // keys, since the returned type is ResourceKey for all of them.
            get {
                if ((_ButtonBorderNormalCornerRadiusKey == null)) {
                    // The id ends in "CornerRadius" instead of "Brush". Equality still depends
                    // only on the whole string together with the type.
                    _ButtonBorderNormalCornerRadiusKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Button.Border.Normal.CornerRadius");
                }
                return _ButtonBorderNormalCornerRadiusKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "Button.BorderNormalThickness" thickness.
        /// </summary>
        public static ResourceKey ButtonBorderNormalThicknessKey {
            get {
                if ((_ButtonBorderNormalThicknessKey == null)) {
                    // The id ends in "Thickness". It shares the "Button.Border.Normal" prefix with
                    // the corner radius and normal border brush keys, yet all three are distinct
                    // keys.
                    _ButtonBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Button.Border.Normal.Thickness");
                }
                return _ButtonBorderNormalThicknessKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "Button.BorderPressed" brush.
        /// </summary>
        public static ResourceKey ButtonBorderPressedBrushKey {
            get {
                if ((_ButtonBorderPressedBrushKey == null)) {
                    // Pressed border, which completes the five border brush states: Defaulted,
                    // Disabled, Hover, Normal and Pressed.
                    _ButtonBorderPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Button.Border.Pressed.Brush");
                }
                return _ButtonBorderPressedBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "Button.DarkBackgroundNormal" brush.
        /// </summary>
        public static ResourceKey ButtonDarkBackgroundNormalBrushKey {
            get {
                if ((_ButtonDarkBackgroundNormalBrushKey == null)) {
                    // "DarkBackground" is a separate part segment, so this key never equals
                    // "Button.Background.Normal.Brush", even though both name a normal-state
                    // background.
                    _ButtonDarkBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Button.DarkBackground.Normal.Brush");
                }
                return _ButtonDarkBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "Button.ElementChromeBorderStyle" element style.
        /// </summary>
        public static ResourceKey ButtonElementChromeBorderStyleKey {
            // Getter for the style key. It is built lazily like the brush keys, and a first read
            // allocates it only once.
            get {
                if ((_ButtonElementChromeBorderStyleKey == null)) {
                    // The id has just two segments, "Button" and "ElementChromeBorderStyle", and
                    // no value-kind suffix.
                    _ButtonElementChromeBorderStyleKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Button.ElementChromeBorderStyle");
                }
                return _ButtonElementChromeBorderStyleKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "Button.ForegroundDefaulted" brush.
        /// </summary>
        public static ResourceKey ButtonForegroundDefaultedBrushKey {
            get {
                if ((_ButtonForegroundDefaultedBrushKey == null)) {
                    // Defaulted foreground id. The word order component, part, state, kind matches
                    // the background and border ids.
                    _ButtonForegroundDefaultedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Button.Foreground.Defaulted.Brush");
                }
                return _ButtonForegroundDefaultedBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "Button.ForegroundHover" brush.
        /// </summary>
        public static ResourceKey ButtonForegroundHoverBrushKey {
            get {
                if ((_ButtonForegroundHoverBrushKey == null)) {
                    _ButtonForegroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Button.Foreground.Hover.Brush");
                }
                return _ButtonForegroundHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "Button.ForegroundPressed" brush.
        /// </summary>
        public static ResourceKey ButtonForegroundPressedBrushKey {
            get {
                if ((_ButtonForegroundPressedBrushKey == null)) {
                    // Pressed foreground, the last of the three foreground keys.
                    _ButtonForegroundPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Button.Foreground.Pressed.Brush");
                }
                return _ButtonForegroundPressedBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "Button.HighlightDefaulted" brush.
        /// </summary>
        public static ResourceKey ButtonHighlightDefaultedBrushKey {
            get {
                if ((_ButtonHighlightDefaultedBrushKey == null)) {
                    // Highlight ids follow the same four-segment pattern, with "Highlight" as the
                    // part.
                    _ButtonHighlightDefaultedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Button.Highlight.Defaulted.Brush");
                }
                return _ButtonHighlightDefaultedBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "Button.HighlightDisabled" brush.
        /// </summary>
        public static ResourceKey ButtonHighlightDisabledBrushKey {
            get {
                if ((_ButtonHighlightDisabledBrushKey == null)) {
                    // Disabled highlight. Its key is distinct from the disabled background and
                    // border keys only because of the part segment.
                    _ButtonHighlightDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Button.Highlight.Disabled.Brush");
                }
                return _ButtonHighlightDisabledBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "Button.HighlightHover" brush.
        /// </summary>
        public static ResourceKey ButtonHighlightHoverBrushKey {
            get {
                if ((_ButtonHighlightHoverBrushKey == null)) {
                    // Final getter. On the first read it stores the Hover highlight key in the
                    // last backing field.
                    _ButtonHighlightHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Button.Highlight.Hover.Brush");
                }
                // Returns the stored key, which is the same object on every read after the first.
                return _ButtonHighlightHoverBrushKey;
            }
        }
    }
}
