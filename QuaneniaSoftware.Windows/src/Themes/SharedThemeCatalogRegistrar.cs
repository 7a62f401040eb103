namespace QuaneniaSoftware.Windows.Themes {

	using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// Serves as a class which registers a theme catalog with the <see cref="ThemeManager"/>.
	/// </summary>
	/// <remarks>This class is appropriate to use on a resource dictionary where the catalog should be able to
	/// locate embedded theme dictionaries which belong in the same assembly.</remarks>
	public class SharedThemeCatalogRegistrar : ThemeCatalogRegistrarBase<SharedThemeCatalog> {

		/// <summary>
		/// Gets or sets the default system theme name.
		/// </summary>
		/// <value>The default system theme name.</value>
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
		public string SystemTheme {
			// Instance property that only forwards to the static theme manager value, so it can be
			// set from markup where the registrar is declared. Every instance reads and writes the
			// same shared setting.
			get { return ThemeManager.SystemTheme; }
			set { ThemeManager.SystemTheme = value; }
		}
	}
}
