/*
 * Provides lazily created WPF resource keys that theme dictionaries and control templates can use
 * to look up brushes, corner radii, thicknesses, a style and a boolean for docking-window title
 * bars and previews, document text and viewers, drop-downs and edit boxes. Each property checks
 * its own backing field, builds a ComponentResourceKey on first read, caches it and returns that
 * same object on every later read. Every key is anchored to the AssetResourceKeys type, so WPF
 * resolves it against the theme dictionaries of the assembly holding that type. The properties
 * share no state with each other, and they can be read in any order.
 */
namespace QuaneniaSoftware.Windows.Themes {
    using System.Windows;
    
    
    public static partial class AssetResourceKeys {
        
        /// <summary>
        /// The returned key is a ComponentResourceKey. Its equality depends only on the anchor type
        /// and the resource id string, so any key built with the same two arguments finds the same
        /// dictionary entry. Caching in the backing field therefore only saves allocations on
        /// repeated reads; it does not change which resource is resolved.
        /// </summary>
        public static ResourceKey DockingWindowContainerTitleBarBackgroundActiveBrushKey {
            get {
                // A null backing field means this is the first read. Later reads skip straight to
                // the return and hand back the cached instance.
                if ((dockingWindowContainerTitleBarBackgroundActiveBrushKey == null)) {
                    // The id is the property name without its trailing "BrushKey":
                    // DockingWindowContainerTitleBarBackgroundActiveBrushKey becomes
                    // "DockingWindowContainerTitleBarBackgroundActive". A dictionary entry must
                    // use exactly this id with the AssetResourceKeys type, or the lookup finds
                    // nothing.
                    dockingWindowContainerTitleBarBackgroundActiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DockingWindowContainerTitleBarBackgroundActive");
                }
                // Returns the key cached on the first read, so callers keep receiving one instance
                // for the life of the AppDomain.
                return dockingWindowContainerTitleBarBackgroundActiveBrushKey;
            }
        }
        
        /// <summary>
        /// This is the inactive counterpart of the key above. Its id ends in "Inactive" rather than
        /// "Active", so the two resolve to separate entries that a theme can define independently.
        /// </summary>
        public static ResourceKey DockingWindowContainerTitleBarBackgroundInactiveBrushKey {
            get {
                if ((dockingWindowContainerTitleBarBackgroundInactiveBrushKey == null)) {
                    dockingWindowContainerTitleBarBackgroundInactiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DockingWindowContainerTitleBarBackgroundInactive");
                }
                return dockingWindowContainerTitleBarBackgroundInactiveBrushKey;
            }
        }
        
        /// <summary>
        /// Non-brush keys keep their value-type word in the id and drop only "Key":
        /// DockingWindowContainerTitleBarBorderNormalCornerRadiusKey becomes
        /// "DockingWindowContainerTitleBarBorderNormalCornerRadius". The entry stored under it is
        /// presumably a CornerRadius rather than a brush, though nothing here checks the type.
        /// </summary>
        public static ResourceKey DockingWindowContainerTitleBarBorderNormalCornerRadiusKey {
            get {
                if ((dockingWindowContainerTitleBarBorderNormalCornerRadiusKey == null)) {
                    dockingWindowContainerTitleBarBorderNormalCornerRadiusKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DockingWindowContainerTitleBarBorderNormalCornerRadius");
                }
                return dockingWindowContainerTitleBarBorderNormalCornerRadiusKey;
            }
        }
        
        /// <summary>
        /// Same lazy pattern as the background keys, with the id
        /// "DockingWindowContainerTitleBarForegroundActive", again without the "BrushKey" suffix.
        /// </summary>
        public static ResourceKey DockingWindowContainerTitleBarForegroundActiveBrushKey {
            get {
                if ((dockingWindowContainerTitleBarForegroundActiveBrushKey == null)) {
                    dockingWindowContainerTitleBarForegroundActiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DockingWindowContainerTitleBarForegroundActive");
                }
                return dockingWindowContainerTitleBarForegroundActiveBrushKey;
            }
        }
        
