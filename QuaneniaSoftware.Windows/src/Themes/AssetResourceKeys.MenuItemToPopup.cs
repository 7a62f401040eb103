/*
 * Supplies the WPF resource keys used to style menus, popups, the navigation bar, navigation pane
 * headers and the popup gallery filter. Each key is a static property that returns a
 * ComponentResourceKey. Every getter follows the same pattern: it reads its backing field, and
 * only when that field is null it builds a key from the AssetResourceKeys type and a string id
 * equal to the property name, stores it, and returns it. Later reads return the stored object, so
 * code and XAML that use the same property share one key instance. Code that defines a resource
 * and code that looks it up match only on this type and id pair, so no call order is needed
 * between them.
 */
using System.CodeDom.Compiler;
using System.Windows;


namespace QuaneniaSoftware.Windows.Themes {
	/// <summary>
	/// Provides resource keys that can be used to retrieve asset-specific resources at run-time.
	/// </summary>
	public static partial class AssetResourceKeys {

		/// <summary>
		/// Creates the key on first read. The ?? operator returns the field when it is not null;
		/// otherwise the assignment in parentheses stores a new key and is itself the returned
		/// value. For example, the first call finds null and builds a key with id
		/// "MenuItemIconColumnBackgroundNormalBrushKey"; the second call returns that same object.
		/// </summary>
		public static ResourceKey MenuItemIconColumnBackgroundNormalBrushKey {
			get {
				// A resource is found only when both the type and the id match. The id string must
				// therefore stay identical to the id used where the resource is defined, and
				// changing only one side makes the lookup fail.
				return _menuItemIconColumnBackgroundNormalBrushKey ?? (_menuItemIconColumnBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"MenuItemIconColumnBackgroundNormalBrushKey"));
			}
		}

