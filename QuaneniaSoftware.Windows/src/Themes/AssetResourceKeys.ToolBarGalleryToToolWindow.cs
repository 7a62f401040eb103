/*
 * Provides lazily created WPF ComponentResourceKey objects that name theme resources (brushes,
 * thicknesses and corner radii) for toolbars, toolbar galleries, tooltips and tool-window
 * container tabs. Each public static property reads its own private backing field. On the first
 * read it builds a key from typeof(AssetResourceKeys) plus a string equal to the property name,
 * stores it in the field, and returns it. Later reads return that stored instance. A resource
 * dictionary entry and a lookup that use the same type and string compare equal, so they resolve
 * to each other. No call order is required: any property may be read first, and the backing fields
 * are the only shared state.
 */
namespace QuaneniaSoftware.Windows.Themes {
    #region using

    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.CodeDom.Compiler;

    #endregion

    /// <summary>
    /// Defines resource keys for Asset.
    /// </summary>
    public static partial class AssetResourceKeys {

        /// <summary>
        /// Every backing field starts out null and is written only by its matching property getter
        /// through ??=. Once set, it keeps that key for the life of the process. Nothing in this
        /// part resets a field to null.
        /// </summary>
        private static ResourceKey toolBarGalleryBorderNormalBrushKey;
        private static ResourceKey toolBarGalleryButtonBackgroundDisabledBrushKey;
        private static ResourceKey toolBarGalleryButtonBackgroundNormalBrushKey;
        private static ResourceKey toolBarGalleryButtonBorderDisabledBrushKey;
        private static ResourceKey toolBarGalleryButtonBorderNormalBrushKey;
        private static ResourceKey toolBarGalleryButtonInnerBorderDisabledBrushKey;
        private static ResourceKey toolBarGalleryButtonInnerBorderNormalBrushKey;
        /// <summary>
        /// Fields are listed in alphabetical order, the same order as the properties below. When
        /// adding a key, place its field and property at matching positions so each field is easy
        /// to pair with its getter.
        /// </summary>
        private static ResourceKey toolBarGripperForegroundNormalBrushKey;
        private static ResourceKey toolBarGripperHighlightNormalBrushKey;
        private static ResourceKey toolBarHorizontalBackgroundNormalBrushKey;
        private static ResourceKey toolBarHorizontalBorderNormalBrushKey;
        /// <summary>
        /// Every field is declared as ResourceKey, whether the name says brush, thickness or corner
        /// radius. The kind of value exists only in the resource dictionary entry that uses the
        /// key, so nothing here checks that a Thickness or Brush is actually stored under it.
        /// </summary>
        private static ResourceKey toolBarHorizontalMarginNormalThicknessKey;
        private static ResourceKey toolBarHorizontalPaddingNormalThicknessKey;
        private static ResourceKey toolBarMenuForegroundNormalBrushKey;
        private static ResourceKey toolBarOverflowButtonForegroundNormalBrushKey;
        private static ResourceKey toolBarOverflowButtonHorizontalBackgroundNormalBrushKey;
        private static ResourceKey toolBarOverflowButtonVerticalBackgroundNormalBrushKey;
        private static ResourceKey toolBarSeparatorBackgroundNormalBrushKey;
        private static ResourceKey toolBarTrayBackgroundNormalBrushKey;
        private static ResourceKey toolBarVerticalBackgroundNormalBrushKey;
        private static ResourceKey toolBarVerticalBorderNormalBrushKey;
        private static ResourceKey toolBarVerticalMarginNormalThicknessKey;
        private static ResourceKey toolBarVerticalPaddingNormalThicknessKey;
        private static ResourceKey toolTipBackgroundNormalBrushKey;
        private static ResourceKey toolTipBorderNormalBrushKey;
        private static ResourceKey toolTipBorderNormalCornerRadiusKey;
        private static ResourceKey toolTipBorderNormalThicknessKey;
        private static ResourceKey toolTipForegroundNormalBrushKey;
        private static ResourceKey toolTipPaddingNormalThicknessKey;
        /// <summary>
        /// The tool-window container fields follow the same pattern as the toolbar and tooltip
        /// ones. Each is one independent lazily filled slot with no link to the others.
        /// </summary>
        private static ResourceKey toolWindowContainerTabControlBorderNormalThicknessKey;
        private static ResourceKey toolWindowContainerTabControlForegroundNormalBrushKey;
        private static ResourceKey toolWindowContainerTabControlHeaderBottomMarginNormalThicknessKey;
        private static ResourceKey toolWindowContainerTabControlHeaderTopMarginNormalThicknessKey;
        private static ResourceKey toolWindowContainerTabItemBackgroundHoverBrushKey;
        private static ResourceKey toolWindowContainerTabItemBackgroundNormalBrushKey;
        private static ResourceKey toolWindowContainerTabItemBackgroundSelectedBrushKey;
        private static ResourceKey toolWindowContainerTabItemBorderHoverBrushKey;
        private static ResourceKey toolWindowContainerTabItemBorderNormalBrushKey;
        private static ResourceKey toolWindowContainerTabItemBorderNormalCornerRadiusKey;
        private static ResourceKey toolWindowContainerTabItemBorderNormalThicknessKey;
        private static ResourceKey toolWindowContainerTabItemBorderSelectedBrushKey;
        private static ResourceKey toolWindowContainerTabItemBottomMarginNormalThicknessKey;
        
