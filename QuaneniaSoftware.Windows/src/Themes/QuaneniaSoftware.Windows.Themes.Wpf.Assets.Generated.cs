/*
 * Lazily builds and caches WPF ComponentResourceKey objects, one per string id, so code can look
 * up theme resources by a stable key instead of a raw string. Every property takes the same path:
 * it reads its private volatile field, builds a key from the AssetResourceKeys type and a fixed id
 * the first time it finds null, stores that key and returns the field. The fields are independent,
 * since no property reads another, so the properties can be called in any order. The ids name
 * brushes, thicknesses, a corner radius and a style. They are split into Alternate and regular
 * sets by the Active or Inactive and Normal, Hover, Pressed or Disabled parts of their names.
 */
namespace QuaneniaSoftware.Windows.Themes {
	using System.Diagnostics.CodeAnalysis;
	using System.Resources;
	using System.Runtime.CompilerServices;
	using System.Security;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Markup;

	/// <summary>
	///Provides a centralized location to obtain resource keys.
	///</summary>
	public static partial class AssetResourceKeys {
		/// <summary>
		/// Cache for the key returned below, null until the first read. The volatile modifier makes
		/// a key stored by one thread visible to later reads on other threads without taking a
		/// lock.
		/// </summary>
		private static volatile ResourceKey windowTitleBarButtonAlternateForegroundActiveHoverBrushKey = null;

		/// <summary>
		///Gets a shared ResourceKey instance for the "WindowTitleBarButtonAlternateForegroundActiveHoverBrush" resource.
		///</summary>
		public static ResourceKey WindowTitleBarButtonAlternateForegroundActiveHoverBrushKey {
			get {
				// On the first read the field is null, so a key with TypeInTargetAssembly =
				// AssetResourceKeys and ResourceId =
				// "WindowTitleBarButtonAlternateForegroundActiveHoverBrush" is built and stored.
				// Every later read skips this branch and returns that same reference.
				if (windowTitleBarButtonAlternateForegroundActiveHoverBrushKey == null) windowTitleBarButtonAlternateForegroundActiveHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateForegroundActiveHoverBrush");
				return windowTitleBarButtonAlternateForegroundActiveHoverBrushKey;
			}
		}
		/// <summary>
		/// Starts as null and is filled only by its getter, so no key is allocated for an id that
		/// is never read.
		/// </summary>
		private static volatile ResourceKey windowTitleBarButtonAlternateForegroundActiveNormalBrushKey = null;

		/// <summary>
		///Gets a shared ResourceKey instance for the "WindowTitleBarButtonAlternateForegroundActiveNormalBrush" resource.
		///</summary>
		public static ResourceKey WindowTitleBarButtonAlternateForegroundActiveNormalBrushKey {
			get {
				// If two threads both see null here, each builds its own key and the last store
				// wins. Lookups still agree, because ComponentResourceKey equality and hashing
				// compare the type and the ResourceId rather than the reference.
				if (windowTitleBarButtonAlternateForegroundActiveNormalBrushKey == null) windowTitleBarButtonAlternateForegroundActiveNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateForegroundActiveNormalBrush");
				return windowTitleBarButtonAlternateForegroundActiveNormalBrushKey;
			}
		}
		private static volatile ResourceKey windowTitleBarButtonAlternateForegroundActivePressedBrushKey = null;

		/// <summary>
		///Gets a shared ResourceKey instance for the "WindowTitleBarButtonAlternateForegroundActivePressedBrush" resource.
		///</summary>
		public static ResourceKey WindowTitleBarButtonAlternateForegroundActivePressedBrushKey {
			get {
				// The ResourceId is compared with ordinary string equality, which is
				// case-sensitive. A dictionary entry must use exactly
				// "WindowTitleBarButtonAlternateForegroundActivePressedBrush" for this key to find
				// it.
				if (windowTitleBarButtonAlternateForegroundActivePressedBrushKey == null) windowTitleBarButtonAlternateForegroundActivePressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateForegroundActivePressedBrush");
				return windowTitleBarButtonAlternateForegroundActivePressedBrushKey;
			}
		}
		/// <summary>
		/// The Alternate foreground ids here start at Active Hover and have no Active Disabled
		/// entry, unlike the regular foreground set further down.
		/// </summary>
		private static volatile ResourceKey windowTitleBarButtonAlternateForegroundInactiveDisabledBrushKey = null;