		/// <summary>
		/// Each getter must read and assign only its own field. If it used a neighbour's field, the
		/// first property read would set the key that both properties then return.
		/// </summary>
		public static ResourceKey MenuItemIconColumnBorderNormalBrushKey {
			get {
				return _menuItemIconColumnBorderNormalBrushKey ?? (_menuItemIconColumnBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"MenuItemIconColumnBorderNormalBrushKey"));
			}
		}

		/// <summary>
		/// The key only names a resource, so the declared type ResourceKey says nothing about the
		/// stored value. Whatever object is defined under this id is returned, and the receiving
		/// property must accept it.
		/// </summary>
		public static ResourceKey MenuItemIconColumnBorderNormalThicknessKey {
			get {
				return _menuItemIconColumnBorderNormalThicknessKey ?? (_menuItemIconColumnBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"MenuItemIconColumnBorderNormalThicknessKey"));
			}
		}

		/// <summary>
		/// typeof(AssetResourceKeys) is the type part of the key. The key's assembly is therefore
		/// the one that defines AssetResourceKeys, and WPF searches that assembly's theme resources
		/// for component keys.
		/// </summary>
		public static ResourceKey MenuItemInnerBorderDisabledBrushKey {
			get {
				return _menuItemInnerBorderDisabledBrushKey ?? (_menuItemInnerBorderDisabledBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"MenuItemInnerBorderDisabledBrushKey"));
			}
		}

		/// <summary>
		/// No lock guards the null check and the assignment. Concurrent first reads may each build
		/// a key, and the last write is kept. ComponentResourceKey equality compares type and id,
		/// so either instance finds the same resource.
		/// </summary>
		public static ResourceKey MenuItemInnerBorderHighlightedBrushKey {
			get {
				return _menuItemInnerBorderHighlightedBrushKey ?? (_menuItemInnerBorderHighlightedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"MenuItemInnerBorderHighlightedBrushKey"));
			}
		}

		/// <summary>
		/// The return type is ResourceKey, not the concrete key class. Callers can pass it to
		/// FindResource, TryFindResource or SetResourceReference without depending on how the key
		/// is built.
		/// </summary>
		public static ResourceKey MenuItemInnerBorderNormalBrushKey {
			get {
				return _menuItemInnerBorderNormalBrushKey ?? (_menuItemInnerBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"MenuItemInnerBorderNormalBrushKey"));
			}
		}

		/// <summary>
		/// The verbatim @ prefix has no effect here because the id contains no backslashes or
		/// quotes. The value is the plain property name.
		/// </summary>
		public static ResourceKey MenuItemInnerBorderNormalThicknessKey {
			get {
				return _menuItemInnerBorderNormalThicknessKey ?? (_menuItemInnerBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"MenuItemInnerBorderNormalThicknessKey"));
			}
		}

		public static ResourceKey MenuItemPopupGlyphBackgroundNormalBrushKey {
			get {
				return _menuItemPopupGlyphBackgroundNormalBrushKey ?? (_menuItemPopupGlyphBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"MenuItemPopupGlyphBackgroundNormalBrushKey"));
			}
		}

		/// <summary>
		/// The id is the only thing that tells this key apart from the others in the class. Two
		/// properties given the same id would compare equal and resolve to one shared resource.
		/// </summary>
		public static ResourceKey MenuPaddingNormalThicknessKey {
			get {
				return _menuPaddingNormalThicknessKey ?? (_menuPaddingNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"MenuPaddingNormalThicknessKey"));
			}
		}

		/// <summary>
		/// A missing resource for this key is not detected here. Building the key never consults
		/// any dictionary, so the failure appears only when a lookup is made.
		/// </summary>
		public static ResourceKey MenuPopupAnchorBackgroundOpenedBrushKey {
			get {
				return _menuPopupAnchorBackgroundOpenedBrushKey ?? (_menuPopupAnchorBackgroundOpenedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"MenuPopupAnchorBackgroundOpenedBrushKey"));
			}
		}

		public static ResourceKey MenuPopupBackgroundNormalBrushKey {
			get {
				return _menuPopupBackgroundNormalBrushKey ?? (_menuPopupBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"MenuPopupBackgroundNormalBrushKey"));
			}
		}

		public static ResourceKey MenuPopupBorderNormalBrushKey {
			get {
				return _menuPopupBorderNormalBrushKey ?? (_menuPopupBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"MenuPopupBorderNormalBrushKey"));
			}
		}

		public static ResourceKey MenuPopupInnerBorderNormalBrushKey {
			get {
				return _menuPopupInnerBorderNormalBrushKey ?? (_menuPopupInnerBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"MenuPopupInnerBorderNormalBrushKey"));
			}
		}

		public static ResourceKey MenuSeparatorBackgroundNormalBrushKey {
			get {
				return _menuSeparatorBackgroundNormalBrushKey ?? (_menuSeparatorBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"MenuSeparatorBackgroundNormalBrushKey"));
			}
		}

		public static ResourceKey MenuSeparatorHighlightNormalBrushKey {
			get {
				return _menuSeparatorHighlightNormalBrushKey ?? (_menuSeparatorHighlightNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"MenuSeparatorHighlightNormalBrushKey"));
			}
		}

		/// <summary>
		/// Equal keys also produce equal hash codes. Dictionaries that store resources under a key
		/// created elsewhere with the same type and id still find the entry through this instance.
		/// </summary>
		public static ResourceKey NavigationBarPopupButtonBackgroundHoverBrushKey {
			get {
				return _navigationBarPopupButtonBackgroundHoverBrushKey ?? (_navigationBarPopupButtonBackgroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"NavigationBarPopupButtonBackgroundHoverBrushKey"));
			}
		}

		public static ResourceKey NavigationBarPopupButtonBackgroundOpenedBrushKey {
			get {
				return _navigationBarPopupButtonBackgroundOpenedBrushKey ?? (_navigationBarPopupButtonBackgroundOpenedBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"NavigationBarPopupButtonBackgroundOpenedBrushKey"));
			}
		}

		public static ResourceKey NavigationBarSplitterBackgroundNormalBrushKey {
			get {
				return _navigationBarSplitterBackgroundNormalBrushKey ?? (_navigationBarSplitterBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"NavigationBarSplitterBackgroundNormalBrushKey"));
			}
		}

		/// <summary>
		/// Reading this property any number of times allocates at most one key in single-threaded
		/// use. After the first call, the getter is only a field read and a null test.
		/// </summary>
		public static ResourceKey NavigationPaneHeaderBackgroundHoverBrushKey {
			get {
				return _navigationPaneHeaderBackgroundHoverBrushKey ?? (_navigationPaneHeaderBackgroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"NavigationPaneHeaderBackgroundHoverBrushKey"));
			}
		}

		public static ResourceKey NavigationPaneHeaderBackgroundSelectedHoverBrushKey {
			get {
				return _navigationPaneHeaderBackgroundSelectedHoverBrushKey ?? (_navigationPaneHeaderBackgroundSelectedHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"NavigationPaneHeaderBackgroundSelectedHoverBrushKey"));
			}
		}

		public static ResourceKey NavigationPaneHeaderBackgroundSelectedNormalBrushKey {
			get {
				return _navigationPaneHeaderBackgroundSelectedNormalBrushKey ?? (_navigationPaneHeaderBackgroundSelectedNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"NavigationPaneHeaderBackgroundSelectedNormalBrushKey"));
			}
		}

		public static ResourceKey NavigationPaneHeaderBorderHoverBrushKey {
			get {
				return _navigationPaneHeaderBorderHoverBrushKey ?? (_navigationPaneHeaderBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"NavigationPaneHeaderBorderHoverBrushKey"));
			}
		}

		public static ResourceKey NavigationPaneHeaderBorderSelectedHoverBrushKey {
			get {
				return _navigationPaneHeaderBorderSelectedHoverBrushKey ?? (_navigationPaneHeaderBorderSelectedHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"NavigationPaneHeaderBorderSelectedHoverBrushKey"));
			}
		}

		public static ResourceKey NavigationPaneHeaderBorderSelectedNormalBrushKey {
			get {
				return _navigationPaneHeaderBorderSelectedNormalBrushKey ?? (_navigationPaneHeaderBorderSelectedNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"NavigationPaneHeaderBorderSelectedNormalBrushKey"));
			}
		}

		public static ResourceKey NavigationPaneHeaderForegroundHoverBrushKey {
			get {
				return _navigationPaneHeaderForegroundHoverBrushKey ?? (_navigationPaneHeaderForegroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"NavigationPaneHeaderForegroundHoverBrushKey"));
			}
		}

		public static ResourceKey NavigationPaneHeaderForegroundNormalBrushKey {
			get {
				return _navigationPaneHeaderForegroundNormalBrushKey ?? (_navigationPaneHeaderForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"NavigationPaneHeaderForegroundNormalBrushKey"));
			}
		}

		public static ResourceKey NavigationPaneHeaderHighlightHoverBrushKey {
			get {
				return _navigationPaneHeaderHighlightHoverBrushKey ?? (_navigationPaneHeaderHighlightHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"NavigationPaneHeaderHighlightHoverBrushKey"));
			}
		}

		/// <summary>
		/// The id is case-sensitive because it is an ordinary string compared for equality. A
		/// definition that differs only in letter case is not matched.
		/// </summary>
		public static ResourceKey NavigationPaneHeaderHighlightSelectedHoverBrushKey {
			get {
				return _navigationPaneHeaderHighlightSelectedHoverBrushKey ?? (_navigationPaneHeaderHighlightSelectedHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"NavigationPaneHeaderHighlightSelectedHoverBrushKey"));
			}
		}

		public static ResourceKey NavigationPaneHeaderHighlightSelectedNormalBrushKey {
			get {
				return _navigationPaneHeaderHighlightSelectedNormalBrushKey ?? (_navigationPaneHeaderHighlightSelectedNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"NavigationPaneHeaderHighlightSelectedNormalBrushKey"));
			}
		}

		public static ResourceKey NavigationPaneHeaderInnerBorderHoverBrushKey {
			get {
				return _navigationPaneHeaderInnerBorderHoverBrushKey ?? (_navigationPaneHeaderInnerBorderHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"NavigationPaneHeaderInnerBorderHoverBrushKey"));
			}
		}

		public static ResourceKey NavigationPaneHeaderInnerBorderSelectedHoverBrushKey {
			get {
				return _navigationPaneHeaderInnerBorderSelectedHoverBrushKey ?? (_navigationPaneHeaderInnerBorderSelectedHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"NavigationPaneHeaderInnerBorderSelectedHoverBrushKey"));
			}
		}

		public static ResourceKey NavigationPaneHeaderInnerBorderSelectedNormalBrushKey {
			get {
				return _navigationPaneHeaderInnerBorderSelectedNormalBrushKey ?? (_navigationPaneHeaderInnerBorderSelectedNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"NavigationPaneHeaderInnerBorderSelectedNormalBrushKey"));
			}
		}

		/// <summary>
		/// This key and the menu-specific popup keys are built from different id strings. They are
		/// independent keys, and each resolves on its own even if both hold the same value.
		/// </summary>
		public static ResourceKey PopupBackgroundNormalBrushKey {
			get {
				return _popupBackgroundNormalBrushKey ?? (_popupBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"PopupBackgroundNormalBrushKey"));
			}
		}

		public static ResourceKey PopupBorderNormalBrushKey {
			get {
				return _popupBorderNormalBrushKey ?? (_popupBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"PopupBorderNormalBrushKey"));
			}
		}

		/// <summary>
		/// As with the other thickness ids, the value stored under this key is whatever the
		/// defining dictionary supplies. The Thickness part of the name is just text inside the id.
		/// </summary>
		public static ResourceKey PopupBorderNormalThicknessKey {
			get {
				return _popupBorderNormalThicknessKey ?? (_popupBorderNormalThicknessKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"PopupBorderNormalThicknessKey"));
			}
		}

		/// <summary>
		/// Like every getter here, this one takes no input and cannot return null. Either the field
		/// already holds a key, or a new key is assigned and returned in the same expression.
		/// </summary>
		public static ResourceKey PopupGalleryFilterBackgroundNormalBrushKey {
			get {
				return _popupGalleryFilterBackgroundNormalBrushKey ?? (_popupGalleryFilterBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"PopupGalleryFilterBackgroundNormalBrushKey"));
			}
		}

		public static ResourceKey PopupGalleryFilterForegroundHoverBrushKey {
			get {
				return _popupGalleryFilterForegroundHoverBrushKey ?? (_popupGalleryFilterForegroundHoverBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"PopupGalleryFilterForegroundHoverBrushKey"));
			}
		}

		public static ResourceKey PopupGalleryFilterForegroundNormalBrushKey {
			get {
				return _popupGalleryFilterForegroundNormalBrushKey ?? (_popupGalleryFilterForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"PopupGalleryFilterForegroundNormalBrushKey"));
			}
		}

		public static ResourceKey PopupGripperBackgroundNormalBrushKey {
			get {
				return _popupGripperBackgroundNormalBrushKey ?? (_popupGripperBackgroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"PopupGripperBackgroundNormalBrushKey"));
			}
		}

		public static ResourceKey PopupGripperBorderNormalBrushKey {
			get {
				return _popupGripperBorderNormalBrushKey ?? (_popupGripperBorderNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"PopupGripperBorderNormalBrushKey"));
			}
		}

		public static ResourceKey PopupGripperForegroundNormalBrushKey {
			get {
				return _popupGripperForegroundNormalBrushKey ?? (_popupGripperForegroundNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"PopupGripperForegroundNormalBrushKey"));
			}
		}

		public static ResourceKey PopupGripperHighlightNormalBrushKey {
			get {
				// The field is written only inside this getter. Once assigned, it is never reset,
				// so the key keeps its identity for the lifetime of the AppDomain.
				return _popupGripperHighlightNormalBrushKey ?? (_popupGripperHighlightNormalBrushKey = new ComponentResourceKey(typeof(AssetResourceKeys), @"PopupGripperHighlightNormalBrushKey"));
			}
		}
	}
}
