namespace QuaneniaSoftware.Windows.Themes {
	using System.Windows;
	
	/// <summary>
	/// Provides dynamic resource key references for the associated control template assets.
	/// </summary>
	public static partial class AssetResourceKeys {
		
		#region Shared Resource Keys
		/// <summary>
		/// Gets a resource key for the BackstageButtonBackgroundNormalBrush resource.
		/// </summary>
		public static ResourceKey BackstageButtonBackgroundNormalBrushKey {
			get {
				// The key is built on first read and then cached, so every later read returns the
				// same instance. ComponentResourceKey compares equal on its type and its string,
				// so two keys built at the same moment on different threads still find the same
				// resource.
				if (__BackstageButtonBackgroundNormalBrushKey == null) __BackstageButtonBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageButtonBackgroundNormalBrush");
				// Neither the type nor the string may change without the same change in the XAML
				// that defines the resource. If the XAML key names a different type or spelling, a
				// DynamicResource lookup finds nothing, and the property simply keeps its default
				// value, with no exception.
				return __BackstageButtonBackgroundNormalBrushKey;
			}
		}
		/// <summary>
		/// Stays null until the property above is first read. Always read it through that property,
		/// never directly.
		/// </summary>
		private static ResourceKey __BackstageButtonBackgroundNormalBrushKey;
		
		/// <summary>
		/// Gets a resource key for the BackstageButtonBorderNormalBrush resource.
		/// </summary>
		public static ResourceKey BackstageButtonBorderNormalBrushKey {
			get {
				// The string must match the name used for this resource in the theme XAML, letter
				// for letter and in the same case.
				if (__BackstageButtonBorderNormalBrushKey == null) __BackstageButtonBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageButtonBorderNormalBrush");
				return __BackstageButtonBorderNormalBrushKey;
			}
		}
		private static ResourceKey __BackstageButtonBorderNormalBrushKey;
		
		/// <summary>
		/// Gets a resource key for the BackstageHeaderSeparatorBorderNormalBrush resource.
		/// </summary>
		public static ResourceKey BackstageHeaderSeparatorBorderNormalBrushKey {
			get {
				if (__BackstageHeaderSeparatorBorderNormalBrushKey == null) __BackstageHeaderSeparatorBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageHeaderSeparatorBorderNormalBrush");
				return __BackstageHeaderSeparatorBorderNormalBrushKey;
			}
		}
		private static ResourceKey __BackstageHeaderSeparatorBorderNormalBrushKey;
		
		/// <summary>
		/// Gets a resource key for the BackstageTabControlBackgroundNormalBrush resource.
		/// </summary>
		public static ResourceKey BackstageTabControlBackgroundNormalBrushKey {
			get {
				// The owner type is the same as for every other key in this class, so all of these
				// keys resolve against this assembly's theme dictionaries.
				if (__BackstageTabControlBackgroundNormalBrushKey == null) __BackstageTabControlBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageTabControlBackgroundNormalBrush");
				return __BackstageTabControlBackgroundNormalBrushKey;
			}
		}
		private static ResourceKey __BackstageTabControlBackgroundNormalBrushKey;
		
		/// <summary>
		/// Gets a resource key for the BackstageTabControlBorderNormalBrush resource.
		/// </summary>
		public static ResourceKey BackstageTabControlBorderNormalBrushKey {
			get {
				if (__BackstageTabControlBorderNormalBrushKey == null) __BackstageTabControlBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageTabControlBorderNormalBrush");
				return __BackstageTabControlBorderNormalBrushKey;
			}
		}
		private static ResourceKey __BackstageTabControlBorderNormalBrushKey;
		
		/// <summary>
		/// Gets a resource key for the BackstageTabControlBorderNormalThickness resource.
		/// </summary>
		public static ResourceKey BackstageTabControlBorderNormalThicknessKey {
			get {
				// The resource behind this key holds a Thickness rather than a brush. Whatever the
				// XAML stores under it must suit the property it is bound to, such as
				// BorderThickness.
				if (__BackstageTabControlBorderNormalThicknessKey == null) __BackstageTabControlBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageTabControlBorderNormalThickness");
				return __BackstageTabControlBorderNormalThicknessKey;
			}
		}
		private static ResourceKey __BackstageTabControlBorderNormalThicknessKey;
		
