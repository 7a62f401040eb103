namespace QuaneniaSoftware.Windows.Themes {
    using System.CodeDom.Compiler;
    using System.Windows;

	/// <summary>Provides keys for storing resources in an asset dictionary.</summary>
	public static partial class AssetResourceKeys {
		/// <summary>
		/// Lookups match a ComponentResourceKey by its owning type and its id string, not by
		/// instance. Changing either the type or the string breaks every theme dictionary and style
		/// that stores or finds a resource under this key.
		/// </summary>
		public static System.Windows.ResourceKey ListRowBackgroundNormalBrushKey {
			get {
				// Created on the first read and cached in the field, so later reads return the
				// same instance. There is no lock. Two threads reading at once may each build a
				// key, but both keys compare equal, so either one finds the same resource.
				if (yi == null) yi = new ComponentResourceKey(typeof(AssetResourceKeys), "FdaE5Fsd3a+4YYnEYnDen9BxVsWdcvzao34wcyTyK97cW9n2tCftHoPLsEl/8f53");
				return yi;
			}
		}
		/// <summary>
		/// Hover and Normal header keys are separate entries, so a theme must define both. A lookup
		/// under a key with no resource finds nothing for that state.
		/// </summary>
		public static System.Windows.ResourceKey ListRowHeaderBackgroundHoverBrushKey {
			get {
				if (yj == null) yj = new ComponentResourceKey(typeof(AssetResourceKeys), "MED/PpO8QOYnCQOIMIUtIOFfLcsGwf1EJKEAeyKTwelG7UY9XsIiP6QtmhsFeDC/");
				return yj;
			}
		}
		public static System.Windows.ResourceKey ListRowHeaderBackgroundNormalBrushKey {
			get {
				if (yk == null) yk = new ComponentResourceKey(typeof(AssetResourceKeys), "i8f3RUGCHu8RUlcxdx1isJChhx3iP4zLtGUKYt5urxfvGpdjR784IT/O2EYVj0nY");
				return yk;
			}
		}
		/// <summary>
		/// SelectedHover and SelectedNormal cover rows that are both selected and in that pointer
		/// state. They are distinct from the plain Hover and Normal keys.
		/// </summary>
		public static System.Windows.ResourceKey ListRowHeaderBackgroundSelectedHoverBrushKey {
			get {
				if (yl == null) yl = new ComponentResourceKey(typeof(AssetResourceKeys), "YAunm6lLWmdYgNGnRAIv1gGYfNvL3+UX7nOzejHDtnR8QEEd4SvaLOB4ryLdtlif");
				return yl;
			}
		}
		public static System.Windows.ResourceKey ListRowHeaderBackgroundSelectedNormalBrushKey {
			get {
				if (ym == null) ym = new ComponentResourceKey(typeof(AssetResourceKeys), "76mP/zWqbtEyMmh5peoGcEG/8jpFYOxvGmYt7+lb6pXLCUcgLrr66egX6u0CrX5o");
				return ym;
			}
		}
		public static System.Windows.ResourceKey ListRowHeaderBorderHoverBrushKey {
			get {
				if (yn == null) yn = new ComponentResourceKey(typeof(AssetResourceKeys), "fETqmWjMPNFTbL6eJjRATKgBGXEgl3yGApOSoClwiU9JBtLpQTTYqBbJhiLUZ0mc");
				return yn;
			}
		}
		public static System.Windows.ResourceKey ListRowHeaderBorderNormalBrushKey {
			get {
				if (yo == null) yo = new ComponentResourceKey(typeof(AssetResourceKeys), "7oPnRqg9d09F4W77ilEDtCnQLlgcBwgIdFEsx4xOt2/P5IL9C0kgvkj0H/ZaOkrC");
				return yo;
			}
		}
		/// <summary>
		/// A thickness key, not a brush key. The resource stored under it must be a Thickness value
		/// for a border to accept it.
		/// </summary>
		public static System.Windows.ResourceKey ListRowHeaderBorderNormalThicknessKey {
			get {
				// Each id string must be unique across the whole class. Two properties sharing a
				// string would resolve to the same resource.
				if (yp == null) yp = new ComponentResourceKey(typeof(AssetResourceKeys), "WFe5QlB8r8EHhHmpIPWgBepS8q2nsUy5OrRUybV+aU7ipQmCTQ8nNAkGyI7t+fAv");
				return yp;
			}
		}
		public static System.Windows.ResourceKey ListRowHeaderBorderSelectedHoverBrushKey {
			get {
				if (yq == null) yq = new ComponentResourceKey(typeof(AssetResourceKeys), "9Nd2j298/+8S/j7vkTkKhdUyeb8CayTBLKi3pphq/hlMxRwqBeiWi2Nkup+xcSrf");
				return yq;
			}
		}
		public static System.Windows.ResourceKey ListRowHeaderBorderSelectedNormalBrushKey {
			get {
				if (yr == null) yr = new ComponentResourceKey(typeof(AssetResourceKeys), "eZ4kXnloKaigtuUWoDAVD40XTz/1I/rGYC7jIp+9kblm4tkxXqlBQD+wiOzWjeZN");
				return yr;
			}
		}
		/// <summary>
		/// The expansion toggle keys come in Checked, Hover and Normal variants for background,
		/// border and foreground. A theme is expected to fill each state it styles.
		/// </summary>
		public static System.Windows.ResourceKey ListToggleButtonExpansionBackgroundCheckedBrushKey {
			get {
				if (ys == null) ys = new ComponentResourceKey(typeof(AssetResourceKeys), "xI6mecVSLEw4CfTDClhi3BMVUCsGNEo2JAi7T/qgvXRC3kKjBZs+YnlVDctZbrh9");
				return ys;
			}
		}
		public static System.Windows.ResourceKey ListToggleButtonExpansionBackgroundHoverBrushKey {
			get {
				if (yt == null) yt = new ComponentResourceKey(typeof(AssetResourceKeys), "3whsS59UyA7rnkHa5b0YPsbqTuRiYXircT6fX6BH4Y8TqScE++Xl2bmSopq0XESE");
				return yt;
			}
		}
		public static System.Windows.ResourceKey ListToggleButtonExpansionBackgroundNormalBrushKey {
			get {
				if (yu == null) yu = new ComponentResourceKey(typeof(AssetResourceKeys), "a79uAZ8d6x/a+IAYt1LWMnRddrRA0OVPbbvhYI6D0hUa2QQtzSw/Fr7PdccMgMVb");
				return yu;
			}
		}
		public static System.Windows.ResourceKey ListToggleButtonExpansionBorderCheckedBrushKey {
			get {
				if (yv == null) yv = new ComponentResourceKey(typeof(AssetResourceKeys), "7JbbcZ2WBtygmz8BMdMaLscNw6k5dWBgr9RvC+hxnDsn5tEJRV/kL9fNKVbpgq/E");
				return yv;
			}
		}
		public static System.Windows.ResourceKey ListToggleButtonExpansionBorderHoverBrushKey {
			get {
				if (yw == null) yw = new ComponentResourceKey(typeof(AssetResourceKeys), "LJunrMte3ZZ5BSz5TV64lZmQf/ghOdiqbOuShQ9P26pEXmTujFZvvYMVq6wgA571");
				return yw;
			}
		}
		public static System.Windows.ResourceKey ListToggleButtonExpansionBorderNormalBrushKey {
			get {
				if (yx == null) yx = new ComponentResourceKey(typeof(AssetResourceKeys), "cgXRc0Y7TQ5sGLlIJbxHxqxzzRwLD9JpSqn5cmeQoqwA9pZK7N8DGJM/+uEjysTr");
				return yx;
			}
		}
		/// <summary>
		/// A corner-radius key. The resource stored under it must be a CornerRadius value, unlike
		/// the neighbouring brush keys.
		/// </summary>
		public static System.Windows.ResourceKey ListToggleButtonExpansionBorderNormalCornerRadiusKey {
			get {
				if (yy == null) yy = new ComponentResourceKey(typeof(AssetResourceKeys), "R0U0Ofvq6bMGAtOCHMgAJo3YZzpOPkvKcq5Yv2wez2rRDB2YwSUnu/8rtonbryhm");
				return yy;
			}
		}
		/// <summary>
		/// A thickness key for the expansion toggle border, paired with the corner-radius key
		/// above.
		/// </summary>
		public static System.Windows.ResourceKey ListToggleButtonExpansionBorderNormalThicknessKey {
			get {
				if (yz == null) yz = new ComponentResourceKey(typeof(AssetResourceKeys), "Z7A0EdnzLhrkYp2CkukwVA6ztUbT/KooKYhNTvgsGgq03/WsXQ9uSVD3ik+F+The");
				return yz;
			}
		}
		public static System.Windows.ResourceKey ListToggleButtonExpansionForegroundCheckedBrushKey {
			get {
				if (za == null) za = new ComponentResourceKey(typeof(AssetResourceKeys), "ksr7COcFb2b5SqEFxXe3Cv6nI1jGi4v3YMFwpQFWCJ1oaAzE4l73oqWoYKhndmsy");
				return za;
			}
		}
		public static System.Windows.ResourceKey ListToggleButtonExpansionForegroundHoverBrushKey {
			get {
				if (zb == null) zb = new ComponentResourceKey(typeof(AssetResourceKeys), "Vc/hF/sCntyV97+xvd2g2z3asuXM6XaceID4vdmCCqbV+JYj8Qqx06sEoGDARZZG");
				return zb;
			}
		}
		public static System.Windows.ResourceKey ListToggleButtonExpansionForegroundNormalBrushKey {
			get {
				if (zc == null) zc = new ComponentResourceKey(typeof(AssetResourceKeys), "8zxPssBIHE6zsbYdc04s3vdHa1UOBL47ddF0kEGMjaYRP3h/YEwDUgedsF7u/xFA");
				return zc;
			}
		}
		/// <summary>
		/// The menu keys start here. The backing fields continue the same two-letter sequence as
		/// the list keys, and each field belongs to exactly one property.
		/// </summary>
		public static System.Windows.ResourceKey MenuBackgroundNormalBrushKey {
			get {
				if (zd == null) zd = new ComponentResourceKey(typeof(AssetResourceKeys), "R8qdc+s1c8OiDzQ/6s2YuBIA0Ka0XFi5MI8l6EuBRjre3mfEvgoBSxOOBhpLmunZ");
				return zd;
			}
		}
		public static System.Windows.ResourceKey MenuBorderNormalBrushKey {
			get {
				if (ze == null) ze = new ComponentResourceKey(typeof(AssetResourceKeys), "bMFzKY75mKQxLOU6A0lVlMw0CGplbR3eb4AcJulG2/LdZO4Oi7j3Z4baV+pk12MA");
				return ze;
			}
		}
		/// <summary>
		/// The Edit keys are kept apart from the MenuItem keys, so editable menu content can be
		/// styled without changing item appearance.
		/// </summary>
		public static System.Windows.ResourceKey MenuEditBackgroundHoverBrushKey {
			get {
				if (zf == null) zf = new ComponentResourceKey(typeof(AssetResourceKeys), "EMrpuIjWSQl96Q/6hz7SPcsiRr9qQBPhPNzh9JrY4m26ZuBgWCijms49kse9yoe3");
				return zf;
			}
		}
		public static System.Windows.ResourceKey MenuEditBackgroundNormalBrushKey {
			get {
				if (zg == null) zg = new ComponentResourceKey(typeof(AssetResourceKeys), "A/2NFU5nyI98WNY7WUOKIoDRD5h1jEv44u6BvLnDsFScAsNOoZ37zA5FJlQeqk7B");
				return zg;
			}
		}
		public static System.Windows.ResourceKey MenuForegroundNormalBrushKey {
			get {
				if (zh == null) zh = new ComponentResourceKey(typeof(AssetResourceKeys), "bFLfcpMVEWPA9YopGO53Vhx2ccNKnTB36YP+DVvDQq0aretYPVPf9MBmziFyQkkD");
				return zh;
			}
		}
		public static System.Windows.ResourceKey MenuHeadingBackgroundNormalBrushKey {
			get {
				if (zi == null) zi = new ComponentResourceKey(typeof(AssetResourceKeys), "KYEBmVl/lG3AwD9/lU89wUAoDd9uAEkg7GV3N6238ZydOuppaSzSid5yz6mW9k3U");
				return zi;
			}
		}
		/// <summary>
		/// The Disabled, Highlighted and Normal variants each have their own key, so an item state
		/// with no resource defined has nothing to find.
		/// </summary>
		public static System.Windows.ResourceKey MenuItemBackgroundDisabledBrushKey {
			get {
				if (zj == null) zj = new ComponentResourceKey(typeof(AssetResourceKeys), "AlbV0rC5/2lniEwQVZDL3d2lATGIxxZJCUR1WIGbRTnlFaJyIolt3cSaYCkO88Md");
				return zj;
			}
		}
		public static System.Windows.ResourceKey MenuItemBackgroundHighlightedBrushKey {
			get {
				if (zk == null) zk = new ComponentResourceKey(typeof(AssetResourceKeys), "KIuwHz7TawHE/MAMFAlCpUbHotI/mpmWssXu+ZJwSC6rJ9wUcJQ91B5SrJ2c24ZM");
				return zk;
			}
		}
		public static System.Windows.ResourceKey MenuItemBackgroundNormalBrushKey {
			get {
				if (zl == null) zl = new ComponentResourceKey(typeof(AssetResourceKeys), "3PSNnyMlXTJxe4twT8Zj2WQyvoh1aUlXwAY9X2Rm2XZayfzFPxUfu2XIkR+qzyLR");
				return zl;
			}
		}
		public static System.Windows.ResourceKey MenuItemBorderDisabledBrushKey {
			get {
				if (zm == null) zm = new ComponentResourceKey(typeof(AssetResourceKeys), "T29r2MOG4Ygs0bb8yCtHFsIrOdolYEiY5TYlt8ymQF9+M8FiR0bstqmpMNwL7gVu");
				return zm;
			}
		}
		public static System.Windows.ResourceKey MenuItemBorderHighlightedBrushKey {
			get {
				if (zn == null) zn = new ComponentResourceKey(typeof(AssetResourceKeys), "SCrIx75UjcZVKCIGyNxqQTv33IRdqT+BJlhbYBsEvumg+AqTtQqeP9x3SDMbHXMV");
				return zn;
			}
		}
		public static System.Windows.ResourceKey MenuItemBorderNormalBrushKey {
			get {
				if (zo == null) zo = new ComponentResourceKey(typeof(AssetResourceKeys), "9ebPfrB7m/GThPuTVTv1AWWqTs/LL5miDdXsE645ZuZMBk8Sq3G3CB2y5VFwuhgd");
				return zo;
			}
		}
		/// <summary>
		/// A CornerRadius resource is expected here, and the next key expects a Thickness resource;
		/// neither is a brush.
		/// </summary>
		public static System.Windows.ResourceKey MenuItemBorderNormalCornerRadiusKey {
			get {
				if (zp == null) zp = new ComponentResourceKey(typeof(AssetResourceKeys), "ZLP+i84Q3s4SCX0so5dXvdUha20mVQ2yVdfpl8cn4WWrCL0wvrphcd8VojSDQvNh");
				return zp;
			}
		}
		public static System.Windows.ResourceKey MenuItemBorderNormalThicknessKey {
			get {
				if (zq == null) zq = new ComponentResourceKey(typeof(AssetResourceKeys), "nudUJHfXETmcuchzfX0QFgc1UMcAbYmRYu80cu0hHkwqM6DIkZhldtugkCj2QNvo");
				return zq;
			}
		}
		public static System.Windows.ResourceKey MenuItemForegroundDisabledBrushKey {
			get {
				if (zr == null) zr = new ComponentResourceKey(typeof(AssetResourceKeys), "tzTL2DxSsSjj4ZQMcDTfQQNeRv0Gsz4wZ8ODIwCov4O5WOYyAFNxymhU04JZ4PnB");
				return zr;
			}
		}
		public static System.Windows.ResourceKey MenuItemForegroundHighlightedBrushKey {
			get {
				if (zs == null) zs = new ComponentResourceKey(typeof(AssetResourceKeys), "xcC8M+Fb7Ez/5jFAXbqDZK1jCxQRKlCOQWH+uvJjQHcgeqEAPh1pPeUUEyqOsEJN");
				return zs;
			}
		}
		public static System.Windows.ResourceKey MenuItemForegroundNormalBrushKey {
			get {
				if (zt == null) zt = new ComponentResourceKey(typeof(AssetResourceKeys), "vXNQviH7nu9XLCAtqiEYwoV/4tyahXQnAZvMoYK39KBiTVhoWtWuCSJUjX77DK7q");
				return zt;
			}
		}
		/// <summary>
		/// The glyph keys style the area beside the item text separately from the item border and
		/// background keys.
		/// </summary>
		public static System.Windows.ResourceKey MenuItemGlyphBackgroundNormalBrushKey {
			get {
				if (zu == null) zu = new ComponentResourceKey(typeof(AssetResourceKeys), "Tv/pCOXkrJlHE1VdDjoUJpan6JRG5XhF4DU+BBYqjSxpBWnf9z/N6upqVIb1s5U+");
				return zu;
			}
		}
		public static System.Windows.ResourceKey MenuItemGlyphBorderNormalBrushKey {
			get {
				if (zv == null) zv = new ComponentResourceKey(typeof(AssetResourceKeys), "bKpqU3+vqSgexQl9jm6mfxgiz5fDLfbERNdijx9fxlVPt10KaNm2RT3Dahk8oAUB");
				return zv;
			}
		}
		/// <summary>
		/// A CornerRadius resource for the glyph border is expected here.
		/// </summary>
		public static System.Windows.ResourceKey MenuItemGlyphBorderNormalCornerRadiusKey {
			get {
				if (zw == null) zw = new ComponentResourceKey(typeof(AssetResourceKeys), "spRdAR4QmgakQ9xZ3O7HBm4eCNf5NhDyvLUlN6j1bM1lTIavPiixzmJLqelo0JP2");
				return zw;
			}
		}
		/// <summary>
		/// The last key in this part of the partial class. A new key needs its own static field and
		/// its own unique id string in the same lazy pattern.
		/// </summary>
		public static System.Windows.ResourceKey MenuItemGlyphBorderNormalThicknessKey {
			get {
				if (zx == null) zx = new ComponentResourceKey(typeof(AssetResourceKeys), "0tGohOBZi8Q2zh6fL33NasKjEPC8vHsvBGxqwmbj9Ryf0gHbOeMfNHqlZV4ZnMnI");
				return zx;
			}
		}
	}
}