		/// <summary>
		///Gets a shared ResourceKey instance for the "WindowTitleBarButtonAlternateForegroundInactiveDisabledBrush" resource.
		///</summary>
		public static ResourceKey WindowTitleBarButtonAlternateForegroundInactiveDisabledBrushKey {
			get {
				// Passing typeof(AssetResourceKeys) ties the key to the assembly that holds that
				// type. WPF uses that assembly to locate the theme dictionaries that define the
				// resource, so moving the class to another assembly changes where lookup searches.
				if (windowTitleBarButtonAlternateForegroundInactiveDisabledBrushKey == null) windowTitleBarButtonAlternateForegroundInactiveDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateForegroundInactiveDisabledBrush");
				return windowTitleBarButtonAlternateForegroundInactiveDisabledBrushKey;
			}
		}
		private static volatile ResourceKey windowTitleBarButtonAlternateForegroundInactiveNormalBrushKey = null;

		/// <summary>
		///Gets a shared ResourceKey instance for the "WindowTitleBarButtonAlternateForegroundInactiveNormalBrush" resource.
		///</summary>
		public static ResourceKey WindowTitleBarButtonAlternateForegroundInactiveNormalBrushKey {
			get {
				// Renaming this property leaves the key unchanged, because only the string literal
				// reaches the constructor. Editing the literal instead produces a key that no
				// existing entry under the old id will match.
				if (windowTitleBarButtonAlternateForegroundInactiveNormalBrushKey == null) windowTitleBarButtonAlternateForegroundInactiveNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateForegroundInactiveNormalBrush");
				return windowTitleBarButtonAlternateForegroundInactiveNormalBrushKey;
			}
		}
		/// <summary>
		/// The highlight ids in this class exist only for Active Hover and Active Pressed. No
		/// Normal, Disabled or Inactive highlight key is defined.
		/// </summary>
		private static volatile ResourceKey windowTitleBarButtonAlternateHighlightActiveHoverBrushKey = null;

		/// <summary>
		///Gets a shared ResourceKey instance for the "WindowTitleBarButtonAlternateHighlightActiveHoverBrush" resource.
		///</summary>
		public static ResourceKey WindowTitleBarButtonAlternateHighlightActiveHoverBrushKey {
			get {
				// Worked trace: on the first call the field is null, so a new key is built, stored
				// and returned. On the second call the field is non-null, so the stored key is
				// returned unchanged. The result is therefore non-null from the first call on.
				if (windowTitleBarButtonAlternateHighlightActiveHoverBrushKey == null) windowTitleBarButtonAlternateHighlightActiveHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateHighlightActiveHoverBrush");
				return windowTitleBarButtonAlternateHighlightActiveHoverBrushKey;
			}
		}
		private static volatile ResourceKey windowTitleBarButtonAlternateHighlightActivePressedBrushKey = null;

		/// <summary>
		///Gets a shared ResourceKey instance for the "WindowTitleBarButtonAlternateHighlightActivePressedBrush" resource.
		///</summary>
		public static ResourceKey WindowTitleBarButtonAlternateHighlightActivePressedBrushKey {
			get {
				// The Alternate and regular ids are distinct strings.
				// "WindowTitleBarButtonAlternateHighlightActivePressedBrush" and
				// "WindowTitleBarButtonHighlightActivePressedBrush" therefore resolve to separate
				// entries and can be restyled independently.
				if (windowTitleBarButtonAlternateHighlightActivePressedBrushKey == null) windowTitleBarButtonAlternateHighlightActivePressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateHighlightActivePressedBrush");
				return windowTitleBarButtonAlternateHighlightActivePressedBrushKey;
			}
		}
		/// <summary>
		/// The Alternate InnerBorder ids cover Active Disabled, Hover, Normal and Pressed, plus
		/// Inactive Disabled and Normal, which is the same split as the regular Background and
		/// Border groups.
		/// </summary>
		private static volatile ResourceKey windowTitleBarButtonAlternateInnerBorderActiveDisabledBrushKey = null;