		/// <summary>
		/// Gets a resource key for the BackstageTabControlForegroundNormalBrush resource.
		/// </summary>
		public static ResourceKey BackstageTabControlForegroundNormalBrushKey {
			get {
				if (__BackstageTabControlForegroundNormalBrushKey == null) __BackstageTabControlForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageTabControlForegroundNormalBrush");
				return __BackstageTabControlForegroundNormalBrushKey;
			}
		}
		private static ResourceKey __BackstageTabControlForegroundNormalBrushKey;
		
		/// <summary>
		/// Gets a resource key for the BackstageTabControlHeaderBackgroundNormalBrush resource.
		/// </summary>
		public static ResourceKey BackstageTabControlHeaderBackgroundNormalBrushKey {
			get {
				if (__BackstageTabControlHeaderBackgroundNormalBrushKey == null) __BackstageTabControlHeaderBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageTabControlHeaderBackgroundNormalBrush");
				return __BackstageTabControlHeaderBackgroundNormalBrushKey;
			}
		}
		private static ResourceKey __BackstageTabControlHeaderBackgroundNormalBrushKey;
		
		/// <summary>
		/// Gets a resource key for the BackstageTabControlHeaderBorderNormalBrush resource.
		/// </summary>
		public static ResourceKey BackstageTabControlHeaderBorderNormalBrushKey {
			get {
				if (__BackstageTabControlHeaderBorderNormalBrushKey == null) __BackstageTabControlHeaderBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageTabControlHeaderBorderNormalBrush");
				return __BackstageTabControlHeaderBorderNormalBrushKey;
			}
		}
		private static ResourceKey __BackstageTabControlHeaderBorderNormalBrushKey;
		
		/// <summary>
		/// Gets a resource key for the BackstageTabControlHeaderHighlightNormalBrush resource.
		/// </summary>
		public static ResourceKey BackstageTabControlHeaderHighlightNormalBrushKey {
			get {
				if (__BackstageTabControlHeaderHighlightNormalBrushKey == null) __BackstageTabControlHeaderHighlightNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageTabControlHeaderHighlightNormalBrush");
				return __BackstageTabControlHeaderHighlightNormalBrushKey;
			}
		}
		private static ResourceKey __BackstageTabControlHeaderHighlightNormalBrushKey;
		
		/// <summary>
		/// Gets a resource key for the BackstageTabItemBackgroundHoverBrush resource.
		/// </summary>
		public static ResourceKey BackstageTabItemBackgroundHoverBrushKey {
			get {
				// Hover and selected variants are separate keys, so a template can set each state
				// on its own. A new state needs its own key and its own resource entry.
				if (__BackstageTabItemBackgroundHoverBrushKey == null) __BackstageTabItemBackgroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageTabItemBackgroundHoverBrush");
				return __BackstageTabItemBackgroundHoverBrushKey;
			}
		}
		private static ResourceKey __BackstageTabItemBackgroundHoverBrushKey;
		
		/// <summary>
		/// Gets a resource key for the BackstageTabItemBackgroundSelectedBrush resource.
		/// </summary>
		public static ResourceKey BackstageTabItemBackgroundSelectedBrushKey {
			get {
				if (__BackstageTabItemBackgroundSelectedBrushKey == null) __BackstageTabItemBackgroundSelectedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageTabItemBackgroundSelectedBrush");
				return __BackstageTabItemBackgroundSelectedBrushKey;
			}
		}
		private static ResourceKey __BackstageTabItemBackgroundSelectedBrushKey;
		
		/// <summary>
		/// Gets a resource key for the BackstageTabItemBorderHoverBrush resource.
		/// </summary>
		public static ResourceKey BackstageTabItemBorderHoverBrushKey {
			get {
				if (__BackstageTabItemBorderHoverBrushKey == null) __BackstageTabItemBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageTabItemBorderHoverBrush");
				return __BackstageTabItemBorderHoverBrushKey;
			}
		}
		private static ResourceKey __BackstageTabItemBorderHoverBrushKey;
		
