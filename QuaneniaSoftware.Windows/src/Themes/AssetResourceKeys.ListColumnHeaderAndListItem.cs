namespace QuaneniaSoftware.Windows.Themes
{
    using global::System.CodeDom.Compiler;
    using global::System.Diagnostics.CodeAnalysis;
    using global::System.Windows;

    /// <summary>
    /// Generated type that assists with strongly-typed lookup of <see cref="ResourceKey"/> values.
    /// </summary>
    public static partial class AssetResourceKeys
    {
        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>Brush |ListColumnHeader.BorderHover</c>.</remarks>
        public static ResourceKey ListColumnHeaderBorderHoverBrushKey
        {
            get
            {
                if (listColumnHeaderBorderHoverBrushKey == null)
                    listColumnHeaderBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:ListColumnHeader.Border*Hover[0]");
                return listColumnHeaderBorderHoverBrushKey;
            }
        }

        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>Brush |ListColumnHeader.BorderNormal</c>.</remarks>
        public static ResourceKey ListColumnHeaderBorderNormalBrushKey
        {
            get
            {
                if (listColumnHeaderBorderNormalBrushKey == null)
                    listColumnHeaderBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:ListColumnHeader.Border*Normal[0]");
                return listColumnHeaderBorderNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>Thickness |ListColumnHeader.BorderNormalThickness</c>.</remarks>
        public static ResourceKey ListColumnHeaderBorderNormalThicknessKey
        {
            get
            {
                if (listColumnHeaderBorderNormalThicknessKey == null)
                    listColumnHeaderBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:ListColumnHeader.BorderNormalThickness");
                return listColumnHeaderBorderNormalThicknessKey;
            }
        }

        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>Brush |ListColumnHeader.BorderPressed</c>.</remarks>
        public static ResourceKey ListColumnHeaderBorderPressedBrushKey
        {
            get
            {
                if (listColumnHeaderBorderPressedBrushKey == null)
                    listColumnHeaderBorderPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:ListColumnHeader.Border*Pressed[0]");
                return listColumnHeaderBorderPressedBrushKey;
            }
        }

        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>Brush |ListColumnHeader.BorderSelectedHover</c>.</remarks>
        public static ResourceKey ListColumnHeaderBorderSelectedHoverBrushKey
        {
            get
            {
                if (listColumnHeaderBorderSelectedHoverBrushKey == null)
                    listColumnHeaderBorderSelectedHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:ListColumnHeader.Border*SelectedHover[0]");
                return listColumnHeaderBorderSelectedHoverBrushKey;
            }
        }

        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>Brush |ListColumnHeader.BorderSelectedNormal</c>.</remarks>
        public static ResourceKey ListColumnHeaderBorderSelectedNormalBrushKey
        {
            get
            {
                if (listColumnHeaderBorderSelectedNormalBrushKey == null)
                    listColumnHeaderBorderSelectedNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:ListColumnHeader.Border*SelectedNormal[0]");
                return listColumnHeaderBorderSelectedNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>Style |ListColumnHeader.ElementChromeBorderStyle</c>.</remarks>
        public static ResourceKey ListColumnHeaderElementChromeBorderStyleKey
        {
            get
            {
                if (listColumnHeaderElementChromeBorderStyleKey == null)
                    listColumnHeaderElementChromeBorderStyleKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:ListColumnHeader.ElementChromeBorderStyle");
                return listColumnHeaderElementChromeBorderStyleKey;
            }
        }

        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>Brush |ListColumnHeader.ForegroundNormal</c>.</remarks>
        public static ResourceKey ListColumnHeaderForegroundNormalBrushKey
        {
            get
            {
                if (listColumnHeaderForegroundNormalBrushKey == null)
                    listColumnHeaderForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:ListColumnHeader.Foreground*Normal[0]");
                return listColumnHeaderForegroundNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>Brush |ListColumnHeader.GlyphBackgroundNormal</c>.</remarks>
        public static ResourceKey ListColumnHeaderGlyphBackgroundNormalBrushKey
        {
            get
            {
                if (listColumnHeaderGlyphBackgroundNormalBrushKey == null)
                    listColumnHeaderGlyphBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:ListColumnHeader.GlyphBackground*Normal[0]");
                return listColumnHeaderGlyphBackgroundNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>Brush |ListColumnHeader.GlyphBackgroundPressed</c>.</remarks>
        public static ResourceKey ListColumnHeaderGlyphBackgroundPressedBrushKey
        {
            get
            {
                if (listColumnHeaderGlyphBackgroundPressedBrushKey == null)
                    listColumnHeaderGlyphBackgroundPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:ListColumnHeader.GlyphBackground*Pressed[0]");
                return listColumnHeaderGlyphBackgroundPressedBrushKey;
            }
        }

        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>Brush |ListColumnHeader.GlyphBorderNormal</c>.</remarks>
        public static ResourceKey ListColumnHeaderGlyphBorderNormalBrushKey
        {
            get
            {
                if (listColumnHeaderGlyphBorderNormalBrushKey == null)
                    listColumnHeaderGlyphBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:ListColumnHeader.GlyphBorder*Normal[0]");
                return listColumnHeaderGlyphBorderNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>Style |List.ElementChromeBorderStyle</c>.</remarks>
        public static ResourceKey ListElementChromeBorderStyleKey
        {
            get
            {
                if (listElementChromeBorderStyleKey == null)
                    listElementChromeBorderStyleKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:List.ElementChromeBorderStyle");
                return listElementChromeBorderStyleKey;
            }
        }

        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>Brush |List.GridLineBackgroundNormal</c>.</remarks>
        public static ResourceKey ListGridLineBackgroundNormalBrushKey
        {
            get
            {
                if (listGridLineBackgroundNormalBrushKey == null)
                    listGridLineBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:List.GridLineBackground*Normal[0]");
                return listGridLineBackgroundNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>Boolean |List.IsGlassEnabled</c>.</remarks>
        public static ResourceKey ListIsGlassEnabledBooleanKey
        {
            get
            {
                if (listIsGlassEnabledBooleanKey == null)
                    listIsGlassEnabledBooleanKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:List.IsGlassEnabled");
                return listIsGlassEnabledBooleanKey;
            }
        }

        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>Brush |List.ItemBackgroundDisabled</c>.</remarks>
        public static ResourceKey ListItemBackgroundDisabledBrushKey
        {
            get
            {
                if (listItemBackgroundDisabledBrushKey == null)
                    listItemBackgroundDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:List.ItemBackground*Disabled[0]");
                return listItemBackgroundDisabledBrushKey;
            }
        }

        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>Brush |List.ItemBackgroundHover</c>.</remarks>
        public static ResourceKey ListItemBackgroundHoverBrushKey
        {
            get
            {
                if (listItemBackgroundHoverBrushKey == null)
                    listItemBackgroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:List.ItemBackground*Hover[0]");
                return listItemBackgroundHoverBrushKey;
            }
        }

        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>Brush |List.ItemBackgroundNormal</c>.</remarks>
        public static ResourceKey ListItemBackgroundNormalBrushKey
        {
            get
            {
                if (listItemBackgroundNormalBrushKey == null)
                    listItemBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:List.ItemBackground*Normal[0]");
                return listItemBackgroundNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>Brush |List.ItemBackgroundSelectedFocused</c>.</remarks>
        public static ResourceKey ListItemBackgroundSelectedFocusedBrushKey
        {
            get
            {
                if (listItemBackgroundSelectedFocusedBrushKey == null)
                    listItemBackgroundSelectedFocusedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:List.ItemBackground*SelectedFocused[0]");
                return listItemBackgroundSelectedFocusedBrushKey;
            }
        }

        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>Brush |List.ItemBackgroundSelectedHover</c>.</remarks>
        public static ResourceKey ListItemBackgroundSelectedHoverBrushKey
        {
            get
            {
                if (listItemBackgroundSelectedHoverBrushKey == null)
                    listItemBackgroundSelectedHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:List.ItemBackground*SelectedHover[0]");
                return listItemBackgroundSelectedHoverBrushKey;
            }
        }

        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>Brush |List.ItemBackgroundSelectedNormal</c>.</remarks>
        public static ResourceKey ListItemBackgroundSelectedNormalBrushKey
        {
            get
            {
                if (listItemBackgroundSelectedNormalBrushKey == null)
                    listItemBackgroundSelectedNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:List.ItemBackground*SelectedNormal[0]");
                return listItemBackgroundSelectedNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>Brush |List.ItemBorderDisabled</c>.</remarks>
        public static ResourceKey ListItemBorderDisabledBrushKey
        {
            get
            {
                if (listItemBorderDisabledBrushKey == null)
                    listItemBorderDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:List.ItemBorder*Disabled[0]");
                return listItemBorderDisabledBrushKey;
            }
        }

        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>Brush |List.ItemBorderHover</c>.</remarks>
        public static ResourceKey ListItemBorderHoverBrushKey
        {
            get
            {
                if (listItemBorderHoverBrushKey == null)
                    listItemBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:List.ItemBorder*Hover[0]");
                return listItemBorderHoverBrushKey;
            }
        }

        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>Brush |List.ItemBorderNormal</c>.</remarks>
        public static ResourceKey ListItemBorderNormalBrushKey
        {
            get
            {
                if (listItemBorderNormalBrushKey == null)
                    listItemBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:List.ItemBorder*Normal[0]");
                return listItemBorderNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>CornerRadius |List.ItemBorderNormalCornerRadius</c>.</remarks>
        public static ResourceKey ListItemBorderNormalCornerRadiusKey
        {
            get
            {
                if (listItemBorderNormalCornerRadiusKey == null)
                    listItemBorderNormalCornerRadiusKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:List.ItemBorderNormalCornerRadius");
                return listItemBorderNormalCornerRadiusKey;
            }
        }

        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>Thickness |List.ItemBorderNormalThickness</c>.</remarks>
        public static ResourceKey ListItemBorderNormalThicknessKey
        {
            get
            {
                if (listItemBorderNormalThicknessKey == null)
                    listItemBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:List.ItemBorderNormalThickness");
                return listItemBorderNormalThicknessKey;
            }
        }

        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>Brush |List.ItemBorderSelectedFocused</c>.</remarks>
        public static ResourceKey ListItemBorderSelectedFocusedBrushKey
        {
            get
            {
                if (listItemBorderSelectedFocusedBrushKey == null)
                    listItemBorderSelectedFocusedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:List.ItemBorder*SelectedFocused[0]");
                return listItemBorderSelectedFocusedBrushKey;
            }
        }

        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>Brush |List.ItemBorderSelectedHover</c>.</remarks>
        public static ResourceKey ListItemBorderSelectedHoverBrushKey
        {
            get
            {
                if (listItemBorderSelectedHoverBrushKey == null)
                    listItemBorderSelectedHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:List.ItemBorder*SelectedHover[0]");
                return listItemBorderSelectedHoverBrushKey;
            }
        }

        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>Brush |List.ItemBorderSelectedNormal</c>.</remarks>
        public static ResourceKey ListItemBorderSelectedNormalBrushKey
        {
            get
            {
                if (listItemBorderSelectedNormalBrushKey == null)
                    listItemBorderSelectedNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:List.ItemBorder*SelectedNormal[0]");
                return listItemBorderSelectedNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>Brush |List.ItemForegroundHover</c>.</remarks>
        public static ResourceKey ListItemForegroundHoverBrushKey
        {
            get
            {
                if (listItemForegroundHoverBrushKey == null)
                    listItemForegroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:List.ItemForeground*Hover[0]");
                return listItemForegroundHoverBrushKey;
            }
        }

        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>Brush |List.ItemForegroundSelectedFocused</c>.</remarks>
        public static ResourceKey ListItemForegroundSelectedFocusedBrushKey
        {
            get
            {
                if (listItemForegroundSelectedFocusedBrushKey == null)
                    listItemForegroundSelectedFocusedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:List.ItemForeground*SelectedFocused[0]");
                return listItemForegroundSelectedFocusedBrushKey;
            }
        }

        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>Brush |List.ItemForegroundSelectedHover</c>.</remarks>
        public static ResourceKey ListItemForegroundSelectedHoverBrushKey
        {
            get
            {
                if (listItemForegroundSelectedHoverBrushKey == null)
                    listItemForegroundSelectedHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:List.ItemForeground*SelectedHover[0]");
                return listItemForegroundSelectedHoverBrushKey;
            }
        }

        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>Brush |List.ItemForegroundSelectedNormal</c>.</remarks>
        public static ResourceKey ListItemForegroundSelectedNormalBrushKey
        {
            get
            {
                if (listItemForegroundSelectedNormalBrushKey == null)
                    listItemForegroundSelectedNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:List.ItemForeground*SelectedNormal[0]");
                return listItemForegroundSelectedNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>Brush |List.ItemInnerBorderDisabled</c>.</remarks>
        public static ResourceKey ListItemInnerBorderDisabledBrushKey
        {
            get
            {
                if (listItemInnerBorderDisabledBrushKey == null)
                    listItemInnerBorderDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:List.ItemInnerBorder*Disabled[0]");
                return listItemInnerBorderDisabledBrushKey;
            }
        }

        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>Brush |List.ItemInnerBorderHover</c>.</remarks>
        public static ResourceKey ListItemInnerBorderHoverBrushKey
        {
            get
            {
                if (listItemInnerBorderHoverBrushKey == null)
                    listItemInnerBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:List.ItemInnerBorder*Hover[0]");
                return listItemInnerBorderHoverBrushKey;
            }
        }

        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>Brush |List.ItemInnerBorderNormal</c>.</remarks>
        public static ResourceKey ListItemInnerBorderNormalBrushKey
        {
            get
            {
                if (listItemInnerBorderNormalBrushKey == null)
                    listItemInnerBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:List.ItemInnerBorder*Normal[0]");
                return listItemInnerBorderNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>Thickness |List.ItemInnerBorderNormalThickness</c>.</remarks>
        public static ResourceKey ListItemInnerBorderNormalThicknessKey
        {
            get
            {
                if (listItemInnerBorderNormalThicknessKey == null)
                    listItemInnerBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:List.ItemInnerBorderNormalThickness");
                return listItemInnerBorderNormalThicknessKey;
            }
        }

        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>Brush |List.ItemInnerBorderSelectedFocused</c>.</remarks>
        public static ResourceKey ListItemInnerBorderSelectedFocusedBrushKey
        {
            get
            {
                if (listItemInnerBorderSelectedFocusedBrushKey == null)
                    listItemInnerBorderSelectedFocusedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:List.ItemInnerBorder*SelectedFocused[0]");
                return listItemInnerBorderSelectedFocusedBrushKey;
            }
        }

        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>Brush |List.ItemInnerBorderSelectedHover</c>.</remarks>
        public static ResourceKey ListItemInnerBorderSelectedHoverBrushKey
        {
            get
            {
                if (listItemInnerBorderSelectedHoverBrushKey == null)
                    listItemInnerBorderSelectedHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:List.ItemInnerBorder*SelectedHover[0]");
                return listItemInnerBorderSelectedHoverBrushKey;
            }
        }

        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>Brush |List.ItemInnerBorderSelectedNormal</c>.</remarks>
        public static ResourceKey ListItemInnerBorderSelectedNormalBrushKey
        {
            get
            {
                if (listItemInnerBorderSelectedNormalBrushKey == null)
                    listItemInnerBorderSelectedNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:List.ItemInnerBorder*SelectedNormal[0]");
                return listItemInnerBorderSelectedNormalBrushKey;
            }
        }

        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>Thickness |List.ItemMarginNormalThickness</c>.</remarks>
        public static ResourceKey ListItemMarginNormalThicknessKey
        {
            get
            {
                if (listItemMarginNormalThicknessKey == null)
                    listItemMarginNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:List.ItemMarginNormalThickness");
                return listItemMarginNormalThicknessKey;
            }
        }

        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>Thickness |List.PaddingNormalThickness</c>.</remarks>
        public static ResourceKey ListPaddingNormalThicknessKey
        {
            get
            {
                if (listPaddingNormalThicknessKey == null)
                    listPaddingNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:List.PaddingNormalThickness");
                return listPaddingNormalThicknessKey;
            }
        }

        /// <summary>
        /// Gets the value of a theme resource lookup key.
        /// </summary>
        /// <returns>An instance of <see cref="ResourceKey"/>.</returns>
        /// <remarks>
        /// Resource identifier is in the format <c>Brush |List.RowAlternateBackgroundNormal</c>.</remarks>
        public static ResourceKey ListRowAlternateBackgroundNormalBrushKey
        {
            get
            {
                if (listRowAlternateBackgroundNormalBrushKey == null)
                    listRowAlternateBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "E:List.RowAlternateBackground*Normal[0]");
                return listRowAlternateBackgroundNormalBrushKey;
            }
        }
    }
}
