namespace QuaneniaSoftware.Windows.Themes {
    using System.Windows;

    /// <summary>
    ///    Defines keys for referencing UI asset resources.
    /// </summary>
    public static partial class AssetResourceKeys {
        /// <summary>
        ///    Gets the Border element hover brush resource key.
        /// </summary>
        public static ResourceKey ExpanderHeaderBorderHoverBrushKey {
            // The key is built on the first read and cached, so the getter never returns null and
            // later reads get the same instance.
            get {
                // Two threads can both see null here and each build a key. That does no harm to
                // lookups, because separate instances with the same type and ResourceId compare as
                // equal.
                if (_ExpanderHeaderBorderHoverBrushKey == null) {
                    // The string must stay identical to the ResourceId that theme dictionaries use
                    // for this key. A ComponentResourceKey matches another only when both the type
                    // and the ResourceId are equal, so renaming this text silently breaks every
                    // lookup.
                    _ExpanderHeaderBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderHeaderBorderHoverBrushKey");
                }
                return _ExpanderHeaderBorderHoverBrushKey;
            }
        }
        /// <summary>
        ///    Gets the Border element normal brush resource key.
        /// </summary>
        public static ResourceKey ExpanderHeaderBorderNormalBrushKey {
            get {
                if (_ExpanderHeaderBorderNormalBrushKey == null) {
                    // Every key in this class uses the same pattern: the ResourceId text equals
                    // the property name. New keys should keep that rule so XAML references can be
                    // written from the property name alone.
                    _ExpanderHeaderBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderHeaderBorderNormalBrushKey");
                }
                return _ExpanderHeaderBorderNormalBrushKey;
            }
        }
        /// <summary>
        ///    Gets the Border element normal corner radius resource key.
        /// </summary>
        public static ResourceKey ExpanderHeaderBorderNormalCornerRadiusKey {
            get {
                if (_ExpanderHeaderBorderNormalCornerRadiusKey == null) {
                    // The resource stored under this key is a corner radius rather than a brush. A
                    // theme that supplies a value of another type here will fail where the value
                    // is applied.
                    _ExpanderHeaderBorderNormalCornerRadiusKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderHeaderBorderNormalCornerRadiusKey");
                }
                return _ExpanderHeaderBorderNormalCornerRadiusKey;
            }
        }
        /// <summary>
        ///    Gets the Border element normal thickness resource key.
        /// </summary>
        public static ResourceKey ExpanderHeaderBorderNormalThicknessKey {
            get {
                if (_ExpanderHeaderBorderNormalThicknessKey == null) {
                    // The resource stored under this key is a border thickness rather than a
                    // brush.
                    _ExpanderHeaderBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderHeaderBorderNormalThicknessKey");
                }
                return _ExpanderHeaderBorderNormalThicknessKey;
            }
        }
        /// <summary>
        ///    Gets the Border element chrome style resource key.
        /// </summary>
        public static ResourceKey ExpanderHeaderElementChromeBorderStyleKey {
            get {
                if (_ExpanderHeaderElementChromeBorderStyleKey == null) {
                    // Passing typeof(AssetResourceKeys) ties the key to this assembly, so its
                    // theme dictionaries are searched for the matching style.
                    _ExpanderHeaderElementChromeBorderStyleKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderHeaderElementChromeBorderStyleKey");
                }
                return _ExpanderHeaderElementChromeBorderStyleKey;
            }
        }
        /// <summary>
        ///    Gets the foreground normal brush resource key.
        /// </summary>
        public static ResourceKey ExpanderHeaderForegroundNormalBrushKey {
            get {
                if (_ExpanderHeaderForegroundNormalBrushKey == null) {
                    _ExpanderHeaderForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderHeaderForegroundNormalBrushKey");
                }
                return _ExpanderHeaderForegroundNormalBrushKey;
            }
        }
        /// <summary>
        ///    Gets the Border element hover brush resource key.
        /// </summary>
        public static ResourceKey ExpanderHeaderInnerBorderHoverBrushKey {
            get {
                if (_ExpanderHeaderInnerBorderHoverBrushKey == null) {
                    _ExpanderHeaderInnerBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderHeaderInnerBorderHoverBrushKey");
                }
                return _ExpanderHeaderInnerBorderHoverBrushKey;
            }
        }
        /// <summary>
        ///    Gets the Border element normal brush resource key.
        /// </summary>
        public static ResourceKey ExpanderHeaderInnerBorderNormalBrushKey {
            get {
                if (_ExpanderHeaderInnerBorderNormalBrushKey == null) {
                    _ExpanderHeaderInnerBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderHeaderInnerBorderNormalBrushKey");
                }
                return _ExpanderHeaderInnerBorderNormalBrushKey;
            }
        }
        /// <summary>
        ///    Gets the Border element normal padding resource key.
        /// </summary>
        public static ResourceKey ExpanderHeaderPaddingNormalThicknessKey {
            get {
                if (_ExpanderHeaderPaddingNormalThicknessKey == null) {
                    // The resource stored under this key is a thickness used as padding, not a
                    // brush, despite the Border wording in the summary.
                    _ExpanderHeaderPaddingNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ExpanderHeaderPaddingNormalThicknessKey");
                }
                return _ExpanderHeaderPaddingNormalThicknessKey;
            }
        }
        /// <summary>
        ///    Gets the alternate background normal brush resource key.
        /// </summary>
        public static ResourceKey ExplorerBarExpanderAlternateBackgroundNormalBrushKey {
            get {
                if (_ExplorerBarExpanderAlternateBackgroundNormalBrushKey == null) {
                    // Alternate keys are separate from the normal ones, so a theme has to define
                    // both for both variants to be styled.
                    _ExplorerBarExpanderAlternateBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ExplorerBarExpanderAlternateBackgroundNormalBrushKey");
                }
                return _ExplorerBarExpanderAlternateBackgroundNormalBrushKey;
            }
        }
        /// <summary>
        ///    Gets the alternate border normal brush resource key.
        /// </summary>
        public static ResourceKey ExplorerBarExpanderAlternateBorderNormalBrushKey {
            get {
                if (_ExplorerBarExpanderAlternateBorderNormalBrushKey == null) {
                    _ExplorerBarExpanderAlternateBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ExplorerBarExpanderAlternateBorderNormalBrushKey");
                }
                return _ExplorerBarExpanderAlternateBorderNormalBrushKey;
            }
        }
        /// <summary>
        ///    Gets the background normal brush resource key.
        /// </summary>
        public static ResourceKey ExplorerBarExpanderBackgroundNormalBrushKey {
            get {
                if (_ExplorerBarExpanderBackgroundNormalBrushKey == null) {
                    _ExplorerBarExpanderBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ExplorerBarExpanderBackgroundNormalBrushKey");
                }
                return _ExplorerBarExpanderBackgroundNormalBrushKey;
            }
        }
        /// <summary>
        ///    Gets the border normal brush resource key.
        /// </summary>
        public static ResourceKey ExplorerBarExpanderBorderNormalBrushKey {
            get {
                if (_ExplorerBarExpanderBorderNormalBrushKey == null) {
                    _ExplorerBarExpanderBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ExplorerBarExpanderBorderNormalBrushKey");
                }
                return _ExplorerBarExpanderBorderNormalBrushKey;
            }
        }
        /// <summary>
        ///    Gets the header alternate background normal brush resource key.
        /// </summary>
        public static ResourceKey ExplorerBarExpanderHeaderAlternateBackgroundNormalBrushKey {
            get {
                if (_ExplorerBarExpanderHeaderAlternateBackgroundNormalBrushKey == null) {
                    _ExplorerBarExpanderHeaderAlternateBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ExplorerBarExpanderHeaderAlternateBackgroundNormalBrushKey");
                }
                return _ExplorerBarExpanderHeaderAlternateBackgroundNormalBrushKey;
            }
        }
        /// <summary>
        ///    Gets the header alternate foreground normal brush resource key.
        /// </summary>
        public static ResourceKey ExplorerBarExpanderHeaderAlternateForegroundNormalBrushKey {
            get {
                if (_ExplorerBarExpanderHeaderAlternateForegroundNormalBrushKey == null) {
                    _ExplorerBarExpanderHeaderAlternateForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ExplorerBarExpanderHeaderAlternateForegroundNormalBrushKey");
                }
                return _ExplorerBarExpanderHeaderAlternateForegroundNormalBrushKey;
            }
        }
        /// <summary>
        ///    Gets the header background hover brush resource key.
        /// </summary>
        public static ResourceKey ExplorerBarExpanderHeaderBackgroundHoverBrushKey {
            get {
                if (_ExplorerBarExpanderHeaderBackgroundHoverBrushKey == null) {
                    _ExplorerBarExpanderHeaderBackgroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ExplorerBarExpanderHeaderBackgroundHoverBrushKey");
                }
                return _ExplorerBarExpanderHeaderBackgroundHoverBrushKey;
            }
        }
        /// <summary>
        ///    Gets the header background normal brush resource key.
        /// </summary>
        public static ResourceKey ExplorerBarExpanderHeaderBackgroundNormalBrushKey {
            get {
                if (_ExplorerBarExpanderHeaderBackgroundNormalBrushKey == null) {
                    _ExplorerBarExpanderHeaderBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ExplorerBarExpanderHeaderBackgroundNormalBrushKey");
                }
                return _ExplorerBarExpanderHeaderBackgroundNormalBrushKey;
            }
        }
        /// <summary>
        ///    Gets the header foreground hover brush resource key.
        /// </summary>
        public static ResourceKey ExplorerBarExpanderHeaderForegroundHoverBrushKey {
            get {
                if (_ExplorerBarExpanderHeaderForegroundHoverBrushKey == null) {
                    _ExplorerBarExpanderHeaderForegroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ExplorerBarExpanderHeaderForegroundHoverBrushKey");
                }
                return _ExplorerBarExpanderHeaderForegroundHoverBrushKey;
            }
        }
        /// <summary>
        ///    Gets the header foreground normal brush resource key.
        /// </summary>
        public static ResourceKey ExplorerBarExpanderHeaderForegroundNormalBrushKey {
            get {
                if (_ExplorerBarExpanderHeaderForegroundNormalBrushKey == null) {
                    _ExplorerBarExpanderHeaderForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ExplorerBarExpanderHeaderForegroundNormalBrushKey");
                }
                return _ExplorerBarExpanderHeaderForegroundNormalBrushKey;
            }
        }
        /// <summary>
        ///    Gets the Border element normal brush resource key.
        /// </summary>
        public static ResourceKey GridSplitterBackgroundNormalBrushKey {
            get {
                if (_GridSplitterBackgroundNormalBrushKey == null) {
                    // The ResourceId says background even though the summary speaks of the Border
                    // element. Lookups follow the ResourceId text.
                    _GridSplitterBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "GridSplitterBackgroundNormalBrushKey");
                }
                return _GridSplitterBackgroundNormalBrushKey;
            }
        }
        /// <summary>
        ///    Gets the Border element normal brush resource key.
        /// </summary>
        public static ResourceKey GripperBackgroundNormalBrushKey {
            get {
                if (_GripperBackgroundNormalBrushKey == null) {
                    _GripperBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "GripperBackgroundNormalBrushKey");
                }
                return _GripperBackgroundNormalBrushKey;
            }
        }
        /// <summary>
        ///    Gets the foreground normal brush resource key.
        /// </summary>
        public static ResourceKey GripperForegroundNormalBrushKey {
            get {
                if (_GripperForegroundNormalBrushKey == null) {
                    _GripperForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "GripperForegroundNormalBrushKey");
                }
                return _GripperForegroundNormalBrushKey;
            }
        }
        /// <summary>
        ///    Gets the Border element normal brush resource key.
        /// </summary>
        public static ResourceKey GripperHighlightNormalBrushKey {
            get {
                if (_GripperHighlightNormalBrushKey == null) {
                    // The ResourceId names a highlight brush. Lookups follow that text, not the
                    // summary.
                    _GripperHighlightNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "GripperHighlightNormalBrushKey");
                }
                return _GripperHighlightNormalBrushKey;
            }
        }
        /// <summary>
        ///    Gets the Border element normal brush resource key.
        /// </summary>
        public static ResourceKey GroupBoxBorderNormalBrushKey {
            get {
                if (_GroupBoxBorderNormalBrushKey == null) {
                    _GroupBoxBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "GroupBoxBorderNormalBrushKey");
                }
                return _GroupBoxBorderNormalBrushKey;
            }
        }
        /// <summary>
        ///    Gets the Border element normal thickness resource key.
        /// </summary>
        public static ResourceKey GroupBoxBorderNormalThicknessKey {
            get {
                if (_GroupBoxBorderNormalThicknessKey == null) {
                    // The resource stored under this key is a border thickness rather than a
                    // brush.
                    _GroupBoxBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "GroupBoxBorderNormalThicknessKey");
                }
                return _GroupBoxBorderNormalThicknessKey;
            }
        }
        /// <summary>
        ///    Gets the Border element chrome style resource key.
        /// </summary>
        public static ResourceKey GroupBoxElementChromeBorderStyleKey {
            get {
                if (_GroupBoxElementChromeBorderStyleKey == null) {
                    // The resource stored under this key is a Style, so a theme must supply one
                    // whose target type fits the element it is applied to.
                    _GroupBoxElementChromeBorderStyleKey = new ComponentResourceKey(typeof(AssetResourceKeys), "GroupBoxElementChromeBorderStyleKey");
                }
                return _GroupBoxElementChromeBorderStyleKey;
            }
        }
        /// <summary>
        ///    Gets the foreground normal brush resource key.
        /// </summary>
        public static ResourceKey GroupBoxForegroundNormalBrushKey {
            get {
                if (_GroupBoxForegroundNormalBrushKey == null) {
                    _GroupBoxForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "GroupBoxForegroundNormalBrushKey");
                }
                return _GroupBoxForegroundNormalBrushKey;
            }
        }
        /// <summary>
        ///    Gets the Border element normal brush resource key.
        /// </summary>
        public static ResourceKey GroupBoxHighlightNormalBrushKey {
            get {
                if (_GroupBoxHighlightNormalBrushKey == null) {
                    // The ResourceId names a highlight brush. Lookups follow that text, not the
                    // summary.
                    _GroupBoxHighlightNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "GroupBoxHighlightNormalBrushKey");
                }
                return _GroupBoxHighlightNormalBrushKey;
            }
        }
        /// <summary>
        ///    Gets the foreground hover brush resource key.
        /// </summary>
        public static ResourceKey HyperlinkForegroundHoverBrushKey {
            get {
                if (_HyperlinkForegroundHoverBrushKey == null) {
                    _HyperlinkForegroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "HyperlinkForegroundHoverBrushKey");
                }
                return _HyperlinkForegroundHoverBrushKey;
            }
        }
        /// <summary>
        ///    Gets the foreground normal brush resource key.
        /// </summary>
        public static ResourceKey HyperlinkForegroundNormalBrushKey {
            get {
                if (_HyperlinkForegroundNormalBrushKey == null) {
                    _HyperlinkForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "HyperlinkForegroundNormalBrushKey");
                }
                return _HyperlinkForegroundNormalBrushKey;
            }
        }
        /// <summary>
        ///    Gets the Border element disabled brush resource key.
        /// </summary>
        public static ResourceKey ListBackgroundDisabledBrushKey {
            get {
                if (_ListBackgroundDisabledBrushKey == null) {
                    // Disabled keys are distinct from normal ones, so each state needs its own
                    // entry in a theme.
                    _ListBackgroundDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ListBackgroundDisabledBrushKey");
                }
                return _ListBackgroundDisabledBrushKey;
            }
        }
        /// <summary>
        ///    Gets the Border element normal brush resource key.
        /// </summary>
        public static ResourceKey ListBackgroundNormalBrushKey {
            get {
                if (_ListBackgroundNormalBrushKey == null) {
                    _ListBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ListBackgroundNormalBrushKey");
                }
                return _ListBackgroundNormalBrushKey;
            }
        }
        /// <summary>
        ///    Gets the Border element disabled brush resource key.
        /// </summary>
        public static ResourceKey ListBorderDisabledBrushKey {
            get {
                if (_ListBorderDisabledBrushKey == null) {
                    _ListBorderDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ListBorderDisabledBrushKey");
                }
                return _ListBorderDisabledBrushKey;
            }
        }
        /// <summary>
        ///    Gets the Border element normal brush resource key.
        /// </summary>
        public static ResourceKey ListBorderNormalBrushKey {
            get {
                if (_ListBorderNormalBrushKey == null) {
                    _ListBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ListBorderNormalBrushKey");
                }
                return _ListBorderNormalBrushKey;
            }
        }
        /// <summary>
        ///    Gets the Border element normal thickness resource key.
        /// </summary>
        public static ResourceKey ListBorderNormalThicknessKey {
            get {
                if (_ListBorderNormalThicknessKey == null) {
                    // The resource stored under this key is a border thickness rather than a
                    // brush.
                    _ListBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ListBorderNormalThicknessKey");
                }
                return _ListBorderNormalThicknessKey;
            }
        }
        /// <summary>
        ///    Gets the background disabled brush resource key.
        /// </summary>
        public static ResourceKey ListColumnHeaderBackgroundDisabledBrushKey {
            get {
                if (_ListColumnHeaderBackgroundDisabledBrushKey == null) {
                    _ListColumnHeaderBackgroundDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ListColumnHeaderBackgroundDisabledBrushKey");
                }
                return _ListColumnHeaderBackgroundDisabledBrushKey;
            }
        }
        /// <summary>
        ///    Gets the background hover brush resource key.
        /// </summary>
        public static ResourceKey ListColumnHeaderBackgroundHoverBrushKey {
            get {
                if (_ListColumnHeaderBackgroundHoverBrushKey == null) {
                    _ListColumnHeaderBackgroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ListColumnHeaderBackgroundHoverBrushKey");
                }
                return _ListColumnHeaderBackgroundHoverBrushKey;
            }
        }
        /// <summary>
        ///    Gets the background normal brush resource key.
        /// </summary>
        public static ResourceKey ListColumnHeaderBackgroundNormalBrushKey {
            get {
                if (_ListColumnHeaderBackgroundNormalBrushKey == null) {
                    _ListColumnHeaderBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ListColumnHeaderBackgroundNormalBrushKey");
                }
                return _ListColumnHeaderBackgroundNormalBrushKey;
            }
        }
        /// <summary>
        ///    Gets the background pressed brush resource key.
        /// </summary>
        public static ResourceKey ListColumnHeaderBackgroundPressedBrushKey {
            get {
                if (_ListColumnHeaderBackgroundPressedBrushKey == null) {
                    _ListColumnHeaderBackgroundPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ListColumnHeaderBackgroundPressedBrushKey");
                }
                return _ListColumnHeaderBackgroundPressedBrushKey;
            }
        }
        /// <summary>
        ///    Gets the background selected hover brush resource key.
        /// </summary>
        public static ResourceKey ListColumnHeaderBackgroundSelectedHoverBrushKey {
            get {
                if (_ListColumnHeaderBackgroundSelectedHoverBrushKey == null) {
                    // Selected-hover and selected-normal are separate keys from plain hover and
                    // normal, so a theme must define all four for every header state to resolve.
                    _ListColumnHeaderBackgroundSelectedHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ListColumnHeaderBackgroundSelectedHoverBrushKey");
                }
                return _ListColumnHeaderBackgroundSelectedHoverBrushKey;
            }
        }
        /// <summary>
        ///    Gets the background selected normal brush resource key.
        /// </summary>
        public static ResourceKey ListColumnHeaderBackgroundSelectedNormalBrushKey {
            get {
                if (_ListColumnHeaderBackgroundSelectedNormalBrushKey == null) {
                    _ListColumnHeaderBackgroundSelectedNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ListColumnHeaderBackgroundSelectedNormalBrushKey");
                }
                return _ListColumnHeaderBackgroundSelectedNormalBrushKey;
            }
        }
        /// <summary>
        ///    Gets the Border element disabled brush resource key.
        /// </summary>
        public static ResourceKey ListColumnHeaderBorderDisabledBrushKey {
            get {
                if (_ListColumnHeaderBorderDisabledBrushKey == null) {
                    // The ResourceId names the column header border, which is separate from the
                    // list border key above.
                    _ListColumnHeaderBorderDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ListColumnHeaderBorderDisabledBrushKey");
                }
                return _ListColumnHeaderBorderDisabledBrushKey;
            }
        }
    }
}
