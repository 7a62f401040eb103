/*
 * Supplies static WPF resource keys for title bar, title bar tool bar tray and workspace theme
 * assets, each created lazily. Each property checks its own backing field. On the first read it
 * builds a ComponentResourceKey from the AssetResourceKeys type and a string id, stores it, and
 * returns the stored key on every later read. The properties share no state, so they can be read
 * in any order. XAML or code then uses a returned key to find a resource that was defined under
 * the same type and id.
 */
namespace QuaneniaSoftware.Windows.Themes {

	public static partial class AssetResourceKeys {

		/// <summary>
		/// The field starts null, so the first read builds and caches the key and later reads skip
		/// construction. Nothing here checks that a resource with this id exists in any dictionary.
		/// A mismatch shows up only when a lookup with this key runs: FindResource throws,
		/// TryFindResource returns null, and a DynamicResource reference keeps its default value.
		/// </summary>
		public static System.Windows.ResourceKey WindowTitleBarButtonInnerBorderInactiveDisabledBrushKey {
			get {
				// The id is the property name without its Key suffix. ComponentResourceKey
				// equality compares both the type and the id string. The defining XAML must
				// therefore use typeof AssetResourceKeys and exactly this string, case included,
				// or the lookup matches nothing.
				if (windowTitleBarButtonInnerBorderInactiveDisabledBrushKey == null) windowTitleBarButtonInnerBorderInactiveDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WindowTitleBarButtonInnerBorderInactiveDisabledBrush");
				// Returning the field, rather than the newly built expression, means the first
				// caller gets the same object that every later caller receives.
				return windowTitleBarButtonInnerBorderInactiveDisabledBrushKey;
			}
		}

		public static System.Windows.ResourceKey WindowTitleBarButtonInnerBorderInactiveNormalBrushKey {
			get {
				if (windowTitleBarButtonInnerBorderInactiveNormalBrushKey == null) windowTitleBarButtonInnerBorderInactiveNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WindowTitleBarButtonInnerBorderInactiveNormalBrush");
				return windowTitleBarButtonInnerBorderInactiveNormalBrushKey;
			}
		}

		/// <summary>
		/// A ResourceKey carries no value type. Although this id ends in Thickness, the key can
		/// reach any object, and only the code that reads the resource decides how to cast it.
		/// </summary>
		public static System.Windows.ResourceKey WindowTitleBarButtonInnerBorderNormalThicknessKey {
			get {
				if (windowTitleBarButtonInnerBorderNormalThicknessKey == null) windowTitleBarButtonInnerBorderNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WindowTitleBarButtonInnerBorderNormalThickness");
				return windowTitleBarButtonInnerBorderNormalThicknessKey;
			}
		}

		public static System.Windows.ResourceKey WindowTitleBarButtonPaddingNormalThicknessKey {
			get {
				if (windowTitleBarButtonPaddingNormalThicknessKey == null) windowTitleBarButtonPaddingNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WindowTitleBarButtonPaddingNormalThickness");
				return windowTitleBarButtonPaddingNormalThicknessKey;
			}
		}

		public static System.Windows.ResourceKey WindowTitleBarFontWeightKey {
			get {
				// Worked example: the property WindowTitleBarFontWeightKey drops its last three
				// letters to give the id WindowTitleBarFontWeight. Only the type and this string
				// take part in matching. A renamed property that keeps the old string still finds
				// the old resource, while an edited string with an unchanged property name finds
				// nothing.
				if (windowTitleBarFontWeightKey == null) windowTitleBarFontWeightKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WindowTitleBarFontWeight");
				return windowTitleBarFontWeightKey;
			}
		}

		/// <summary>
		/// Active and inactive variants are separate keys with separate fields. Nothing here picks
		/// between them, so a style or trigger must reference each one on its own.
		/// </summary>
		public static System.Windows.ResourceKey WindowTitleBarForegroundActiveBrushKey {
			get {
				if (windowTitleBarForegroundActiveBrushKey == null) windowTitleBarForegroundActiveBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WindowTitleBarForegroundActiveBrush");
				return windowTitleBarForegroundActiveBrushKey;
			}
		}

		public static System.Windows.ResourceKey WindowTitleBarForegroundInactiveBrushKey {
			get {
				if (windowTitleBarForegroundInactiveBrushKey == null) windowTitleBarForegroundInactiveBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WindowTitleBarForegroundInactiveBrush");
				return windowTitleBarForegroundInactiveBrushKey;
			}
		}

		public static System.Windows.ResourceKey WindowTitleBarForegroundShadowActiveBrushKey {
			get {
				if (windowTitleBarForegroundShadowActiveBrushKey == null) windowTitleBarForegroundShadowActiveBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WindowTitleBarForegroundShadowActiveBrush");
				return windowTitleBarForegroundShadowActiveBrushKey;
			}
		}