		/// <summary>
		/// Gets a resource key for the BackstageTabItemBorderSelectedBrush resource.
		/// </summary>
		public static ResourceKey BackstageTabItemBorderSelectedBrushKey {
			get {
				if (__BackstageTabItemBorderSelectedBrushKey == null) __BackstageTabItemBorderSelectedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageTabItemBorderSelectedBrush");
				return __BackstageTabItemBorderSelectedBrushKey;
			}
		}
		private static ResourceKey __BackstageTabItemBorderSelectedBrushKey;
		
		/// <summary>
		/// Gets a resource key for the BackstageTabItemDecorationSelectedBrush resource.
		/// </summary>
		public static ResourceKey BackstageTabItemDecorationSelectedBrushKey {
			get {
				// Only the selected state has a decoration key. No normal or hover version is
				// defined here.
				if (__BackstageTabItemDecorationSelectedBrushKey == null) __BackstageTabItemDecorationSelectedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageTabItemDecorationSelectedBrush");
				return __BackstageTabItemDecorationSelectedBrushKey;
			}
		}
		private static ResourceKey __BackstageTabItemDecorationSelectedBrushKey;
		
		/// <summary>
		/// Gets a resource key for the BackstageTabItemForegroundNormalBrush resource.
		/// </summary>
		public static ResourceKey BackstageTabItemForegroundNormalBrushKey {
			get {
				if (__BackstageTabItemForegroundNormalBrushKey == null) __BackstageTabItemForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageTabItemForegroundNormalBrush");
				return __BackstageTabItemForegroundNormalBrushKey;
			}
		}
		private static ResourceKey __BackstageTabItemForegroundNormalBrushKey;
		
		/// <summary>
		/// Gets a resource key for the BackstageTabItemForegroundSelectedBrush resource.
		/// </summary>
		public static ResourceKey BackstageTabItemForegroundSelectedBrushKey {
			get {
				if (__BackstageTabItemForegroundSelectedBrushKey == null) __BackstageTabItemForegroundSelectedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageTabItemForegroundSelectedBrush");
				return __BackstageTabItemForegroundSelectedBrushKey;
			}
		}
		private static ResourceKey __BackstageTabItemForegroundSelectedBrushKey;
		
		/// <summary>
		/// Gets a resource key for the BackstageTabItemHighlightSelectedBrush resource.
		/// </summary>
		public static ResourceKey BackstageTabItemHighlightSelectedBrushKey {
			get {
				if (__BackstageTabItemHighlightSelectedBrushKey == null) __BackstageTabItemHighlightSelectedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageTabItemHighlightSelectedBrush");
				return __BackstageTabItemHighlightSelectedBrushKey;
			}
		}
		private static ResourceKey __BackstageTabItemHighlightSelectedBrushKey;
		
		/// <summary>
		/// Gets a resource key for the BackstageTabItemInnerBorderHoverBrush resource.
		/// </summary>
		public static ResourceKey BackstageTabItemInnerBorderHoverBrushKey {
			get {
				if (__BackstageTabItemInnerBorderHoverBrushKey == null) __BackstageTabItemInnerBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageTabItemInnerBorderHoverBrush");
				return __BackstageTabItemInnerBorderHoverBrushKey;
			}
		}
		private static ResourceKey __BackstageTabItemInnerBorderHoverBrushKey;
		
		/// <summary>
		/// Gets a resource key for the BackstageTabItemInnerBorderSelectedBrush resource.
		/// </summary>
		public static ResourceKey BackstageTabItemInnerBorderSelectedBrushKey {
			get {
				// Has the same lazy pattern and the same matching-name rule as every other key in
				// this class.
				if (__BackstageTabItemInnerBorderSelectedBrushKey == null) __BackstageTabItemInnerBorderSelectedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageTabItemInnerBorderSelectedBrush");
				return __BackstageTabItemInnerBorderSelectedBrushKey;
			}
		}
		private static ResourceKey __BackstageTabItemInnerBorderSelectedBrushKey;
		#endregion

