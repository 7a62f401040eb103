/*
 * Supplies WPF resource keys for workspace scroll bar, scroll viewer spacer, tool bar tray and
 * very dark brushes, each exposed as a static property of a partial class. Every property follows
 * one pattern. A private static field starts out null. On first read, the getter builds a
 * ComponentResourceKey from the AssetResourceKeys type and a fixed string id, stores it in that
 * field, and returns the stored key on every later read. No field is shared between properties and
 * no call order is needed, so any key can be read first or never read at all.
 */
namespace QuaneniaSoftware.Windows.Themes {
    using System.Windows;

    public static partial class AssetResourceKeys {
        
        #region WorkspaceScrollBarButtonHorizontalBackgroundNormalBrushKey

        /// <summary>
        /// Stays null until the property below is first read. After that it holds the key instance
        /// this getter returns on every later read, because no code here resets it.
        /// </summary>
        private static ComponentResourceKey _workspaceScrollBarButtonHorizontalBackgroundNormalBrushKey;
        
        /// <summary>
        /// Gets the resource key for the 'Workspace_ScrollBar_Button_Horizontal_Background_Normal_Brush'.
        /// </summary>
        public static ResourceKey WorkspaceScrollBarButtonHorizontalBackgroundNormalBrushKey {
            // Returns the wider ResourceKey type, so a caller can hand the result to FindResource,
            // SetResourceReference or a DynamicResource lookup without depending on
            // ComponentResourceKey itself.
            get {
                // The null check makes creation lazy. On the first read the field is null, so a
                // key is built and stored. On a second read the assignment is skipped and the same
                // object is returned, so the two results are reference-equal.
                if (_workspaceScrollBarButtonHorizontalBackgroundNormalBrushKey == null) _workspaceScrollBarButtonHorizontalBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Workspace_ScrollBar_Button_Horizontal_Background_Normal_Brush");
                return _workspaceScrollBarButtonHorizontalBackgroundNormalBrushKey;
            }
        }
        
        #endregion
        
        #region WorkspaceScrollBarButtonHorizontalBackgroundPressedBrushKey

        /// <summary>
        /// Holds the pressed-state horizontal button background key once built, and is null before
        /// the first read.
        /// </summary>
        private static ComponentResourceKey _workspaceScrollBarButtonHorizontalBackgroundPressedBrushKey;
        
        /// <summary>
        /// Gets the resource key for the 'Workspace_ScrollBar_Button_Horizontal_Background_Pressed_Brush'.
        /// </summary>
        public static ResourceKey WorkspaceScrollBarButtonHorizontalBackgroundPressedBrushKey {
            get {
                // ComponentResourceKey compares equal by its type and its resource id rather than
                // by reference. A resource defined under a key with the same pair is therefore
                // found even when the defining side creates its own key instance.
                if (_workspaceScrollBarButtonHorizontalBackgroundPressedBrushKey == null) _workspaceScrollBarButtonHorizontalBackgroundPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Workspace_ScrollBar_Button_Horizontal_Background_Pressed_Brush");
                return _workspaceScrollBarButtonHorizontalBackgroundPressedBrushKey;
            }
        }
        
        #endregion
        
        #region WorkspaceScrollBarButtonInnerBorderDisabledBrushKey

        /// <summary>
        /// Null until first read of the disabled inner border key. The getter below is the only
        /// code here that assigns it.
        /// </summary>
        private static ComponentResourceKey cachedWorkspaceScrollBarButtonInnerBorderDisabledBrushKey;
        