		/// <summary>
		///Gets a shared ResourceKey instance for the "WindowTitleBarButtonAlternateInnerBorderActiveDisabledBrush" resource.
		///</summary>
		public static ResourceKey WindowTitleBarButtonAlternateInnerBorderActiveDisabledBrushKey {
			get {
				// The property returns the abstract ResourceKey type, and the dictionary can store
				// any object under it. The Brush ending of the id is only part of the literal and
				// is not something the key enforces.
				if (windowTitleBarButtonAlternateInnerBorderActiveDisabledBrushKey == null) windowTitleBarButtonAlternateInnerBorderActiveDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateInnerBorderActiveDisabledBrush");
				return windowTitleBarButtonAlternateInnerBorderActiveDisabledBrushKey;
			}
		}
		/// <summary>
		/// Being static, one cached key serves the whole AppDomain. Every caller of this property
		/// receives the same instance once the field is set.
		/// </summary>
		private static volatile ResourceKey windowTitleBarButtonAlternateInnerBorderActiveHoverBrushKey = null;

		/// <summary>
		///Gets a shared ResourceKey instance for the "WindowTitleBarButtonAlternateInnerBorderActiveHoverBrush" resource.
		///</summary>
		public static ResourceKey WindowTitleBarButtonAlternateInnerBorderActiveHoverBrushKey {
			get {
				// Because equality uses the type and the id, a key built elsewhere with new
				// ComponentResourceKey(typeof(AssetResourceKeys),
				// "WindowTitleBarButtonAlternateInnerBorderActiveHoverBrush") finds the same
				// resource. Caching saves allocations; it is not needed for matching.
				if (windowTitleBarButtonAlternateInnerBorderActiveHoverBrushKey == null) windowTitleBarButtonAlternateInnerBorderActiveHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateInnerBorderActiveHoverBrush");
				return windowTitleBarButtonAlternateInnerBorderActiveHoverBrushKey;
			}
		}
		private static volatile ResourceKey windowTitleBarButtonAlternateInnerBorderActiveNormalBrushKey = null;

		/// <summary>
		///Gets a shared ResourceKey instance for the "WindowTitleBarButtonAlternateInnerBorderActiveNormalBrush" resource.
		///</summary>
		public static ResourceKey WindowTitleBarButtonAlternateInnerBorderActiveNormalBrushKey {
			get {
				// The null check and the store are separate volatile accesses with no lock.
				// Building a key has no side effect here, so a duplicate built in a race is simply
				// discarded when it is overwritten.
				if (windowTitleBarButtonAlternateInnerBorderActiveNormalBrushKey == null) windowTitleBarButtonAlternateInnerBorderActiveNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateInnerBorderActiveNormalBrush");
				return windowTitleBarButtonAlternateInnerBorderActiveNormalBrushKey;
			}
		}
		private static volatile ResourceKey windowTitleBarButtonAlternateInnerBorderActivePressedBrushKey = null;

		/// <summary>
		///Gets a shared ResourceKey instance for the "WindowTitleBarButtonAlternateInnerBorderActivePressedBrush" resource.
		///</summary>
		public static ResourceKey WindowTitleBarButtonAlternateInnerBorderActivePressedBrushKey {
			get {
				// Both constructor arguments are fixed at compile time, a typeof value and a
				// string literal, so every construction here yields an equal key.
				if (windowTitleBarButtonAlternateInnerBorderActivePressedBrushKey == null) windowTitleBarButtonAlternateInnerBorderActivePressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateInnerBorderActivePressedBrush");
				return windowTitleBarButtonAlternateInnerBorderActivePressedBrushKey;
			}
		}
		/// <summary>
		/// The Inactive ids of the Alternate set stop at Disabled and Normal. No property here
		/// supplies an Inactive Hover or Inactive Pressed key.
		/// </summary>
		private static volatile ResourceKey windowTitleBarButtonAlternateInnerBorderInactiveDisabledBrushKey = null;

		/// <summary>
		///Gets a shared ResourceKey instance for the "WindowTitleBarButtonAlternateInnerBorderInactiveDisabledBrush" resource.
		///</summary>
		public static ResourceKey WindowTitleBarButtonAlternateInnerBorderInactiveDisabledBrushKey {
			get {
				if (windowTitleBarButtonAlternateInnerBorderInactiveDisabledBrushKey == null) windowTitleBarButtonAlternateInnerBorderInactiveDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateInnerBorderInactiveDisabledBrush");
				return windowTitleBarButtonAlternateInnerBorderInactiveDisabledBrushKey;
			}
		}
		private static volatile ResourceKey windowTitleBarButtonAlternateInnerBorderInactiveNormalBrushKey = null;

