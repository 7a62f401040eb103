namespace QuaneniaSoftware.Windows.Themes {

	public static partial class AssetResourceKeys {

		/// <summary>
		/// Each key is created on first read and cached in a static field, so repeated reads return
		/// the same instance. The check is not locked: two threads reading at once may each build a
		/// key, and the later write wins. Either key still matches the same resource, because
		/// ComponentResourceKey equality compares the type and the id.
		/// </summary>
		public static System.Windows.ResourceKey WindowTitleBarButtonInnerBorderInactiveDisabledBrushKey {
			get {
				// The type and the string id together form the lookup identity. Renaming this id,
				// or moving the class to another assembly, breaks every theme dictionary and style
				// that defines or looks up the resource under it.
				if (ars == null) ars = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WindowTitleBarButtonInnerBorderInactiveDisabledBrush");
				return ars;
			}
		}

		/// <summary>
		/// Keys for the inactive window state sit beside the active ones. A theme is expected to
		/// supply both, so a template switching on window activation finds a value either way.
		/// </summary>
		public static System.Windows.ResourceKey WindowTitleBarButtonInnerBorderInactiveNormalBrushKey {
			get {
				if (art == null) art = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WindowTitleBarButtonInnerBorderInactiveNormalBrush");
				return art;
			}
		}

		/// <summary>
		/// This key names a Thickness resource, not a brush. The value found under it must be a
		/// Thickness, or a setter or binding expecting one fails when it resolves.
		/// </summary>
		public static System.Windows.ResourceKey WindowTitleBarButtonInnerBorderNormalThicknessKey {
			get {
				if (aru == null) aru = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WindowTitleBarButtonInnerBorderNormalThickness");
				return aru;
			}
		}

		public static System.Windows.ResourceKey WindowTitleBarButtonPaddingNormalThicknessKey {
			get {
				if (arv == null) arv = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WindowTitleBarButtonPaddingNormalThickness");
				return arv;
			}
		}

		/// <summary>
		/// This key names a FontWeight resource. Like the thickness keys, the suffix of the id
		/// matches the type a theme should place under it.
		/// </summary>
		public static System.Windows.ResourceKey WindowTitleBarFontWeightKey {
			get {
				if (arw == null) arw = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WindowTitleBarFontWeight");
				return arw;
			}
		}

		public static System.Windows.ResourceKey WindowTitleBarForegroundActiveBrushKey {
			get {
				if (arx == null) arx = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WindowTitleBarForegroundActiveBrush");
				return arx;
			}
		}

		public static System.Windows.ResourceKey WindowTitleBarForegroundInactiveBrushKey {
			get {
				if (ary == null) ary = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WindowTitleBarForegroundInactiveBrush");
				return ary;
			}
		}

		/// <summary>
		/// Only an active-state shadow key is defined for the title bar foreground. There is no
		/// inactive counterpart here, so an inactive template has no shadow key to look up.
		/// </summary>
		public static System.Windows.ResourceKey WindowTitleBarForegroundShadowActiveBrushKey {
			get {
				if (arz == null) arz = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WindowTitleBarForegroundShadowActiveBrush");
				return arz;
			}
		}

		public static System.Windows.ResourceKey WindowTitleBarInnerBorderActiveBrushKey {
			get {
				if (asa == null) asa = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WindowTitleBarInnerBorderActiveBrush");
				return asa;
			}
		}

		public static System.Windows.ResourceKey WindowTitleBarInnerBorderInactiveBrushKey {
			get {
				if (asb == null) asb = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WindowTitleBarInnerBorderInactiveBrush");
				return asb;
			}
		}

		/// <summary>
		/// The toolbar tray keys come in active and inactive pairs for background, border and
		/// highlight. Adding a state to one part means adding matching keys for the others.
		/// </summary>
		public static System.Windows.ResourceKey WindowTitleBarToolBarTrayBackgroundActiveBrushKey {
			get {
				if (asc == null) asc = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WindowTitleBarToolBarTrayBackgroundActiveBrush");
				return asc;
			}
		}

		public static System.Windows.ResourceKey WindowTitleBarToolBarTrayBackgroundInactiveBrushKey {
			get {
				if (asd == null) asd = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WindowTitleBarToolBarTrayBackgroundInactiveBrush");
				return asd;
			}
		}

		public static System.Windows.ResourceKey WindowTitleBarToolBarTrayBorderActiveBrushKey {
			get {
				if (ase == null) ase = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WindowTitleBarToolBarTrayBorderActiveBrush");
				return ase;
			}
		}

		public static System.Windows.ResourceKey WindowTitleBarToolBarTrayBorderInactiveBrushKey {
			get {
				if (asf == null) asf = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WindowTitleBarToolBarTrayBorderInactiveBrush");
				return asf;
			}
		}

		public static System.Windows.ResourceKey WindowTitleBarToolBarTrayHighlightActiveBrushKey {
			get {
				if (asg == null) asg = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WindowTitleBarToolBarTrayHighlightActiveBrush");
				return asg;
			}
		}

		public static System.Windows.ResourceKey WindowTitleBarToolBarTrayHighlightInactiveBrushKey {
			get {
				if (ash == null) ash = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WindowTitleBarToolBarTrayHighlightInactiveBrush");
				return ash;
			}
		}

		/// <summary>
		/// This key names a Boolean resource rather than a brush, so a theme should store true or
		/// false under it.
		/// </summary>
		public static System.Windows.ResourceKey WindowTitleBarUseSystemFontBooleanKey {
			get {
				if (asi == null) asi = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WindowTitleBarUseSystemFontBoolean");
				return asi;
			}
		}

		/// <summary>
		/// Each workspace shade (dark, medium, light) has a plain background key plus Start and End
		/// keys. The pairs suit a gradient, and the plain key suits a solid fill.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceDarkBackgroundNormalBrushKey {
			get {
				if (asj == null) asj = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceDarkBackgroundNormalBrush");
				return asj;
			}
		}

		public static System.Windows.ResourceKey WorkspaceDarkEndBackgroundNormalBrushKey {
			get {
				if (ask == null) ask = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceDarkEndBackgroundNormalBrush");
				return ask;
			}
		}

		public static System.Windows.ResourceKey WorkspaceDarkStartBackgroundNormalBrushKey {
			get {
				if (asl == null) asl = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceDarkStartBackgroundNormalBrush");
				return asl;
			}
		}

		public static System.Windows.ResourceKey WorkspaceLightBackgroundNormalBrushKey {
			get {
				if (asm == null) asm = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceLightBackgroundNormalBrush");
				return asm;
			}
		}

		public static System.Windows.ResourceKey WorkspaceLightEndBackgroundNormalBrushKey {
			get {
				if (asn == null) asn = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceLightEndBackgroundNormalBrush");
				return asn;
			}
		}

		public static System.Windows.ResourceKey WorkspaceLightStartBackgroundNormalBrushKey {
			get {
				if (aso == null) aso = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceLightStartBackgroundNormalBrush");
				return aso;
			}
		}

		public static System.Windows.ResourceKey WorkspaceMediumBackgroundNormalBrushKey {
			get {
				if (asp == null) asp = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceMediumBackgroundNormalBrush");
				return asp;
			}
		}

		public static System.Windows.ResourceKey WorkspaceMediumEndBackgroundNormalBrushKey {
			get {
				if (asq == null) asq = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceMediumEndBackgroundNormalBrush");
				return asq;
			}
		}

		/// <summary>
		/// Medium is the only workspace shade that has a foreground key here.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceMediumForegroundNormalBrushKey {
			get {
				if (asr == null) asr = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceMediumForegroundNormalBrush");
				return asr;
			}
		}

		public static System.Windows.ResourceKey WorkspaceMediumStartBackgroundNormalBrushKey {
			get {
				if (ass == null) ass = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceMediumStartBackgroundNormalBrush");
				return ass;
			}
		}

		/// <summary>
		/// The scroll bar button keys cover four states: Disabled, Hover, Normal and Pressed. Each
		/// state applies to the border, glyph background and highlight.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceScrollBarButtonBorderDisabledBrushKey {
			get {
				if (ast == null) ast = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceScrollBarButtonBorderDisabledBrush");
				return ast;
			}
		}

		public static System.Windows.ResourceKey WorkspaceScrollBarButtonBorderHoverBrushKey {
			get {
				if (asu == null) asu = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceScrollBarButtonBorderHoverBrush");
				return asu;
			}
		}

		public static System.Windows.ResourceKey WorkspaceScrollBarButtonBorderNormalBrushKey {
			get {
				if (asv == null) asv = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceScrollBarButtonBorderNormalBrush");
				return asv;
			}
		}

		public static System.Windows.ResourceKey WorkspaceScrollBarButtonBorderPressedBrushKey {
			get {
				if (asw == null) asw = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceScrollBarButtonBorderPressedBrush");
				return asw;
			}
		}

		public static System.Windows.ResourceKey WorkspaceScrollBarButtonGlyphBackgroundDisabledBrushKey {
			get {
				if (asx == null) asx = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceScrollBarButtonGlyphBackgroundDisabledBrush");
				return asx;
			}
		}

		public static System.Windows.ResourceKey WorkspaceScrollBarButtonGlyphBackgroundHoverBrushKey {
			get {
				if (asy == null) asy = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceScrollBarButtonGlyphBackgroundHoverBrush");
				return asy;
			}
		}

		public static System.Windows.ResourceKey WorkspaceScrollBarButtonGlyphBackgroundNormalBrushKey {
			get {
				if (asz == null) asz = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceScrollBarButtonGlyphBackgroundNormalBrush");
				return asz;
			}
		}

		public static System.Windows.ResourceKey WorkspaceScrollBarButtonGlyphBackgroundPressedBrushKey {
			get {
				if (ata == null) ata = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceScrollBarButtonGlyphBackgroundPressedBrush");
				return ata;
			}
		}

		public static System.Windows.ResourceKey WorkspaceScrollBarButtonHighlightDisabledBrushKey {
			get {
				if (atb == null) atb = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceScrollBarButtonHighlightDisabledBrush");
				return atb;
			}
		}

		public static System.Windows.ResourceKey WorkspaceScrollBarButtonHighlightHoverBrushKey {
			get {
				if (atc == null) atc = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceScrollBarButtonHighlightHoverBrush");
				return atc;
			}
		}

		public static System.Windows.ResourceKey WorkspaceScrollBarButtonHighlightNormalBrushKey {
			get {
				if (atd == null) atd = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceScrollBarButtonHighlightNormalBrush");
				return atd;
			}
		}

		public static System.Windows.ResourceKey WorkspaceScrollBarButtonHighlightPressedBrushKey {
			get {
				if (ate == null) ate = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceScrollBarButtonHighlightPressedBrush");
				return ate;
			}
		}

		/// <summary>
		/// Horizontal background keys exist here only for Disabled and Hover. The same class is
		/// declared partial, so further keys may be declared in other parts of it.
		/// </summary>
		public static System.Windows.ResourceKey WorkspaceScrollBarButtonHorizontalBackgroundDisabledBrushKey {
			get {
				if (atf == null) atf = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceScrollBarButtonHorizontalBackgroundDisabledBrush");
				return atf;
			}
		}

		public static System.Windows.ResourceKey WorkspaceScrollBarButtonHorizontalBackgroundHoverBrushKey {
			get {
				if (atg == null) atg = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), 
				"WorkspaceScrollBarButtonHorizontalBackgroundHoverBrush");
				return atg;
			}
		}
	}
}
