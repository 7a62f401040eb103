/*
 * Hands out WPF resource keys through static properties, building each key on its first read and
 * caching it in a matching static field for later reads. Every key pairs the AssetResourceKeys
 * type, which ties lookups to the assembly that defines this class, with an id fetched from
 * ResourceStrings.Get by a fixed integer. The properties share no state with each other, because
 * each one reads and writes only its own field, so they can be called in any order. Creation is a
 * plain null check with no lock, so concurrent first reads may each build a key.
 */
namespace QuaneniaSoftware.Windows.Themes {
    public static partial class AssetResourceKeys {
        
        /// <summary>
        /// Gets a resource key for the "ProgressBarBackgroundNormalBrush" asset.
        /// </summary>
        public static System.Windows.ResourceKey ProgressBarBackgroundNormalBrushKey {
            // Reads are cheap after the first one: the getter builds a key only while the cached
            // field is null, and no code here sets the field back to null.
            get {
                // A null field means no key has been built yet; if ResourceStrings.Get or the
                // constructor throws, the field stays null and the next read tries again.
                if ((progressBarBackgroundNormalBrushKey == null)) {
                    // Passing typeof(AssetResourceKeys) as the target type makes theme lookups for
                    // this key search the assembly that defines this class. The integer is passed
                    // through unchanged as the selector for the id.
                    progressBarBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(32063));
                }
                return progressBarBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "ProgressBarBorderNormalBrush" asset.
        /// </summary>
        public static System.Windows.ResourceKey ProgressBarBorderNormalBrushKey {
            // This uses the same lazy pattern as the other keys: the first read pays for the
            // string lookup and the allocation, and every later read returns the stored object.
            get {
                if ((progressBarBorderNormalBrushKey == null)) {
                    progressBarBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(32112));
                }
                // Returning the cached instance means callers that compare by reference see one
                // and the same key across reads, once the first read has finished.
                return progressBarBorderNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "ProgressBarBorderNormalCornerRadius" asset.
        /// </summary>
        public static System.Windows.ResourceKey ProgressBarBorderNormalCornerRadiusKey {
            get {
                if ((progressBarBorderNormalCornerRadiusKey == null)) {
                    // ComponentResourceKey compares equal by target type and id, so two keys built
                    // by racing first reads would still match the same resource entry.
                    progressBarBorderNormalCornerRadiusKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(32157));
                }
                return progressBarBorderNormalCornerRadiusKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "ProgressBarBorderNormalThickness" asset.
        /// </summary>
        public static System.Windows.ResourceKey ProgressBarBorderNormalThicknessKey {
            // The return type is the abstract ResourceKey, so callers see only that base type even
            // though the stored object is a ComponentResourceKey.
            get {
                if ((progressBarBorderNormalThicknessKey == null)) {
                    progressBarBorderNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(32210));
                }
                return progressBarBorderNormalThicknessKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "ProgressBarElementChromeBorderStyle" asset.
        /// </summary>
        public static System.Windows.ResourceKey ProgressBarElementChromeBorderStyleKey {
            get {
                // Only this property writes this field in the code here, and the check and the
                // assignment are two separate steps rather than one atomic operation.
                if ((progressBarElementChromeBorderStyleKey == null)) {
                    progressBarElementChromeBorderStyleKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(32259));
                }
                return progressBarElementChromeBorderStyleKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "ProgressBarForegroundErrorBrush" asset.
        /// </summary>
        public static System.Windows.ResourceKey ProgressBarForegroundErrorBrushKey {
            get {
                if ((progressBarForegroundErrorBrushKey == null)) {
                    // Id 32312 is looked up once. The value that comes back becomes the key's
                    // ResourceId, which a resource dictionary entry must match, together with the
                    // type.
                    progressBarForegroundErrorBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(32312));
                }
                return progressBarForegroundErrorBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "ProgressBarForegroundNormalBrush" asset.
        /// </summary>
        public static System.Windows.ResourceKey ProgressBarForegroundNormalBrushKey {
            // Nothing else runs between the null check and the return, so on a single thread this
            // getter never returns null: a constructor call cannot yield null.
            get {
                if ((progressBarForegroundNormalBrushKey == null)) {
                    progressBarForegroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(32361));
                }
                return progressBarForegroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "ProgressBarForegroundPausedBrush" asset.
        /// </summary>
        public static System.Windows.ResourceKey ProgressBarForegroundPausedBrushKey {
            get {
                if ((progressBarForegroundPausedBrushKey == null)) {
                    // The integers rise as the properties go down the file, here 32410 after
                    // 32361, but no code depends on that order; each call stands alone.
                    progressBarForegroundPausedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(32410));
                }
                return progressBarForegroundPausedBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "ProgressBarHighlightErrorBrush" asset.
        /// </summary>
        public static System.Windows.ResourceKey ProgressBarHighlightErrorBrushKey {
            get {
                if ((progressBarHighlightErrorBrushKey == null)) {
                    // Changing this integer changes the id the key carries, so a resource defined
                    // under the old id would no longer be found through this property.
                    progressBarHighlightErrorBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(32459));
                }
                return progressBarHighlightErrorBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "ProgressBarHighlightNormalBrush" asset.
        /// </summary>
        public static System.Windows.ResourceKey ProgressBarHighlightNormalBrushKey {
            // Renaming the property leaves the key unchanged, because the key is built only from
            // the target type and the fetched id, never from the property name.
            get {
                if ((progressBarHighlightNormalBrushKey == null)) {
                    progressBarHighlightNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(32504));
                }
                return progressBarHighlightNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "ProgressBarHighlightPausedBrush" asset.
        /// </summary>
        public static System.Windows.ResourceKey ProgressBarHighlightPausedBrushKey {
            get {
                if ((progressBarHighlightPausedBrushKey == null)) {
                    progressBarHighlightPausedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(32553));
                }
                // Every read after the first returns this same object without calling
                // ResourceStrings.Get again.
                return progressBarHighlightPausedBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "ProgressBarInnerBorderNormalBrush" asset.
        /// </summary>
        public static System.Windows.ResourceKey ProgressBarInnerBorderNormalBrushKey {
            get {
                if ((progressBarInnerBorderNormalBrushKey == null)) {
                    // Moving AssetResourceKeys to another assembly would also move where lookups
                    // for this key resolve, since the target type decides the assembly.
                    progressBarInnerBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(32602));
                }
                return progressBarInnerBorderNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "ProgressBarInnerBorderNormalThickness" asset.
        /// </summary>
        public static System.Windows.ResourceKey ProgressBarInnerBorderNormalThicknessKey {
            // No value is checked here: whatever ResourceStrings.Get returns is handed straight to
            // the ComponentResourceKey constructor.
            get {
                if ((progressBarInnerBorderNormalThicknessKey == null)) {
                    progressBarInnerBorderNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(32651));
                }
                return progressBarInnerBorderNormalThicknessKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "ProgressBarIsContinuousBoolean" asset.
        /// </summary>
        public static System.Windows.ResourceKey ProgressBarIsContinuousBooleanKey {
            get {
                // Boolean assets get the same kind of key as brushes. The key carries no value
                // type; that is set by whatever resource it ends up matching.
                if ((progressBarIsContinuousBooleanKey == null)) {
                    progressBarIsContinuousBooleanKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(32708));
                }
                return progressBarIsContinuousBooleanKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "ProgressBarIsGlassEnabledBoolean" asset.
        /// </summary>
        public static System.Windows.ResourceKey ProgressBarIsGlassEnabledBooleanKey {
            get {
                if ((progressBarIsGlassEnabledBooleanKey == null)) {
                    progressBarIsGlassEnabledBooleanKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(32753));
                }
                // The field doubles as the initialized flag, so there is no separate boolean to
                // keep in step with it.
                return progressBarIsGlassEnabledBooleanKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "ProgressBarPaddingNormalThickness" asset.
        /// </summary>
        public static System.Windows.ResourceKey ProgressBarPaddingNormalThicknessKey {
            get {
                // Two properties given the same integer would produce equal keys and so resolve to
                // the same resource; each property in this file passes its own integer.
                if ((progressBarPaddingNormalThicknessKey == null)) {
                    progressBarPaddingNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(32802));
                }
                return progressBarPaddingNormalThicknessKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "ProgressBarUseHighlightForIndeterminateIndicatorBoolean" asset.
        /// </summary>
        public static System.Windows.ResourceKey ProgressBarUseHighlightForIndeterminateIndicatorBooleanKey {
            get {
                if ((progressBarUseHighlightForIndeterminateIndicatorBooleanKey == null)) {
                    // A long property name costs nothing at run time; only the integer passed to
                    // ResourceStrings.Get shapes the key.
                    progressBarUseHighlightForIndeterminateIndicatorBooleanKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(32851));
                }
                return progressBarUseHighlightForIndeterminateIndicatorBooleanKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "RaftingWindowBorderActiveBrush" asset.
        /// </summary>
        public static System.Windows.ResourceKey RaftingWindowBorderActiveBrushKey {
            get {
                // Keys for every control family here share the same target type, so only their ids
                // keep them apart in a resource dictionary.
                if ((raftingWindowBorderActiveBrushKey == null)) {
                    raftingWindowBorderActiveBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(32932));
                }
                return raftingWindowBorderActiveBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "RaftingWindowBorderInactiveBrush" asset.
        /// </summary>
        public static System.Windows.ResourceKey RaftingWindowBorderInactiveBrushKey {
            get {
                if ((raftingWindowBorderInactiveBrushKey == null)) {
                    raftingWindowBorderInactiveBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(32977));
                }
                // Once the field is set, this returns the same key on every later read.
                return raftingWindowBorderInactiveBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "RaftingWindowBorderNormalCornerRadius" asset.
        /// </summary>
        public static System.Windows.ResourceKey RaftingWindowBorderNormalCornerRadiusKey {
            get {
                // Like its neighbors, this getter holds no lock. When a race builds two keys, the
                // last write wins, and the earlier object is dropped unless a caller already holds
                // it.
                if ((raftingWindowBorderNormalCornerRadiusKey == null)) {
                    raftingWindowBorderNormalCornerRadiusKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(33026));
                }
                return raftingWindowBorderNormalCornerRadiusKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "RibbonBackgroundNormalBrush" asset.
        /// </summary>
        public static System.Windows.ResourceKey RibbonBackgroundNormalBrushKey {
            get {
                // The first read builds and stores the key; later reads skip straight to the
                // return below.
                if ((ribbonBackgroundNormalBrushKey == null)) {
                    ribbonBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(33083));
                }
                return ribbonBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "RibbonGroupBackgroundHoverBrush" asset.
        /// </summary>
        public static System.Windows.ResourceKey RibbonGroupBackgroundHoverBrushKey {
            get {
                if ((ribbonGroupBackgroundHoverBrushKey == null)) {
                    // The id is fetched before the constructor runs, so a failure inside
                    // ResourceStrings.Get leaves the field untouched and still null.
                    ribbonGroupBackgroundHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(33124));
                }
                return ribbonGroupBackgroundHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "RibbonGroupBackgroundPressedBrush" asset.
        /// </summary>
        public static System.Windows.ResourceKey RibbonGroupBackgroundPressedBrushKey {
            get {
                if ((ribbonGroupBackgroundPressedBrushKey == null)) {
                    ribbonGroupBackgroundPressedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(33173));
                }
                // After a successful first read, this always returns the object held in the field.
                return ribbonGroupBackgroundPressedBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "RibbonGroupBorderHoverBrush" asset.
        /// </summary>
        public static System.Windows.ResourceKey RibbonGroupBorderHoverBrushKey {
            get {
                // Hover and pressed variants differ only in their integer ids; both use
                // AssetResourceKeys as the target type.
                if ((ribbonGroupBorderHoverBrushKey == null)) {
                    ribbonGroupBorderHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(33222));
                }
                return ribbonGroupBorderHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "RibbonGroupForegroundNormalBrush" asset.
        /// </summary>
        public static System.Windows.ResourceKey RibbonGroupForegroundNormalBrushKey {
            get {
                // The integer 33263 sits between the ids of the neighboring properties, but
                // nothing reads or compares these integers apart from this call.
                if ((ribbonGroupForegroundNormalBrushKey == null)) {
                    ribbonGroupForegroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(33263));
                }
                return ribbonGroupForegroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "RibbonGroupPopupGlyphBackgroundNormalBrush" asset.
        /// </summary>
        public static System.Windows.ResourceKey RibbonGroupPopupGlyphBackgroundNormalBrushKey {
            get {
                if ((ribbonGroupPopupGlyphBackgroundNormalBrushKey == null)) {
                    // A key built here is a plain value object; it holds no brush, and the brush
                    // itself comes from whichever dictionary defines an entry under an equal key.
                    ribbonGroupPopupGlyphBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(33312));
                }
                return ribbonGroupPopupGlyphBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "RibbonGroupSeparatorBackgroundNormalBrush" asset.
        /// </summary>
        public static System.Windows.ResourceKey RibbonGroupSeparatorBackgroundNormalBrushKey {
            get {
                // Swapping this integer with another property's integer would swap which resources
                // the two properties reach, with no compile-time error.
                if ((ribbonGroupSeparatorBackgroundNormalBrushKey == null)) {
                    ribbonGroupSeparatorBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(33373));
                }
                return ribbonGroupSeparatorBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "RibbonSeparatorBackgroundNormalBrush" asset.
        /// </summary>
        public static System.Windows.ResourceKey RibbonSeparatorBackgroundNormalBrushKey {
            get {
                if ((ribbonSeparatorBackgroundNormalBrushKey == null)) {
                    // This separator key is separate from the group separator key above, because
                    // each is built from its own integer.
                    ribbonSeparatorBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(33434));
                }
                return ribbonSeparatorBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "RibbonSeparatorBorderNormalBrush" asset.
        /// </summary>
        public static System.Windows.ResourceKey RibbonSeparatorBorderNormalBrushKey {
            get {
                // The check runs on every read, but it builds a key only while the field is null.
                if ((ribbonSeparatorBorderNormalBrushKey == null)) {
                    ribbonSeparatorBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(33487));
                }
                return ribbonSeparatorBorderNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "RibbonSeparatorBorderNormalThickness" asset.
        /// </summary>
        public static System.Windows.ResourceKey RibbonSeparatorBorderNormalThicknessKey {
            get {
                if ((ribbonSeparatorBorderNormalThicknessKey == null)) {
                    // Thickness assets use the same key type as brushes; the code keeps no record
                    // of the expected value type.
                    ribbonSeparatorBorderNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(33536));
                }
                return ribbonSeparatorBorderNormalThicknessKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "RibbonSeparatorOpacityMaskNormalBrush" asset.
        /// </summary>
        public static System.Windows.ResourceKey RibbonSeparatorOpacityMaskNormalBrushKey {
            get {
                // An exception thrown here leaves no partial state behind, because the field is
                // assigned only after the constructor returns.
                if ((ribbonSeparatorOpacityMaskNormalBrushKey == null)) {
                    ribbonSeparatorOpacityMaskNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(33589));
                }
                return ribbonSeparatorOpacityMaskNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "RibbonTabControlBackgroundNormalBrush" asset.
        /// </summary>
        public static System.Windows.ResourceKey RibbonTabControlBackgroundNormalBrushKey {
            get {
                if ((ribbonTabControlBackgroundNormalBrushKey == null)) {
                    // The tab control keys follow the same build-once pattern; each reads and
                    // writes only its own field.
                    ribbonTabControlBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(33646));
                }
                return ribbonTabControlBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "RibbonTabControlBorderNormalBrush" asset.
        /// </summary>
        public static System.Windows.ResourceKey RibbonTabControlBorderNormalBrushKey {
            get {
                // Two reads on one thread always return the same instance, since the second read
                // finds the field already set.
                if ((ribbonTabControlBorderNormalBrushKey == null)) {
                    ribbonTabControlBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(33703));
                }
                return ribbonTabControlBorderNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "RibbonTabItemBackgroundFocusedBrush" asset.
        /// </summary>
        public static System.Windows.ResourceKey RibbonTabItemBackgroundFocusedBrushKey {
            get {
                // Focused, hover and selected tab item variants are told apart only by the
                // integers passed on these lines.
                if ((ribbonTabItemBackgroundFocusedBrushKey == null)) {
                    ribbonTabItemBackgroundFocusedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(33752));
                }
                return ribbonTabItemBackgroundFocusedBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "RibbonTabItemBackgroundHoverBrush" asset.
        /// </summary>
        public static System.Windows.ResourceKey RibbonTabItemBackgroundHoverBrushKey {
            get {
                if ((ribbonTabItemBackgroundHoverBrushKey == null)) {
                    // Repeated reads cost one null comparison each, once the key exists.
                    ribbonTabItemBackgroundHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(33805));
                }
                return ribbonTabItemBackgroundHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "RibbonTabItemBackgroundSelectedBrush" asset.
        /// </summary>
        public static System.Windows.ResourceKey RibbonTabItemBackgroundSelectedBrushKey {
            get {
                // The id is fetched through ResourceStrings.Get rather than written inline, so
                // this line holds only the integer that selects it.
                if ((ribbonTabItemBackgroundSelectedBrushKey == null)) {
                    ribbonTabItemBackgroundSelectedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(33854));
                }
                return ribbonTabItemBackgroundSelectedBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "RibbonTabItemBorderFocusedBrush" asset.
        /// </summary>
        public static System.Windows.ResourceKey RibbonTabItemBorderFocusedBrushKey {
            get {
                // A reader that sees the field as non-null gets a fully constructed key, because
                // the assignment happens only after construction.
                if ((ribbonTabItemBorderFocusedBrushKey == null)) {
                    ribbonTabItemBorderFocusedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(33907));
                }
                return ribbonTabItemBorderFocusedBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "RibbonTabItemBorderHoverBrush" asset.
        /// </summary>
        public static System.Windows.ResourceKey RibbonTabItemBorderHoverBrushKey {
            get {
                if ((ribbonTabItemBorderHoverBrushKey == null)) {
                    // As with every property here, a first read that races with another may build
                    // its own key, but the keys compare equal.
                    ribbonTabItemBorderHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(33956));
                }
                return ribbonTabItemBorderHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "RibbonTabItemBorderSelectedBrush" asset.
        /// </summary>
        public static System.Windows.ResourceKey RibbonTabItemBorderSelectedBrushKey {
            get {
                // The integer 34001 is the only value that sets this key apart from its tab item
                // border neighbors.
                if ((ribbonTabItemBorderSelectedBrushKey == null)) {
                    ribbonTabItemBorderSelectedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(34001));
                }
                return ribbonTabItemBorderSelectedBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "RibbonTabItemForegroundHoverBrush" asset.
        /// </summary>
        public static System.Windows.ResourceKey RibbonTabItemForegroundHoverBrushKey {
            get {
                // Foreground keys for tab items use the same target type as background and border
                // keys, so only the id keeps them distinct.
                if ((ribbonTabItemForegroundHoverBrushKey == null)) {
                    ribbonTabItemForegroundHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(34050));
                }
                return ribbonTabItemForegroundHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "RibbonTabItemForegroundNormalBrush" asset.
        /// </summary>
        public static System.Windows.ResourceKey RibbonTabItemForegroundNormalBrushKey {
            get {
                // If the key cannot be built, nothing is cached, and the next read repeats the
                // whole lookup.
                if ((ribbonTabItemForegroundNormalBrushKey == null)) {
                    ribbonTabItemForegroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(34099));
                }
                return ribbonTabItemForegroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets a resource key for the "RibbonTabItemForegroundSelectedBrush" asset.
        /// </summary>
        public static System.Windows.ResourceKey RibbonTabItemForegroundSelectedBrushKey {
            get {
                if ((ribbonTabItemForegroundSelectedBrushKey == null)) {
                    // This is the last key in this part of the class, and it is built by the same
                    // two-argument constructor call as every other key here.
                    ribbonTabItemForegroundSelectedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), ResourceStrings.Get(34152));
                }
                // The returned key stays valid for the life of the process, since nothing here
                // clears or replaces the field once it is set.
                return ribbonTabItemForegroundSelectedBrushKey;
            }
        }
    }
}