        /// <summary>
        /// Gets the resource key for the 'Workspace_ScrollBar_Button_InnerBorder_Disabled_Brush'.
        /// </summary>
        public static ResourceKey WorkspaceScrollBarButtonInnerBorderDisabledBrushKey {
            get {
                // Passing typeof(AssetResourceKeys) ties the key to the assembly that defines this
                // class. WPF looks for component resource keys in that assembly's theme
                // dictionaries, so the type argument decides where the brush must live.
                if (cachedWorkspaceScrollBarButtonInnerBorderDisabledBrushKey == null) cachedWorkspaceScrollBarButtonInnerBorderDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Workspace_ScrollBar_Button_InnerBorder_Disabled_Brush");
                return cachedWorkspaceScrollBarButtonInnerBorderDisabledBrushKey;
            }
        }
        
        #endregion
        
        #region WorkspaceScrollBarButtonInnerBorderHoverBrushKey

        /// <summary>
        /// Caches the hover inner border key, so repeated style or template lookups reuse one
        /// object.
        /// </summary>
        private static ComponentResourceKey cachedWorkspaceScrollBarButtonInnerBorderHoverBrushKey;
        
        /// <summary>
        /// Gets the resource key for the 'Workspace_ScrollBar_Button_InnerBorder_Hover_Brush'.
        /// </summary>
        public static ResourceKey WorkspaceScrollBarButtonInnerBorderHoverBrushKey {
            get {
                // The id string must match exactly the id used where the brush is defined,
                // including case and underscores, because string equality here is case-sensitive.
                // If one character differs, a lookup with this key finds no resource.
                if (cachedWorkspaceScrollBarButtonInnerBorderHoverBrushKey == null) cachedWorkspaceScrollBarButtonInnerBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Workspace_ScrollBar_Button_InnerBorder_Hover_Brush");
                return cachedWorkspaceScrollBarButtonInnerBorderHoverBrushKey;
            }
        }
        
        #endregion
        
        #region WorkspaceScrollBarButtonInnerBorderNormalBrushKey

        /// <summary>
        /// Caches the normal-state inner border key. The value is set once and never cleared.
        /// </summary>
        private static ComponentResourceKey cachedWorkspaceScrollBarButtonInnerBorderNormalBrushKey;
        
        /// <summary>
        /// Gets the resource key for the 'Workspace_ScrollBar_Button_InnerBorder_Normal_Brush'.
        /// </summary>
        public static ResourceKey WorkspaceScrollBarButtonInnerBorderNormalBrushKey {
            get {
                // For example, two reads in a row cost one allocation plus one null test, and both
                // return the same key.
                if (cachedWorkspaceScrollBarButtonInnerBorderNormalBrushKey == null) cachedWorkspaceScrollBarButtonInnerBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Workspace_ScrollBar_Button_InnerBorder_Normal_Brush");
                return cachedWorkspaceScrollBarButtonInnerBorderNormalBrushKey;
            }
        }
        
        #endregion
        
        #region WorkspaceScrollBarButtonInnerBorderPressedBrushKey

        /// <summary>
        /// Caches the pressed inner border key. Like the disabled, hover and normal keys above, it
        /// differs from them only in its id string.
        /// </summary>
        private static ComponentResourceKey cachedWorkspaceScrollBarButtonInnerBorderPressedBrushKey;
        
        /// <summary>
        /// Gets the resource key for the 'Workspace_ScrollBar_Button_InnerBorder_Pressed_Brush'.
        /// </summary>
        public static ResourceKey WorkspaceScrollBarButtonInnerBorderPressedBrushKey {
            get {
                // Each visual state gets its own id, so each state resolves to a separate brush
                // entry even though the keys share one owner type.
                if (cachedWorkspaceScrollBarButtonInnerBorderPressedBrushKey == null) cachedWorkspaceScrollBarButtonInnerBorderPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Workspace_ScrollBar_Button_InnerBorder_Pressed_Brush");
                return cachedWorkspaceScrollBarButtonInnerBorderPressedBrushKey;
            }
        }
        
        #endregion
        
        #region WorkspaceScrollBarButtonVerticalBackgroundDisabledBrushKey

        /// <summary>
        /// Caches the vertical button background key for the disabled state. It is null until the
        /// property is read.
        /// </summary>
        private static ComponentResourceKey _workspaceScrollBarButtonVerticalBackgroundDisabledBrushKey;
        