		/// <summary>
		///Gets a shared ResourceKey instance for the "WindowTitleBarButtonAlternateInnerBorderInactiveNormalBrush" resource.
		///</summary>
		public static ResourceKey WindowTitleBarButtonAlternateInnerBorderInactiveNormalBrushKey {
			get {
				// A ResourceDictionary entry keyed by an equal ComponentResourceKey is found
				// through this key. An entry keyed by the bare string
				// "WindowTitleBarButtonAlternateInnerBorderInactiveNormalBrush" is not found,
				// because a string never equals a ComponentResourceKey.
				if (windowTitleBarButtonAlternateInnerBorderInactiveNormalBrushKey == null) windowTitleBarButtonAlternateInnerBorderInactiveNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateInnerBorderInactiveNormalBrush");
				return windowTitleBarButtonAlternateInnerBorderInactiveNormalBrushKey;
			}
		}
		/// <summary>
		/// This is the only Margin id in this class, and it has a Normal state part but no Active
		/// or Inactive part.
		/// </summary>
		private static volatile ResourceKey windowTitleBarButtonAlternateMarginNormalThicknessKey = null;

		/// <summary>
		///Gets a shared ResourceKey instance for the "WindowTitleBarButtonAlternateMarginNormalThickness" resource.
		///</summary>
		public static ResourceKey WindowTitleBarButtonAlternateMarginNormalThicknessKey {
			get {
				// The id ends in Thickness rather than Brush. The key object is of the same kind
				// as the brush keys, so only the entry stored under it decides what a lookup
				// returns.
				if (windowTitleBarButtonAlternateMarginNormalThicknessKey == null) windowTitleBarButtonAlternateMarginNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonAlternateMarginNormalThickness");
				return windowTitleBarButtonAlternateMarginNormalThicknessKey;
			}
		}
		/// <summary>
		/// The regular Background keys begin here. They share the type argument with the Alternate
		/// keys above, so each pair of keys differs only in its ResourceId.
		/// </summary>
		private static volatile ResourceKey windowTitleBarButtonBackgroundActiveDisabledBrushKey = null;

		/// <summary>
		///Gets a shared ResourceKey instance for the "WindowTitleBarButtonBackgroundActiveDisabledBrush" resource.
		///</summary>
		public static ResourceKey WindowTitleBarButtonBackgroundActiveDisabledBrushKey {
			get {
				if (windowTitleBarButtonBackgroundActiveDisabledBrushKey == null) windowTitleBarButtonBackgroundActiveDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonBackgroundActiveDisabledBrush");
				return windowTitleBarButtonBackgroundActiveDisabledBrushKey;
			}
		}
		private static volatile ResourceKey windowTitleBarButtonBackgroundActiveHoverBrushKey = null;

		/// <summary>
		///Gets a shared ResourceKey instance for the "WindowTitleBarButtonBackgroundActiveHoverBrush" resource.
		///</summary>
		public static ResourceKey WindowTitleBarButtonBackgroundActiveHoverBrushKey {
			get {
				// The return statement reads the field again instead of using the object just
				// built. Under a race it may return another thread's key, which still compares
				// equal.
				if (windowTitleBarButtonBackgroundActiveHoverBrushKey == null) windowTitleBarButtonBackgroundActiveHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonBackgroundActiveHoverBrush");
				return windowTitleBarButtonBackgroundActiveHoverBrushKey;
			}
		}
		private static volatile ResourceKey windowTitleBarButtonBackgroundActiveNormalBrushKey = null;

		/// <summary>
		///Gets a shared ResourceKey instance for the "WindowTitleBarButtonBackgroundActiveNormalBrush" resource.
		///</summary>
		public static ResourceKey WindowTitleBarButtonBackgroundActiveNormalBrushKey {
			get {
				// Example: two reads on one thread return the same reference, so
				// object.ReferenceEquals on them is true. After a race the references may differ
				// while Equals stays true.
				if (windowTitleBarButtonBackgroundActiveNormalBrushKey == null) windowTitleBarButtonBackgroundActiveNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonBackgroundActiveNormalBrush");
				return windowTitleBarButtonBackgroundActiveNormalBrushKey;
			}
		}
		private static volatile ResourceKey windowTitleBarButtonBackgroundActivePressedBrushKey = null;

		/// <summary>
		///Gets a shared ResourceKey instance for the "WindowTitleBarButtonBackgroundActivePressedBrush" resource.
		///</summary>
		public static ResourceKey WindowTitleBarButtonBackgroundActivePressedBrushKey {
			get {
				// A reader that finds a non-null field never reaches the constructor, so after the
				// first store each call costs one volatile read and one return.
				if (windowTitleBarButtonBackgroundActivePressedBrushKey == null) windowTitleBarButtonBackgroundActivePressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonBackgroundActivePressedBrush");
				return windowTitleBarButtonBackgroundActivePressedBrushKey;
			}
		}
		private static volatile ResourceKey windowTitleBarButtonBackgroundInactiveDisabledBrushKey = null;

