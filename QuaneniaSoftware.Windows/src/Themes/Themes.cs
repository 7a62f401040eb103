using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Themes {

	public enum ThemeName { AeroNormalColor, Classic, HighContrast, LunaHomestead, LunaMetallic, LunaNormalColor, MetroDark, MetroLight, MetroWhite, OfficeBlack, OfficeBlue, OfficeSilver, RoyaleNormalColor }

	public class TintGroup {
		/// <summary>
		/// Shared instance that stands for no tint. It has no name and a fully transparent color.
		/// </summary>
		public static readonly TintGroup NoTint = new TintGroup(null, Colors.Transparent);

		public TintGroup(string name, Color tintColor) {
			this.Name = name;
			this.TintColor = tintColor;
		}
		public string Name { get; private set; }
		public Color TintColor { get; private set; }
	}

	public class TintedResourceDictionary : ResourceDictionary {
		public TintedResourceDictionary(ResourceDictionary source, Color tintColor, ICollection<TintGroup> tintGroups, bool isShared) {
			this.TintColor = tintColor;
			this.TintGroups = tintGroups;
			// The source is merged rather than copied, so lookups fall through to it and later
			// changes to it show through this dictionary.
			this.MergedDictionaries.Add(source);
		}
		public Color TintColor { get; private set; }
		public ICollection<TintGroup> TintGroups { get; private set; }
	}

	public static class ThemeManager {
		private static readonly List<ThemeCatalogBase> catalogs = new List<ThemeCatalogBase>();

		public static IEnumerable<ThemeCatalogBase> RegisteredCatalogs { get { return catalogs; } }

		/// <summary>
		/// Returns a new single-element array on every read.
		/// </summary>
		public static IEnumerable<string> WildcardThemes { get { return new[] { "*" }; } }

		public static string SystemTheme { get; set; }

		/// <summary>
		/// Registering a catalog that is already registered has no effect. The equality check uses
		/// Equals, and catalogs keep the order of first registration.
		/// </summary>
		public static void RegisterThemeCatalog(ThemeCatalogBase catalog) {
			if (!catalogs.Contains(catalog))
				catalogs.Add(catalog);
		}
	}
}
