using QuaneniaSoftware.Windows.Media;
using System.Windows;

namespace QuaneniaSoftware.Windows.Themes {
	/// <summary>
	/// Acts as the base class for a system theme catalog.
	/// </summary>
	public abstract class SystemThemeCatalogBase : ThemeCatalogBase {
	}
}