		public static System.Windows.ResourceKey WindowTitleBarInnerBorderActiveBrushKey {
			get {
				if (windowTitleBarInnerBorderActiveBrushKey == null) windowTitleBarInnerBorderActiveBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WindowTitleBarInnerBorderActiveBrush");
				return windowTitleBarInnerBorderActiveBrushKey;
			}
		}

		public static System.Windows.ResourceKey WindowTitleBarInnerBorderInactiveBrushKey {
			get {
				if (windowTitleBarInnerBorderInactiveBrushKey == null) windowTitleBarInnerBorderInactiveBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WindowTitleBarInnerBorderInactiveBrush");
				return windowTitleBarInnerBorderInactiveBrushKey;
			}
		}

		/// <summary>
		/// Reading one key in this tool bar tray group does not create the others. Each field stays
		/// null until its own getter runs, so the cost of building a key is paid only for keys that
		/// are actually used.
		/// </summary>
		public static System.Windows.ResourceKey WindowTitleBarToolBarTrayBackgroundActiveBrushKey {
			get {
				if (windowTitleBarToolBarTrayBackgroundActiveBrushKey == null) windowTitleBarToolBarTrayBackgroundActiveBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WindowTitleBarToolBarTrayBackgroundActiveBrush");
				return windowTitleBarToolBarTrayBackgroundActiveBrushKey;
			}
		}

		public static System.Windows.ResourceKey WindowTitleBarToolBarTrayBackgroundInactiveBrushKey {
			get {
				if (windowTitleBarToolBarTrayBackgroundInactiveBrushKey == null) windowTitleBarToolBarTrayBackgroundInactiveBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WindowTitleBarToolBarTrayBackgroundInactiveBrush");
				return windowTitleBarToolBarTrayBackgroundInactiveBrushKey;
			}
		}

		public static System.Windows.ResourceKey WindowTitleBarToolBarTrayBorderActiveBrushKey {
			get {
				if (windowTitleBarToolBarTrayBorderActiveBrushKey == null) windowTitleBarToolBarTrayBorderActiveBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WindowTitleBarToolBarTrayBorderActiveBrush");
				return windowTitleBarToolBarTrayBorderActiveBrushKey;
			}
		}

		public static System.Windows.ResourceKey WindowTitleBarToolBarTrayBorderInactiveBrushKey {
			get {
				if (windowTitleBarToolBarTrayBorderInactiveBrushKey == null) windowTitleBarToolBarTrayBorderInactiveBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WindowTitleBarToolBarTrayBorderInactiveBrush");
				return windowTitleBarToolBarTrayBorderInactiveBrushKey;
			}
		}

		public static System.Windows.ResourceKey WindowTitleBarToolBarTrayHighlightActiveBrushKey {
			get {
				if (windowTitleBarToolBarTrayHighlightActiveBrushKey == null) windowTitleBarToolBarTrayHighlightActiveBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WindowTitleBarToolBarTrayHighlightActiveBrush");
				return windowTitleBarToolBarTrayHighlightActiveBrushKey;
			}
		}

		public static System.Windows.ResourceKey WindowTitleBarToolBarTrayHighlightInactiveBrushKey {
			get {
				if (windowTitleBarToolBarTrayHighlightInactiveBrushKey == null) windowTitleBarToolBarTrayHighlightInactiveBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WindowTitleBarToolBarTrayHighlightInactiveBrush");
				return windowTitleBarToolBarTrayHighlightInactiveBrushKey;
			}
		}

		/// <summary>
		/// Reading this key never reads the flag itself. The value comes from whichever dictionary
		/// answers the lookup, so changing the flag means editing that resource, not this getter.
		/// </summary>
		public static System.Windows.ResourceKey WindowTitleBarUseSystemFontBooleanKey {
			get {
				if (windowTitleBarUseSystemFontBooleanKey == null) windowTitleBarUseSystemFontBooleanKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WindowTitleBarUseSystemFontBoolean");
				return windowTitleBarUseSystemFontBooleanKey;
			}
		}

		/// <summary>
		/// The dark, light and medium workspace shades each have a plain id, a Start id and an End
		/// id. These are three unrelated keys per shade, and the getters do nothing to keep their
		/// resource values consistent with one another.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceDarkBackgroundNormalBrushKey {
			get {
				if (workspaceDarkBackgroundNormalBrushKey == null) workspaceDarkBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceDarkBackgroundNormalBrush");
				return workspaceDarkBackgroundNormalBrushKey;
			}
		}

