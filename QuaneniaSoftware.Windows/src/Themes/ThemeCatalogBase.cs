using System.Collections.Generic;
using System.Linq;

namespace QuaneniaSoftware.Windows.Themes {

	/// <summary>
	/// Serves as the abstract base for a catalog of themes supported by ThemeManager.
	/// </summary>
	public abstract class ThemeCatalogBase {
		
		/// <summary>
		/// Gets the dictionary references for the catalog.
		/// </summary>
		/// <value>The dictionary references.</value>
		public abstract IEnumerable<ThemedResourceDictionaryReference> DictionaryReferences { get; }

		/// <summary>
		/// Attempts to find all named theme resources in a specific theme.
		/// </summary>
		/// <param name="theme">The name of the theme to find.</param>
		/// <returns>A list of all themed resource dictionary paths.</returns>
		internal IEnumerable<ThemedResourceDictionaryReference> FindThemeResourcePaths(string theme) {
			// Return themes for a specific theme name
			foreach (ThemedResourceDictionaryReference reference in this.DictionaryReferences)
				if ((reference.Themes == null) || (System.Linq.Enumerable.Contains<string>(reference.Themes, theme)))
					yield return reference;
		}

		/// <summary>
		/// Attempts to find all named theme resources in a specific theme.
		/// </summary>
		/// <param name="themes">The ordered list of themes to retrieve.</param>
		/// <returns>A list of all themed resource dictionary paths.</returns>
		internal IEnumerable<ThemedResourceDictionaryReference> FindThemeResourcePaths(IList<string> themes) {
			// The caller's themes come first, in their given order, followed by any wildcard
			// themes they did not already list, so wildcard resources apply as a fallback without
			// duplicates.
			IEnumerable<string> skinWithFallbackWildcard = themes;
			// Concat and Except are deferred, so the wildcard list is read each time the result is
			// enumerated.
			skinWithFallbackWildcard = skinWithFallbackWildcard.Concat(System.Linq.Enumerable.Except<string>(ThemeManager.WildcardThemes, themes));
			
			// Return themes for a specific theme name
			foreach (ThemedResourceDictionaryReference reference in this.DictionaryReferences)
				if ((reference.Themes == null) || (System.Linq.Enumerable.Intersect<string>(reference.Themes, skinWithFallbackWildcard).Any()))
					yield return reference;
		}

		/// <summary>
		/// Gets the priority of the catalog.
		/// </summary>
		/// <value>The priority.</value>
		public virtual int Priority {
			// Zero unless a subclass overrides it.
			get { return default(int); }
		}
	}
}