		#region BackstageWindow-Specific Resource Keys
		/// <summary>
		/// Gets a resource key for the BackstageWindowIsRibbonVisibleBoolean resource.
		/// </summary>
		public static ResourceKey BackstageWindowIsRibbonVisibleBooleanKey {
			get {
				// The resource behind this key holds a Boolean flag rather than a brush, so it can
				// only be bound to a bool property. A value of another type under this name does
				// not convert on its own.
				if (__BackstageWindowIsRibbonVisibleBooleanKey == null) __BackstageWindowIsRibbonVisibleBooleanKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BackstageWindowIsRibbonVisibleBoolean");
				return __BackstageWindowIsRibbonVisibleBooleanKey;
			}
		}
		private static ResourceKey __BackstageWindowIsRibbonVisibleBooleanKey;
		#endregion

		#region CaptionedRadioButton-Specific Resource Keys
		/// <summary>
		/// Gets a resource key for the BulletBackgroundDisabledBrush resource.
		/// </summary>
		public static ResourceKey BulletBackgroundDisabledBrushKey {
			get {
				// The bullet keys each come in a normal, hover, pressed and disabled state. A
				// template that uses only some of them leaves the rest unused, with no error.
				if (__BulletBackgroundDisabledBrushKey == null) __BulletBackgroundDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BulletBackgroundDisabledBrush");
				return __BulletBackgroundDisabledBrushKey;
			}
		}
		private static ResourceKey __BulletBackgroundDisabledBrushKey;
		
		/// <summary>
		/// Gets a resource key for the BulletBackgroundHoverBrush resource.
		/// </summary>
		public static ResourceKey BulletBackgroundHoverBrushKey {
			get {
				if (__BulletBackgroundHoverBrushKey == null) __BulletBackgroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BulletBackgroundHoverBrush");
				return __BulletBackgroundHoverBrushKey;
			}
		}
		private static ResourceKey __BulletBackgroundHoverBrushKey;
		
		/// <summary>
		/// Gets a resource key for the BulletBackgroundNormalBrush resource.
		/// </summary>
		public static ResourceKey BulletBackgroundNormalBrushKey {
			get {
				if (__BulletBackgroundNormalBrushKey == null) __BulletBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BulletBackgroundNormalBrush");
				return __BulletBackgroundNormalBrushKey;
			}
		}
		private static ResourceKey __BulletBackgroundNormalBrushKey;
		
		/// <summary>
		/// Gets a resource key for the BulletBackgroundPressedBrush resource.
		/// </summary>
		public static ResourceKey BulletBackgroundPressedBrushKey {
			get {
				if (__BulletBackgroundPressedBrushKey == null) __BulletBackgroundPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BulletBackgroundPressedBrush");
				return __BulletBackgroundPressedBrushKey;
			}
		}
		private static ResourceKey __BulletBackgroundPressedBrushKey;
		
		/// <summary>
		/// Gets a resource key for the BulletBorderDisabledBrush resource.
		/// </summary>
		public static ResourceKey BulletBorderDisabledBrushKey {
			get {
				if (__BulletBorderDisabledBrushKey == null) __BulletBorderDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BulletBorderDisabledBrush");
				return __BulletBorderDisabledBrushKey;
			}
		}
		private static ResourceKey __BulletBorderDisabledBrushKey;
		
		/// <summary>
		/// Gets a resource key for the BulletBorderHoverBrush resource.
		/// </summary>
		public static ResourceKey BulletBorderHoverBrushKey {
			get {
				if (__BulletBorderHoverBrushKey == null) __BulletBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BulletBorderHoverBrush");
				return __BulletBorderHoverBrushKey;
			}
		}
		private static ResourceKey __BulletBorderHoverBrushKey;
		
		/// <summary>
		/// Gets a resource key for the BulletBorderNormalBrush resource.
		/// </summary>
		public static ResourceKey BulletBorderNormalBrushKey {
			get {
				if (__BulletBorderNormalBrushKey == null) __BulletBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BulletBorderNormalBrush");
				return __BulletBorderNormalBrushKey;
			}
		}
		private static ResourceKey __BulletBorderNormalBrushKey;
		
		/// <summary>
		/// Gets a resource key for the BulletBorderPressedBrush resource.
		/// </summary>
		public static ResourceKey BulletBorderPressedBrushKey {
			get {
				if (__BulletBorderPressedBrushKey == null) __BulletBorderPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BulletBorderPressedBrush");
				return __BulletBorderPressedBrushKey;
			}
		}
		private static ResourceKey __BulletBorderPressedBrushKey;
		