        /// <summary>
        /// Gets the resource key for the 'Workspace_ScrollBar_Button_Vertical_Background_Disabled_Brush'.
        /// </summary>
        public static ResourceKey WorkspaceScrollBarButtonVerticalBackgroundDisabledBrushKey {
            get {
                // Horizontal and vertical button keys use distinct ids, so the two orientations
                // can map to different brushes.
                if (_workspaceScrollBarButtonVerticalBackgroundDisabledBrushKey == null) _workspaceScrollBarButtonVerticalBackgroundDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Workspace_ScrollBar_Button_Vertical_Background_Disabled_Brush");
                return _workspaceScrollBarButtonVerticalBackgroundDisabledBrushKey;
            }
        }
        
        #endregion
        
        #region WorkspaceScrollBarButtonVerticalBackgroundHoverBrushKey

        /// <summary>
        /// Caches the vertical button hover background key.
        /// </summary>
        private static ComponentResourceKey _workspaceScrollBarButtonVerticalBackgroundHoverBrushKey;
        
        /// <summary>
        /// Gets the resource key for the 'Workspace_ScrollBar_Button_Vertical_Background_Hover_Brush'.
        /// </summary>
        public static ResourceKey WorkspaceScrollBarButtonVerticalBackgroundHoverBrushKey {
            get {
                // Built on demand, so a theme that never reads this property never allocates the
                // key.
                if (_workspaceScrollBarButtonVerticalBackgroundHoverBrushKey == null) _workspaceScrollBarButtonVerticalBackgroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Workspace_ScrollBar_Button_Vertical_Background_Hover_Brush");
                return _workspaceScrollBarButtonVerticalBackgroundHoverBrushKey;
            }
        }
        
        #endregion
        
        #region WorkspaceScrollBarButtonVerticalBackgroundNormalBrushKey

        /// <summary>
        /// Caches the vertical button normal background key. Once set, it is returned unchanged for
        /// the life of the process.
        /// </summary>
        private static ComponentResourceKey _workspaceScrollBarButtonVerticalBackgroundNormalBrushKey;
        
        /// <summary>
        /// Gets the resource key for the 'Workspace_ScrollBar_Button_Vertical_Background_Normal_Brush'.
        /// </summary>
        public static ResourceKey WorkspaceScrollBarButtonVerticalBackgroundNormalBrushKey {
            get {
                // Builds the key only when the field is null. Every later read returns the stored
                // instance without rebuilding it.
                if (_workspaceScrollBarButtonVerticalBackgroundNormalBrushKey == null) _workspaceScrollBarButtonVerticalBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Workspace_ScrollBar_Button_Vertical_Background_Normal_Brush");
                return _workspaceScrollBarButtonVerticalBackgroundNormalBrushKey;
            }
        }
        
        #endregion
        
        #region WorkspaceScrollBarButtonVerticalBackgroundPressedBrushKey

        /// <summary>
        /// Caches the vertical button pressed background key.
        /// </summary>
        private static ComponentResourceKey _workspaceScrollBarButtonVerticalBackgroundPressedBrushKey;
        
        /// <summary>
        /// Gets the resource key for the 'Workspace_ScrollBar_Button_Vertical_Background_Pressed_Brush'.
        /// </summary>
        public static ResourceKey WorkspaceScrollBarButtonVerticalBackgroundPressedBrushKey {
            get {
                // The pair (AssetResourceKeys, id) is the whole identity of the key. Two keys with
                // the same id but different owner types would not match each other.
                if (_workspaceScrollBarButtonVerticalBackgroundPressedBrushKey == null) _workspaceScrollBarButtonVerticalBackgroundPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Workspace_ScrollBar_Button_Vertical_Background_Pressed_Brush");
                return _workspaceScrollBarButtonVerticalBackgroundPressedBrushKey;
            }
        }
        
