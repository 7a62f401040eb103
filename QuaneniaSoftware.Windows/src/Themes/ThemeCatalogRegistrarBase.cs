namespace QuaneniaSoftware.Windows.Themes {

	using System.Windows;
	using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// Serves as a class which registers a theme catalog with the <see cref="ThemeManager"/>.
	/// </summary>
	/// <typeparam name="T">The specific type of <see cref="ThemeCatalogBase"/>.</typeparam> 
	/// <remarks>This class is appropriate to use on a resource dictionary where the catalog should be able to
	/// locate embedded theme dictionaries which belong in the same assembly.</remarks>
	public abstract class ThemeCatalogRegistrarBase<T> : ResourceDictionary where T : ThemeCatalogBase, new() {

		/// <summary>
		/// Initializes a new instance of the ThemeCatalogRegistrarBase class.
		/// </summary>
		protected ThemeCatalogRegistrarBase() {
			// Runs on every construction, so each instance of the resource dictionary registers
			// another new catalog object with the theme manager.
			Register();
		}

		/// <summary>
		/// Registers the catalog with the <see cref="ThemeManager"/>.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
		public static void Register() {
			// A fresh catalog is created on each call; the new() constraint on T is what allows
			// this.
			ThemeManager.RegisterThemeCatalog(new T());
		}
	}
}