		/// <summary>
		/// Gets a resource key for the BulletBulletChromeBorderStyle resource.
		/// </summary>
		public static ResourceKey BulletBulletChromeBorderStyleKey {
			get {
				// The resource behind this key holds a Style, not a brush. The XAML entry must
				// have a TargetType that fits the element that uses it.
				if (__BulletBulletChromeBorderStyleKey == null) __BulletBulletChromeBorderStyleKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BulletBulletChromeBorderStyle");
				return __BulletBulletChromeBorderStyleKey;
			}
		}
		private static ResourceKey __BulletBulletChromeBorderStyleKey;
		
		/// <summary>
		/// Gets a resource key for the BulletGlyphBackgroundIndeterminateDisabledBrush resource.
		/// </summary>
		public static ResourceKey BulletGlyphBackgroundIndeterminateDisabledBrushKey {
			get {
				// The indeterminate glyph keys cover only the indeterminate state, in its four
				// variants.
				if (__BulletGlyphBackgroundIndeterminateDisabledBrushKey == null) __BulletGlyphBackgroundIndeterminateDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BulletGlyphBackgroundIndeterminateDisabledBrush");
				return __BulletGlyphBackgroundIndeterminateDisabledBrushKey;
			}
		}
		private static ResourceKey __BulletGlyphBackgroundIndeterminateDisabledBrushKey;
		
		/// <summary>
		/// Gets a resource key for the BulletGlyphBackgroundIndeterminateHoverBrush resource.
		/// </summary>
		public static ResourceKey BulletGlyphBackgroundIndeterminateHoverBrushKey {
			get {
				if (__BulletGlyphBackgroundIndeterminateHoverBrushKey == null) __BulletGlyphBackgroundIndeterminateHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BulletGlyphBackgroundIndeterminateHoverBrush");
				return __BulletGlyphBackgroundIndeterminateHoverBrushKey;
			}
		}
		private static ResourceKey __BulletGlyphBackgroundIndeterminateHoverBrushKey;
		
		/// <summary>
		/// Gets a resource key for the BulletGlyphBackgroundIndeterminateNormalBrush resource.
		/// </summary>
		public static ResourceKey BulletGlyphBackgroundIndeterminateNormalBrushKey {
			get {
				if (__BulletGlyphBackgroundIndeterminateNormalBrushKey == null) __BulletGlyphBackgroundIndeterminateNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BulletGlyphBackgroundIndeterminateNormalBrush");
				return __BulletGlyphBackgroundIndeterminateNormalBrushKey;
			}
		}
		private static ResourceKey __BulletGlyphBackgroundIndeterminateNormalBrushKey;
		
		/// <summary>
		/// Gets a resource key for the BulletGlyphBackgroundIndeterminatePressedBrush resource.
		/// </summary>
		public static ResourceKey BulletGlyphBackgroundIndeterminatePressedBrushKey {
			get {
				if (__BulletGlyphBackgroundIndeterminatePressedBrushKey == null) __BulletGlyphBackgroundIndeterminatePressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BulletGlyphBackgroundIndeterminatePressedBrush");
				return __BulletGlyphBackgroundIndeterminatePressedBrushKey;
			}
		}
		private static ResourceKey __BulletGlyphBackgroundIndeterminatePressedBrushKey;
		
		/// <summary>
		/// Gets a resource key for the BulletGlyphBorderIndeterminateDisabledBrush resource.
		/// </summary>
		public static ResourceKey BulletGlyphBorderIndeterminateDisabledBrushKey {
			get {
				if (__BulletGlyphBorderIndeterminateDisabledBrushKey == null) __BulletGlyphBorderIndeterminateDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BulletGlyphBorderIndeterminateDisabledBrush");
				return __BulletGlyphBorderIndeterminateDisabledBrushKey;
			}
		}
		private static ResourceKey __BulletGlyphBorderIndeterminateDisabledBrushKey;
		