		public static System.Windows.ResourceKey WorkspaceDarkEndBackgroundNormalBrushKey {
			get {
				if (workspaceDarkEndBackgroundNormalBrushKey == null) workspaceDarkEndBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceDarkEndBackgroundNormalBrush");
				return workspaceDarkEndBackgroundNormalBrushKey;
			}
		}

		public static System.Windows.ResourceKey WorkspaceDarkStartBackgroundNormalBrushKey {
			get {
				if (workspaceDarkStartBackgroundNormalBrushKey == null) workspaceDarkStartBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceDarkStartBackgroundNormalBrush");
				return workspaceDarkStartBackgroundNormalBrushKey;
			}
		}

		public static System.Windows.ResourceKey WorkspaceLightBackgroundNormalBrushKey {
			get {
				if (workspaceLightBackgroundNormalBrushKey == null) workspaceLightBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceLightBackgroundNormalBrush");
				return workspaceLightBackgroundNormalBrushKey;
			}
		}

		public static System.Windows.ResourceKey WorkspaceLightEndBackgroundNormalBrushKey {
			get {
				if (workspaceLightEndBackgroundNormalBrushKey == null) workspaceLightEndBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceLightEndBackgroundNormalBrush");
				return workspaceLightEndBackgroundNormalBrushKey;
			}
		}

		public static System.Windows.ResourceKey WorkspaceLightStartBackgroundNormalBrushKey {
			get {
				if (workspaceLightStartBackgroundNormalBrushKey == null) workspaceLightStartBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceLightStartBackgroundNormalBrush");
				return workspaceLightStartBackgroundNormalBrushKey;
			}
		}

		public static System.Windows.ResourceKey WorkspaceMediumBackgroundNormalBrushKey {
			get {
				if (workspaceMediumBackgroundNormalBrushKey == null) workspaceMediumBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceMediumBackgroundNormalBrush");
				return workspaceMediumBackgroundNormalBrushKey;
			}
		}

