/*
 * Supplies the WPF resource keys for the tab control and tabbed MDI container theme assets, as one
 * part of a static partial class. Each property checks its own backing field. On the first read it
 * builds a ComponentResourceKey from the AssetResourceKeys type and a slash-separated identifier,
 * stores it, and returns that same object on every later read. Styles and code use these keys to
 * look up brushes, thicknesses, corner radii, a double and a style, so each identifier string must
 * match the key under which the resource is declared. No property reads another, so they can be
 * used in any order.
 */
using System.Windows;

namespace QuaneniaSoftware.Windows.Themes {
	#pragma warning disable 1591
	
	public static partial class AssetResourceKeys {
		
		/// <summary>
		/// The first read finds the field null, creates the key and caches it. Any later read skips
		/// the assignment and returns the cached object, so one property always yields one key
		/// instance. Passing typeof(AssetResourceKeys) ties the key to the assembly that holds this
		/// class, and WPF searches that assembly's theme dictionaries for component resource keys.
		/// </summary>
		public static ResourceKey TabbedMdiContainerTabControlBackgroundActiveNormalBrushKey {
			get {
				// ComponentResourceKey equality compares the type and the identifier. A key built
				// elsewhere from typeof(AssetResourceKeys) and this exact string therefore finds
				// the same resource, while a string that differs by one character finds nothing.
				if (_TabbedMdiContainerTabControlBackgroundActiveNormalBrushKey == null) _TabbedMdiContainerTabControlBackgroundActiveNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Format/SD/TabbedMdiContainerTabControl/BackgroundActiveNormalBrush");
				return _TabbedMdiContainerTabControlBackgroundActiveNormalBrushKey;
			}
		}
		
		/// <summary>
		/// Only the final segment differs from the active variant. That segment is what keeps
		/// active and inactive container backgrounds as separate dictionary entries, so renaming
		/// one string changes which brush the matching state receives.
		/// </summary>
		public static ResourceKey TabbedMdiContainerTabControlBackgroundInactiveNormalBrushKey {
			get {
				if (_TabbedMdiContainerTabControlBackgroundInactiveNormalBrushKey == null) _TabbedMdiContainerTabControlBackgroundInactiveNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Format/SD/TabbedMdiContainerTabControl/BackgroundInactiveNormalBrush");
				return _TabbedMdiContainerTabControlBackgroundInactiveNormalBrushKey;
			}
		}
		
		/// <summary>
		/// The key carries no type information. The value's type comes only from whatever resource
		/// is declared under this identifier, which here is expected to be a Thickness for a
		/// border.
		/// </summary>
		public static ResourceKey TabbedMdiContainerTabControlBorderNormalThicknessKey {
			get {
				if (_TabbedMdiContainerTabControlBorderNormalThicknessKey == null) _TabbedMdiContainerTabControlBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Format/SD/TabbedMdiContainerTabControl/BorderNormalThickness");
				return _TabbedMdiContainerTabControlBorderNormalThicknessKey;
			}
		}
		
