/*
 * Supplies static resource keys for ribbon tab, ribbon toolbar tray and scroll bar theme assets,
 * as one part of the partial AssetResourceKeys class. Each public property builds a
 * ComponentResourceKey the first time it is read, stores it in its matching private static field,
 * and returns that same instance on every later read. Every key pairs typeof(AssetResourceKeys)
 * with a string id spelled exactly like the property name, so WPF matches it against resource
 * entries declared with the same type and id. No setup or call order is needed; reading a property
 * is enough to obtain a usable key.
 */
namespace QuaneniaSoftware.Windows.Themes
{
	using System.Windows;

	public static partial class AssetResourceKeys
	{
		
		/// <summary>
		/// Cache fields for the properties below, one per property; each stays null until its own
		/// getter first runs and is written only by that getter, so the key is allocated once per
		/// field and later reads reuse it.
		/// </summary>
		private static ComponentResourceKey ribbonTabItemInnerBorderFocusedBrushKey;
		private static ComponentResourceKey ribbonTabItemInnerBorderHoverBrushKey;
		private static ComponentResourceKey ribbonTabSeparatorBackgroundNormalBrushKey;
		private static ComponentResourceKey ribbonToolBarTrayBackgroundNormalBrushKey;
		private static ComponentResourceKey ribbonToolBarTrayBorderNormalBrushKey;
		private static ComponentResourceKey ribbonToolBarTrayInnerBorderNormalBrushKey;
		private static ComponentResourceKey scrollBarButtonBorderDisabledBrushKey;
		private static ComponentResourceKey scrollBarButtonBorderHoverBrushKey;
		private static ComponentResourceKey scrollBarButtonBorderNormalBrushKey;
		private static ComponentResourceKey scrollBarButtonBorderNormalCornerRadiusKey;
		private static ComponentResourceKey scrollBarButtonBorderNormalThicknessKey;
		private static ComponentResourceKey scrollBarButtonBorderPressedBrushKey;
		private static ComponentResourceKey scrollBarButtonElementChromeBorderStyleKey;
		private static ComponentResourceKey scrollBarButtonGlyphBackgroundDisabledBrushKey;
		private static ComponentResourceKey scrollBarButtonGlyphBackgroundHoverBrushKey;
		private static ComponentResourceKey scrollBarButtonGlyphBackgroundNormalBrushKey;
		private static ComponentResourceKey scrollBarButtonGlyphBackgroundPressedBrushKey;
		private static ComponentResourceKey scrollBarButtonGlyphUseAlternateGeometryBooleanKey;
		private static ComponentResourceKey scrollBarButtonHighlightDisabledBrushKey;
		private static ComponentResourceKey scrollBarButtonHighlightHoverBrushKey;
		private static ComponentResourceKey scrollBarButtonHighlightNormalBrushKey;
		private static ComponentResourceKey scrollBarButtonHighlightPressedBrushKey;
		private static ComponentResourceKey scrollBarButtonHorizontalBackgroundDisabledBrushKey;
		private static ComponentResourceKey scrollBarButtonHorizontalBackgroundHoverBrushKey;
		private static ComponentResourceKey scrollBarButtonHorizontalBackgroundNormalBrushKey;
		private static ComponentResourceKey scrollBarButtonHorizontalBackgroundPressedBrushKey;
		private static ComponentResourceKey scrollBarButtonInnerBorderDisabledBrushKey;
		private static ComponentResourceKey scrollBarButtonInnerBorderHoverBrushKey;
		private static ComponentResourceKey scrollBarButtonInnerBorderNormalBrushKey;
		private static ComponentResourceKey scrollBarButtonInnerBorderPressedBrushKey;
		private static ComponentResourceKey scrollBarButtonVerticalBackgroundDisabledBrushKey;
		private static ComponentResourceKey scrollBarButtonVerticalBackgroundHoverBrushKey;
		private static ComponentResourceKey scrollBarButtonVerticalBackgroundNormalBrushKey;
		private static ComponentResourceKey scrollBarButtonVerticalBackgroundPressedBrushKey;
		private static ComponentResourceKey scrollBarHorizontalBackgroundDisabledBrushKey;
		private static ComponentResourceKey scrollBarHorizontalBackgroundNormalBrushKey;
		private static ComponentResourceKey scrollBarHorizontalBackgroundPressedBrushKey;
		private static ComponentResourceKey scrollBarHorizontalPaddingNormalThicknessKey;
		private static ComponentResourceKey scrollBarIsTransparencyModeEnabledBooleanKey;
		private static ComponentResourceKey scrollBarThumbGlyphBackgroundHoverBrushKey;
		private static ComponentResourceKey scrollBarThumbGlyphBackgroundNormalBrushKey;
		private static ComponentResourceKey scrollBarThumbGlyphBackgroundPressedBrushKey;

