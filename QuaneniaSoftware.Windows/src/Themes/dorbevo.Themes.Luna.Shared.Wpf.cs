#pragma warning disable 1591
namespace QuaneniaSoftware.Windows.Themes {
    
    /// <summary> The asset resource keys. </summary>
    public static partial class AssetResourceKeys {
        
        /// <summary>
        /// Gets the 'TabControlRightBackgroundNormalBrush' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey TabControlRightBackgroundNormalBrushKey {
            // The first read finds the backing field null and builds the key inside the block.
            // Later reads skip the block and reuse the stored key.
            get {
                if ((_TabControlRightBackgroundNormalBrushKey == null)) {
                    // A resource is found only when its dictionary key has this same owner type
                    // and the id "TabControlRightBackgroundNormalBrush". Changing either part on
                    // one side alone leaves the lookup without a match.
                    _TabControlRightBackgroundNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabControlRightBackgroundNormalBrush");
                }
                // Hands back the stored instance, so every read after the first returns the same
                // object.
                return _TabControlRightBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the 'TabControlTopBackgroundNormalBrush' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey TabControlTopBackgroundNormalBrushKey {
            // Follows the same build-on-first-read pattern. No other property in this class reads
            // or writes this backing field.
            get {
                if ((_TabControlTopBackgroundNormalBrushKey == null)) {
                    // ComponentResourceKey compares by owner type and id. A key built here and one
                    // written in XAML markup with the same pair therefore resolve to the same
                    // resource, even though they are different objects.
                    _TabControlTopBackgroundNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabControlTopBackgroundNormalBrush");
                }
                return _TabControlTopBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the 'TabItemBackgroundDisabledBrush' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey TabItemBackgroundDisabledBrushKey {
            get {
                // Nothing in this class assigns null to the field again. Once a key is stored,
                // this test stays false for the rest of the run.
                if ((_TabItemBackgroundDisabledBrushKey == null)) {
                    // Passing typeof(AssetResourceKeys) ties the key to the assembly that declares
                    // this class. WPF uses that assembly when it searches theme dictionaries for
                    // the key.
                    _TabItemBackgroundDisabledBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabItemBackgroundDisabledBrush");
                }
                return _TabItemBackgroundDisabledBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the 'TabItemBackgroundHoverBrush' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey TabItemBackgroundHoverBrushKey {
            // Example: reading TabItemBackgroundHoverBrushKey twice creates one key with id
            // "TabItemBackgroundHoverBrush" on the first read. The second read returns that same
            // object.
            get {
                if ((_TabItemBackgroundHoverBrushKey == null)) {
                    _TabItemBackgroundHoverBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabItemBackgroundHoverBrush");
                }
                return _TabItemBackgroundHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the 'TabItemBackgroundNormalBrush' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey TabItemBackgroundNormalBrushKey {
            get {
                if ((_TabItemBackgroundNormalBrushKey == null)) {
                    _TabItemBackgroundNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabItemBackgroundNormalBrush");
                }
                // The property is typed as the base ResourceKey. Callers can pass it to
                // FindResource, TryFindResource or SetResourceReference without depending on the
                // concrete key class.
                return _TabItemBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the 'TabItemBackgroundSelectedHoverBrush' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey TabItemBackgroundSelectedHoverBrushKey {
            get {
                if ((_TabItemBackgroundSelectedHoverBrushKey == null)) {
                    // The id is compared exactly, including case.
                    // "TabItemBackgroundSelectedHoverBrush" must match the ResourceId of the
                    // dictionary entry character for character.
                    _TabItemBackgroundSelectedHoverBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabItemBackgroundSelectedHoverBrush");
                }
                return _TabItemBackgroundSelectedHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the 'TabItemBackgroundSelectedNormalBrush' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey TabItemBackgroundSelectedNormalBrushKey {
            get {
                // The Normal and SelectedNormal ids differ, so these two keys never equal each
                // other even though they share the same owner type.
                if ((_TabItemBackgroundSelectedNormalBrushKey == null)) {
                    _TabItemBackgroundSelectedNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabItemBackgroundSelectedNormalBrush");
                }
                return _TabItemBackgroundSelectedNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the 'TabItemBorderDisabledBrush' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey TabItemBorderDisabledBrushKey {
            get {
                // Border ids are kept distinct from background ids. Swapping the strings between
                // two properties would make each one return the other's resource without any
                // error.
                if ((_TabItemBorderDisabledBrushKey == null)) {
                    _TabItemBorderDisabledBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabItemBorderDisabledBrush");
                }
                return _TabItemBorderDisabledBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the 'TabItemBorderHoverBrush' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey TabItemBorderHoverBrushKey {
            get {
                // Same lazy pattern, using its own backing field.
                if ((_TabItemBorderHoverBrushKey == null)) {
                    // Builds the hover border key. The id is the property name without its
                    // trailing "Key", which keeps code and markup names in step.
                    _TabItemBorderHoverBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabItemBorderHoverBrush");
                }
                return _TabItemBorderHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the 'TabItemBorderNormalBrush' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey TabItemBorderNormalBrushKey {
            get {
                if ((_TabItemBorderNormalBrushKey == null)) {
                    // The id must stay unique among all keys that share this owner type. Two
                    // properties with the same id would equal each other and resolve to one
                    // resource.
                    _TabItemBorderNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabItemBorderNormalBrush");
                }
                return _TabItemBorderNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the 'TabItemBorderNormalCornerRadius' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey TabItemBorderNormalCornerRadiusKey {
            get {
                if ((_TabItemBorderNormalCornerRadiusKey == null)) {
                    // The key holds only an owner type and a string, not the type of the value it
                    // names. The "CornerRadius" ending is just part of the id, and a lookup
                    // returns whatever object the dictionary holds under it.
                    _TabItemBorderNormalCornerRadiusKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabItemBorderNormalCornerRadius");
                }
                return _TabItemBorderNormalCornerRadiusKey;
            }
        }
        
        /// <summary>
        /// Gets the 'TabItemBorderNormalThickness' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey TabItemBorderNormalThicknessKey {
            get {
                if ((_TabItemBorderNormalThicknessKey == null)) {
                    // Lookups return the stored value as object, so a caller expecting a Thickness
                    // must cast it. If no entry matches, FindResource throws
                    // ResourceReferenceKeyNotFoundException, while TryFindResource returns null.
                    _TabItemBorderNormalThicknessKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabItemBorderNormalThickness");
                }
                return _TabItemBorderNormalThicknessKey;
            }
        }
        
        /// <summary>
        /// Gets the 'TabItemBorderSelectedHoverBrush' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey TabItemBorderSelectedHoverBrushKey {
            get {
                if ((_TabItemBorderSelectedHoverBrushKey == null)) {
                    // Selected-and-hovered border key. Its id differs from the plain hover one, so
                    // the two states can be given different brushes.
                    _TabItemBorderSelectedHoverBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabItemBorderSelectedHoverBrush");
                }
                return _TabItemBorderSelectedHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the 'TabItemBorderSelectedNormalBrush' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey TabItemBorderSelectedNormalBrushKey {
            get {
                if ((_TabItemBorderSelectedNormalBrushKey == null)) {
                    // Built only once the field is found null. The string passed here is the only
                    // thing that separates this key from the other tab item border keys.
                    _TabItemBorderSelectedNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabItemBorderSelectedNormalBrush");
                }
                return _TabItemBorderSelectedNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the 'TabItemHighlightDisabledBrush' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey TabItemHighlightDisabledBrushKey {
            get {
                if ((_TabItemHighlightDisabledBrushKey == null)) {
                    // Highlight keys form their own group of ids, set apart from the background
                    // and border groups. Each state (disabled, hover, normal, selected) still
                    // needs its own id.
                    _TabItemHighlightDisabledBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabItemHighlightDisabledBrush");
                }
                return _TabItemHighlightDisabledBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the 'TabItemHighlightHoverBrush' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey TabItemHighlightHoverBrushKey {
            get {
                if ((_TabItemHighlightHoverBrushKey == null)) {
                    // Example: a style that refers to this key by reference picks up the entry
                    // with id "TabItemHighlightHoverBrush" from whichever theme dictionary is in
                    // effect.
                    _TabItemHighlightHoverBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabItemHighlightHoverBrush");
                }
                return _TabItemHighlightHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the 'TabItemHighlightNormalBrush' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey TabItemHighlightNormalBrushKey {
            get {
                if ((_TabItemHighlightNormalBrushKey == null)) {
                    // Same construction as its siblings. Only the id string changes from one
                    // highlight key to the next.
                    _TabItemHighlightNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabItemHighlightNormalBrush");
                }
                return _TabItemHighlightNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the 'TabItemHighlightSelectedHoverBrush' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey TabItemHighlightSelectedHoverBrushKey {
            get {
                if ((_TabItemHighlightSelectedHoverBrushKey == null)) {
                    // The selected-hover highlight id must not be reused by any other property.
                    // Otherwise both keys would compare equal and return the same value.
                    _TabItemHighlightSelectedHoverBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabItemHighlightSelectedHoverBrush");
                }
                return _TabItemHighlightSelectedHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the 'TabItemHighlightSelectedNormalBrush' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey TabItemHighlightSelectedNormalBrushKey {
            get {
                if ((_TabItemHighlightSelectedNormalBrushKey == null)) {
                    // Builds the selected-normal highlight key on first read. Later reads return
                    // the cached key through the next return.
                    _TabItemHighlightSelectedNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabItemHighlightSelectedNormalBrush");
                }
                return _TabItemHighlightSelectedNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the 'TabItemPaddingNormalThickness' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey TabItemPaddingNormalThicknessKey {
            get {
                if ((_TabItemPaddingNormalThicknessKey == null)) {
                    // The "Thickness" ending only names the resource. Nothing in the key checks
                    // that the stored value is a Thickness.
                    _TabItemPaddingNormalThicknessKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "TabItemPaddingNormalThickness");
                }
                // Returns the padding key. Callers receive the same instance on each read once it
                // has been stored.
                return _TabItemPaddingNormalThicknessKey;
            }
        }
        
        /// <summary>
        /// Gets the 'ThemeNameString' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey ThemeNameStringKey {
            get {
                if ((_ThemeNameStringKey == null)) {
                    // This id names a string resource rather than a brush or size. Because every
                    // key here shares one owner type, it is told apart from the asset keys by its
                    // id alone.
                    _ThemeNameStringKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ThemeNameString");
                }
                return _ThemeNameStringKey;
            }
        }
        
        /// <summary>
        /// Gets the 'ThumbBackgroundNormalBrush' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey ThumbBackgroundNormalBrushKey {
            get {
                if ((_ThumbBackgroundNormalBrushKey == null)) {
                    // The thumb background key is built the same way. Its id
                    // "ThumbBackgroundNormalBrush" is what a dictionary entry must use to be
                    // found.
                    _ThumbBackgroundNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ThumbBackgroundNormalBrush");
                }
                return _ThumbBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the 'ThumbBorderDarkDarkNormalBrush' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey ThumbBorderDarkDarkNormalBrushKey {
            get {
                if ((_ThumbBorderDarkDarkNormalBrushKey == null)) {
                    // "ThumbBorderDarkDarkNormalBrush" and "ThumbBorderDarkNormalBrush" are
                    // separate ids. Each getter yields a key that matches only its own entry,
                    // despite the similar names.
                    _ThumbBorderDarkDarkNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ThumbBorderDarkDarkNormalBrush");
                }
                return _ThumbBorderDarkDarkNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the 'ThumbBorderDarkNormalBrush' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey ThumbBorderDarkNormalBrushKey {
            get {
                if ((_ThumbBorderDarkNormalBrushKey == null)) {
                    // The single "Dark" variant has its own backing field. Reading it does not
                    // create or affect the "DarkDark" key.
                    _ThumbBorderDarkNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ThumbBorderDarkNormalBrush");
                }
                return _ThumbBorderDarkNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the 'ThumbBorderLightLightNormalBrush' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey ThumbBorderLightLightNormalBrushKey {
            get {
                if ((_ThumbBorderLightLightNormalBrushKey == null)) {
                    // The light thumb border keys mirror the dark ones.
                    // "ThumbBorderLightLightNormalBrush" and "ThumbBorderLightNormalBrush" are
                    // distinct ids.
                    _ThumbBorderLightLightNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ThumbBorderLightLightNormalBrush");
                }
                return _ThumbBorderLightLightNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the 'ThumbBorderLightNormalBrush' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey ThumbBorderLightNormalBrushKey {
            get {
                if ((_ThumbBorderLightNormalBrushKey == null)) {
                    // Built on first read and cached. It equals any other ComponentResourceKey
                    // made with this owner type and the id "ThumbBorderLightNormalBrush".
                    _ThumbBorderLightNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ThumbBorderLightNormalBrush");
                }
                return _ThumbBorderLightNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the 'ToolBarBorderNormalCornerRadius' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey ToolBarBorderNormalCornerRadiusKey {
            get {
                if ((_ToolBarBorderNormalCornerRadiusKey == null)) {
                    // Tool bar keys start here and use the same owner type as the tab and thumb
                    // keys. Lookups for them therefore search the same assembly's theme resources.
                    _ToolBarBorderNormalCornerRadiusKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarBorderNormalCornerRadius");
                }
                return _ToolBarBorderNormalCornerRadiusKey;
            }
        }
        
        /// <summary>
        /// Gets the 'ToolBarBorderNormalThickness' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey ToolBarBorderNormalThicknessKey {
            get {
                if ((_ToolBarBorderNormalThicknessKey == null)) {
                    // The id names a thickness resource for the tool bar border. As with the other
                    // size keys, the key itself says nothing about the value's type.
                    _ToolBarBorderNormalThicknessKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarBorderNormalThickness");
                }
                return _ToolBarBorderNormalThicknessKey;
            }
        }
        
        /// <summary>
        /// Gets the 'ToolBarButtonBackgroundCheckedHoverBrush' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey ToolBarButtonBackgroundCheckedHoverBrushKey {
            get {
                if ((_ToolBarButtonBackgroundCheckedHoverBrushKey == null)) {
                    // Checked buttons get their own ids for the hover and normal states, so a
                    // checked button can look different from an unchecked one in each state.
                    _ToolBarButtonBackgroundCheckedHoverBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonBackgroundCheckedHoverBrush");
                }
                return _ToolBarButtonBackgroundCheckedHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the 'ToolBarButtonBackgroundCheckedNormalBrush' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey ToolBarButtonBackgroundCheckedNormalBrushKey {
            get {
                if ((_ToolBarButtonBackgroundCheckedNormalBrushKey == null)) {
                    // The checked-normal background key. Its id must match the dictionary entry
                    // exactly for the lookup to succeed.
                    _ToolBarButtonBackgroundCheckedNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonBackgroundCheckedNormalBrush");
                }
                return _ToolBarButtonBackgroundCheckedNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the 'ToolBarButtonBackgroundDisabledBrush' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey ToolBarButtonBackgroundDisabledBrushKey {
            get {
                if ((_ToolBarButtonBackgroundDisabledBrushKey == null)) {
                    // Disabled background key, built once its field is found null and then reused
                    // on every later read.
                    _ToolBarButtonBackgroundDisabledBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonBackgroundDisabledBrush");
                }
                return _ToolBarButtonBackgroundDisabledBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the 'ToolBarButtonBackgroundHoverBrush' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey ToolBarButtonBackgroundHoverBrushKey {
            get {
                if ((_ToolBarButtonBackgroundHoverBrushKey == null)) {
                    // Hover background key for tool bar buttons. Its id is distinct from the
                    // checked-hover one, so the two resolve independently.
                    _ToolBarButtonBackgroundHoverBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonBackgroundHoverBrush");
                }
                return _ToolBarButtonBackgroundHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the 'ToolBarButtonBackgroundNormalBrush' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey ToolBarButtonBackgroundNormalBrushKey {
            get {
                if ((_ToolBarButtonBackgroundNormalBrushKey == null)) {
                    // Normal background key. It is the plain state among the tool bar button
                    // background ids built in this group.
                    _ToolBarButtonBackgroundNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonBackgroundNormalBrush");
                }
                return _ToolBarButtonBackgroundNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the 'ToolBarButtonBackgroundOpenedBrush' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey ToolBarButtonBackgroundOpenedBrushKey {
            get {
                if ((_ToolBarButtonBackgroundOpenedBrushKey == null)) {
                    // "Opened" is its own state id, separate from pressed and hover, so each can
                    // map to a different brush.
                    _ToolBarButtonBackgroundOpenedBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonBackgroundOpenedBrush");
                }
                return _ToolBarButtonBackgroundOpenedBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the 'ToolBarButtonBackgroundPressedBrush' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey ToolBarButtonBackgroundPressedBrushKey {
            get {
                if ((_ToolBarButtonBackgroundPressedBrushKey == null)) {
                    // Pressed background key. It follows the same lazy creation as its siblings
                    // and shares no field with them.
                    _ToolBarButtonBackgroundPressedBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonBackgroundPressedBrush");
                }
                return _ToolBarButtonBackgroundPressedBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the 'ToolBarButtonBorderCheckedHoverBrush' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey ToolBarButtonBorderCheckedHoverBrushKey {
            get {
                if ((_ToolBarButtonBorderCheckedHoverBrushKey == null)) {
                    // Border keys for checked buttons parallel the background ones. The id here is
                    // "ToolBarButtonBorderCheckedHoverBrush".
                    _ToolBarButtonBorderCheckedHoverBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonBorderCheckedHoverBrush");
                }
                return _ToolBarButtonBorderCheckedHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the 'ToolBarButtonBorderCheckedNormalBrush' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey ToolBarButtonBorderCheckedNormalBrushKey {
            get {
                if ((_ToolBarButtonBorderCheckedNormalBrushKey == null)) {
                    // Checked-normal border key. Two keys with the same owner type differ only by
                    // their id strings, and these differ.
                    _ToolBarButtonBorderCheckedNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonBorderCheckedNormalBrush");
                }
                return _ToolBarButtonBorderCheckedNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the 'ToolBarButtonBorderDisabledBrush' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey ToolBarButtonBorderDisabledBrushKey {
            get {
                if ((_ToolBarButtonBorderDisabledBrushKey == null)) {
                    // Disabled border key, created on first read from this owner type and its
                    // fixed id.
                    _ToolBarButtonBorderDisabledBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonBorderDisabledBrush");
                }
                return _ToolBarButtonBorderDisabledBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the 'ToolBarButtonBorderHoverBrush' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey ToolBarButtonBorderHoverBrushKey {
            get {
                if ((_ToolBarButtonBorderHoverBrushKey == null)) {
                    // Hover border key for tool bar buttons. A lookup made with it finds only an
                    // entry whose key has this same owner type and id.
                    _ToolBarButtonBorderHoverBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonBorderHoverBrush");
                }
                return _ToolBarButtonBorderHoverBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the 'ToolBarButtonBorderNormalBrush' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey ToolBarButtonBorderNormalBrushKey {
            get {
                if ((_ToolBarButtonBorderNormalBrushKey == null)) {
                    // Normal border key. The returned object is stored, so later reads skip
                    // construction.
                    _ToolBarButtonBorderNormalBrushKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonBorderNormalBrush");
                }
                return _ToolBarButtonBorderNormalBrushKey;
            }
        }
        
        /// <summary>
        /// Gets the 'ToolBarButtonBorderNormalCornerRadius' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey ToolBarButtonBorderNormalCornerRadiusKey {
            get {
                if ((_ToolBarButtonBorderNormalCornerRadiusKey == null)) {
                    // Names a corner radius resource for tool bar button borders. The key
                    // constrains only the name, not the value's type.
                    _ToolBarButtonBorderNormalCornerRadiusKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonBorderNormalCornerRadius");
                }
                return _ToolBarButtonBorderNormalCornerRadiusKey;
            }
        }
        
        /// <summary>
        /// Gets the 'ToolBarButtonBorderNormalThickness' ResourceKey.
        /// </summary>
        public static global::System.Windows.ResourceKey ToolBarButtonBorderNormalThicknessKey {
            get {
                if ((_ToolBarButtonBorderNormalThicknessKey == null)) {
                    // The last key built here follows the same rules: owner type
                    // typeof(AssetResourceKeys), a fixed id, and creation on first read.
                    _ToolBarButtonBorderNormalThicknessKey = new global::System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonBorderNormalThickness");
                }
                // Returns the stored thickness key, which is the same instance on every read after
                // the first.
                return _ToolBarButtonBorderNormalThicknessKey;
            }
        }
    }
}