		/// <summary>
		///Gets a shared ResourceKey instance for the "WindowTitleBarButtonBackgroundInactiveDisabledBrush" resource.
		///</summary>
		public static ResourceKey WindowTitleBarButtonBackgroundInactiveDisabledBrushKey {
			get {
				// The getter never consults any dictionary. A key is returned even if no theme
				// defines "WindowTitleBarButtonBackgroundInactiveDisabledBrush", and a missing
				// entry shows up only when a lookup uses the key.
				if (windowTitleBarButtonBackgroundInactiveDisabledBrushKey == null) windowTitleBarButtonBackgroundInactiveDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonBackgroundInactiveDisabledBrush");
				return windowTitleBarButtonBackgroundInactiveDisabledBrushKey;
			}
		}
		private static volatile ResourceKey windowTitleBarButtonBackgroundInactiveNormalBrushKey = null;

		/// <summary>
		///Gets a shared ResourceKey instance for the "WindowTitleBarButtonBackgroundInactiveNormalBrush" resource.
		///</summary>
		public static ResourceKey WindowTitleBarButtonBackgroundInactiveNormalBrushKey {
			get {
				// Like every getter here, this one has no setter counterpart, so callers can read
				// the key but cannot replace it.
				if (windowTitleBarButtonBackgroundInactiveNormalBrushKey == null) windowTitleBarButtonBackgroundInactiveNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonBackgroundInactiveNormalBrush");
				return windowTitleBarButtonBackgroundInactiveNormalBrushKey;
			}
		}
		/// <summary>
		/// The regular Border brush keys use the same six-way state split as Background: four
		/// Active states plus Inactive Disabled and Inactive Normal.
		/// </summary>
		private static volatile ResourceKey windowTitleBarButtonBorderActiveDisabledBrushKey = null;

		/// <summary>
		///Gets a shared ResourceKey instance for the "WindowTitleBarButtonBorderActiveDisabledBrush" resource.
		///</summary>
		public static ResourceKey WindowTitleBarButtonBorderActiveDisabledBrushKey {
			get {
				if (windowTitleBarButtonBorderActiveDisabledBrushKey == null) windowTitleBarButtonBorderActiveDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonBorderActiveDisabledBrush");
				return windowTitleBarButtonBorderActiveDisabledBrushKey;
			}
		}
		private static volatile ResourceKey windowTitleBarButtonBorderActiveHoverBrushKey = null;

		/// <summary>
		///Gets a shared ResourceKey instance for the "WindowTitleBarButtonBorderActiveHoverBrush" resource.
		///</summary>
		public static ResourceKey WindowTitleBarButtonBorderActiveHoverBrushKey {
			get {
				// The hash code comes from the type and the id, so separately built instances of
				// this key land in the same dictionary bucket.
				if (windowTitleBarButtonBorderActiveHoverBrushKey == null) windowTitleBarButtonBorderActiveHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonBorderActiveHoverBrush");
				return windowTitleBarButtonBorderActiveHoverBrushKey;
			}
		}
		private static volatile ResourceKey windowTitleBarButtonBorderActiveNormalBrushKey = null;

		/// <summary>
		///Gets a shared ResourceKey instance for the "WindowTitleBarButtonBorderActiveNormalBrush" resource.
		///</summary>
		public static ResourceKey WindowTitleBarButtonBorderActiveNormalBrushKey {
			get {
				// Swapping the literals of two getters would swap which resources they resolve,
				// with no compile error, because each id is only a string.
				if (windowTitleBarButtonBorderActiveNormalBrushKey == null) windowTitleBarButtonBorderActiveNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonBorderActiveNormalBrush");
				return windowTitleBarButtonBorderActiveNormalBrushKey;
			}
		}
		private static volatile ResourceKey windowTitleBarButtonBorderActivePressedBrushKey = null;

		/// <summary>
		///Gets a shared ResourceKey instance for the "WindowTitleBarButtonBorderActivePressedBrush" resource.
		///</summary>
		public static ResourceKey WindowTitleBarButtonBorderActivePressedBrushKey {
			get {
				if (windowTitleBarButtonBorderActivePressedBrushKey == null) windowTitleBarButtonBorderActivePressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonBorderActivePressedBrush");
				// The field is compared with null on every call, but the constructor runs only
				// while the field is still null.
				return windowTitleBarButtonBorderActivePressedBrushKey;
			}
		}
		private static volatile ResourceKey windowTitleBarButtonBorderInactiveDisabledBrushKey = null;