        /// <summary>
        /// Inactive foreground key; the id differs from the active one only in its final word, so
        /// renaming either string splits or merges them.
        /// </summary>
        public static ResourceKey DockingWindowContainerTitleBarForegroundInactiveBrushKey {
            get {
                if ((dockingWindowContainerTitleBarForegroundInactiveBrushKey == null)) {
                    dockingWindowContainerTitleBarForegroundInactiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DockingWindowContainerTitleBarForegroundInactive");
                }
                return dockingWindowContainerTitleBarForegroundInactiveBrushKey;
            }
        }
        
        /// <summary>
        /// Glyph background key for the active title bar. Its id is
        /// "DockingWindowContainerTitleBarGlyphBackgroundActive", built by the same
        /// suffix-stripping rule.
        /// </summary>
        public static ResourceKey DockingWindowContainerTitleBarGlyphBackgroundActiveBrushKey {
            get {
                if ((dockingWindowContainerTitleBarGlyphBackgroundActiveBrushKey == null)) {
                    dockingWindowContainerTitleBarGlyphBackgroundActiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DockingWindowContainerTitleBarGlyphBackgroundActive");
                }
                return dockingWindowContainerTitleBarGlyphBackgroundActiveBrushKey;
            }
        }
        
        /// <summary>
        /// Inactive glyph background. It pairs with the active key above as separate entries, so a
        /// theme that defines only one leaves the other unresolved.
        /// </summary>
        public static ResourceKey DockingWindowContainerTitleBarGlyphBackgroundInactiveBrushKey {
            get {
                if ((dockingWindowContainerTitleBarGlyphBackgroundInactiveBrushKey == null)) {
                    dockingWindowContainerTitleBarGlyphBackgroundInactiveBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DockingWindowContainerTitleBarGlyphBackgroundInactive");
                }
                return dockingWindowContainerTitleBarGlyphBackgroundInactiveBrushKey;
            }
        }
        
