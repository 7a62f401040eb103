using System;
using System.Reflection;
using System.Windows;
using System.Globalization;

namespace QuaneniaSoftware.Windows {
	/// <summary>
	/// Defines helper methods for working with resources.
	/// </summary>
	public static class ResourceHelper {

		/// <summary>
		/// Retrieves the URI string that corresponds to the location base of the assembly.
		/// </summary>
		/// <param name="assembly">The assembly that contains the resources.</param>
		/// <returns>The URI string corresponding to the specified assembly's location base.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1055:UriReturnValuesShouldNotBeStrings")]
		public static string GetLocationUriStringBase(Assembly assembly) {
			// An empty relative location leaves the result ending in "component/", which serves as
			// a base for appending resource paths.
			return GetLocationUriString(assembly, string.Empty, true, true);
		}

		/// <summary>
		/// Retrieves the URI string for the specified assembly resource.
		/// </summary>
		/// <param name="assembly">The assembly that contains the resources.</param>
		/// <param name="relativeLocation">The location of the resource relative to the assembly.</param>
		/// <returns>A string that contains the URI string back to the source of the resource.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1055:UriReturnValuesShouldNotBeStrings")]
		public static string GetLocationUriString(Assembly assembly, string relativeLocation) {
			return GetLocationUriString(assembly, relativeLocation, true, true);
		}

		/// <summary>
		/// Retrieves the URI string for the specified assembly resource.
		/// </summary>
		/// <param name="assembly">The assembly that contains the resources.</param>
		/// <param name="relativeLocation">The location of the resource relative to the assembly.</param>
		/// <param name="includePackPrefix"><c>true</c> to include the 'pack://application:,,,' pack prefix in the URI string for packaging the resource in the assembly; otherwise, <c>false</c>.</param>
		/// <param name="includeAssemblyVersion"><c>true</c> to include the assembly version in the URI string; otherwise, <c>false</c>.</param>
		/// <returns>A string that contains the URI string back to the source of the resource.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1055:UriReturnValuesShouldNotBeStrings")]
		public static string GetLocationUriString(Assembly assembly, string relativeLocation, bool includePackPrefix, bool includeAssemblyVersion) {
			// Null inputs are rejected before any parsing, so later steps can assume both
			// arguments are present.
			if (assembly == null)
				throw new ArgumentNullException("resxAssembly");
			if (relativeLocation == null)
				throw new ArgumentNullException("relativeLocation");
			// The format below already puts a slash after "component", so a leading slash here
			// would double it.
			if (relativeLocation.StartsWith("/", StringComparison.OrdinalIgnoreCase))
				throw new ArgumentException("The relativeLocation doesn't typically start with a slash, so it was disallowed.");

			// Get the full assembly name
			string fullAssemblyName = assembly.FullName ?? string.Empty;

			// Extract the assembly name, version, and culture
			string[] parts = fullAssemblyName.Split(new char[] { ',' });
			string assemblyName = parts[0].Trim();
			string version = string.Empty;
			if (includeAssemblyVersion && (parts.Length > 1)) {
				// The second comma-separated part is taken to be the version segment.
				version = parts[1].Trim();
				int pos = version.IndexOf('=');
				version = (pos == -1 ? string.Empty : ";v" + version.Substring(pos + 1));
			}

			// Build the location URI
			string packPrefix = (includePackPrefix ? "pack://application:,,," : string.Empty);
			return string.Format(CultureInfo.InvariantCulture, "{0}/{1}{2};component/{3}", packPrefix, assemblyName, version, relativeLocation);
		}

		/// <summary>
		/// Retrieves the URI for the specified assembly resource.
		/// </summary>
		/// <param name="assembly">The assembly that contains the resources.</param>
		/// <param name="relativeLocation">The location of the resource relative to the assembly.</param>
		/// <returns>An <see cref="Uri"/> that contains the URI back to the source of the resource.</returns>
		public static Uri GetLocationUri(Assembly assembly, string relativeLocation) {
			// RelativeOrAbsolute is needed because only the pack-prefixed string is absolute. The
			// string without the prefix begins with "/", and an Absolute kind would reject it.
			return new Uri(GetLocationUriString(assembly, relativeLocation), UriKind.RelativeOrAbsolute);
		}

		/// <summary>
		/// Retrieves the URI for the specified assembly resource.
		/// </summary>
		/// <param name="assembly">The assembly that contains the resources.</param>
		/// <param name="relativeLocation">The location of the resource relative to the assembly.</param>
		/// <param name="includePackPrefix"><c>true</c> to include the 'pack://application:,,,' pack prefix in the URI for packaging the resource in the assembly; otherwise, <c>false</c>.</param>
		/// <param name="includeAssemblyVersion"><c>true</c> to include the assembly version in the URI; otherwise, <c>false</c>.</param>
		/// <returns>An <see cref="Uri"/> that contains the URI back to the source of the resource.</returns>
		public static Uri GetLocationUri(Assembly assembly, string relativeLocation, bool includePackPrefix, bool includeAssemblyVersion) {
			// Turning off includePackPrefix yields a relative Uri, so callers must resolve it
			// against a base.
			return new Uri(GetLocationUriString(assembly, relativeLocation, includePackPrefix, includeAssemblyVersion), UriKind.RelativeOrAbsolute);
		}
	}
}