		/// <summary>
		///Gets a shared ResourceKey instance for the "WindowTitleBarButtonBorderInactiveDisabledBrush" resource.
		///</summary>
		public static ResourceKey WindowTitleBarButtonBorderInactiveDisabledBrushKey {
			get {
				if (windowTitleBarButtonBorderInactiveDisabledBrushKey == null) windowTitleBarButtonBorderInactiveDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonBorderInactiveDisabledBrush");
				// Because the key is cached in a static field, it stays referenced until the
				// AppDomain unloads once it has been built.
				return windowTitleBarButtonBorderInactiveDisabledBrushKey;
			}
		}
		private static volatile ResourceKey windowTitleBarButtonBorderInactiveNormalBrushKey = null;

		/// <summary>
		///Gets a shared ResourceKey instance for the "WindowTitleBarButtonBorderInactiveNormalBrush" resource.
		///</summary>
		public static ResourceKey WindowTitleBarButtonBorderInactiveNormalBrushKey {
			get {
				if (windowTitleBarButtonBorderInactiveNormalBrushKey == null) windowTitleBarButtonBorderInactiveNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonBorderInactiveNormalBrush");
				// The id carries both Inactive and Normal parts, and it stays distinct from
				// "WindowTitleBarButtonInnerBorderActiveNormalBrush" and the Alternate ids even
				// though they share most of their wording.
				return windowTitleBarButtonBorderInactiveNormalBrushKey;
			}
		}
		/// <summary>
		/// This id and the Thickness id below have no Active, Inactive or Hover/Pressed/Disabled
		/// part, unlike the Border brush ids just above.
		/// </summary>
		private static volatile ResourceKey windowTitleBarButtonBorderNormalCornerRadiusKey = null;

		/// <summary>
		///Gets a shared ResourceKey instance for the "WindowTitleBarButtonBorderNormalCornerRadius" resource.
		///</summary>
		public static ResourceKey WindowTitleBarButtonBorderNormalCornerRadiusKey {
			get {
				// Only the literal "WindowTitleBarButtonBorderNormalCornerRadius" distinguishes
				// this key from the others. The value's type is whatever the dictionary entry
				// holds.
				if (windowTitleBarButtonBorderNormalCornerRadiusKey == null) windowTitleBarButtonBorderNormalCornerRadiusKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonBorderNormalCornerRadius");
				return windowTitleBarButtonBorderNormalCornerRadiusKey;
			}
		}
		private static volatile ResourceKey windowTitleBarButtonBorderNormalThicknessKey = null;

		/// <summary>
		///Gets a shared ResourceKey instance for the "WindowTitleBarButtonBorderNormalThickness" resource.
		///</summary>
		public static ResourceKey WindowTitleBarButtonBorderNormalThicknessKey {
			get {
				// This id differs from the Alternate margin id both by the Alternate part and by
				// Border versus Margin, so the two are unrelated keys.
				if (windowTitleBarButtonBorderNormalThicknessKey == null) windowTitleBarButtonBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonBorderNormalThickness");
				return windowTitleBarButtonBorderNormalThicknessKey;
			}
		}
		/// <summary>
		/// This is the only id in this class that ends in Style.
		/// </summary>
		private static volatile ResourceKey windowTitleBarButtonElementChromeBorderStyleKey = null;

		/// <summary>
		///Gets a shared ResourceKey instance for the "WindowTitleBarButtonElementChromeBorderStyle" resource.
		///</summary>
		public static ResourceKey WindowTitleBarButtonElementChromeBorderStyleKey {
			get {
				// The key is built exactly like the brush keys. What it resolves to depends solely
				// on the entry stored under "WindowTitleBarButtonElementChromeBorderStyle".
				if (windowTitleBarButtonElementChromeBorderStyleKey == null) windowTitleBarButtonElementChromeBorderStyleKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonElementChromeBorderStyle");
				return windowTitleBarButtonElementChromeBorderStyleKey;
			}
		}
		/// <summary>
		/// Unlike the Alternate foreground set, the regular one includes an Active Disabled id,
		/// which gives it the same six-way split as Background and Border.
		/// </summary>
		private static volatile ResourceKey windowTitleBarButtonForegroundActiveDisabledBrushKey = null;

