using QuaneniaSoftware.Windows.Media;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Themes {

	/// <summary>
	/// Represents a catalog of themes supported by ThemeManager that tints the resources it references.
	/// </summary>
	public class TintedThemeCatalog : ThemeCatalogBase {

		// The custom themes
		private string[] customThemes;

		// The list of supported themes
		private IList<string> themes = new List<string>();

		// The tint groups
		private TintGroupCollection tintGroups = new TintGroupCollection() { TintGroup.NoTint };

		// The source catalog
		private ThemeCatalogBase sourceCatalog;

		/// <summary>
		/// Initializes a new instance of the <see cref="TintedThemeCatalog"/> class.
		/// </summary>
		public TintedThemeCatalog() {
		}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="TintedThemeCatalog"/> class.
		/// </summary>
		/// <param name="tintColor">The tint color supported.</param>
		public TintedThemeCatalog(Color tintColor) {
			// The no-tint group stays first in the collection, and the default tint groups for
			// this colour follow it.
			this.tintGroups.AddRange(TintGroupSets.Default, tintColor);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TintedThemeCatalog"/> class.
		/// </summary>
		/// <param name="sourceCatalog">The source catalog.</param>
		public TintedThemeCatalog(ThemeCatalogBase sourceCatalog) {
			// Without a source catalog, this catalog would fall back to all registered system
			// catalogs, so null is refused.
			if (sourceCatalog == null)
				throw new ArgumentNullException("sourceCatalog");
			
			// Set initializers
			this.SourceCatalog = sourceCatalog;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TintedThemeCatalog"/> class.
		/// </summary>
		/// <param name="sourceCatalog">The source catalog.</param>
		/// <param name="tintColor">The tint color supported.</param>
		public TintedThemeCatalog(ThemeCatalogBase sourceCatalog, Color tintColor) {
			if (sourceCatalog == null)
				throw new ArgumentNullException("sourceCatalog");
			
			// Set initializers
			this.SourceCatalog = sourceCatalog;
			// The source catalog's references are wrapped with these tint groups when
			// DictionaryReferences is enumerated.
			this.tintGroups.AddRange(TintGroupSets.Default, tintColor);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TintedThemeCatalog"/> class.
		/// </summary>
		/// <param name="customTheme">The name of the custom theme.</param>
		public TintedThemeCatalog(string customTheme) {
			// An empty name is also rejected, reported as a null argument.
			if (String.IsNullOrEmpty(customTheme))
				throw new ArgumentNullException("customTheme");
			
			// Set initializers
			this.customThemes = new string[] { customTheme };
			// Wrapping freezes the list while it is still empty, so Themes stays read-only with no
			// entries.
			this.themes = new ReadOnlyCollection<string>(this.themes);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TintedThemeCatalog"/> class.
		/// </summary>
		/// <param name="customTheme">The name of the custom theme.</param>
		/// <param name="tintColor">The tint color supported.</param>
		public TintedThemeCatalog(string customTheme, Color tintColor) {
			if (String.IsNullOrEmpty(customTheme))
				throw new ArgumentNullException("customTheme");
			
			// Set initializers
			this.customThemes = new string[] { customTheme };
			this.themes = new ReadOnlyCollection<string>(this.themes);
			this.tintGroups.AddRange(TintGroupSets.Default, tintColor);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TintedThemeCatalog"/> class.
		/// </summary>
		/// <param name="customTheme">The name of the custom theme.</param>
		/// <param name="theme">The name of the theme.</param>
		public TintedThemeCatalog(string customTheme, string theme) {
			if (String.IsNullOrEmpty(customTheme))
				throw new ArgumentNullException("customTheme");
			// An empty theme name is rejected in the same way as a null one.
			if (String.IsNullOrEmpty(theme))
				throw new ArgumentNullException("theme");
			
			// Set initializers
			this.customThemes = new string[] { customTheme };
			// The theme is added before the list is wrapped, because the read-only wrapper rejects
			// later adds.
			this.themes.Add(theme);
			this.themes = new ReadOnlyCollection<string>(this.themes);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TintedThemeCatalog"/> class.
		/// </summary>
		/// <param name="customTheme">The name of the custom theme.</param>
		/// <param name="theme">The name of the theme.</param>
		/// <param name="tintColor">The tint color supported.</param>
		public TintedThemeCatalog(string customTheme, string theme, Color tintColor) {
			if (String.IsNullOrEmpty(customTheme))
				throw new ArgumentNullException("customTheme");
			if (String.IsNullOrEmpty(theme))
				throw new ArgumentNullException("theme");
			
			// Set initializers
			this.customThemes = new string[] { customTheme };
			this.themes.Add(theme);
			this.themes = new ReadOnlyCollection<string>(this.themes);
			this.tintGroups.AddRange(TintGroupSets.Default, tintColor);
		}

		/// <summary>
		/// Filters the dictionary references.
		/// </summary>
		/// <param name="catalog">The catalog to filter.</param>
		/// <returns>The filtered dictionary references.</returns>
		private IEnumerable<ThemedResourceDictionaryReference> FilterDictionaryReferences(ThemeCatalogBase catalog) {
			// Evaluation is lazy, so a new wrapper is created each time the references are
			// enumerated.
			foreach (ThemedResourceDictionaryReference baseReference in catalog.DictionaryReferences) {
				ThemedResourceDictionaryReference reference;
				TintedResourceDictionaryReference tintedReference = baseReference as TintedResourceDictionaryReference;
				// A reference already carrying a real tint colour is passed through unchanged; any
				// other reference, including a tinted one with a transparent colour, is rewrapped
				// so that it picks up this catalog's tint groups.
				if ((tintedReference != null) && (tintedReference.TintColor != Colors.Transparent))
					reference = tintedReference;
				else
					reference = new TintedResourceDictionaryReference(baseReference, Colors.Transparent, this.tintGroups, false);

				yield return reference;
			}
		}

		/// <summary>
		/// Filters the dictionary references.
		/// </summary>
		/// <param name="catalogs">The catalogs to filter.</param>
		private IEnumerable<ThemedResourceDictionaryReference> FilterDictionaryReferences(IEnumerable<ThemeCatalogBase> catalogs) {
			// References are yielded in catalog order, and within a catalog in its own order.
			foreach (ThemeCatalogBase catalog in catalogs) {
				foreach (ThemedResourceDictionaryReference reference in this.FilterDictionaryReferences(catalog))
					yield return reference;
			}
		}

		/// <summary>
		/// Gets the name of the custom theme.
		/// </summary>
		/// <value>The name of the custom theme.</value>
		public string CustomTheme {
			// Null when the catalog was built without a custom theme; otherwise the single name
			// given to the constructor.
			get { return (this.customThemes != null) ? this.customThemes[0] : null; }
		}

		/// <summary>
		/// Gets the dictionary references for the catalog.
		/// </summary>
		/// <value>The dictionary references.</value>
		public override IEnumerable<ThemedResourceDictionaryReference> DictionaryReferences {
			get {
				if (this.sourceCatalog != null)
					return this.FilterDictionaryReferences(this.sourceCatalog);

				// With no source catalog, this catalog wraps every registered system theme
				// catalog, and the filter runs again on each enumeration, so catalogs registered
				// later are included.
				IEnumerable<ThemeCatalogBase> catalogs = ThemeManager.RegisteredCatalogs.Where(
					catalog => catalog is SystemThemeCatalogBase
				);

				return this.FilterDictionaryReferences(catalogs);
			}
		}

		/// <summary>
		/// Gets the source catalog.
		/// </summary>
		/// <value>The source catalog.</value>
		public ThemeCatalogBase SourceCatalog {
			get { return this.sourceCatalog; }
			private set { this.sourceCatalog = value; }
		}

		/// <summary>
		/// Gets a list of themes supported by the catalog.
		/// </summary>
		/// <value>A list of themes supported by the catalog.</value>
		public IList<string> Themes {
			// Only the custom-theme constructors make this list read-only; the other constructors
			// leave it as a writable list.
			get { return this.themes; }
		}

		/// <summary>
		/// Gets the tint groups.
		/// </summary>
		/// <value>The tint groups.</value>
		public TintGroupCollection TintGroups {
			// The live collection is returned, so changes to it affect references wrapped
			// afterwards.
			get { return this.tintGroups; }
		}
	}
}