        #endregion
        
        #region WorkspaceScrollBarHorizontalBackgroundDisabledBrushKey

        /// <summary>
        /// Caches the key for the horizontal track background in the disabled state.
        /// </summary>
        private static ComponentResourceKey cachedWorkspaceScrollBarHorizontalBackgroundDisabledBrushKey;
        
        /// <summary>
        /// Gets the resource key for the 'Workspace_ScrollBar_Horizontal_Background_Disabled_Brush'.
        /// </summary>
        public static ResourceKey WorkspaceScrollBarHorizontalBackgroundDisabledBrushKey {
            get {
                // The same lazy build-and-store step as above. The only difference from the
                // neighbouring properties is the id string.
                if (cachedWorkspaceScrollBarHorizontalBackgroundDisabledBrushKey == null) cachedWorkspaceScrollBarHorizontalBackgroundDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Workspace_ScrollBar_Horizontal_Background_Disabled_Brush");
                return cachedWorkspaceScrollBarHorizontalBackgroundDisabledBrushKey;
            }
        }
        
        #endregion
        
        #region WorkspaceScrollBarHorizontalBackgroundNormalBrushKey

        /// <summary>
        /// Caches the horizontal track background key for the normal state.
        /// </summary>
        private static ComponentResourceKey cachedWorkspaceScrollBarHorizontalBackgroundNormalBrushKey;
        
        /// <summary>
        /// Gets the resource key for the 'Workspace_ScrollBar_Horizontal_Background_Normal_Brush'.
        /// </summary>
        public static ResourceKey WorkspaceScrollBarHorizontalBackgroundNormalBrushKey {
            get {
                // Reads and writes the field only through this getter, so the property is the sole
                // way this key is created.
                if (cachedWorkspaceScrollBarHorizontalBackgroundNormalBrushKey == null) cachedWorkspaceScrollBarHorizontalBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Workspace_ScrollBar_Horizontal_Background_Normal_Brush");
                return cachedWorkspaceScrollBarHorizontalBackgroundNormalBrushKey;
            }
        }
        
        #endregion
        
        #region WorkspaceScrollBarHorizontalBackgroundPressedBrushKey

        /// <summary>
        /// Caches the horizontal track background key for the pressed state.
        /// </summary>
        private static ComponentResourceKey cachedWorkspaceScrollBarHorizontalBackgroundPressedBrushKey;
        
        /// <summary>
        /// Gets the resource key for the 'Workspace_ScrollBar_Horizontal_Background_Pressed_Brush'.
        /// </summary>
        public static ResourceKey WorkspaceScrollBarHorizontalBackgroundPressedBrushKey {
            get {
                // A key of the same type and id built anywhere else still equals this one, so
                // lookups do not depend on which instance is used.
                if (cachedWorkspaceScrollBarHorizontalBackgroundPressedBrushKey == null) cachedWorkspaceScrollBarHorizontalBackgroundPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Workspace_ScrollBar_Horizontal_Background_Pressed_Brush");
                return cachedWorkspaceScrollBarHorizontalBackgroundPressedBrushKey;
            }
        }
        
        #endregion
        
        #region WorkspaceScrollBarThumbGlyphBackgroundHoverBrushKey

        /// <summary>
        /// Caches the thumb glyph background key for hover.
        /// </summary>
        private static ComponentResourceKey cachedWorkspaceScrollBarThumbGlyphBackgroundHoverBrushKey;
        
        /// <summary>
        /// Gets the resource key for the 'Workspace_ScrollBar_Thumb_Glyph_Background_Hover_Brush'.
        /// </summary>
        public static ResourceKey WorkspaceScrollBarThumbGlyphBackgroundHoverBrushKey {
            get {
                // First read creates the key and later reads return it. The glyph keys follow the
                // same pattern as the track and button keys.
                if (cachedWorkspaceScrollBarThumbGlyphBackgroundHoverBrushKey == null) cachedWorkspaceScrollBarThumbGlyphBackgroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Workspace_ScrollBar_Thumb_Glyph_Background_Hover_Brush");
                return cachedWorkspaceScrollBarThumbGlyphBackgroundHoverBrushKey;
            }
        }
        
