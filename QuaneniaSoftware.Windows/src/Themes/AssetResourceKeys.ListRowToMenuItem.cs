/*
 * Supplies WPF resource keys for list rows, list header rows, list expansion toggle buttons, menus
 * and menu items, each exposed as a static read-only property of type ResourceKey. Every getter
 * follows one pattern: on first read it builds a ComponentResourceKey from the AssetResourceKeys
 * type and a fixed string id, stores it in a static field, and returns that stored instance on
 * every later read. Code or XAML can use the same property both when adding a resource to a
 * dictionary and when looking it up, so both sides agree on the key without repeating the raw id
 * string. No call order is required: any property may be read first, and none depends on another.
 */
namespace QuaneniaSoftware.Windows.Themes {
    using System.CodeDom.Compiler;
    using System.Windows;

	/// <summary>Provides keys for storing resources in an asset dictionary.</summary>
	public static partial class AssetResourceKeys {
		/// <summary>
		/// Key for the normal list row background brush; the getter never returns null, because a
		/// null field is filled before the return.
		/// </summary>
		public static System.Windows.ResourceKey ListRowBackgroundNormalBrushKey {
			get {
				// The type argument ties the key to the assembly that contains AssetResourceKeys,
				// which is the assembly ComponentResourceKey reports for theme lookup. The string
				// is an opaque id that must match the one used wherever this entry is stored.
				if (listRowBackgroundNormalBrushKey == null) listRowBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "FdaE5Fsd3a+4YYnEYnDen9BxVsWdcvzao34wcyTyK97cW9n2tCftHoPLsEl/8f53");
				// On later reads the null check fails and this returns the instance built on the
				// first read.
				return listRowBackgroundNormalBrushKey;
			}
		}
		/// <summary>
		/// Header background keys come in four name variants: Normal, Hover, SelectedNormal and
		/// SelectedHover. Each has its own id, so a dictionary can hold a separate brush for each
		/// state.
		/// </summary>
		public static System.Windows.ResourceKey ListRowHeaderBackgroundHoverBrushKey {
			get {
				// ComponentResourceKey equality compares both the type and the id. Editing this
				// string therefore changes the key's identity, and an entry still stored under the
				// old id would no longer be found through this property.
				if (listRowHeaderBackgroundHoverBrushKey == null) listRowHeaderBackgroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "MED/PpO8QOYnCQOIMIUtIOFfLcsGwf1EJKEAeyKTwelG7UY9XsIiP6QtmhsFeDC/");
				return listRowHeaderBackgroundHoverBrushKey;
			}
		}
		/// <summary>
		/// Plain, unselected header background key, the counterpart of the hover key above.
		/// </summary>
		public static System.Windows.ResourceKey ListRowHeaderBackgroundNormalBrushKey {
			get {
				// Same lazy build-then-cache step as every other getter here; only the field and
				// the id differ.
				if (listRowHeaderBackgroundNormalBrushKey == null) listRowHeaderBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "i8f3RUGCHu8RUlcxdx1isJChhx3iP4zLtGUKYt5urxfvGpdjR784IT/O2EYVj0nY");
				return listRowHeaderBackgroundNormalBrushKey;
			}
		}
		/// <summary>
		/// Selected header background key for the hover state, paired with the selected normal key
		/// below.
		/// </summary>
		public static System.Windows.ResourceKey ListRowHeaderBackgroundSelectedHoverBrushKey {
			get {
				// The id is distinct from the unselected hover id, so selected and unselected
				// hover states resolve to different entries.
				if (listRowHeaderBackgroundSelectedHoverBrushKey == null) listRowHeaderBackgroundSelectedHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "YAunm6lLWmdYgNGnRAIv1gGYfNvL3+UX7nOzejHDtnR8QEEd4SvaLOB4ryLdtlif");
				return listRowHeaderBackgroundSelectedHoverBrushKey;
			}
		}
		/// <summary>
		/// Selected header background key for the non-hover state.
		/// </summary>
		public static System.Windows.ResourceKey ListRowHeaderBackgroundSelectedNormalBrushKey {
			get {
				if (listRowHeaderBackgroundSelectedNormalBrushKey == null) listRowHeaderBackgroundSelectedNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "76mP/zWqbtEyMmh5peoGcEG/8jpFYOxvGmYt7+lb6pXLCUcgLrr66egX6u0CrX5o");
				return listRowHeaderBackgroundSelectedNormalBrushKey;
			}
		}
		/// <summary>
		/// Header border keys mirror the four background variants: Hover, Normal, SelectedHover and
		/// SelectedNormal. Normal also has a thickness key.
		/// </summary>
		public static System.Windows.ResourceKey ListRowHeaderBorderHoverBrushKey {
			get {
				// Lazily built once, then reused for every later read.
				if (listRowHeaderBorderHoverBrushKey == null) listRowHeaderBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "fETqmWjMPNFTbL6eJjRATKgBGXEgl3yGApOSoClwiU9JBtLpQTTYqBbJhiLUZ0mc");
				return listRowHeaderBorderHoverBrushKey;
			}
		}
		/// <summary>
		/// Unselected, non-hover header border brush key.
		/// </summary>
		public static System.Windows.ResourceKey ListRowHeaderBorderNormalBrushKey {
			get {
				if (listRowHeaderBorderNormalBrushKey == null) listRowHeaderBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "7oPnRqg9d09F4W77ilEDtCnQLlgcBwgIdFEsx4xOt2/P5IL9C0kgvkj0H/ZaOkrC");
				return listRowHeaderBorderNormalBrushKey;
			}
		}
		/// <summary>
		/// This key shares the ResourceKey type with the brush keys. Nothing in the key fixes the
		/// kind of value stored under it; the dictionary entry decides that, so a caller must cast
		/// the looked-up value to the type it expects.
		/// </summary>
		public static System.Windows.ResourceKey ListRowHeaderBorderNormalThicknessKey {
			get {
				// The same type-plus-id construction as the brush keys, so thickness values live
				// in the same key space as brushes.
				if (listRowHeaderBorderNormalThicknessKey == null) listRowHeaderBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "WFe5QlB8r8EHhHmpIPWgBepS8q2nsUy5OrRUybV+aU7ipQmCTQ8nNAkGyI7t+fAv");
				return listRowHeaderBorderNormalThicknessKey;
			}
		}
		/// <summary>
		/// Selected header border key for the hover state.
		/// </summary>
		public static System.Windows.ResourceKey ListRowHeaderBorderSelectedHoverBrushKey {
			get {
				if (listRowHeaderBorderSelectedHoverBrushKey == null) listRowHeaderBorderSelectedHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "9Nd2j298/+8S/j7vkTkKhdUyeb8CayTBLKi3pphq/hlMxRwqBeiWi2Nkup+xcSrf");
				return listRowHeaderBorderSelectedHoverBrushKey;
			}
		}
		/// <summary>
		/// Selected header border key for the non-hover state, the last of the four header border
		/// variants.
		/// </summary>
		public static System.Windows.ResourceKey ListRowHeaderBorderSelectedNormalBrushKey {
			get {
				if (listRowHeaderBorderSelectedNormalBrushKey == null) listRowHeaderBorderSelectedNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "eZ4kXnloKaigtuUWoDAVD40XTz/1I/rGYC7jIp+9kblm4tkxXqlBQD+wiOzWjeZN");
				return listRowHeaderBorderSelectedNormalBrushKey;
			}
		}
		/// <summary>
		/// Expansion toggle button keys use Checked, Hover and Normal as state names instead of the
		/// Selected names used by the header keys. Background, border and foreground each have all
		/// three.
		/// </summary>
		public static System.Windows.ResourceKey ListToggleButtonExpansionBackgroundCheckedBrushKey {
			get {
				// Built on first access and cached in its static field like the other keys.
				if (listToggleButtonExpansionBackgroundCheckedBrushKey == null) listToggleButtonExpansionBackgroundCheckedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "xI6mecVSLEw4CfTDClhi3BMVUCsGNEo2JAi7T/qgvXRC3kKjBZs+YnlVDctZbrh9");
				return listToggleButtonExpansionBackgroundCheckedBrushKey;
			}
		}
		/// <summary>
		/// Hover background key for the expansion toggle button.
		/// </summary>
		public static System.Windows.ResourceKey ListToggleButtonExpansionBackgroundHoverBrushKey {
			get {
				if (listToggleButtonExpansionBackgroundHoverBrushKey == null) listToggleButtonExpansionBackgroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "3whsS59UyA7rnkHa5b0YPsbqTuRiYXircT6fX6BH4Y8TqScE++Xl2bmSopq0XESE");
				return listToggleButtonExpansionBackgroundHoverBrushKey;
			}
		}
		/// <summary>
		/// Resting-state background key for the expansion toggle button.
		/// </summary>
		public static System.Windows.ResourceKey ListToggleButtonExpansionBackgroundNormalBrushKey {
			get {
				if (listToggleButtonExpansionBackgroundNormalBrushKey == null) listToggleButtonExpansionBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "a79uAZ8d6x/a+IAYt1LWMnRddrRA0OVPbbvhYI6D0hUa2QQtzSw/Fr7PdccMgMVb");
				return listToggleButtonExpansionBackgroundNormalBrushKey;
			}
		}
		/// <summary>
		/// Checked border key; the border group adds a corner radius key and a thickness key
		/// alongside its three brush keys.
		/// </summary>
		public static System.Windows.ResourceKey ListToggleButtonExpansionBorderCheckedBrushKey {
			get {
				if (listToggleButtonExpansionBorderCheckedBrushKey == null) listToggleButtonExpansionBorderCheckedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "7JbbcZ2WBtygmz8BMdMaLscNw6k5dWBgr9RvC+hxnDsn5tEJRV/kL9fNKVbpgq/E");
				return listToggleButtonExpansionBorderCheckedBrushKey;
			}
		}
		/// <summary>
		/// Hover border brush key for the expansion toggle button.
		/// </summary>
		public static System.Windows.ResourceKey ListToggleButtonExpansionBorderHoverBrushKey {
			get {
				if (listToggleButtonExpansionBorderHoverBrushKey == null) listToggleButtonExpansionBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "LJunrMte3ZZ5BSz5TV64lZmQf/ghOdiqbOuShQ9P26pEXmTujFZvvYMVq6wgA571");
				return listToggleButtonExpansionBorderHoverBrushKey;
			}
		}
		/// <summary>
		/// Normal-state border brush key; the corner radius and thickness keys that follow carry
		/// the same Normal state name.
		/// </summary>
		public static System.Windows.ResourceKey ListToggleButtonExpansionBorderNormalBrushKey {
			get {
				if (listToggleButtonExpansionBorderNormalBrushKey == null) listToggleButtonExpansionBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "cgXRc0Y7TQ5sGLlIJbxHxqxzzRwLD9JpSqn5cmeQoqwA9pZK7N8DGJM/+uEjysTr");
				return listToggleButtonExpansionBorderNormalBrushKey;
			}
		}
		/// <summary>
		/// Corner radius key for the toggle button border. As with the thickness keys, the stored
		/// value's type comes from the dictionary, not from the key.
		/// </summary>
		public static System.Windows.ResourceKey ListToggleButtonExpansionBorderNormalCornerRadiusKey {
			get {
				if (listToggleButtonExpansionBorderNormalCornerRadiusKey == null) listToggleButtonExpansionBorderNormalCornerRadiusKey = new ComponentResourceKey(typeof(AssetResourceKeys), "R0U0Ofvq6bMGAtOCHMgAJo3YZzpOPkvKcq5Yv2wez2rRDB2YwSUnu/8rtonbryhm");
				return listToggleButtonExpansionBorderNormalCornerRadiusKey;
			}
		}
		/// <summary>
		/// Border thickness key for the expansion toggle button.
		/// </summary>
		public static System.Windows.ResourceKey ListToggleButtonExpansionBorderNormalThicknessKey {
			get {
				if (listToggleButtonExpansionBorderNormalThicknessKey == null) listToggleButtonExpansionBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Z7A0EdnzLhrkYp2CkukwVA6ztUbT/KooKYhNTvgsGgq03/WsXQ9uSVD3ik+F+The");
				return listToggleButtonExpansionBorderNormalThicknessKey;
			}
		}
		/// <summary>
		/// Foreground keys complete the toggle button set with the same Checked, Hover and Normal
		/// states.
		/// </summary>
		public static System.Windows.ResourceKey ListToggleButtonExpansionForegroundCheckedBrushKey {
			get {
				if (listToggleButtonExpansionForegroundCheckedBrushKey == null) listToggleButtonExpansionForegroundCheckedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ksr7COcFb2b5SqEFxXe3Cv6nI1jGi4v3YMFwpQFWCJ1oaAzE4l73oqWoYKhndmsy");
				return listToggleButtonExpansionForegroundCheckedBrushKey;
			}
		}
		/// <summary>
		/// Hover foreground key for the expansion toggle button.
		/// </summary>
		public static System.Windows.ResourceKey ListToggleButtonExpansionForegroundHoverBrushKey {
			get {
				if (listToggleButtonExpansionForegroundHoverBrushKey == null) listToggleButtonExpansionForegroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Vc/hF/sCntyV97+xvd2g2z3asuXM6XaceID4vdmCCqbV+JYj8Qqx06sEoGDARZZG");
				return listToggleButtonExpansionForegroundHoverBrushKey;
			}
		}
		/// <summary>
		/// Normal foreground key, the last of the toggle button keys.
		/// </summary>
		public static System.Windows.ResourceKey ListToggleButtonExpansionForegroundNormalBrushKey {
			get {
				if (listToggleButtonExpansionForegroundNormalBrushKey == null) listToggleButtonExpansionForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "8zxPssBIHE6zsbYdc04s3vdHa1UOBL47ddF0kEGMjaYRP3h/YEwDUgedsF7u/xFA");
				return listToggleButtonExpansionForegroundNormalBrushKey;
			}
		}
		/// <summary>
		/// Menu-level keys start here: background, border, edit area, foreground and heading. Most
		/// have only a Normal state; the edit background also has a Hover state.
		/// </summary>
		public static System.Windows.ResourceKey MenuBackgroundNormalBrushKey {
			get {
				// Each id is unique within this class, so no two properties resolve to the same
				// dictionary entry.
				if (menuBackgroundNormalBrushKey == null) menuBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "R8qdc+s1c8OiDzQ/6s2YuBIA0Ka0XFi5MI8l6EuBRjre3mfEvgoBSxOOBhpLmunZ");
				return menuBackgroundNormalBrushKey;
			}
		}
		/// <summary>
		/// Menu border brush key; there is no matching thickness key at menu level.
		/// </summary>
		public static System.Windows.ResourceKey MenuBorderNormalBrushKey {
			get {
				if (menuBorderNormalBrushKey == null) menuBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "bMFzKY75mKQxLOU6A0lVlMw0CGplbR3eb4AcJulG2/LdZO4Oi7j3Z4baV+pk12MA");
				return menuBorderNormalBrushKey;
			}
		}
		/// <summary>
		/// Edit area background key for the hover state, paired with the normal key below.
		/// </summary>
		public static System.Windows.ResourceKey MenuEditBackgroundHoverBrushKey {
			get {
				if (menuEditBackgroundHoverBrushKey == null) menuEditBackgroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "EMrpuIjWSQl96Q/6hz7SPcsiRr9qQBPhPNzh9JrY4m26ZuBgWCijms49kse9yoe3");
				return menuEditBackgroundHoverBrushKey;
			}
		}
		/// <summary>
		/// Edit area background key for the normal state.
		/// </summary>
		public static System.Windows.ResourceKey MenuEditBackgroundNormalBrushKey {
			get {
				if (menuEditBackgroundNormalBrushKey == null) menuEditBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "A/2NFU5nyI98WNY7WUOKIoDRD5h1jEv44u6BvLnDsFScAsNOoZ37zA5FJlQeqk7B");
				return menuEditBackgroundNormalBrushKey;
			}
		}
		/// <summary>
		/// Menu foreground brush key.
		/// </summary>
		public static System.Windows.ResourceKey MenuForegroundNormalBrushKey {
			get {
				if (menuForegroundNormalBrushKey == null) menuForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "bFLfcpMVEWPA9YopGO53Vhx2ccNKnTB36YP+DVvDQq0aretYPVPf9MBmziFyQkkD");
				return menuForegroundNormalBrushKey;
			}
		}
		/// <summary>
		/// Menu heading background key, the only heading key in this group.
		/// </summary>
		public static System.Windows.ResourceKey MenuHeadingBackgroundNormalBrushKey {
			get {
				if (menuHeadingBackgroundNormalBrushKey == null) menuHeadingBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "KYEBmVl/lG3AwD9/lU89wUAoDd9uAEkg7GV3N6238ZydOuppaSzSid5yz6mW9k3U");
				return menuHeadingBackgroundNormalBrushKey;
			}
		}
		/// <summary>
		/// Menu item keys use Disabled, Highlighted and Normal as state names for background,
		/// border and foreground.
		/// </summary>
		public static System.Windows.ResourceKey MenuItemBackgroundDisabledBrushKey {
			get {
				// Lazy construction means the key object does not exist until a caller first asks
				// for it.
				if (menuItemBackgroundDisabledBrushKey == null) menuItemBackgroundDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "AlbV0rC5/2lniEwQVZDL3d2lATGIxxZJCUR1WIGbRTnlFaJyIolt3cSaYCkO88Md");
				return menuItemBackgroundDisabledBrushKey;
			}
		}
		/// <summary>
		/// Highlighted menu item background key.
		/// </summary>
		public static System.Windows.ResourceKey MenuItemBackgroundHighlightedBrushKey {
			get {
				if (menuItemBackgroundHighlightedBrushKey == null) menuItemBackgroundHighlightedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "KIuwHz7TawHE/MAMFAlCpUbHotI/mpmWssXu+ZJwSC6rJ9wUcJQ91B5SrJ2c24ZM");
				return menuItemBackgroundHighlightedBrushKey;
			}
		}
		/// <summary>
		/// Normal menu item background key.
		/// </summary>
		public static System.Windows.ResourceKey MenuItemBackgroundNormalBrushKey {
			get {
				if (menuItemBackgroundNormalBrushKey == null) menuItemBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "3PSNnyMlXTJxe4twT8Zj2WQyvoh1aUlXwAY9X2Rm2XZayfzFPxUfu2XIkR+qzyLR");
				return menuItemBackgroundNormalBrushKey;
			}
		}
		/// <summary>
		/// Disabled menu item border brush key.
		/// </summary>
		public static System.Windows.ResourceKey MenuItemBorderDisabledBrushKey {
			get {
				if (menuItemBorderDisabledBrushKey == null) menuItemBorderDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "T29r2MOG4Ygs0bb8yCtHFsIrOdolYEiY5TYlt8ymQF9+M8FiR0bstqmpMNwL7gVu");
				return menuItemBorderDisabledBrushKey;
			}
		}
		/// <summary>
		/// Highlighted menu item border brush key.
		/// </summary>
		public static System.Windows.ResourceKey MenuItemBorderHighlightedBrushKey {
			get {
				if (menuItemBorderHighlightedBrushKey == null) menuItemBorderHighlightedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "SCrIx75UjcZVKCIGyNxqQTv33IRdqT+BJlhbYBsEvumg+AqTtQqeP9x3SDMbHXMV");
				return menuItemBorderHighlightedBrushKey;
			}
		}
		/// <summary>
		/// Normal menu item border brush key; the corner radius and thickness keys below share the
		/// Normal state name.
		/// </summary>
		public static System.Windows.ResourceKey MenuItemBorderNormalBrushKey {
			get {
				if (menuItemBorderNormalBrushKey == null) menuItemBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "9ebPfrB7m/GThPuTVTv1AWWqTs/LL5miDdXsE645ZuZMBk8Sq3G3CB2y5VFwuhgd");
				return menuItemBorderNormalBrushKey;
			}
		}
		/// <summary>
		/// Corner radius key for the menu item border.
		/// </summary>
		public static System.Windows.ResourceKey MenuItemBorderNormalCornerRadiusKey {
			get {
				if (menuItemBorderNormalCornerRadiusKey == null) menuItemBorderNormalCornerRadiusKey = new ComponentResourceKey(typeof(AssetResourceKeys), "ZLP+i84Q3s4SCX0so5dXvdUha20mVQ2yVdfpl8cn4WWrCL0wvrphcd8VojSDQvNh");
				return menuItemBorderNormalCornerRadiusKey;
			}
		}
		/// <summary>
		/// Border thickness key for menu items.
		/// </summary>
		public static System.Windows.ResourceKey MenuItemBorderNormalThicknessKey {
			get {
				if (menuItemBorderNormalThicknessKey == null) menuItemBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "nudUJHfXETmcuchzfX0QFgc1UMcAbYmRYu80cu0hHkwqM6DIkZhldtugkCj2QNvo");
				return menuItemBorderNormalThicknessKey;
			}
		}
		/// <summary>
		/// Disabled foreground key, completing the Disabled state across background, border and
		/// foreground.
		/// </summary>
		public static System.Windows.ResourceKey MenuItemForegroundDisabledBrushKey {
			get {
				if (menuItemForegroundDisabledBrushKey == null) menuItemForegroundDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "tzTL2DxSsSjj4ZQMcDTfQQNeRv0Gsz4wZ8ODIwCov4O5WOYyAFNxymhU04JZ4PnB");
				return menuItemForegroundDisabledBrushKey;
			}
		}
		/// <summary>
		/// Highlighted menu item foreground key.
		/// </summary>
		public static System.Windows.ResourceKey MenuItemForegroundHighlightedBrushKey {
			get {
				if (menuItemForegroundHighlightedBrushKey == null) menuItemForegroundHighlightedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "xcC8M+Fb7Ez/5jFAXbqDZK1jCxQRKlCOQWH+uvJjQHcgeqEAPh1pPeUUEyqOsEJN");
				return menuItemForegroundHighlightedBrushKey;
			}
		}
		/// <summary>
		/// Normal menu item foreground key.
		/// </summary>
		public static System.Windows.ResourceKey MenuItemForegroundNormalBrushKey {
			get {
				if (menuItemForegroundNormalBrushKey == null) menuItemForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "vXNQviH7nu9XLCAtqiEYwoV/4tyahXQnAZvMoYK39KBiTVhoWtWuCSJUjX77DK7q");
				return menuItemForegroundNormalBrushKey;
			}
		}
		/// <summary>
		/// Glyph keys cover only the Normal state: background and border brushes, border corner
		/// radius and border thickness.
		/// </summary>
		public static System.Windows.ResourceKey MenuItemGlyphBackgroundNormalBrushKey {
			get {
				if (menuItemGlyphBackgroundNormalBrushKey == null) menuItemGlyphBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "Tv/pCOXkrJlHE1VdDjoUJpan6JRG5XhF4DU+BBYqjSxpBWnf9z/N6upqVIb1s5U+");
				return menuItemGlyphBackgroundNormalBrushKey;
			}
		}
		/// <summary>
		/// Glyph border brush key.
		/// </summary>
		public static System.Windows.ResourceKey MenuItemGlyphBorderNormalBrushKey {
			get {
				if (menuItemGlyphBorderNormalBrushKey == null) menuItemGlyphBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), "bKpqU3+vqSgexQl9jm6mfxgiz5fDLfbERNdijx9fxlVPt10KaNm2RT3Dahk8oAUB");
				return menuItemGlyphBorderNormalBrushKey;
			}
		}
		/// <summary>
		/// Glyph border corner radius key; the value's type comes from the dictionary entry, not
		/// from this key.
		/// </summary>
		public static System.Windows.ResourceKey MenuItemGlyphBorderNormalCornerRadiusKey {
			get {
				if (menuItemGlyphBorderNormalCornerRadiusKey == null) menuItemGlyphBorderNormalCornerRadiusKey = new ComponentResourceKey(typeof(AssetResourceKeys), "spRdAR4QmgakQ9xZ3O7HBm4eCNf5NhDyvLUlN6j1bM1lTIavPiixzmJLqelo0JP2");
				return menuItemGlyphBorderNormalCornerRadiusKey;
			}
		}
		/// <summary>
		/// Glyph border thickness key, the last property here, built and cached on first read like
		/// every other key.
		/// </summary>
		public static System.Windows.ResourceKey MenuItemGlyphBorderNormalThicknessKey {
			get {
				if (menuItemGlyphBorderNormalThicknessKey == null) menuItemGlyphBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), "0tGohOBZi8Q2zh6fL33NasKjEPC8vHsvBGxqwmbj9Ryf0gHbOeMfNHqlZV4ZnMnI");
				return menuItemGlyphBorderNormalThicknessKey;
			}
		}
	}
}
