using System.CodeDom.Compiler;

namespace QuaneniaSoftware.Windows.Themes {
	/// <summary>
	/// Provides keys for accessing resources in the current theme.
	/// </summary>
	public static partial class AssetResourceKeys {
		/// <summary>
		/// Returns the resource key for the tool bar button border brush when it is opened.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarButtonBorderOpenedBrushKey {
			// The ?? operator returns the cached key once it exists and only builds a
			// ComponentResourceKey on the first read, so every later call hands back the same
			// instance. If two threads race on the first read, each may build its own key. That
			// does no harm to lookups, because ComponentResourceKey equality compares the type and
			// the resource id rather than the instance.
			get { return _toolBarButtonBorderOpenedBrushKey ?? (_toolBarButtonBorderOpenedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonBorderOpenedBrushKey")); }
		}

		/// <summary>
		/// Returns the resource key for the tool bar button border brush when it is pressed.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarButtonBorderPressedBrushKey {
			// The id string must match, character for character, the ResourceId used in the x:Key
			// of the matching theme resource. A renamed property whose string is left alone still
			// resolves. A changed string with an unchanged theme makes every lookup for this key
			// fail.
			get { return _toolBarButtonBorderPressedBrushKey ?? (_toolBarButtonBorderPressedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonBorderPressedBrushKey")); }
		}

		/// <summary>
		/// Returns the resource key for the tool bar button foreground brush when control is disabled.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarButtonForegroundDisabledBrushKey {
			// typeof(AssetResourceKeys) ties the key to the assembly that defines this class. A
			// theme dictionary that declares the resource under a different type produces a key
			// that never compares equal to this one, even when the id string is the same.
			get { return _toolBarButtonForegroundDisabledBrushKey ?? (_toolBarButtonForegroundDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonForegroundDisabledBrushKey")); }
		}

		/// <summary>
		/// Returns the resource key for the tool bar button foreground brush when the control's <see cref="ButtonBase.IsMouseOver"/> property is <c>False</c>.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarButtonForegroundNormalBrushKey {
			// Normal is the idle state, with no hover, press or check. Themes usually fall back to
			// this brush whenever no more specific state key applies.
			get { return _toolBarButtonForegroundNormalBrushKey ?? (_toolBarButtonForegroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonForegroundNormalBrushKey")); }
		}

		/// <summary>
		/// Returns the resource key for the tool bar button group background brush when the control's <see cref="ButtonBase.IsMouseOver"/> property is <c>False</c>.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarButtonGroupBackgroundNormalBrushKey {
			// Group keys style the shared frame drawn around several buttons, not a single button.
			// Only the normal state is provided for the group background.
			get { return _toolBarButtonGroupBackgroundNormalBrushKey ?? (_toolBarButtonGroupBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonGroupBackgroundNormalBrushKey")); }
		}

		/// <summary>
		/// Returns the resource key for the tool bar button group border brush when the control's <see cref="ButtonBase.IsMouseOver"/> property is <c>False</c>.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarButtonGroupBorderNormalBrushKey {
			// Only the normal state is provided for the group border. A hover or pressed variant
			// would need a new property, a new backing field and a matching theme entry.
			get { return _toolBarButtonGroupBorderNormalBrushKey ?? (_toolBarButtonGroupBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonGroupBorderNormalBrushKey")); }
		}

		/// <summary>
		/// Returns the resource key for the tool bar button inner border brush when the control is checked and the mouse is within its bounds.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarButtonInnerBorderCheckedHoverBrushKey {
			// Checked combined with hover is a separate key from plain hover. A template that
			// tests both states can then give a checked button a hover look distinct from an
			// unchecked one.
			get { return _toolBarButtonInnerBorderCheckedHoverBrushKey ?? (_toolBarButtonInnerBorderCheckedHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonInnerBorderCheckedHoverBrushKey")); }
		}

		/// <summary>
		/// Returns the resource key for the tool bar button inner border brush when the control is checked and the mouse is not within its bounds.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarButtonInnerBorderCheckedNormalBrushKey {
			// Checked without hover. A checked control that leaves the mouse returns to this brush
			// rather than to the plain normal brush.
			get { return _toolBarButtonInnerBorderCheckedNormalBrushKey ?? (_toolBarButtonInnerBorderCheckedNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonInnerBorderCheckedNormalBrushKey")); }
		}

		/// <summary>
		/// Returns the resource key for the tool bar button inner border brush when control is disabled.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarButtonInnerBorderDisabledBrushKey {
			// Disabled takes precedence in the templates that use it. A disabled control is still
			// reported as checked or hovered by its own properties, so trigger order in XAML
			// decides which brush wins.
			get { return _toolBarButtonInnerBorderDisabledBrushKey ?? (_toolBarButtonInnerBorderDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonInnerBorderDisabledBrushKey")); }
		}

		/// <summary>
		/// Returns the resource key for the tool bar button inner border brush when the control's <see cref="ButtonBase.IsMouseOver"/> property is <c>True</c>.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarButtonInnerBorderHoverBrushKey {
			// Hover key for the inner border. Inner and outer borders are keyed separately, so a
			// theme can give a button a two-tone edge.
			get { return _toolBarButtonInnerBorderHoverBrushKey ?? (_toolBarButtonInnerBorderHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonInnerBorderHoverBrushKey")); }
		}

		/// <summary>
		/// Returns the resource key for the tool bar button inner border brush when the control's <see cref="ButtonBase.IsMouseOver"/> property is <c>False</c>.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarButtonInnerBorderNormalBrushKey {
			// Inner border brush in the idle state. Themes may set it to a transparent brush when
			// no inner edge should show.
			get { return _toolBarButtonInnerBorderNormalBrushKey ?? (_toolBarButtonInnerBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonInnerBorderNormalBrushKey")); }
		}

		/// <summary>
		/// Returns the resource key for the tool bar button inner border brush when it is opened.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarButtonInnerBorderOpenedBrushKey {
			// Opened refers to a control whose popup or drop-down is currently shown. It is
			// distinct from pressed, which covers only the moment the mouse button is held.
			get { return _toolBarButtonInnerBorderOpenedBrushKey ?? (_toolBarButtonInnerBorderOpenedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonInnerBorderOpenedBrushKey")); }
		}

		/// <summary>
		/// Returns the resource key for the tool bar button inner border brush when the control is pressed.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarButtonInnerBorderPressedBrushKey {
			// Pressed inner border. It sits alongside the pressed outer border key above, so both
			// edges can change together when the button is held.
			get { return _toolBarButtonInnerBorderPressedBrushKey ?? (_toolBarButtonInnerBorderPressedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonInnerBorderPressedBrushKey")); }
		}

		/// <summary>
		/// Returns the resource key for the tool bar button large background brush when the control is checked and the mouse is within its bounds.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarButtonLargeBackgroundCheckedHoverBrushKey {
			// Large keys serve the bigger button layout, such as an icon above a label. They are
			// kept apart from the standard button keys so each size can have its own gradient.
			get { return _toolBarButtonLargeBackgroundCheckedHoverBrushKey ?? (_toolBarButtonLargeBackgroundCheckedHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonLargeBackgroundCheckedHoverBrushKey")); }
		}

		/// <summary>
		/// Returns the resource key for the tool bar button large background brush when the control is checked and the mouse is not within its bounds.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarButtonLargeBackgroundCheckedNormalBrushKey {
			get { return _toolBarButtonLargeBackgroundCheckedNormalBrushKey ?? (_toolBarButtonLargeBackgroundCheckedNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonLargeBackgroundCheckedNormalBrushKey")); }
		}

		/// <summary>
		/// Returns the resource key for the tool bar button large background brush when control is disabled.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarButtonLargeBackgroundDisabledBrushKey {
			// Large-button background while the control is disabled.
			get { return _toolBarButtonLargeBackgroundDisabledBrushKey ?? (_toolBarButtonLargeBackgroundDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonLargeBackgroundDisabledBrushKey")); }
		}

		/// <summary>
		/// Returns the resource key for the tool bar button large background brush when the control's <see cref="ButtonBase.IsMouseOver"/> property is <c>True</c>.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarButtonLargeBackgroundHoverBrushKey {
			get { return _toolBarButtonLargeBackgroundHoverBrushKey ?? (_toolBarButtonLargeBackgroundHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonLargeBackgroundHoverBrushKey")); }
		}

		/// <summary>
		/// Returns the resource key for the tool bar button large background brush when the control's <see cref="ButtonBase.IsMouseOver"/> property is <c>False</c>.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarButtonLargeBackgroundNormalBrushKey {
			get { return _toolBarButtonLargeBackgroundNormalBrushKey ?? (_toolBarButtonLargeBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonLargeBackgroundNormalBrushKey")); }
		}

		/// <summary>
		/// Returns the resource key for the tool bar button large brush when it is opened.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarButtonLargeBackgroundOpenedBrushKey {
			// Opened background for large buttons whose drop-down part is showing.
			get { return _toolBarButtonLargeBackgroundOpenedBrushKey ?? (_toolBarButtonLargeBackgroundOpenedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonLargeBackgroundOpenedBrushKey")); }
		}

		/// <summary>
		/// Returns the resource key for the tool bar button large background brush when the control is pressed.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarButtonLargeBackgroundPressedBrushKey {
			get { return _toolBarButtonLargeBackgroundPressedBrushKey ?? (_toolBarButtonLargeBackgroundPressedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonLargeBackgroundPressedBrushKey")); }
		}

		/// <summary>
		/// Returns the resource key for the tool bar button round background brush when control is disabled.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarButtonRoundBackgroundDisabledBrushKey {
			// Round keys serve circular button shapes. No checked or opened variant exists for
			// them here, so a round button in those states must be styled with one of the other
			// keys.
			get { return _toolBarButtonRoundBackgroundDisabledBrushKey ?? (_toolBarButtonRoundBackgroundDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonRoundBackgroundDisabledBrushKey")); }
		}

		/// <summary>
		/// Returns the resource key for the tool bar button round background brush when the control's <see cref="ButtonBase.IsMouseOver"/> property is <c>True</c>.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarButtonRoundBackgroundHoverBrushKey {
			get { return _toolBarButtonRoundBackgroundHoverBrushKey ?? (_toolBarButtonRoundBackgroundHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonRoundBackgroundHoverBrushKey")); }
		}

		/// <summary>
		/// Returns the resource key for the tool bar button round background brush when the control's <see cref="ButtonBase.IsMouseOver"/> property is <c>False</c>.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarButtonRoundBackgroundNormalBrushKey {
			get { return _toolBarButtonRoundBackgroundNormalBrushKey ?? (_toolBarButtonRoundBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonRoundBackgroundNormalBrushKey")); }
		}

		/// <summary>
		/// Returns the resource key for the tool bar button round background brush when the control is pressed.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarButtonRoundBackgroundPressedBrushKey {
			get { return _toolBarButtonRoundBackgroundPressedBrushKey ?? (_toolBarButtonRoundBackgroundPressedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarButtonRoundBackgroundPressedBrushKey")); }
		}

		/// <summary>
		/// Returns the resource key for the tool bar drop down background brush when normal.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarDropDownBackgroundNormalBrushKey {
			// The drop-down keys below cover only the normal state. Any hover or pressed look for
			// a drop-down has to come from the button keys.
			get { return _toolBarDropDownBackgroundNormalBrushKey ?? (_toolBarDropDownBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarDropDownBackgroundNormalBrushKey")); }
		}

		/// <summary>
		/// Returns the resource key for the tool bar drop down border brush when normal.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarDropDownBorderNormalBrushKey {
			get { return _toolBarDropDownBorderNormalBrushKey ?? (_toolBarDropDownBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarDropDownBorderNormalBrushKey")); }
		}

		/// <summary>
		/// Returns the resource key for the tool bar drop down border corner radius when normal.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarDropDownBorderNormalCornerRadiusKey {
			// Despite the Brush-style naming of its neighbours, this key names a CornerRadius
			// resource. The theme must store a CornerRadius under it, or any binding that expects
			// one will fail.
			get { return _toolBarDropDownBorderNormalCornerRadiusKey ?? (_toolBarDropDownBorderNormalCornerRadiusKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarDropDownBorderNormalCornerRadiusKey")); }
		}

		/// <summary>
		/// Returns the resource key for the tool bar drop down glyph background brush when normal.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarDropDownGlyphBackgroundNormalBrushKey {
			// Background of the small arrow glyph area on the drop-down, which is styled apart
			// from the main drop-down body.
			get { return _toolBarDropDownGlyphBackgroundNormalBrushKey ?? (_toolBarDropDownGlyphBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarDropDownGlyphBackgroundNormalBrushKey")); }
		}

		/// <summary>
		/// Returns the resource key for the tool bar edit background brush when control is disabled.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarEditBackgroundDisabledBrushKey {
			// Edit keys style text-entry boxes on the tool bar. Their hover state follows
			// Control.IsMouseOver rather than a button property.
			get { return _toolBarEditBackgroundDisabledBrushKey ?? (_toolBarEditBackgroundDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarEditBackgroundDisabledBrushKey")); }
		}

		/// <summary>
		/// Returns the resource key for the tool bar edit background brush when the control's <see cref="Control.IsMouseOver"/> proeprty is <c>True</c>.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarEditBackgroundHoverBrushKey {
			get { return _toolBarEditBackgroundHoverBrushKey ?? (_toolBarEditBackgroundHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarEditBackgroundHoverBrushKey")); }
		}

		/// <summary>
		/// Returns the resource key for the tool bar edit background brush when the control's <see cref="Control.IsMouseOver"/> proeprty is <c>False</c>.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarEditBackgroundNormalBrushKey {
			get { return _toolBarEditBackgroundNormalBrushKey ?? (_toolBarEditBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarEditBackgroundNormalBrushKey")); }
		}

		/// <summary>
		/// Returns the resource key for the tool bar edit border brush when control is disabled.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarEditBorderDisabledBrushKey {
			get { return _toolBarEditBorderDisabledBrushKey ?? (_toolBarEditBorderDisabledBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarEditBorderDisabledBrushKey")); }
		}

		/// <summary>
		/// Returns the resource key for the tool bar edit border brush when the control's <see cref="Control.IsMouseOver"/> proeprty is <c>True</c>.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarEditBorderHoverBrushKey {
			get { return _toolBarEditBorderHoverBrushKey ?? (_toolBarEditBorderHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarEditBorderHoverBrushKey")); }
		}

		/// <summary>
		/// Returns the resource key for the tool bar edit border brush when the control's <see cref="Control.IsMouseOver"/> proeprty is <c>False</c>.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarEditBorderNormalBrushKey {
			get { return _toolBarEditBorderNormalBrushKey ?? (_toolBarEditBorderNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarEditBorderNormalBrushKey")); }
		}

		/// <summary>
		/// Returns the resource key for the tool bar edit border corner radius when normal.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarEditBorderNormalCornerRadiusKey {
			// This key names a CornerRadius value, not a brush.
			get { return _toolBarEditBorderNormalCornerRadiusKey ?? (_toolBarEditBorderNormalCornerRadiusKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarEditBorderNormalCornerRadiusKey")); }
		}

		/// <summary>
		/// Returns the resource key for the tool bar edit border thickness when normal.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarEditBorderNormalThicknessKey {
			// This key names a Thickness value, not a brush. A theme that stores a number or a
			// brush here leaves the border width unresolved.
			get { return _toolBarEditBorderNormalThicknessKey ?? (_toolBarEditBorderNormalThicknessKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarEditBorderNormalThicknessKey")); }
		}

		/// <summary>
		/// Returns the resource key for the tool bar edit drop down button border brush when the control's <see cref="Control.IsMouseOver"/> property is <c>True</c>.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarEditDropDownButtonBorderHoverBrushKey {
			// The drop-down button inside an edit box has its own border keys. It can then react
			// to hover and press on its own while the text area keeps the edit border brushes.
			get { return _toolBarEditDropDownButtonBorderHoverBrushKey ?? (_toolBarEditDropDownButtonBorderHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarEditDropDownButtonBorderHoverBrushKey")); }
		}

		/// <summary>
		/// Returns the resource key for the tool bar edit drop down button border brush when the control's <see cref="ButtonBase.IsPressed"/> property is <c>True</c>.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarEditDropDownButtonBorderPressedBrushKey {
			// Pressed applies only while the inner drop-down button is held. Only hover and
			// pressed states are keyed for this border.
			get { return _toolBarEditDropDownButtonBorderPressedBrushKey ?? (_toolBarEditDropDownButtonBorderPressedBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarEditDropDownButtonBorderPressedBrushKey")); }
		}

		/// <summary>
		/// Returns the resource key for the tool bar edit foreground brush when the control's <see cref="Control.IsMouseOver"/> proeprty is <c>False</c>.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarEditForegroundNormalBrushKey {
			// Foreground for the text inside an edit box. Only a normal variant exists, so a
			// disabled edit box keeps this foreground unless a template overrides it.
			get { return _toolBarEditForegroundNormalBrushKey ?? (_toolBarEditForegroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarEditForegroundNormalBrushKey")); }
		}

		/// <summary>
		/// Returns the resource key for the tool bar gallery background brush when the control's <see cref="Control.IsMouseOver"/> property is <c>True</c>.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarGalleryBackgroundHoverBrushKey {
			// Gallery keys style tool bar galleries of selectable items. They provide hover and
			// normal backgrounds but only a hover border.
			get { return _toolBarGalleryBackgroundHoverBrushKey ?? (_toolBarGalleryBackgroundHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarGalleryBackgroundHoverBrushKey")); }
		}

		/// <summary>
		/// Returns the resource key for the tool bar gallery background brush when the control's <see cref="Control.IsMouseOver"/> property is <c>False</c>.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarGalleryBackgroundNormalBrushKey {
			get { return _toolBarGalleryBackgroundNormalBrushKey ?? (_toolBarGalleryBackgroundNormalBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarGalleryBackgroundNormalBrushKey")); }
		}

		/// <summary>
		/// Returns the resource key for the tool bar gallery border brush when the control's <see cref="Control.IsMouseOver"/> property is <c>True</c>.
		/// </summary>
		public static System.Windows.ResourceKey ToolBarGalleryBorderHoverBrushKey {
			// No normal-state gallery border key is defined. A gallery frame that is not hovered
			// must draw its border from another resource or none at all.
			get { return _toolBarGalleryBorderHoverBrushKey ?? (_toolBarGalleryBorderHoverBrushKey = new System.Windows.ComponentResourceKey(typeof(AssetResourceKeys), "ToolBarGalleryBorderHoverBrushKey")); }
		}

		#region Private Fields
		/// <summary>
		/// Each field caches one key and stays null until its property is first read. The explicit
		/// null initialisers make that starting state plain to the reader, and a field is never
		/// reset once set. Adding a key means adding a property and a field here, plus a theme
		/// resource with the same id string.
		/// </summary>
		private static System.Windows.ResourceKey _toolBarButtonBorderOpenedBrushKey = null;
		private static System.Windows.ResourceKey _toolBarButtonBorderPressedBrushKey = null;
		private static System.Windows.ResourceKey _toolBarButtonForegroundDisabledBrushKey = null;
		private static System.Windows.ResourceKey _toolBarButtonForegroundNormalBrushKey = null;
		private static System.Windows.ResourceKey _toolBarButtonGroupBackgroundNormalBrushKey = null;
		private static System.Windows.ResourceKey _toolBarButtonGroupBorderNormalBrushKey = null;
		private static System.Windows.ResourceKey _toolBarButtonInnerBorderCheckedHoverBrushKey = null;
		private static System.Windows.ResourceKey _toolBarButtonInnerBorderCheckedNormalBrushKey = null;
		private static System.Windows.ResourceKey _toolBarButtonInnerBorderDisabledBrushKey = null;
		private static System.Windows.ResourceKey _toolBarButtonInnerBorderHoverBrushKey = null;
		private static System.Windows.ResourceKey _toolBarButtonInnerBorderNormalBrushKey = null;
		private static System.Windows.ResourceKey _toolBarButtonInnerBorderOpenedBrushKey = null;
		private static System.Windows.ResourceKey _toolBarButtonInnerBorderPressedBrushKey = null;
		private static System.Windows.ResourceKey _toolBarButtonLargeBackgroundCheckedHoverBrushKey = null;
		private static System.Windows.ResourceKey _toolBarButtonLargeBackgroundCheckedNormalBrushKey = null;
		private static System.Windows.ResourceKey _toolBarButtonLargeBackgroundDisabledBrushKey = null;
		private static System.Windows.ResourceKey _toolBarButtonLargeBackgroundHoverBrushKey = null;
		private static System.Windows.ResourceKey _toolBarButtonLargeBackgroundNormalBrushKey = null;
		private static System.Windows.ResourceKey _toolBarButtonLargeBackgroundOpenedBrushKey = null;
		private static System.Windows.ResourceKey _toolBarButtonLargeBackgroundPressedBrushKey = null;
		private static System.Windows.ResourceKey _toolBarButtonRoundBackgroundDisabledBrushKey = null;
		private static System.Windows.ResourceKey _toolBarButtonRoundBackgroundHoverBrushKey = null;
		private static System.Windows.ResourceKey _toolBarButtonRoundBackgroundNormalBrushKey = null;
		private static System.Windows.ResourceKey _toolBarButtonRoundBackgroundPressedBrushKey = null;
		private static System.Windows.ResourceKey _toolBarDropDownBackgroundNormalBrushKey = null;
		private static System.Windows.ResourceKey _toolBarDropDownBorderNormalBrushKey = null;
		private static System.Windows.ResourceKey _toolBarDropDownBorderNormalCornerRadiusKey = null;
		private static System.Windows.ResourceKey _toolBarDropDownGlyphBackgroundNormalBrushKey = null;
		private static System.Windows.ResourceKey _toolBarEditBackgroundDisabledBrushKey = null;
		private static System.Windows.ResourceKey _toolBarEditBackgroundHoverBrushKey = null;
		private static System.Windows.ResourceKey _toolBarEditBackgroundNormalBrushKey = null;
		private static System.Windows.ResourceKey _toolBarEditBorderDisabledBrushKey = null;
		private static System.Windows.ResourceKey _toolBarEditBorderHoverBrushKey = null;
		private static System.Windows.ResourceKey _toolBarEditBorderNormalBrushKey = null;
		private static System.Windows.ResourceKey _toolBarEditBorderNormalCornerRadiusKey = null;
		private static System.Windows.ResourceKey _toolBarEditBorderNormalThicknessKey = null;
		private static System.Windows.ResourceKey _toolBarEditDropDownButtonBorderHoverBrushKey = null;
		private static System.Windows.ResourceKey _toolBarEditDropDownButtonBorderPressedBrushKey = null;
		private static System.Windows.ResourceKey _toolBarEditForegroundNormalBrushKey = null;
		private static System.Windows.ResourceKey _toolBarGalleryBackgroundHoverBrushKey = null;
		private static System.Windows.ResourceKey _toolBarGalleryBackgroundNormalBrushKey = null;
		private static System.Windows.ResourceKey _toolBarGalleryBorderHoverBrushKey = null;
		#endregion Private Fields
	}
}