        #endregion
        
        #region WorkspaceScrollBarThumbGlyphBackgroundNormalBrushKey

        /// <summary>
        /// Caches the thumb glyph background key for the normal state.
        /// </summary>
        private static ComponentResourceKey cachedWorkspaceScrollBarThumbGlyphBackgroundNormalBrushKey;
        
        /// <summary>
        /// Gets the resource key for the 'Workspace_ScrollBar_Thumb_Glyph_Background_Normal_Brush'.
        /// </summary>
        public static ResourceKey WorkspaceScrollBarThumbGlyphBackgroundNormalBrushKey {
            get {
                // The id keeps the thumb glyph brushes separate from the track and button brushes,
                // even though all of them share one owner type.
                if (cachedWorkspaceScrollBarThumbGlyphBackgroundNormalBrushKey == null) cachedWorkspaceScrollBarThumbGlyphBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Workspace_ScrollBar_Thumb_Glyph_Background_Normal_Brush");
                return cachedWorkspaceScrollBarThumbGlyphBackgroundNormalBrushKey;
            }
        }
        
        #endregion
        
        #region WorkspaceScrollBarThumbGlyphBackgroundPressedBrushKey

        /// <summary>
        /// Caches the thumb glyph background key for the pressed state.
        /// </summary>
        private static ComponentResourceKey cachedWorkspaceScrollBarThumbGlyphBackgroundPressedBrushKey;
        
        /// <summary>
        /// Gets the resource key for the 'Workspace_ScrollBar_Thumb_Glyph_Background_Pressed_Brush'.
        /// </summary>
        public static ResourceKey WorkspaceScrollBarThumbGlyphBackgroundPressedBrushKey {
            get {
                // Built from the same owner type as every other key here, so it is resolved from
                // the same assembly's theme resources.
                if (cachedWorkspaceScrollBarThumbGlyphBackgroundPressedBrushKey == null) cachedWorkspaceScrollBarThumbGlyphBackgroundPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Workspace_ScrollBar_Thumb_Glyph_Background_Pressed_Brush");
                return cachedWorkspaceScrollBarThumbGlyphBackgroundPressedBrushKey;
            }
        }
        
        #endregion
        
        #region WorkspaceScrollBarThumbGlyphHighlightNormalBrushKey

        /// <summary>
        /// Caches the thumb glyph highlight key. Only the normal state has a highlight key among
        /// the properties shown.
        /// </summary>
        private static ComponentResourceKey cachedWorkspaceScrollBarThumbGlyphHighlightNormalBrushKey;
        
        /// <summary>
        /// Gets the resource key for the 'Workspace_ScrollBar_Thumb_Glyph_Highlight_Normal_Brush'.
        /// </summary>
        public static ResourceKey WorkspaceScrollBarThumbGlyphHighlightNormalBrushKey {
            get {
                // A lookup with this key succeeds only if a resource was defined under a key with
                // this exact type and id pair.
                if (cachedWorkspaceScrollBarThumbGlyphHighlightNormalBrushKey == null) cachedWorkspaceScrollBarThumbGlyphHighlightNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Workspace_ScrollBar_Thumb_Glyph_Highlight_Normal_Brush");
                return cachedWorkspaceScrollBarThumbGlyphHighlightNormalBrushKey;
            }
        }
        
        #endregion
        
        #region WorkspaceScrollBarVerticalBackgroundDisabledBrushKey

        /// <summary>
        /// Caches the vertical track background key for the disabled state.
        /// </summary>
        private static ComponentResourceKey cachedWorkspaceScrollBarVerticalBackgroundDisabledBrushKey;
        