        /// <summary>
        /// Preview background key with the id "DockingWindowPreviewBackgroundNormal". It has only a
        /// Normal state here, unlike the title-bar keys, which come in Active and Inactive pairs.
        /// </summary>
        public static ResourceKey DockingWindowPreviewBackgroundNormalBrushKey {
            get {
                if ((dockingWindowPreviewBackgroundNormalBrushKey == null)) {
                    dockingWindowPreviewBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DockingWindowPreviewBackgroundNormal");
                }
                return dockingWindowPreviewBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// The digit in the name is carried unchanged into the id
        /// "DocumentTextAccent1ForegroundNormal", so Accent1 and Accent2 are distinct keys.
        /// </summary>
        public static ResourceKey DocumentTextAccent1ForegroundNormalBrushKey {
            get {
                if ((documentTextAccent1ForegroundNormalBrushKey == null)) {
                    documentTextAccent1ForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DocumentTextAccent1ForegroundNormal");
                }
                return documentTextAccent1ForegroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Id "DocumentTextAccent2ForegroundNormal"; it differs from the Accent1 key only by its
        /// digit.
        /// </summary>
        public static ResourceKey DocumentTextAccent2ForegroundNormalBrushKey {
            get {
                if ((documentTextAccent2ForegroundNormalBrushKey == null)) {
                    documentTextAccent2ForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DocumentTextAccent2ForegroundNormal");
                }
                return documentTextAccent2ForegroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Document text background key, id "DocumentTextBackgroundNormal".
        /// </summary>
        public static ResourceKey DocumentTextBackgroundNormalBrushKey {
            get {
                if ((documentTextBackgroundNormalBrushKey == null)) {
                    documentTextBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DocumentTextBackgroundNormal");
                }
                return documentTextBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Id "DocumentTextForegroundNormal". This key and the two accent keys are three
        /// independent entries; none of them falls back to another in this code.
        /// </summary>
        public static ResourceKey DocumentTextForegroundNormalBrushKey {
            get {
                if ((documentTextForegroundNormalBrushKey == null)) {
                    documentTextForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DocumentTextForegroundNormal");
                }
                return documentTextForegroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Document viewer background, id "DocumentViewerBackgroundNormal", separate from the
        /// document text background key above.
        /// </summary>
        public static ResourceKey DocumentViewerBackgroundNormalBrushKey {
            get {
                if ((documentViewerBackgroundNormalBrushKey == null)) {
                    documentViewerBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DocumentViewerBackgroundNormal");
                }
                return documentViewerBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Id "DocumentViewerForegroundNormal", following the same BrushKey-stripping rule.
        /// </summary>
        public static ResourceKey DocumentViewerForegroundNormalBrushKey {
            get {
                if ((documentViewerForegroundNormalBrushKey == null)) {
                    documentViewerForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DocumentViewerForegroundNormal");
                }
                return documentViewerForegroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// The drop-down keys follow state words (Disabled, Hover, Normal, Pressed) in their ids.
        /// This one resolves "DropDownBackgroundDisabled".
        /// </summary>
        public static ResourceKey DropDownBackgroundDisabledBrushKey {
            get {
                if ((dropDownBackgroundDisabledBrushKey == null)) {
                    dropDownBackgroundDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownBackgroundDisabled");
                }
                return dropDownBackgroundDisabledBrushKey;
            }
        }
        
        /// <summary>
        /// Id "DropDownBackgroundHover"; each state gets its own key object and its own dictionary
        /// entry.
        /// </summary>
        public static ResourceKey DropDownBackgroundHoverBrushKey {
            get {
                if ((dropDownBackgroundHoverBrushKey == null)) {
                    dropDownBackgroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownBackgroundHover");
                }
                return dropDownBackgroundHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Id "DropDownBackgroundNormal".
        /// </summary>
        public static ResourceKey DropDownBackgroundNormalBrushKey {
            get {
                if ((dropDownBackgroundNormalBrushKey == null)) {
                    dropDownBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownBackgroundNormal");
                }
                return dropDownBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Id "DropDownBackgroundPressed", completing the four background states defined in this
        /// group.
        /// </summary>
        public static ResourceKey DropDownBackgroundPressedBrushKey {
            get {
                if ((dropDownBackgroundPressedBrushKey == null)) {
                    dropDownBackgroundPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownBackgroundPressed");
                }
                return dropDownBackgroundPressedBrushKey;
            }
        }
        
        /// <summary>
        /// Border brushes repeat the four states, starting with id "DropDownBorderDisabled".
        /// </summary>
        public static ResourceKey DropDownBorderDisabledBrushKey {
            get {
                if ((dropDownBorderDisabledBrushKey == null)) {
                    dropDownBorderDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownBorderDisabled");
                }
                return dropDownBorderDisabledBrushKey;
            }
        }
        
        /// <summary>
        /// Id "DropDownBorderHover".
        /// </summary>
        public static ResourceKey DropDownBorderHoverBrushKey {
            get {
                if ((dropDownBorderHoverBrushKey == null)) {
                    dropDownBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownBorderHover");
                }
                return dropDownBorderHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Id "DropDownBorderNormal". Its name resembles the corner-radius and thickness keys
        /// below, but it is a separate key.
        /// </summary>
        public static ResourceKey DropDownBorderNormalBrushKey {
            get {
                if ((dropDownBorderNormalBrushKey == null)) {
                    dropDownBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownBorderNormal");
                }
                return dropDownBorderNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Keeps "CornerRadius" in its id, "DropDownBorderNormalCornerRadius", so it cannot collide
        /// with the DropDownBorderNormal brush key even though the names share a prefix.
        /// </summary>
        public static ResourceKey DropDownBorderNormalCornerRadiusKey {
            get {
                if ((dropDownBorderNormalCornerRadiusKey == null)) {
                    dropDownBorderNormalCornerRadiusKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownBorderNormalCornerRadius");
                }
                return dropDownBorderNormalCornerRadiusKey;
            }
        }
        
        /// <summary>
        /// Id "DropDownBorderNormalThickness". The "Thickness" word again keeps it apart from the
        /// brush and corner-radius keys with the same prefix.
        /// </summary>
        public static ResourceKey DropDownBorderNormalThicknessKey {
            get {
                if ((dropDownBorderNormalThicknessKey == null)) {
                    dropDownBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownBorderNormalThickness");
                }
                return dropDownBorderNormalThicknessKey;
            }
        }
        
        /// <summary>
        /// Id "DropDownBorderPressed", the last of the four border states.
        /// </summary>
        public static ResourceKey DropDownBorderPressedBrushKey {
            get {
                if ((dropDownBorderPressedBrushKey == null)) {
                    dropDownBorderPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownBorderPressed");
                }
                return dropDownBorderPressedBrushKey;
            }
        }
        
        /// <summary>
        /// Id "DropDownChromeMarginNormalThickness". It is a different entry from the
        /// DropDownMarginNormalThickness key further down, because the ids differ by the word
        /// "Chrome".
        /// </summary>
        public static ResourceKey DropDownChromeMarginNormalThicknessKey {
            get {
                if ((dropDownChromeMarginNormalThicknessKey == null)) {
                    dropDownChromeMarginNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownChromeMarginNormalThickness");
                }
                return dropDownChromeMarginNormalThicknessKey;
            }
        }
        
        /// <summary>
        /// A style key: the id "DropDownElementChromeBorderStyle" keeps "Style" and drops only
        /// "Key", so the theme entry is looked up under that full id.
        /// </summary>
        public static ResourceKey DropDownElementChromeBorderStyleKey {
            get {
                if ((dropDownElementChromeBorderStyleKey == null)) {
                    dropDownElementChromeBorderStyleKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownElementChromeBorderStyle");
                }
                return dropDownElementChromeBorderStyleKey;
            }
        }
        
        /// <summary>
        /// Alternate glyph brushes have their own ids, here
        /// "DropDownGlyphAlternateBackgroundDisabled". Only Disabled and Normal alternate keys
        /// exist in this group.
        /// </summary>
        public static ResourceKey DropDownGlyphAlternateBackgroundDisabledBrushKey {
            get {
                if ((dropDownGlyphAlternateBackgroundDisabledBrushKey == null)) {
                    dropDownGlyphAlternateBackgroundDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownGlyphAlternateBackgroundDisabled");
                }
                return dropDownGlyphAlternateBackgroundDisabledBrushKey;
            }
        }
        
        /// <summary>
        /// Id "DropDownGlyphAlternateBackgroundNormal".
        /// </summary>
        public static ResourceKey DropDownGlyphAlternateBackgroundNormalBrushKey {
            get {
                if ((dropDownGlyphAlternateBackgroundNormalBrushKey == null)) {
                    dropDownGlyphAlternateBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownGlyphAlternateBackgroundNormal");
                }
                return dropDownGlyphAlternateBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Standard glyph backgrounds cover all four states, starting with id
        /// "DropDownGlyphBackgroundDisabled".
        /// </summary>
        public static ResourceKey DropDownGlyphBackgroundDisabledBrushKey {
            get {
                if ((dropDownGlyphBackgroundDisabledBrushKey == null)) {
                    dropDownGlyphBackgroundDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownGlyphBackgroundDisabled");
                }
                return dropDownGlyphBackgroundDisabledBrushKey;
            }
        }
        
        /// <summary>
        /// Id "DropDownGlyphBackgroundHover".
        /// </summary>
        public static ResourceKey DropDownGlyphBackgroundHoverBrushKey {
            get {
                if ((dropDownGlyphBackgroundHoverBrushKey == null)) {
                    dropDownGlyphBackgroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownGlyphBackgroundHover");
                }
                return dropDownGlyphBackgroundHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Id "DropDownGlyphBackgroundNormal".
        /// </summary>
        public static ResourceKey DropDownGlyphBackgroundNormalBrushKey {
            get {
                if ((dropDownGlyphBackgroundNormalBrushKey == null)) {
                    dropDownGlyphBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownGlyphBackgroundNormal");
                }
                return dropDownGlyphBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Id "DropDownGlyphBackgroundPressed".
        /// </summary>
        public static ResourceKey DropDownGlyphBackgroundPressedBrushKey {
            get {
                if ((dropDownGlyphBackgroundPressedBrushKey == null)) {
                    dropDownGlyphBackgroundPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownGlyphBackgroundPressed");
                }
                return dropDownGlyphBackgroundPressedBrushKey;
            }
        }
        
        /// <summary>
        /// The id "DropDownGlyphUseAlternateGeometryBoolean" keeps "Boolean", the same way the
        /// corner-radius, thickness and style keys keep their type words.
        /// </summary>
        public static ResourceKey DropDownGlyphUseAlternateGeometryBooleanKey {
            get {
                if ((dropDownGlyphUseAlternateGeometryBooleanKey == null)) {
                    dropDownGlyphUseAlternateGeometryBooleanKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownGlyphUseAlternateGeometryBoolean");
                }
                return dropDownGlyphUseAlternateGeometryBooleanKey;
            }
        }
        
        /// <summary>
        /// Inner border brushes come in four states as well, starting with id
        /// "DropDownInnerBorderDisabled".
        /// </summary>
        public static ResourceKey DropDownInnerBorderDisabledBrushKey {
            get {
                if ((dropDownInnerBorderDisabledBrushKey == null)) {
                    dropDownInnerBorderDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownInnerBorderDisabled");
                }
                return dropDownInnerBorderDisabledBrushKey;
            }
        }
        
        /// <summary>
        /// Id "DropDownInnerBorderHover".
        /// </summary>
        public static ResourceKey DropDownInnerBorderHoverBrushKey {
            get {
                if ((dropDownInnerBorderHoverBrushKey == null)) {
                    dropDownInnerBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownInnerBorderHover");
                }
                return dropDownInnerBorderHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Id "DropDownInnerBorderNormal".
        /// </summary>
        public static ResourceKey DropDownInnerBorderNormalBrushKey {
            get {
                if ((dropDownInnerBorderNormalBrushKey == null)) {
                    dropDownInnerBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownInnerBorderNormal");
                }
                return dropDownInnerBorderNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Id "DropDownInnerBorderPressed".
        /// </summary>
        public static ResourceKey DropDownInnerBorderPressedBrushKey {
            get {
                if ((dropDownInnerBorderPressedBrushKey == null)) {
                    dropDownInnerBorderPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownInnerBorderPressed");
                }
                return dropDownInnerBorderPressedBrushKey;
            }
        }
        
        /// <summary>
        /// Id "DropDownMarginNormalThickness", without "Chrome", so it resolves separately from the
        /// chrome margin key above.
        /// </summary>
        public static ResourceKey DropDownMarginNormalThicknessKey {
            get {
                if ((dropDownMarginNormalThicknessKey == null)) {
                    dropDownMarginNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "DropDownMarginNormalThickness");
                }
                return dropDownMarginNormalThicknessKey;
            }
        }
        
        /// <summary>
        /// Edit keys add a Focused state alongside Disabled, Hover and Normal. This one resolves
        /// "EditBackgroundDisabled".
        /// </summary>
        public static ResourceKey EditBackgroundDisabledBrushKey {
            get {
                if ((editBackgroundDisabledBrushKey == null)) {
                    editBackgroundDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "EditBackgroundDisabled");
                }
                return editBackgroundDisabledBrushKey;
            }
        }
        
        /// <summary>
        /// Id "EditBackgroundFocused". Of the keys defined here, only the edit group has a Focused
        /// state.
        /// </summary>
        public static ResourceKey EditBackgroundFocusedBrushKey {
            get {
                if ((editBackgroundFocusedBrushKey == null)) {
                    editBackgroundFocusedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "EditBackgroundFocused");
                }
                return editBackgroundFocusedBrushKey;
            }
        }
        
        /// <summary>
        /// Id "EditBackgroundHover".
        /// </summary>
        public static ResourceKey EditBackgroundHoverBrushKey {
            get {
                if ((editBackgroundHoverBrushKey == null)) {
                    editBackgroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "EditBackgroundHover");
                }
                return editBackgroundHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Id "EditBackgroundNormal". Like every property here, the first read builds the key and
        /// stores it, and each later read returns the stored instance.
        /// </summary>
        public static ResourceKey EditBackgroundNormalBrushKey {
            get {
                if ((editBackgroundNormalBrushKey == null)) {
                    editBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "EditBackgroundNormal");
                }
                // Returns the cached instance. Because ComponentResourceKey compares by anchor
                // type and id, even a freshly built duplicate would still resolve the same
                // resource.
                return editBackgroundNormalBrushKey;
            }
        }
    }
}