		/// <summary>
		/// Gets a resource key for the BulletGlyphBorderIndeterminateHoverBrush resource.
		/// </summary>
		public static ResourceKey BulletGlyphBorderIndeterminateHoverBrushKey {
			get {
				if (__BulletGlyphBorderIndeterminateHoverBrushKey == null) __BulletGlyphBorderIndeterminateHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BulletGlyphBorderIndeterminateHoverBrush");
				return __BulletGlyphBorderIndeterminateHoverBrushKey;
			}
		}
		private static ResourceKey __BulletGlyphBorderIndeterminateHoverBrushKey;
		
		/// <summary>
		/// Gets a resource key for the BulletGlyphBorderIndeterminateNormalBrush resource.
		/// </summary>
		public static ResourceKey BulletGlyphBorderIndeterminateNormalBrushKey {
			get {
				if (__BulletGlyphBorderIndeterminateNormalBrushKey == null) __BulletGlyphBorderIndeterminateNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BulletGlyphBorderIndeterminateNormalBrush");
				return __BulletGlyphBorderIndeterminateNormalBrushKey;
			}
		}
		private static ResourceKey __BulletGlyphBorderIndeterminateNormalBrushKey;
		
		/// <summary>
		/// Gets a resource key for the BulletGlyphBorderIndeterminatePressedBrush resource.
		/// </summary>
		public static ResourceKey BulletGlyphBorderIndeterminatePressedBrushKey {
			get {
				if (__BulletGlyphBorderIndeterminatePressedBrushKey == null) __BulletGlyphBorderIndeterminatePressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "BulletGlyphBorderIndeterminatePressedBrush");
				return __BulletGlyphBorderIndeterminatePressedBrushKey;
			}
		}
		private static ResourceKey __BulletGlyphBorderIndeterminatePressedBrushKey;
		#endregion

		#region NavigationHost-Specific Resource Keys
		/// <summary>
		/// Gets a resource key for the AutoHideTabItemBorderNormalThickness resource.
		/// </summary>
		public static ResourceKey AutoHideTabItemBorderNormalThicknessKey {
			get {
				// The resource behind this key holds a Thickness for the tab border.
				if (__AutoHideTabItemBorderNormalThicknessKey == null) __AutoHideTabItemBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "AutoHideTabItemBorderNormalThickness");
				return __AutoHideTabItemBorderNormalThicknessKey;
			}
		}
		private static ResourceKey __AutoHideTabItemBorderNormalThicknessKey;
		
		/// <summary>
		/// Gets a resource key for the AutoHideTabItemForegroundHoverBrush resource.
		/// </summary>
		public static ResourceKey AutoHideTabItemForegroundHoverBrushKey {
			get {
				if (__AutoHideTabItemForegroundHoverBrushKey == null) __AutoHideTabItemForegroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "AutoHideTabItemForegroundHoverBrush");
				return __AutoHideTabItemForegroundHoverBrushKey;
			}
		}
		private static ResourceKey __AutoHideTabItemForegroundHoverBrushKey;
		
		/// <summary>
		/// Gets a resource key for the AutoHideTabItemForegroundNormalBrush resource.
		/// </summary>
		public static ResourceKey AutoHideTabItemForegroundNormalBrushKey {
			get {
				// The normal and hover foregrounds are separate keys, so a template can switch
				// between them through triggers.
				if (__AutoHideTabItemForegroundNormalBrushKey == null) __AutoHideTabItemForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "AutoHideTabItemForegroundNormalBrush");
				return __AutoHideTabItemForegroundNormalBrushKey;
			}
		}
		private static ResourceKey __AutoHideTabItemForegroundNormalBrushKey;
		
		/// <summary>
		/// Gets a resource key for the AutoHideTabItemMarginNormalThickness resource.
		/// </summary>
		public static ResourceKey AutoHideTabItemMarginNormalThicknessKey {
			get {
				// The resource behind this key holds a Thickness used as a margin. Negative parts
				// are allowed here, as they are for any margin.
				if (__AutoHideTabItemMarginNormalThicknessKey == null) __AutoHideTabItemMarginNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "AutoHideTabItemMarginNormalThickness");
				return __AutoHideTabItemMarginNormalThicknessKey;
			}
		}
		private static ResourceKey __AutoHideTabItemMarginNormalThicknessKey;
		#endregion
	}
}