        /// <summary>
        /// Gets the resource key for the 'Workspace_ScrollBar_Vertical_Background_Disabled_Brush'.
        /// </summary>
        public static ResourceKey WorkspaceScrollBarVerticalBackgroundDisabledBrushKey {
            get {
                // The same null check and assignment as above, with this property's own id string.
                if (cachedWorkspaceScrollBarVerticalBackgroundDisabledBrushKey == null) cachedWorkspaceScrollBarVerticalBackgroundDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Workspace_ScrollBar_Vertical_Background_Disabled_Brush");
                return cachedWorkspaceScrollBarVerticalBackgroundDisabledBrushKey;
            }
        }
        
        #endregion
        
        #region WorkspaceScrollBarVerticalBackgroundNormalBrushKey

        /// <summary>
        /// Caches the vertical track background key for the normal state.
        /// </summary>
        private static ComponentResourceKey cachedWorkspaceScrollBarVerticalBackgroundNormalBrushKey;
        
        /// <summary>
        /// Gets the resource key for the 'Workspace_ScrollBar_Vertical_Background_Normal_Brush'.
        /// </summary>
        public static ResourceKey WorkspaceScrollBarVerticalBackgroundNormalBrushKey {
            get {
                // Stored after the first read, so later style applications reuse the stored key
                // instead of allocating a new one.
                if (cachedWorkspaceScrollBarVerticalBackgroundNormalBrushKey == null) cachedWorkspaceScrollBarVerticalBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Workspace_ScrollBar_Vertical_Background_Normal_Brush");
                return cachedWorkspaceScrollBarVerticalBackgroundNormalBrushKey;
            }
        }
        
        #endregion
        
        #region WorkspaceScrollBarVerticalBackgroundPressedBrushKey

        /// <summary>
        /// Caches the vertical track background key for the pressed state.
        /// </summary>
        private static ComponentResourceKey cachedWorkspaceScrollBarVerticalBackgroundPressedBrushKey;
        
        /// <summary>
        /// Gets the resource key for the 'Workspace_ScrollBar_Vertical_Background_Pressed_Brush'.
        /// </summary>
        public static ResourceKey WorkspaceScrollBarVerticalBackgroundPressedBrushKey {
            get {
                // The vertical track keys mirror the horizontal track ones by id, so each
                // orientation resolves to its own brush.
                if (cachedWorkspaceScrollBarVerticalBackgroundPressedBrushKey == null) cachedWorkspaceScrollBarVerticalBackgroundPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Workspace_ScrollBar_Vertical_Background_Pressed_Brush");
                return cachedWorkspaceScrollBarVerticalBackgroundPressedBrushKey;
            }
        }
        
        #endregion
        
        #region WorkspaceScrollViewerSpacerBackgroundNormalBrushKey

        /// <summary>
        /// Caches the scroll viewer spacer background key, the only ScrollViewer entry among the
        /// properties shown.
        /// </summary>
        private static ComponentResourceKey cachedWorkspaceScrollViewerSpacerBackgroundNormalBrushKey;
        
        /// <summary>
        /// Gets the resource key for the 'Workspace_ScrollViewer_Spacer_Background_Normal_Brush'.
        /// </summary>
        public static ResourceKey WorkspaceScrollViewerSpacerBackgroundNormalBrushKey {
            get {
                // Its id begins with the ScrollViewer prefix rather than ScrollBar, so it matches
                // a different resource entry.
                if (cachedWorkspaceScrollViewerSpacerBackgroundNormalBrushKey == null) cachedWorkspaceScrollViewerSpacerBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Workspace_ScrollViewer_Spacer_Background_Normal_Brush");
                return cachedWorkspaceScrollViewerSpacerBackgroundNormalBrushKey;
            }
        }
        
        #endregion
        
        #region WorkspaceToolBarTrayHorizontalBackgroundNormalBrushKey