		/// <summary>
		///Gets a shared ResourceKey instance for the "WindowTitleBarButtonForegroundActiveDisabledBrush" resource.
		///</summary>
		public static ResourceKey WindowTitleBarButtonForegroundActiveDisabledBrushKey {
			get {
				if (windowTitleBarButtonForegroundActiveDisabledBrushKey == null) windowTitleBarButtonForegroundActiveDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonForegroundActiveDisabledBrush");
				return windowTitleBarButtonForegroundActiveDisabledBrushKey;
			}
		}
		private static volatile ResourceKey windowTitleBarButtonForegroundActiveHoverBrushKey = null;

		/// <summary>
		///Gets a shared ResourceKey instance for the "WindowTitleBarButtonForegroundActiveHoverBrush" resource.
		///</summary>
		public static ResourceKey WindowTitleBarButtonForegroundActiveHoverBrushKey {
			get {
				// The same type and id always give an equal key, so this getter returns an
				// equivalent key no matter which thread or caller reaches it first.
				if (windowTitleBarButtonForegroundActiveHoverBrushKey == null) windowTitleBarButtonForegroundActiveHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonForegroundActiveHoverBrush");
				return windowTitleBarButtonForegroundActiveHoverBrushKey;
			}
		}
		private static volatile ResourceKey windowTitleBarButtonForegroundActiveNormalBrushKey = null;

		/// <summary>
		///Gets a shared ResourceKey instance for the "WindowTitleBarButtonForegroundActiveNormalBrush" resource.
		///</summary>
		public static ResourceKey WindowTitleBarButtonForegroundActiveNormalBrushKey {
			get {
				if (windowTitleBarButtonForegroundActiveNormalBrushKey == null) windowTitleBarButtonForegroundActiveNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonForegroundActiveNormalBrush");
				// Nothing in the getter depends on external state beyond its own field, so the key
				// can be read before any window or dictionary exists.
				return windowTitleBarButtonForegroundActiveNormalBrushKey;
			}
		}
		private static volatile ResourceKey windowTitleBarButtonForegroundActivePressedBrushKey = null;

		/// <summary>
		///Gets a shared ResourceKey instance for the "WindowTitleBarButtonForegroundActivePressedBrush" resource.
		///</summary>
		public static ResourceKey WindowTitleBarButtonForegroundActivePressedBrushKey {
			get {
				if (windowTitleBarButtonForegroundActivePressedBrushKey == null) windowTitleBarButtonForegroundActivePressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonForegroundActivePressedBrush");
				// The Pressed, Hover and Normal ids are separate entries, so changing the resource
				// for one state leaves the others untouched.
				return windowTitleBarButtonForegroundActivePressedBrushKey;
			}
		}
		private static volatile ResourceKey windowTitleBarButtonForegroundInactiveDisabledBrushKey = null;

		/// <summary>
		///Gets a shared ResourceKey instance for the "WindowTitleBarButtonForegroundInactiveDisabledBrush" resource.
		///</summary>
		public static ResourceKey WindowTitleBarButtonForegroundInactiveDisabledBrushKey {
			get {
				if (windowTitleBarButtonForegroundInactiveDisabledBrushKey == null) windowTitleBarButtonForegroundInactiveDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonForegroundInactiveDisabledBrush");
				return windowTitleBarButtonForegroundInactiveDisabledBrushKey;
			}
		}
		private static volatile ResourceKey windowTitleBarButtonForegroundInactiveNormalBrushKey = null;

		/// <summary>
		///Gets a shared ResourceKey instance for the "WindowTitleBarButtonForegroundInactiveNormalBrush" resource.
		///</summary>
		public static ResourceKey WindowTitleBarButtonForegroundInactiveNormalBrushKey {
			get {
				if (windowTitleBarButtonForegroundInactiveNormalBrushKey == null) windowTitleBarButtonForegroundInactiveNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonForegroundInactiveNormalBrush");
				// Inactive Normal is the last regular foreground id. Together with Inactive
				// Disabled, it is the only Inactive coverage for foreground.
				return windowTitleBarButtonForegroundInactiveNormalBrushKey;
			}
		}
		/// <summary>
		/// The regular highlight keys mirror the Alternate ones and cover only Active Hover and
		/// Active Pressed.
		/// </summary>
		private static volatile ResourceKey windowTitleBarButtonHighlightActiveHoverBrushKey = null;