		public static System.Windows.ResourceKey WorkspaceMediumEndBackgroundNormalBrushKey {
			get {
				if (workspaceMediumEndBackgroundNormalBrushKey == null) workspaceMediumEndBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceMediumEndBackgroundNormalBrush");
				return workspaceMediumEndBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// WorkspaceMediumForegroundNormalBrush is the only foreground id among the workspace keys
		/// here. It follows the same build-once pattern as the background keys around it.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceMediumForegroundNormalBrushKey {
			get {
				if (workspaceMediumForegroundNormalBrushKey == null) workspaceMediumForegroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceMediumForegroundNormalBrush");
				return workspaceMediumForegroundNormalBrushKey;
			}
		}

		public static System.Windows.ResourceKey WorkspaceMediumStartBackgroundNormalBrushKey {
			get {
				if (workspaceMediumStartBackgroundNormalBrushKey == null) workspaceMediumStartBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceMediumStartBackgroundNormalBrush");
				return workspaceMediumStartBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// The scroll bar button keys cover border, glyph background and highlight ids, each in
		/// Normal, Hover, Pressed and Disabled forms. Adding a state means adding a field, a getter
		/// with the same null check, and a XAML definition keyed by the matching type and id.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceScrollBarButtonBorderDisabledBrushKey {
			get {
				if (workspaceScrollBarButtonBorderDisabledBrushKey == null) workspaceScrollBarButtonBorderDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceScrollBarButtonBorderDisabledBrush");
				return workspaceScrollBarButtonBorderDisabledBrushKey;
			}
		}

		public static System.Windows.ResourceKey WorkspaceScrollBarButtonBorderHoverBrushKey {
			get {
				if (workspaceScrollBarButtonBorderHoverBrushKey == null) workspaceScrollBarButtonBorderHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceScrollBarButtonBorderHoverBrush");
				return workspaceScrollBarButtonBorderHoverBrushKey;
			}
		}

		public static System.Windows.ResourceKey WorkspaceScrollBarButtonBorderNormalBrushKey {
			get {
				if (workspaceScrollBarButtonBorderNormalBrushKey == null) workspaceScrollBarButtonBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceScrollBarButtonBorderNormalBrush");
				return workspaceScrollBarButtonBorderNormalBrushKey;
			}
		}

		public static System.Windows.ResourceKey WorkspaceScrollBarButtonBorderPressedBrushKey {
			get {
				if (workspaceScrollBarButtonBorderPressedBrushKey == null) workspaceScrollBarButtonBorderPressedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceScrollBarButtonBorderPressedBrush");
				return workspaceScrollBarButtonBorderPressedBrushKey;
			}
		}

		public static System.Windows.ResourceKey WorkspaceScrollBarButtonGlyphBackgroundDisabledBrushKey {
			get {
				// The cached field holds the key for the rest of the process once it is set,
				// because no code here resets it to null. Repeated reads therefore return one
				// object, while lookups still match by type and id value.
				if (workspaceScrollBarButtonGlyphBackgroundDisabledBrushKey == null) workspaceScrollBarButtonGlyphBackgroundDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceScrollBarButtonGlyphBackgroundDisabledBrush");
				return workspaceScrollBarButtonGlyphBackgroundDisabledBrushKey;
			}
		}

		public static System.Windows.ResourceKey WorkspaceScrollBarButtonGlyphBackgroundHoverBrushKey {
			get {
				if (workspaceScrollBarButtonGlyphBackgroundHoverBrushKey == null) workspaceScrollBarButtonGlyphBackgroundHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceScrollBarButtonGlyphBackgroundHoverBrush");
				return workspaceScrollBarButtonGlyphBackgroundHoverBrushKey;
			}
		}

		public static System.Windows.ResourceKey WorkspaceScrollBarButtonGlyphBackgroundNormalBrushKey {
			get {
				if (workspaceScrollBarButtonGlyphBackgroundNormalBrushKey == null) workspaceScrollBarButtonGlyphBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceScrollBarButtonGlyphBackgroundNormalBrush");
				return workspaceScrollBarButtonGlyphBackgroundNormalBrushKey;
			}
		}

		public static System.Windows.ResourceKey WorkspaceScrollBarButtonGlyphBackgroundPressedBrushKey {
			get {
				if (workspaceScrollBarButtonGlyphBackgroundPressedBrushKey == null) workspaceScrollBarButtonGlyphBackgroundPressedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceScrollBarButtonGlyphBackgroundPressedBrush");
				return workspaceScrollBarButtonGlyphBackgroundPressedBrushKey;
			}
		}

		public static System.Windows.ResourceKey WorkspaceScrollBarButtonHighlightDisabledBrushKey {
			get {
				if (workspaceScrollBarButtonHighlightDisabledBrushKey == null) workspaceScrollBarButtonHighlightDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceScrollBarButtonHighlightDisabledBrush");
				return workspaceScrollBarButtonHighlightDisabledBrushKey;
			}
		}

		public static System.Windows.ResourceKey WorkspaceScrollBarButtonHighlightHoverBrushKey {
			get {
				if (workspaceScrollBarButtonHighlightHoverBrushKey == null) workspaceScrollBarButtonHighlightHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceScrollBarButtonHighlightHoverBrush");
				return workspaceScrollBarButtonHighlightHoverBrushKey;
			}
		}

		public static System.Windows.ResourceKey WorkspaceScrollBarButtonHighlightNormalBrushKey {
			get {
				if (workspaceScrollBarButtonHighlightNormalBrushKey == null) workspaceScrollBarButtonHighlightNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceScrollBarButtonHighlightNormalBrush");
				return workspaceScrollBarButtonHighlightNormalBrushKey;
			}
		}

		public static System.Windows.ResourceKey WorkspaceScrollBarButtonHighlightPressedBrushKey {
			get {
				if (workspaceScrollBarButtonHighlightPressedBrushKey == null) workspaceScrollBarButtonHighlightPressedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceScrollBarButtonHighlightPressedBrush");
				return workspaceScrollBarButtonHighlightPressedBrushKey;
			}
		}

		/// <summary>
		/// The horizontal background keys here cover the disabled and hover states. Each is built
		/// and cached by its own getter, independent of the border, glyph and highlight keys.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceScrollBarButtonHorizontalBackgroundDisabledBrushKey {
			get {
				if (workspaceScrollBarButtonHorizontalBackgroundDisabledBrushKey == null) workspaceScrollBarButtonHorizontalBackgroundDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceScrollBarButtonHorizontalBackgroundDisabledBrush");
				return workspaceScrollBarButtonHorizontalBackgroundDisabledBrushKey;
			}
		}

		/// <summary>
		/// Like the getters above, this one has an id string that must change together with any
		/// XAML that defines or references the resource. The compiler checks neither side against
		/// the other, so a typo in either place compiles and fails only at lookup time.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceScrollBarButtonHorizontalBackgroundHoverBrushKey {
			get {
				if (workspaceScrollBarButtonHorizontalBackgroundHoverBrushKey == null) workspaceScrollBarButtonHorizontalBackgroundHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceScrollBarButtonHorizontalBackgroundHoverBrush");
				return workspaceScrollBarButtonHorizontalBackgroundHoverBrushKey;
			}
		}
	}
}