        /// <summary>
        /// Caches the horizontal tool bar tray background key.
        /// </summary>
        private static ComponentResourceKey cachedWorkspaceToolBarTrayHorizontalBackgroundNormalBrushKey;
        
        /// <summary>
        /// Gets the resource key for the 'Workspace_ToolBarTray_Horizontal_Background_Normal_Brush'.
        /// </summary>
        public static ResourceKey WorkspaceToolBarTrayHorizontalBackgroundNormalBrushKey {
            get {
                // The tray keys use the same owner type as the scroll bar keys, so all of them
                // resolve from the same theme resources.
                if (cachedWorkspaceToolBarTrayHorizontalBackgroundNormalBrushKey == null) cachedWorkspaceToolBarTrayHorizontalBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Workspace_ToolBarTray_Horizontal_Background_Normal_Brush");
                return cachedWorkspaceToolBarTrayHorizontalBackgroundNormalBrushKey;
            }
        }
        
        #endregion
        
        #region WorkspaceToolBarTrayHorizontalBorderNormalBrushKey

        /// <summary>
        /// Caches the horizontal tool bar tray border key. It is null until first read.
        /// </summary>
        private static ComponentResourceKey cachedWorkspaceToolBarTrayHorizontalBorderNormalBrushKey;
        
        /// <summary>
        /// Gets the resource key for the 'Workspace_ToolBarTray_Horizontal_Border_Normal_Brush'.
        /// </summary>
        public static ResourceKey WorkspaceToolBarTrayHorizontalBorderNormalBrushKey {
            get {
                // The border and background keys differ only in id, so a tray's fill and outline
                // can use separate brushes.
                if (cachedWorkspaceToolBarTrayHorizontalBorderNormalBrushKey == null) cachedWorkspaceToolBarTrayHorizontalBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Workspace_ToolBarTray_Horizontal_Border_Normal_Brush");
                return cachedWorkspaceToolBarTrayHorizontalBorderNormalBrushKey;
            }
        }
        
        #endregion
        
        #region WorkspaceToolBarTrayRoundBackgroundNormalBrushKey

        /// <summary>
        /// Caches the background key for the round tool bar tray variant.
        /// </summary>
        private static ComponentResourceKey cachedWorkspaceToolBarTrayRoundBackgroundNormalBrushKey;
        
        /// <summary>
        /// Gets the resource key for the 'Workspace_ToolBarTray_Round_Background_Normal_Brush'.
        /// </summary>
        public static ResourceKey WorkspaceToolBarTrayRoundBackgroundNormalBrushKey {
            get {
                // Round, horizontal and vertical tray keys each carry a distinct id, so each
                // layout resolves to its own brush.
                if (cachedWorkspaceToolBarTrayRoundBackgroundNormalBrushKey == null) cachedWorkspaceToolBarTrayRoundBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Workspace_ToolBarTray_Round_Background_Normal_Brush");
                return cachedWorkspaceToolBarTrayRoundBackgroundNormalBrushKey;
            }
        }
        
        #endregion
        
        #region WorkspaceToolBarTrayRoundBorderNormalBrushKey

        /// <summary>
        /// Caches the border key for the round tray variant.
        /// </summary>
        private static ComponentResourceKey cachedWorkspaceToolBarTrayRoundBorderNormalBrushKey;
        
        /// <summary>
        /// Gets the resource key for the 'Workspace_ToolBarTray_Round_Border_Normal_Brush'.
        /// </summary>
        public static ResourceKey WorkspaceToolBarTrayRoundBorderNormalBrushKey {
            get {
                // The same lazy pattern as the other tray keys. The first read allocates the key
                // and every later read returns it.
                if (cachedWorkspaceToolBarTrayRoundBorderNormalBrushKey == null) cachedWorkspaceToolBarTrayRoundBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Workspace_ToolBarTray_Round_Border_Normal_Brush");
                return cachedWorkspaceToolBarTrayRoundBorderNormalBrushKey;
            }
        }
        
        #endregion
        