		/// <summary>
		///Gets a shared ResourceKey instance for the "WindowTitleBarButtonHighlightActiveHoverBrush" resource.
		///</summary>
		public static ResourceKey WindowTitleBarButtonHighlightActiveHoverBrushKey {
			get {
				if (windowTitleBarButtonHighlightActiveHoverBrushKey == null) windowTitleBarButtonHighlightActiveHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonHighlightActiveHoverBrush");
				return windowTitleBarButtonHighlightActiveHoverBrushKey;
			}
		}
		private static volatile ResourceKey windowTitleBarButtonHighlightActivePressedBrushKey = null;

		/// <summary>
		///Gets a shared ResourceKey instance for the "WindowTitleBarButtonHighlightActivePressedBrush" resource.
		///</summary>
		public static ResourceKey WindowTitleBarButtonHighlightActivePressedBrushKey {
			get {
				if (windowTitleBarButtonHighlightActivePressedBrushKey == null) windowTitleBarButtonHighlightActivePressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonHighlightActivePressedBrush");
				return windowTitleBarButtonHighlightActivePressedBrushKey;
			}
		}
		/// <summary>
		/// The regular InnerBorder set covers the four Active states and has no Inactive ids. The
		/// Alternate InnerBorder set adds Inactive Disabled and Inactive Normal.
		/// </summary>
		private static volatile ResourceKey windowTitleBarButtonInnerBorderActiveDisabledBrushKey = null;

		/// <summary>
		///Gets a shared ResourceKey instance for the "WindowTitleBarButtonInnerBorderActiveDisabledBrush" resource.
		///</summary>
		public static ResourceKey WindowTitleBarButtonInnerBorderActiveDisabledBrushKey {
			get {
				if (windowTitleBarButtonInnerBorderActiveDisabledBrushKey == null) windowTitleBarButtonInnerBorderActiveDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonInnerBorderActiveDisabledBrush");
				return windowTitleBarButtonInnerBorderActiveDisabledBrushKey;
			}
		}
		private static volatile ResourceKey windowTitleBarButtonInnerBorderActiveHoverBrushKey = null;

		/// <summary>
		///Gets a shared ResourceKey instance for the "WindowTitleBarButtonInnerBorderActiveHoverBrush" resource.
		///</summary>
		public static ResourceKey WindowTitleBarButtonInnerBorderActiveHoverBrushKey {
			get {
				if (windowTitleBarButtonInnerBorderActiveHoverBrushKey == null) windowTitleBarButtonInnerBorderActiveHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonInnerBorderActiveHoverBrush");
				// Because the key is immutable once built, sharing this one instance among many
				// callers cannot let one caller change another's lookup.
				return windowTitleBarButtonInnerBorderActiveHoverBrushKey;
			}
		}
		private static volatile ResourceKey windowTitleBarButtonInnerBorderActiveNormalBrushKey = null;

		/// <summary>
		///Gets a shared ResourceKey instance for the "WindowTitleBarButtonInnerBorderActiveNormalBrush" resource.
		///</summary>
		public static ResourceKey WindowTitleBarButtonInnerBorderActiveNormalBrushKey {
			get {
				if (windowTitleBarButtonInnerBorderActiveNormalBrushKey == null) windowTitleBarButtonInnerBorderActiveNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonInnerBorderActiveNormalBrush");
				return windowTitleBarButtonInnerBorderActiveNormalBrushKey;
			}
		}
		/// <summary>
		/// A new key follows the same pattern: a private static volatile field that starts at null,
		/// and a getter that builds a ComponentResourceKey from typeof(AssetResourceKeys) and a new
		/// literal id used nowhere else.
		/// </summary>
		private static volatile ResourceKey windowTitleBarButtonInnerBorderActivePressedBrushKey = null;

		/// <summary>
		///Gets a shared ResourceKey instance for the "WindowTitleBarButtonInnerBorderActivePressedBrush" resource.
		///</summary>
		public static ResourceKey WindowTitleBarButtonInnerBorderActivePressedBrushKey {
			get {
				// If this literal duplicated another getter's id, the two properties would return
				// equal keys and resolve the same resource.
				if (windowTitleBarButtonInnerBorderActivePressedBrushKey == null) windowTitleBarButtonInnerBorderActivePressedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WindowTitleBarButtonInnerBorderActivePressedBrush");
				return windowTitleBarButtonInnerBorderActivePressedBrushKey;
			}
		}
	}
}