        /// <summary>
        /// First read: the field is null, so ??= builds ComponentResourceKey(AssetResourceKeys,
        /// "ToolBarGalleryBorderNormalBrushKey"), assigns it and returns it. Second read: the field
        /// is non-null, and the same object comes back with no new allocation.
        /// </summary>
        public static ResourceKey ToolBarGalleryBorderNormalBrushKey {
			// ComponentResourceKey uses the given type's assembly to find the theme dictionaries
			// that define the resource. Changing typeof(AssetResourceKeys) to a type in another
			// assembly would therefore move where the resource is looked up.
			get { return toolBarGalleryBorderNormalBrushKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarGalleryBorderNormalBrushKey"); }
        }
        
        /// <summary>
        /// The string id is copied verbatim from the property name. If the id is edited without
        /// also editing the matching resource definitions, lookups built from this property stop
        /// matching them, because key equality compares both the type and the id.
        /// </summary>
        public static ResourceKey ToolBarGalleryButtonBackgroundDisabledBrushKey {
			get { return toolBarGalleryButtonBackgroundDisabledBrushKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarGalleryButtonBackgroundDisabledBrushKey"); }
        }
        
        public static ResourceKey ToolBarGalleryButtonBackgroundNormalBrushKey {
			get { return toolBarGalleryButtonBackgroundNormalBrushKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarGalleryButtonBackgroundNormalBrushKey"); }
        }
        
        public static ResourceKey ToolBarGalleryButtonBorderDisabledBrushKey {
			get { return toolBarGalleryButtonBorderDisabledBrushKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarGalleryButtonBorderDisabledBrushKey"); }
        }
        
        public static ResourceKey ToolBarGalleryButtonBorderNormalBrushKey {
			get { return toolBarGalleryButtonBorderNormalBrushKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarGalleryButtonBorderNormalBrushKey"); }
        }
        
        /// <summary>
        /// Disabled and Normal variants are separate keys with separate ids. Reading one never
        /// creates or fills the other, so each state needs its own dictionary entry.
        /// </summary>
        public static ResourceKey ToolBarGalleryButtonInnerBorderDisabledBrushKey {
			get { return toolBarGalleryButtonInnerBorderDisabledBrushKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarGalleryButtonInnerBorderDisabledBrushKey"); }
        }
        
        public static ResourceKey ToolBarGalleryButtonInnerBorderNormalBrushKey {
			get { return toolBarGalleryButtonInnerBorderNormalBrushKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarGalleryButtonInnerBorderNormalBrushKey"); }
        }
        
        public static ResourceKey ToolBarGripperForegroundNormalBrushKey {
			get { return toolBarGripperForegroundNormalBrushKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarGripperForegroundNormalBrushKey"); }
        }
        
        public static ResourceKey ToolBarGripperHighlightNormalBrushKey {
			get { return toolBarGripperHighlightNormalBrushKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarGripperHighlightNormalBrushKey"); }
        }
        
        public static ResourceKey ToolBarHorizontalBackgroundNormalBrushKey {
			get { return toolBarHorizontalBackgroundNormalBrushKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarHorizontalBackgroundNormalBrushKey"); }
        }
        
        public static ResourceKey ToolBarHorizontalBorderNormalBrushKey {
			get { return toolBarHorizontalBorderNormalBrushKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarHorizontalBorderNormalBrushKey"); }
        }
        
        /// <summary>
        /// Thickness keys are built exactly like brush keys. Only the id string differs, and the
        /// lazy ??= caching behaves the same way.
        /// </summary>
        public static ResourceKey ToolBarHorizontalMarginNormalThicknessKey {
			get { return toolBarHorizontalMarginNormalThicknessKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarHorizontalMarginNormalThicknessKey"); }
        }
        
        public static ResourceKey ToolBarHorizontalPaddingNormalThicknessKey {
			get { return toolBarHorizontalPaddingNormalThicknessKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarHorizontalPaddingNormalThicknessKey"); }
        }
        
        public static ResourceKey ToolBarMenuForegroundNormalBrushKey {
			get { return toolBarMenuForegroundNormalBrushKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarMenuForegroundNormalBrushKey"); }
        }
        
        public static ResourceKey ToolBarOverflowButtonForegroundNormalBrushKey {
			get { return toolBarOverflowButtonForegroundNormalBrushKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarOverflowButtonForegroundNormalBrushKey"); }
        }
        
        public static ResourceKey ToolBarOverflowButtonHorizontalBackgroundNormalBrushKey {
			// Horizontal and vertical overflow-button backgrounds use two distinct ids. A style
			// can therefore pick a different resource per orientation by reading the matching
			// property.
			get { return toolBarOverflowButtonHorizontalBackgroundNormalBrushKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarOverflowButtonHorizontalBackgroundNormalBrushKey"); }
        }
        
        public static ResourceKey ToolBarOverflowButtonVerticalBackgroundNormalBrushKey {
			get { return toolBarOverflowButtonVerticalBackgroundNormalBrushKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarOverflowButtonVerticalBackgroundNormalBrushKey"); }
        }
        
        public static ResourceKey ToolBarSeparatorBackgroundNormalBrushKey {
			get { return toolBarSeparatorBackgroundNormalBrushKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarSeparatorBackgroundNormalBrushKey"); }
        }
        
        public static ResourceKey ToolBarTrayBackgroundNormalBrushKey {
			get { return toolBarTrayBackgroundNormalBrushKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarTrayBackgroundNormalBrushKey"); }
        }
        
        public static ResourceKey ToolBarVerticalBackgroundNormalBrushKey {
			get { return toolBarVerticalBackgroundNormalBrushKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarVerticalBackgroundNormalBrushKey"); }
        }
        
        public static ResourceKey ToolBarVerticalBorderNormalBrushKey {
			get { return toolBarVerticalBorderNormalBrushKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarVerticalBorderNormalBrushKey"); }
        }
        
        public static ResourceKey ToolBarVerticalMarginNormalThicknessKey {
			get { return toolBarVerticalMarginNormalThicknessKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarVerticalMarginNormalThicknessKey"); }
        }
        
        public static ResourceKey ToolBarVerticalPaddingNormalThicknessKey {
			get { return toolBarVerticalPaddingNormalThicknessKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarVerticalPaddingNormalThicknessKey"); }
        }
        
        /// <summary>
        /// The tooltip keys use the same type argument and naming scheme as the toolbar keys. All
        /// of them therefore resolve through the same assembly's theme resources.
        /// </summary>
        public static ResourceKey ToolTipBackgroundNormalBrushKey {
			get { return toolTipBackgroundNormalBrushKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolTipBackgroundNormalBrushKey"); }
        }
        
        public static ResourceKey ToolTipBorderNormalBrushKey {
			get { return toolTipBorderNormalBrushKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolTipBorderNormalBrushKey"); }
        }
        
        /// <summary>
        /// This corner-radius key, like the other keys, is only an identifier. Whatever value a
        /// dictionary stores under it is returned by a lookup unchanged, with no checking in this
        /// class.
        /// </summary>
        public static ResourceKey ToolTipBorderNormalCornerRadiusKey {
			get { return toolTipBorderNormalCornerRadiusKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolTipBorderNormalCornerRadiusKey"); }
        }
        
        public static ResourceKey ToolTipBorderNormalThicknessKey {
			get { return toolTipBorderNormalThicknessKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolTipBorderNormalThicknessKey"); }
        }
        
        public static ResourceKey ToolTipForegroundNormalBrushKey {
			get { return toolTipForegroundNormalBrushKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolTipForegroundNormalBrushKey"); }
        }
        
        public static ResourceKey ToolTipPaddingNormalThicknessKey {
			get { return toolTipPaddingNormalThicknessKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolTipPaddingNormalThicknessKey"); }
        }
        
        /// <summary>
        /// The tool-window container keys start here. Their ids, like all the others, equal their
        /// property names exactly.
        /// </summary>
        public static ResourceKey ToolWindowContainerTabControlBorderNormalThicknessKey {
			get { return toolWindowContainerTabControlBorderNormalThicknessKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolWindowContainerTabControlBorderNormalThicknessKey"); }
        }
        
        public static ResourceKey ToolWindowContainerTabControlForegroundNormalBrushKey {
			get { return toolWindowContainerTabControlForegroundNormalBrushKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolWindowContainerTabControlForegroundNormalBrushKey"); }
        }
        
        /// <summary>
        /// The header bottom and top margin keys are independent. Reading one caches only its own
        /// field, and the other stays null until it is read.
        /// </summary>
        public static ResourceKey ToolWindowContainerTabControlHeaderBottomMarginNormalThicknessKey {
			get { return toolWindowContainerTabControlHeaderBottomMarginNormalThicknessKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolWindowContainerTabControlHeaderBottomMarginNormalThicknessKey"); }
        }
        
        public static ResourceKey ToolWindowContainerTabControlHeaderTopMarginNormalThicknessKey {
			get { return toolWindowContainerTabControlHeaderTopMarginNormalThicknessKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolWindowContainerTabControlHeaderTopMarginNormalThicknessKey"); }
        }
        
        /// <summary>
        /// Hover, Normal and Selected background keys are three separate ids. A tab item template
        /// must reference each one for its matching visual state.
        /// </summary>
        public static ResourceKey ToolWindowContainerTabItemBackgroundHoverBrushKey {
			get { return toolWindowContainerTabItemBackgroundHoverBrushKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolWindowContainerTabItemBackgroundHoverBrushKey"); }
        }
        
        public static ResourceKey ToolWindowContainerTabItemBackgroundNormalBrushKey {
			get { return toolWindowContainerTabItemBackgroundNormalBrushKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolWindowContainerTabItemBackgroundNormalBrushKey"); }
        }
        
        public static ResourceKey ToolWindowContainerTabItemBackgroundSelectedBrushKey {
			get { return toolWindowContainerTabItemBackgroundSelectedBrushKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolWindowContainerTabItemBackgroundSelectedBrushKey"); }
        }
        
        public static ResourceKey ToolWindowContainerTabItemBorderHoverBrushKey {
			get { return toolWindowContainerTabItemBorderHoverBrushKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolWindowContainerTabItemBorderHoverBrushKey"); }
        }
        
        public static ResourceKey ToolWindowContainerTabItemBorderNormalBrushKey {
			get { return toolWindowContainerTabItemBorderNormalBrushKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolWindowContainerTabItemBorderNormalBrushKey"); }
        }
        
        /// <summary>
        /// Even when two properties' resources hold equal values, their keys stay unequal because
        /// their ids differ. Sharing a value therefore means defining it under each key.
        /// </summary>
        public static ResourceKey ToolWindowContainerTabItemBorderNormalCornerRadiusKey {
			get { return toolWindowContainerTabItemBorderNormalCornerRadiusKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolWindowContainerTabItemBorderNormalCornerRadiusKey"); }
        }
        
        public static ResourceKey ToolWindowContainerTabItemBorderNormalThicknessKey {
			get { return toolWindowContainerTabItemBorderNormalThicknessKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolWindowContainerTabItemBorderNormalThicknessKey"); }
        }
        
        public static ResourceKey ToolWindowContainerTabItemBorderSelectedBrushKey {
			get { return toolWindowContainerTabItemBorderSelectedBrushKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolWindowContainerTabItemBorderSelectedBrushKey"); }
        }
        
        /// <summary>
        /// This is the last key in this part. A new key added after it needs both a backing field
        /// above and a getter here that use the identical id string.
        /// </summary>
        public static ResourceKey ToolWindowContainerTabItemBottomMarginNormalThicknessKey {
			get { return toolWindowContainerTabItemBottomMarginNormalThicknessKey ??= new ComponentResourceKey(typeof(AssetResourceKeys), "ToolWindowContainerTabItemBottomMarginNormalThicknessKey"); }
        }
    }
}