        #region WorkspaceToolBarTrayVerticalBackgroundNormalBrushKey

        /// <summary>
        /// Caches the vertical tool bar tray background key.
        /// </summary>
        private static ComponentResourceKey cachedWorkspaceToolBarTrayVerticalBackgroundNormalBrushKey;
        
        /// <summary>
        /// Gets the resource key for the 'Workspace_ToolBarTray_Vertical_Background_Normal_Brush'.
        /// </summary>
        public static ResourceKey WorkspaceToolBarTrayVerticalBackgroundNormalBrushKey {
            get {
                // Created only when the field is null, so the key exists at most once for as long
                // as nothing clears the field, and nothing here does.
                if (cachedWorkspaceToolBarTrayVerticalBackgroundNormalBrushKey == null) cachedWorkspaceToolBarTrayVerticalBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Workspace_ToolBarTray_Vertical_Background_Normal_Brush");
                return cachedWorkspaceToolBarTrayVerticalBackgroundNormalBrushKey;
            }
        }
        
        #endregion
        
        #region WorkspaceToolBarTrayVerticalBorderNormalBrushKey

        /// <summary>
        /// Caches the vertical tool bar tray border key.
        /// </summary>
        private static ComponentResourceKey cachedWorkspaceToolBarTrayVerticalBorderNormalBrushKey;
        
        /// <summary>
        /// Gets the resource key for the 'Workspace_ToolBarTray_Vertical_Border_Normal_Brush'.
        /// </summary>
        public static ResourceKey WorkspaceToolBarTrayVerticalBorderNormalBrushKey {
            get {
                // Changing this id without changing the matching resource definition leaves
                // vertical tray borders without a brush.
                if (cachedWorkspaceToolBarTrayVerticalBorderNormalBrushKey == null) cachedWorkspaceToolBarTrayVerticalBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Workspace_ToolBarTray_Vertical_Border_Normal_Brush");
                return cachedWorkspaceToolBarTrayVerticalBorderNormalBrushKey;
            }
        }
        
        #endregion
        
        #region WorkspaceVeryDarkBackgroundNormalBrushKey

        /// <summary>
        /// Caches the very dark background key, which is not tied to any single control in the
        /// properties shown.
        /// </summary>
        private static ComponentResourceKey cachedWorkspaceVeryDarkBackgroundNormalBrushKey;
        
        /// <summary>
        /// Gets the resource key for the 'Workspace_VeryDark_Background_Normal_Brush'.
        /// </summary>
        public static ResourceKey WorkspaceVeryDarkBackgroundNormalBrushKey {
            get {
                // Built from the same owner type as every key above, so it is found in the same
                // theme resources as the control-specific brushes.
                if (cachedWorkspaceVeryDarkBackgroundNormalBrushKey == null) cachedWorkspaceVeryDarkBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Workspace_VeryDark_Background_Normal_Brush");
                return cachedWorkspaceVeryDarkBackgroundNormalBrushKey;
            }
        }
        
        #endregion
        
        #region WorkspaceVeryDarkForegroundNormalBrushKey

        /// <summary>
        /// Caches the very dark foreground key that pairs with the background key above.
        /// </summary>
        private static ComponentResourceKey cachedWorkspaceVeryDarkForegroundNormalBrushKey;
        
        /// <summary>
        /// Gets the resource key for the 'Workspace_VeryDark_Foreground_Normal_Brush'.
        /// </summary>
        public static ResourceKey WorkspaceVeryDarkForegroundNormalBrushKey {
            get {
                // Its id differs from the background key only in the Foreground segment, so text
                // and fill resolve to separate brushes.
                if (cachedWorkspaceVeryDarkForegroundNormalBrushKey == null) cachedWorkspaceVeryDarkForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Workspace_VeryDark_Foreground_Normal_Brush");
                return cachedWorkspaceVeryDarkForegroundNormalBrushKey;
            }
        }
        
        #endregion
    }
}