		/// <summary>
		/// ComponentResourceKey equality compares the type and the ResourceId, so XAML
		/// ComponentResourceKey markup naming AssetResourceKeys and the id
		/// RibbonTabItemInnerBorderFocusedBrushKey finds the same resource as this property, even
		/// though it is a different instance.
		/// </summary>
		public static ResourceKey RibbonTabItemInnerBorderFocusedBrushKey {
			get {
				// The null test gates creation: on the first read the field is null and a key is
				// built, and on every read after that the test fails and the stored key is
				// returned directly.
				if (ribbonTabItemInnerBorderFocusedBrushKey == null)
					ribbonTabItemInnerBorderFocusedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "RibbonTabItemInnerBorderFocusedBrushKey");
				// The declared return type is ResourceKey, so callers see only the base type and
				// can pass the value straight to FindResource, TryFindResource or
				// SetResourceReference.
				return ribbonTabItemInnerBorderFocusedBrushKey;
			}
		}

		/// <summary>
		/// This id differs from the focused key above only in its state word, so the two are
		/// distinct keys and a resource dictionary has to define an entry for each one.
		/// </summary>
		public static ResourceKey RibbonTabItemInnerBorderHoverBrushKey {
			get {
				if (ribbonTabItemInnerBorderHoverBrushKey == null)
					ribbonTabItemInnerBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "RibbonTabItemInnerBorderHoverBrushKey");
				return ribbonTabItemInnerBorderHoverBrushKey;
			}
		}

		/// <summary>
		/// The key's Assembly property reports the assembly that contains AssetResourceKeys,
		/// because that type is passed as the type in the target assembly.
		/// </summary>
		public static ResourceKey RibbonTabSeparatorBackgroundNormalBrushKey {
			get {
				// The string literal is the whole identity of the key together with the type;
				// renaming the property leaves lookups working, but editing the literal makes
				// FindResource throw ResourceReferenceKeyNotFoundException and TryFindResource
				// return null for existing entries.
				if (ribbonTabSeparatorBackgroundNormalBrushKey == null)
					ribbonTabSeparatorBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "RibbonTabSeparatorBackgroundNormalBrushKey");
				return ribbonTabSeparatorBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// Background, border and inner border keys for the toolbar tray follow the same lazy
		/// pattern, each with its own field, so reading one never creates the others.
		/// </summary>
		public static ResourceKey RibbonToolBarTrayBackgroundNormalBrushKey {
			get {
				if (ribbonToolBarTrayBackgroundNormalBrushKey == null)
					ribbonToolBarTrayBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "RibbonToolBarTrayBackgroundNormalBrushKey");
				return ribbonToolBarTrayBackgroundNormalBrushKey;
			}
		}

		public static ResourceKey RibbonToolBarTrayBorderNormalBrushKey {
			get {
				if (ribbonToolBarTrayBorderNormalBrushKey == null)
					ribbonToolBarTrayBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "RibbonToolBarTrayBorderNormalBrushKey");
				return ribbonToolBarTrayBorderNormalBrushKey;
			}
		}

		/// <summary>
		/// Nothing here ever resets a field to null, so once created a key lives for the rest of
		/// the process.
		/// </summary>
		public static ResourceKey RibbonToolBarTrayInnerBorderNormalBrushKey {
			get {
				if (ribbonToolBarTrayInnerBorderNormalBrushKey == null)
					ribbonToolBarTrayInnerBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "RibbonToolBarTrayInnerBorderNormalBrushKey");
				return ribbonToolBarTrayInnerBorderNormalBrushKey;
			}
		}

		/// <summary>
		/// The scroll bar button border keys form a state set: Disabled, Hover, Normal and Pressed
		/// each have a separate id and are resolved independently, with no fallback between them in
		/// this code.
		/// </summary>
		public static ResourceKey ScrollBarButtonBorderDisabledBrushKey {
			get {
				if (scrollBarButtonBorderDisabledBrushKey == null)
					scrollBarButtonBorderDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonBorderDisabledBrushKey");
				return scrollBarButtonBorderDisabledBrushKey;
			}
		}

		/// <summary>
		/// As an example, ScrollBarButtonBorderHoverBrushKey.Equals(new
		/// ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonBorderHoverBrushKey"))
		/// is true, because both the type and the id are equal.
		/// </summary>
		public static ResourceKey ScrollBarButtonBorderHoverBrushKey {
			get {
				if (scrollBarButtonBorderHoverBrushKey == null)
					scrollBarButtonBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonBorderHoverBrushKey");
				return scrollBarButtonBorderHoverBrushKey;
			}
		}

		/// <summary>
		/// The getter never returns null: either the field already holds a key or it is assigned
		/// one just before the return.
		/// </summary>
		public static ResourceKey ScrollBarButtonBorderNormalBrushKey {
			get {
				if (scrollBarButtonBorderNormalBrushKey == null)
					scrollBarButtonBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonBorderNormalBrushKey");
				return scrollBarButtonBorderNormalBrushKey;
			}
		}

		/// <summary>
		/// This id and the thickness id below share the Normal state wording with the border brush,
		/// yet they are separate keys, so each needs its own entry wherever the resources are
		/// declared.
		/// </summary>
		public static ResourceKey ScrollBarButtonBorderNormalCornerRadiusKey {
			get {
				if (scrollBarButtonBorderNormalCornerRadiusKey == null)
					scrollBarButtonBorderNormalCornerRadiusKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonBorderNormalCornerRadiusKey");
				return scrollBarButtonBorderNormalCornerRadiusKey;
			}
		}

		/// <summary>
		/// A mismatch of even one character, such as a lowercase letter in the literal, yields a
		/// key that compares unequal to the intended entry, since the id string is compared as part
		/// of equality.
		/// </summary>
		public static ResourceKey ScrollBarButtonBorderNormalThicknessKey {
			get {
				if (scrollBarButtonBorderNormalThicknessKey == null)
					scrollBarButtonBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonBorderNormalThicknessKey");
				return scrollBarButtonBorderNormalThicknessKey;
			}
		}

		/// <summary>
		/// Pressed completes the four-state border set with Disabled, Hover and Normal.
		/// </summary>
		public static ResourceKey ScrollBarButtonBorderPressedBrushKey {
			get {
				if (scrollBarButtonBorderPressedBrushKey == null)
					scrollBarButtonBorderPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonBorderPressedBrushKey");
				return scrollBarButtonBorderPressedBrushKey;
			}
		}

		/// <summary>
		/// Like every key in this file, this one carries no value itself; it only names an entry
		/// that some resource dictionary is expected to supply.
		/// </summary>
		public static ResourceKey ScrollBarButtonElementChromeBorderStyleKey {
			get {
				if (scrollBarButtonElementChromeBorderStyleKey == null)
					scrollBarButtonElementChromeBorderStyleKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonElementChromeBorderStyleKey");
				return scrollBarButtonElementChromeBorderStyleKey;
			}
		}

		/// <summary>
		/// The glyph background keys repeat the four-state pattern used for the border, each state
		/// backed by its own cached field.
		/// </summary>
		public static ResourceKey ScrollBarButtonGlyphBackgroundDisabledBrushKey {
			get {
				if (scrollBarButtonGlyphBackgroundDisabledBrushKey == null)
					scrollBarButtonGlyphBackgroundDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonGlyphBackgroundDisabledBrushKey");
				return scrollBarButtonGlyphBackgroundDisabledBrushKey;
			}
		}

		/// <summary>
		/// The getter touches only its own field, so reading Hover before or after Normal makes no
		/// difference to either result.
		/// </summary>
		public static ResourceKey ScrollBarButtonGlyphBackgroundHoverBrushKey {
			get {
				if (scrollBarButtonGlyphBackgroundHoverBrushKey == null)
					scrollBarButtonGlyphBackgroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonGlyphBackgroundHoverBrushKey");
				return scrollBarButtonGlyphBackgroundHoverBrushKey;
			}
		}

		public static ResourceKey ScrollBarButtonGlyphBackgroundNormalBrushKey {
			get {
				if (scrollBarButtonGlyphBackgroundNormalBrushKey == null)
					scrollBarButtonGlyphBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonGlyphBackgroundNormalBrushKey");
				return scrollBarButtonGlyphBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// Pressed completes the four-state set of glyph background keys.
		/// </summary>
		public static ResourceKey ScrollBarButtonGlyphBackgroundPressedBrushKey {
			get {
				if (scrollBarButtonGlyphBackgroundPressedBrushKey == null)
					scrollBarButtonGlyphBackgroundPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonGlyphBackgroundPressedBrushKey");
				return scrollBarButtonGlyphBackgroundPressedBrushKey;
			}
		}

		/// <summary>
		/// Only the key is built here; whatever value the dictionary stores under it is read by
		/// whoever resolves the key, not by this class.
		/// </summary>
		public static ResourceKey ScrollBarButtonGlyphUseAlternateGeometryBooleanKey {
			get {
				if (scrollBarButtonGlyphUseAlternateGeometryBooleanKey == null)
					scrollBarButtonGlyphUseAlternateGeometryBooleanKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonGlyphUseAlternateGeometryBooleanKey");
				return scrollBarButtonGlyphUseAlternateGeometryBooleanKey;
			}
		}

		/// <summary>
		/// The highlight keys again split into Disabled, Hover, Normal and Pressed, giving one
		/// separate id per state.
		/// </summary>
		public static ResourceKey ScrollBarButtonHighlightDisabledBrushKey {
			get {
				if (scrollBarButtonHighlightDisabledBrushKey == null)
					scrollBarButtonHighlightDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonHighlightDisabledBrushKey");
				return scrollBarButtonHighlightDisabledBrushKey;
			}
		}

		public static ResourceKey ScrollBarButtonHighlightHoverBrushKey {
			get {
				if (scrollBarButtonHighlightHoverBrushKey == null)
					scrollBarButtonHighlightHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonHighlightHoverBrushKey");
				return scrollBarButtonHighlightHoverBrushKey;
			}
		}

		/// <summary>
		/// The first read allocates; later reads return the stored instance without building
		/// another key.
		/// </summary>
		public static ResourceKey ScrollBarButtonHighlightNormalBrushKey {
			get {
				if (scrollBarButtonHighlightNormalBrushKey == null)
					scrollBarButtonHighlightNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonHighlightNormalBrushKey");
				return scrollBarButtonHighlightNormalBrushKey;
			}
		}

		public static ResourceKey ScrollBarButtonHighlightPressedBrushKey {
			get {
				if (scrollBarButtonHighlightPressedBrushKey == null)
					scrollBarButtonHighlightPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonHighlightPressedBrushKey");
				return scrollBarButtonHighlightPressedBrushKey;
			}
		}

		/// <summary>
		/// Horizontal and vertical button backgrounds use separate ids, so a four-state horizontal
		/// set and a four-state vertical set give eight distinct keys in all.
		/// </summary>
		public static ResourceKey ScrollBarButtonHorizontalBackgroundDisabledBrushKey {
			get {
				if (scrollBarButtonHorizontalBackgroundDisabledBrushKey == null)
					scrollBarButtonHorizontalBackgroundDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonHorizontalBackgroundDisabledBrushKey");
				return scrollBarButtonHorizontalBackgroundDisabledBrushKey;
			}
		}

		public static ResourceKey ScrollBarButtonHorizontalBackgroundHoverBrushKey {
			get {
				if (scrollBarButtonHorizontalBackgroundHoverBrushKey == null)
					scrollBarButtonHorizontalBackgroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonHorizontalBackgroundHoverBrushKey");
				return scrollBarButtonHorizontalBackgroundHoverBrushKey;
			}
		}

		/// <summary>
		/// Equal keys created elsewhere with the same type and this id string would resolve the
		/// same resource, so the cached instance matters for allocation only, not for matching.
		/// </summary>
		public static ResourceKey ScrollBarButtonHorizontalBackgroundNormalBrushKey {
			get {
				if (scrollBarButtonHorizontalBackgroundNormalBrushKey == null)
					scrollBarButtonHorizontalBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonHorizontalBackgroundNormalBrushKey");
				return scrollBarButtonHorizontalBackgroundNormalBrushKey;
			}
		}

		public static ResourceKey ScrollBarButtonHorizontalBackgroundPressedBrushKey {
			get {
				if (scrollBarButtonHorizontalBackgroundPressedBrushKey == null)
					scrollBarButtonHorizontalBackgroundPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonHorizontalBackgroundPressedBrushKey");
				return scrollBarButtonHorizontalBackgroundPressedBrushKey;
			}
		}

		/// <summary>
		/// The inner border keys follow the same four-state layout as the outer border keys, each
		/// with its own field and id.
		/// </summary>
		public static ResourceKey ScrollBarButtonInnerBorderDisabledBrushKey {
			get {
				if (scrollBarButtonInnerBorderDisabledBrushKey == null)
					scrollBarButtonInnerBorderDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonInnerBorderDisabledBrushKey");
				return scrollBarButtonInnerBorderDisabledBrushKey;
			}
		}

		public static ResourceKey ScrollBarButtonInnerBorderHoverBrushKey {
			get {
				if (scrollBarButtonInnerBorderHoverBrushKey == null)
					scrollBarButtonInnerBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonInnerBorderHoverBrushKey");
				return scrollBarButtonInnerBorderHoverBrushKey;
			}
		}

		public static ResourceKey ScrollBarButtonInnerBorderNormalBrushKey {
			get {
				if (scrollBarButtonInnerBorderNormalBrushKey == null)
					scrollBarButtonInnerBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonInnerBorderNormalBrushKey");
				return scrollBarButtonInnerBorderNormalBrushKey;
			}
		}

		public static ResourceKey ScrollBarButtonInnerBorderPressedBrushKey {
			get {
				if (scrollBarButtonInnerBorderPressedBrushKey == null)
					scrollBarButtonInnerBorderPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonInnerBorderPressedBrushKey");
				return scrollBarButtonInnerBorderPressedBrushKey;
			}
		}

		public static ResourceKey ScrollBarButtonVerticalBackgroundDisabledBrushKey {
			get {
				if (scrollBarButtonVerticalBackgroundDisabledBrushKey == null)
					scrollBarButtonVerticalBackgroundDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonVerticalBackgroundDisabledBrushKey");
				return scrollBarButtonVerticalBackgroundDisabledBrushKey;
			}
		}

		public static ResourceKey ScrollBarButtonVerticalBackgroundHoverBrushKey {
			get {
				if (scrollBarButtonVerticalBackgroundHoverBrushKey == null)
					scrollBarButtonVerticalBackgroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonVerticalBackgroundHoverBrushKey");
				return scrollBarButtonVerticalBackgroundHoverBrushKey;
			}
		}

		public static ResourceKey ScrollBarButtonVerticalBackgroundNormalBrushKey {
			get {
				if (scrollBarButtonVerticalBackgroundNormalBrushKey == null)
					scrollBarButtonVerticalBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonVerticalBackgroundNormalBrushKey");
				return scrollBarButtonVerticalBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// Pressed completes the four vertical background states.
		/// </summary>
		public static ResourceKey ScrollBarButtonVerticalBackgroundPressedBrushKey {
			get {
				if (scrollBarButtonVerticalBackgroundPressedBrushKey == null)
					scrollBarButtonVerticalBackgroundPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarButtonVerticalBackgroundPressedBrushKey");
				return scrollBarButtonVerticalBackgroundPressedBrushKey;
			}
		}

		/// <summary>
		/// These scroll bar track background keys are distinct from the button background keys
		/// above, because their ids lack the Button word, so the two sets never resolve to each
		/// other's entries.
		/// </summary>
		public static ResourceKey ScrollBarHorizontalBackgroundDisabledBrushKey {
			get {
				if (scrollBarHorizontalBackgroundDisabledBrushKey == null)
					scrollBarHorizontalBackgroundDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarHorizontalBackgroundDisabledBrushKey");
				return scrollBarHorizontalBackgroundDisabledBrushKey;
			}
		}

		public static ResourceKey ScrollBarHorizontalBackgroundNormalBrushKey {
			get {
				if (scrollBarHorizontalBackgroundNormalBrushKey == null)
					scrollBarHorizontalBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarHorizontalBackgroundNormalBrushKey");
				return scrollBarHorizontalBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// Pressed completes this track background set; as with every key here, its id string is
		/// exactly the property name.
		/// </summary>
		public static ResourceKey ScrollBarHorizontalBackgroundPressedBrushKey {
			get {
				if (scrollBarHorizontalBackgroundPressedBrushKey == null)
					scrollBarHorizontalBackgroundPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarHorizontalBackgroundPressedBrushKey");
				return scrollBarHorizontalBackgroundPressedBrushKey;
			}
		}

		/// <summary>
		/// The key is created on first use like the others; any property reading it through
		/// SetResourceReference will pick up whatever the active dictionaries define under this id.
		/// </summary>
		public static ResourceKey ScrollBarHorizontalPaddingNormalThicknessKey {
			get {
				if (scrollBarHorizontalPaddingNormalThicknessKey == null)
					scrollBarHorizontalPaddingNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarHorizontalPaddingNormalThicknessKey");
				return scrollBarHorizontalPaddingNormalThicknessKey;
			}
		}

		/// <summary>
		/// Equality by type and id also means this key can be used as a dictionary key itself, for
		/// example in a ResourceDictionary built in code.
		/// </summary>
		public static ResourceKey ScrollBarIsTransparencyModeEnabledBooleanKey {
			get {
				if (scrollBarIsTransparencyModeEnabledBooleanKey == null)
					scrollBarIsTransparencyModeEnabledBooleanKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarIsTransparencyModeEnabledBooleanKey");
				return scrollBarIsTransparencyModeEnabledBooleanKey;
			}
		}

		/// <summary>
		/// The thumb glyph keys are a separate three-member set, Hover, Normal and Pressed, and
		/// each is cached in its own field.
		/// </summary>
		public static ResourceKey ScrollBarThumbGlyphBackgroundHoverBrushKey {
			get {
				if (scrollBarThumbGlyphBackgroundHoverBrushKey == null)
					scrollBarThumbGlyphBackgroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarThumbGlyphBackgroundHoverBrushKey");
				return scrollBarThumbGlyphBackgroundHoverBrushKey;
			}
		}

		public static ResourceKey ScrollBarThumbGlyphBackgroundNormalBrushKey {
			get {
				if (scrollBarThumbGlyphBackgroundNormalBrushKey == null)
					scrollBarThumbGlyphBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarThumbGlyphBackgroundNormalBrushKey");
				return scrollBarThumbGlyphBackgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// Last key in this part of the class; it follows the same create-once-then-return pattern
		/// as every other getter in the file.
		/// </summary>
		public static ResourceKey ScrollBarThumbGlyphBackgroundPressedBrushKey {
			get {
				if (scrollBarThumbGlyphBackgroundPressedBrushKey == null)
					scrollBarThumbGlyphBackgroundPressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ScrollBarThumbGlyphBackgroundPressedBrushKey");
				return scrollBarThumbGlyphBackgroundPressedBrushKey;
			}
		}
	}
}
