/*
 * Supplies a fixed list of theme resource dictionaries, one XAML file per theme name, all under a
 * Themes/ApplicationFramework/ folder of the assembly that holds this code. The list is built on
 * the first read of DictionaryReferences and kept in a static field, so every instance of the
 * catalog shares it.
 */
namespace QuaneniaSoftware.Windows.Themes {
	using System;
	using System.Collections.Generic;
	using System.Reflection;

	/// <summary>
	/// Represents a catalog of themes which can be used to skin various components.
	/// </summary>
	public class SharedThemeCatalog : SystemThemeCatalogBase {

		/// <summary>
		/// Static cache shared by all catalog instances; it stays null until DictionaryReferences
		/// is first read.
		/// </summary>
		private static IEnumerable<ThemedResourceDictionaryReference> dictionaryReferences;
		
		/// <summary>
		/// Gets a collection of their references.
		/// </summary>
		/// <returns>A collection of <see cref="ThemedResourceDictionaryReference"/> objects.</returns>
		public override IEnumerable<ThemedResourceDictionaryReference> DictionaryReferences {
			get {
				// The list is built only on the first read; later reads return the same array
				// without recomputing the paths.
				if (dictionaryReferences == null) {
					// This resolves to the assembly containing this code, so the URIs below point
					// at dictionaries packaged beside this catalog.
					Assembly assemblyX = Assembly.GetExecutingAssembly();
					string assemblyPath = ResourceHelper.GetLocationUriStringBase(assemblyX);
					// Each file name is appended to this folder path, for example the base string
					// followed by "Themes/ApplicationFramework/Classic.xaml".
					string assemblyBasePath = assemblyPath + "Themes/ApplicationFramework/";

					// Each of the 13 entries links one file to one theme whose name is the enum
					// member's ToString result. RelativeOrAbsolute accepts the combined path
					// whether or not the base string is absolute.
					dictionaryReferences = new ThemedResourceDictionaryReference[] {
						new ThemedResourceDictionaryReference { LocationUri = new Uri(assemblyBasePath + "AeroNormalColor.xaml", UriKind.RelativeOrAbsolute), Themes = new[] { ThemeName.AeroNormalColor.ToString() } },
						new ThemedResourceDictionaryReference { LocationUri = new Uri(assemblyBasePath + "Classic.xaml", UriKind.RelativeOrAbsolute), Themes = new[] { ThemeName.Classic.ToString() } },
						new ThemedResourceDictionaryReference { LocationUri = new Uri(assemblyBasePath + "HighContrast.xaml", UriKind.RelativeOrAbsolute), Themes = new[] { ThemeName.HighContrast.ToString() } },
						new ThemedResourceDictionaryReference { LocationUri = new Uri(assemblyBasePath + "LunaHomestead.xaml", UriKind.RelativeOrAbsolute), Themes = new[] { ThemeName.LunaHomestead.ToString() } },
						new ThemedResourceDictionaryReference { LocationUri = new Uri(assemblyBasePath + "LunaMetallic.xaml", UriKind.RelativeOrAbsolute), Themes = new[] { ThemeName.LunaMetallic.ToString() } },
						new ThemedResourceDictionaryReference { LocationUri = new Uri(assemblyBasePath + "LunaNormalColor.xaml", UriKind.RelativeOrAbsolute), Themes = new[] { ThemeName.LunaNormalColor.ToString() } },
						new ThemedResourceDictionaryReference { LocationUri = new Uri(assemblyBasePath + "MetroDark.xaml", UriKind.RelativeOrAbsolute), Themes = new[] { ThemeName.MetroDark.ToString() } },
						new ThemedResourceDictionaryReference { LocationUri = new Uri(assemblyBasePath + "MetroLight.xaml", UriKind.RelativeOrAbsolute), Themes = new[] { ThemeName.MetroLight.ToString() } },
						new ThemedResourceDictionaryReference { LocationUri = new Uri(assemblyBasePath + "MetroWhite.xaml", UriKind.RelativeOrAbsolute), Themes = new[] { ThemeName.MetroWhite.ToString() } },
						new ThemedResourceDictionaryReference { LocationUri = new Uri(assemblyBasePath + "OfficeBlack.xaml", UriKind.RelativeOrAbsolute), Themes = new[] { ThemeName.OfficeBlack.ToString() } },
						new ThemedResourceDictionaryReference { LocationUri = new Uri(assemblyBasePath + "OfficeBlue.xaml", UriKind.RelativeOrAbsolute), Themes = new[] { ThemeName.OfficeBlue.ToString() } },
						new ThemedResourceDictionaryReference { LocationUri = new Uri(assemblyBasePath + "OfficeSilver.xaml", UriKind.RelativeOrAbsolute), Themes = new[] { ThemeName.OfficeSilver.ToString() } },
						new ThemedResourceDictionaryReference { LocationUri = new Uri(assemblyBasePath + "RoyaleNormalColor.xaml", UriKind.RelativeOrAbsolute), Themes = new[] { ThemeName.RoyaleNormalColor.ToString() } },
					};
				}
				// Callers receive the cached array itself, typed as IEnumerable, rather than a new
				// copy.
				return dictionaryReferences;
			}
		}
	}
}