		public static ResourceKey TabbedMdiContainerTabControlForegroundNormalBrushKey {
			get {
				if (_TabbedMdiContainerTabControlForegroundNormalBrushKey == null) _TabbedMdiContainerTabControlForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Format/SD/TabbedMdiContainerTabControl/ForegroundNormalBrush");
				return _TabbedMdiContainerTabControlForegroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// HeaderBottom and HeaderTop margins use distinct identifiers, so each can hold its own
		/// Thickness. Swapping the two strings would silently swap which margin each lookup
		/// returns.
		/// </summary>
		public static ResourceKey TabbedMdiContainerTabControlHeaderBottomMarginNormalThicknessKey {
			get {
				if (_TabbedMdiContainerTabControlHeaderBottomMarginNormalThicknessKey == null) _TabbedMdiContainerTabControlHeaderBottomMarginNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Format/SD/TabbedMdiContainerTabControl/HeaderBottomMarginNormalThickness");
				return _TabbedMdiContainerTabControlHeaderBottomMarginNormalThicknessKey;
			}
		}
		
		public static ResourceKey TabbedMdiContainerTabControlHeaderTopMarginNormalThicknessKey {
			get {
				if (_TabbedMdiContainerTabControlHeaderTopMarginNormalThicknessKey == null) _TabbedMdiContainerTabControlHeaderTopMarginNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Format/SD/TabbedMdiContainerTabControl/HeaderTopMarginNormalThickness");
				return _TabbedMdiContainerTabControlHeaderTopMarginNormalThicknessKey;
			}
		}
		
		/// <summary>
		/// This is the last key with the TabbedMdiContainerTabControl middle segment. Keys below
		/// use TabbedMdiContainerTabItem, so container-level and item-level values with the same
		/// trailing name stay apart.
		/// </summary>
		public static ResourceKey TabbedMdiContainerTabControlPaddingNormalThicknessKey {
			get {
				if (_TabbedMdiContainerTabControlPaddingNormalThicknessKey == null) _TabbedMdiContainerTabControlPaddingNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Format/SD/TabbedMdiContainerTabControl/PaddingNormalThickness");
				return _TabbedMdiContainerTabControlPaddingNormalThicknessKey;
			}
		}
		
		/// <summary>
		/// The property name is formed from the middle and final segments of the identifier, for
		/// example TabbedMdiContainerTabItem plus BackgroundActiveFocusedBrush. Keeping that
		/// correspondence makes a key easy to find from its XAML identifier.
		/// </summary>
		public static ResourceKey TabbedMdiContainerTabItemBackgroundActiveFocusedBrushKey {
			get {
				if (_TabbedMdiContainerTabItemBackgroundActiveFocusedBrushKey == null) _TabbedMdiContainerTabItemBackgroundActiveFocusedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Format/SD/TabbedMdiContainerTabItem/BackgroundActiveFocusedBrush");
				return _TabbedMdiContainerTabItemBackgroundActiveFocusedBrushKey;
			}
		}
		
		public static ResourceKey TabbedMdiContainerTabItemBackgroundActiveSelectedBrushKey {
			get {
				if (_TabbedMdiContainerTabItemBackgroundActiveSelectedBrushKey == null) _TabbedMdiContainerTabItemBackgroundActiveSelectedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Format/SD/TabbedMdiContainerTabItem/BackgroundActiveSelectedBrush");
				return _TabbedMdiContainerTabItemBackgroundActiveSelectedBrushKey;
			}
		}
		
		/// <summary>
		/// Hover keys carry no Active or Inactive part, so one resource serves both states. A
		/// distinct active-hover brush would need its own property and identifier.
		/// </summary>
		public static ResourceKey TabbedMdiContainerTabItemBackgroundHoverBrushKey {
			get {
				if (_TabbedMdiContainerTabItemBackgroundHoverBrushKey == null) _TabbedMdiContainerTabItemBackgroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Format/SD/TabbedMdiContainerTabItem/BackgroundHoverBrush");
				return _TabbedMdiContainerTabItemBackgroundHoverBrushKey;
			}
		}
		
		public static ResourceKey TabbedMdiContainerTabItemBackgroundInactiveSelectedBrushKey {
			get {
				if (_TabbedMdiContainerTabItemBackgroundInactiveSelectedBrushKey == null) _TabbedMdiContainerTabItemBackgroundInactiveSelectedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Format/SD/TabbedMdiContainerTabItem/BackgroundInactiveSelectedBrush");
				return _TabbedMdiContainerTabItemBackgroundInactiveSelectedBrushKey;
			}
		}
		
		/// <summary>
		/// The Normal brush is the base state among the item background keys. The Focused, Selected
		/// and Hover identifiers name the alternatives alongside it.
		/// </summary>
		public static ResourceKey TabbedMdiContainerTabItemBackgroundNormalBrushKey {
			get {
				if (_TabbedMdiContainerTabItemBackgroundNormalBrushKey == null) _TabbedMdiContainerTabItemBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Format/SD/TabbedMdiContainerTabItem/BackgroundNormalBrush");
				return _TabbedMdiContainerTabItemBackgroundNormalBrushKey;
			}
		}
		
		public static ResourceKey TabbedMdiContainerTabItemBorderActiveFocusedBrushKey {
			get {
				if (_TabbedMdiContainerTabItemBorderActiveFocusedBrushKey == null) _TabbedMdiContainerTabItemBorderActiveFocusedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Format/SD/TabbedMdiContainerTabItem/BorderActiveFocusedBrush");
				return _TabbedMdiContainerTabItemBorderActiveFocusedBrushKey;
			}
		}
		
		public static ResourceKey TabbedMdiContainerTabItemBorderActiveSelectedBrushKey {
			get {
				if (_TabbedMdiContainerTabItemBorderActiveSelectedBrushKey == null) _TabbedMdiContainerTabItemBorderActiveSelectedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Format/SD/TabbedMdiContainerTabItem/BorderActiveSelectedBrush");
				return _TabbedMdiContainerTabItemBorderActiveSelectedBrushKey;
			}
		}
		
		public static ResourceKey TabbedMdiContainerTabItemBorderHoverBrushKey {
			get {
				if (_TabbedMdiContainerTabItemBorderHoverBrushKey == null) _TabbedMdiContainerTabItemBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Format/SD/TabbedMdiContainerTabItem/BorderHoverBrush");
				return _TabbedMdiContainerTabItemBorderHoverBrushKey;
			}
		}
		
		public static ResourceKey TabbedMdiContainerTabItemBorderInactiveSelectedBrushKey {
			get {
				if (_TabbedMdiContainerTabItemBorderInactiveSelectedBrushKey == null) _TabbedMdiContainerTabItemBorderInactiveSelectedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Format/SD/TabbedMdiContainerTabItem/BorderInactiveSelectedBrush");
				return _TabbedMdiContainerTabItemBorderInactiveSelectedBrushKey;
			}
		}
		
		/// <summary>
		/// The border keys mirror the background keys state for state: ActiveFocused,
		/// ActiveSelected, Hover, InactiveSelected and Normal. Adding a state to one group does not
		/// add it to the other.
		/// </summary>
		public static ResourceKey TabbedMdiContainerTabItemBorderNormalBrushKey {
			get {
				if (_TabbedMdiContainerTabItemBorderNormalBrushKey == null) _TabbedMdiContainerTabItemBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Format/SD/TabbedMdiContainerTabItem/BorderNormalBrush");
				return _TabbedMdiContainerTabItemBorderNormalBrushKey;
			}
		}
		
		/// <summary>
		/// This is the only CornerRadius key in this part. Its getter is identical to the brush
		/// getters, because the lookup type is decided by the resource, not by the key.
		/// </summary>
		public static ResourceKey TabbedMdiContainerTabItemBorderNormalCornerRadiusKey {
			get {
				if (_TabbedMdiContainerTabItemBorderNormalCornerRadiusKey == null) _TabbedMdiContainerTabItemBorderNormalCornerRadiusKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Format/SD/TabbedMdiContainerTabItem/BorderNormalCornerRadius");
				return _TabbedMdiContainerTabItemBorderNormalCornerRadiusKey;
			}
		}
		
		public static ResourceKey TabbedMdiContainerTabItemBorderNormalThicknessKey {
			get {
				if (_TabbedMdiContainerTabItemBorderNormalThicknessKey == null) _TabbedMdiContainerTabItemBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Format/SD/TabbedMdiContainerTabItem/BorderNormalThickness");
				return _TabbedMdiContainerTabItemBorderNormalThicknessKey;
			}
		}
		
		/// <summary>
		/// The item's BottomMargin and TopMargin keys lack the Header segment that the TabControl
		/// keys below use. Their identifiers are therefore distinct from those header margins even
		/// though both describe margins.
		/// </summary>
		public static ResourceKey TabbedMdiContainerTabItemBottomMarginNormalThicknessKey {
			get {
				if (_TabbedMdiContainerTabItemBottomMarginNormalThicknessKey == null) _TabbedMdiContainerTabItemBottomMarginNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Format/SD/TabbedMdiContainerTabItem/BottomMarginNormalThickness");
				return _TabbedMdiContainerTabItemBottomMarginNormalThicknessKey;
			}
		}
		
		public static ResourceKey TabbedMdiContainerTabItemForegroundActiveSelectedBrushKey {
			get {
				if (_TabbedMdiContainerTabItemForegroundActiveSelectedBrushKey == null) _TabbedMdiContainerTabItemForegroundActiveSelectedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Format/SD/TabbedMdiContainerTabItem/ForegroundActiveSelectedBrush");
				return _TabbedMdiContainerTabItemForegroundActiveSelectedBrushKey;
			}
		}
		
		/// <summary>
		/// Disabled appears only as a foreground key for items. Backgrounds and borders have no
		/// disabled entry in this group, so no lookup here yields one.
		/// </summary>
		public static ResourceKey TabbedMdiContainerTabItemForegroundDisabledBrushKey {
			get {
				if (_TabbedMdiContainerTabItemForegroundDisabledBrushKey == null) _TabbedMdiContainerTabItemForegroundDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Format/SD/TabbedMdiContainerTabItem/ForegroundDisabledBrush");
				return _TabbedMdiContainerTabItemForegroundDisabledBrushKey;
			}
		}
		
		public static ResourceKey TabbedMdiContainerTabItemForegroundHoverBrushKey {
			get {
				if (_TabbedMdiContainerTabItemForegroundHoverBrushKey == null) _TabbedMdiContainerTabItemForegroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Format/SD/TabbedMdiContainerTabItem/ForegroundHoverBrush");
				return _TabbedMdiContainerTabItemForegroundHoverBrushKey;
			}
		}
		
		public static ResourceKey TabbedMdiContainerTabItemForegroundInactiveSelectedBrushKey {
			get {
				if (_TabbedMdiContainerTabItemForegroundInactiveSelectedBrushKey == null) _TabbedMdiContainerTabItemForegroundInactiveSelectedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Format/SD/TabbedMdiContainerTabItem/ForegroundInactiveSelectedBrush");
				return _TabbedMdiContainerTabItemForegroundInactiveSelectedBrushKey;
			}
		}
		
		public static ResourceKey TabbedMdiContainerTabItemForegroundNormalBrushKey {
			get {
				if (_TabbedMdiContainerTabItemForegroundNormalBrushKey == null) _TabbedMdiContainerTabItemForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Format/SD/TabbedMdiContainerTabItem/ForegroundNormalBrush");
				return _TabbedMdiContainerTabItemForegroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// The Glyph keys use their own GlyphBackground prefix in the identifier, keeping them
		/// apart from the item's own BackgroundHoverBrush and BackgroundActiveSelectedBrush
		/// entries.
		/// </summary>
		public static ResourceKey TabbedMdiContainerTabItemGlyphBackgroundHoverBrushKey {
			get {
				if (_TabbedMdiContainerTabItemGlyphBackgroundHoverBrushKey == null) _TabbedMdiContainerTabItemGlyphBackgroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Format/SD/TabbedMdiContainerTabItem/GlyphBackgroundHoverBrush");
				return _TabbedMdiContainerTabItemGlyphBackgroundHoverBrushKey;
			}
		}
		
		public static ResourceKey TabbedMdiContainerTabItemGlyphBackgroundSelectedBrushKey {
			get {
				if (_TabbedMdiContainerTabItemGlyphBackgroundSelectedBrushKey == null) _TabbedMdiContainerTabItemGlyphBackgroundSelectedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Format/SD/TabbedMdiContainerTabItem/GlyphBackgroundSelectedBrush");
				return _TabbedMdiContainerTabItemGlyphBackgroundSelectedBrushKey;
			}
		}
		
		/// <summary>
		/// SpacingNormalDouble names a plain double rather than a Thickness. The getter still
		/// treats it exactly like every other key.
		/// </summary>
		public static ResourceKey TabbedMdiContainerTabItemSpacingNormalDoubleKey {
			get {
				if (_TabbedMdiContainerTabItemSpacingNormalDoubleKey == null) _TabbedMdiContainerTabItemSpacingNormalDoubleKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Format/SD/TabbedMdiContainerTabItem/SpacingNormalDouble");
				return _TabbedMdiContainerTabItemSpacingNormalDoubleKey;
			}
		}
		
		public static ResourceKey TabbedMdiContainerTabItemTopMarginNormalThicknessKey {
			get {
				if (_TabbedMdiContainerTabItemTopMarginNormalThicknessKey == null) _TabbedMdiContainerTabItemTopMarginNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Format/SD/TabbedMdiContainerTabItem/TopMarginNormalThickness");
				return _TabbedMdiContainerTabItemTopMarginNormalThicknessKey;
			}
		}
		
		/// <summary>
		/// TabControl keys use the TabControl segment after Format/SD, so they never collide with
		/// the TabbedMdiContainer keys. This holds even where the trailing part matches, as
		/// BorderNormalThickness does in three places.
		/// </summary>
		public static ResourceKey TabControlBorderDisabledBrushKey {
			get {
				if (_TabControlBorderDisabledBrushKey == null) _TabControlBorderDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Format/SD/TabControl/BorderDisabledBrush");
				return _TabControlBorderDisabledBrushKey;
			}
		}
		
		public static ResourceKey TabControlBorderNormalBrushKey {
			get {
				if (_TabControlBorderNormalBrushKey == null) _TabControlBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Format/SD/TabControl/BorderNormalBrush");
				return _TabControlBorderNormalBrushKey;
			}
		}
		
		/// <summary>
		/// This is the third BorderNormalThickness identifier in this part. The
		/// TabbedMdiContainerTabControl, TabbedMdiContainerTabItem and TabControl segments are all
		/// that separate them.
		/// </summary>
		public static ResourceKey TabControlBorderNormalThicknessKey {
			get {
				if (_TabControlBorderNormalThicknessKey == null) _TabControlBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Format/SD/TabControl/BorderNormalThickness");
				return _TabControlBorderNormalThicknessKey;
			}
		}
		
		/// <summary>
		/// BottomBackground and LeftBackground are separate brushes, so each side's background can
		/// be set independently. A lookup for a top or right background has no key in this part.
		/// </summary>
		public static ResourceKey TabControlBottomBackgroundNormalBrushKey {
			get {
				if (_TabControlBottomBackgroundNormalBrushKey == null) _TabControlBottomBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Format/SD/TabControl/BottomBackgroundNormalBrush");
				return _TabControlBottomBackgroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// This identifier names a Style rather than a value, so it would be referenced through a
		/// Style property. The key itself is still only an identifier and is built the same way as
		/// the others.
		/// </summary>
		public static ResourceKey TabControlElementChromeBorderStyleKey {
			get {
				if (_TabControlElementChromeBorderStyleKey == null) _TabControlElementChromeBorderStyleKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Format/SD/TabControl/ElementChromeBorderStyle");
				return _TabControlElementChromeBorderStyleKey;
			}
		}
		
		/// <summary>
		/// The four header margin keys, Bottom, Left, Right and Top, give one Thickness per side.
		/// Each is cached in its own field, so reading one never creates the others.
		/// </summary>
		public static ResourceKey TabControlHeaderBottomMarginNormalThicknessKey {
			get {
				if (_TabControlHeaderBottomMarginNormalThicknessKey == null) _TabControlHeaderBottomMarginNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Format/SD/TabControl/HeaderBottomMarginNormalThickness");
				return _TabControlHeaderBottomMarginNormalThicknessKey;
			}
		}
		
		public static ResourceKey TabControlHeaderLeftMarginNormalThicknessKey {
			get {
				if (_TabControlHeaderLeftMarginNormalThicknessKey == null) _TabControlHeaderLeftMarginNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Format/SD/TabControl/HeaderLeftMarginNormalThickness");
				return _TabControlHeaderLeftMarginNormalThicknessKey;
			}
		}
		
		public static ResourceKey TabControlHeaderRightMarginNormalThicknessKey {
			get {
				if (_TabControlHeaderRightMarginNormalThicknessKey == null) _TabControlHeaderRightMarginNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Format/SD/TabControl/HeaderRightMarginNormalThickness");
				return _TabControlHeaderRightMarginNormalThicknessKey;
			}
		}
		
		public static ResourceKey TabControlHeaderTopMarginNormalThicknessKey {
			get {
				if (_TabControlHeaderTopMarginNormalThicknessKey == null) _TabControlHeaderTopMarginNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Format/SD/TabControl/HeaderTopMarginNormalThickness");
				return _TabControlHeaderTopMarginNormalThicknessKey;
			}
		}
		
		/// <summary>
		/// The highlight brush has only a Normal variant here, so there is one resource for it with
		/// no per-state alternatives.
		/// </summary>
		public static ResourceKey TabControlHighlightNormalBrushKey {
			get {
				if (_TabControlHighlightNormalBrushKey == null) _TabControlHighlightNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Format/SD/TabControl/HighlightNormalBrush");
				return _TabControlHighlightNormalBrushKey;
			}
		}
		
		public static ResourceKey TabControlLeftBackgroundNormalBrushKey {
			get {
				if (_TabControlLeftBackgroundNormalBrushKey == null) _TabControlLeftBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Format/SD/TabControl/LeftBackgroundNormalBrush");
				return _TabControlLeftBackgroundNormalBrushKey;
			}
		}
		
		/// <summary>
		/// This is the last key in this part. Its first read allocates one ComponentResourceKey,
		/// and later reads allocate nothing.
		/// </summary>
		public static ResourceKey TabControlPaddingNormalThicknessKey {
			get {
				if (_TabControlPaddingNormalThicknessKey == null) _TabControlPaddingNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Format/SD/TabControl/PaddingNormalThickness");
				return _TabControlPaddingNormalThicknessKey;
			}
		}
	}
}
