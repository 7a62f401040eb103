using System.Resources;

namespace dorbevo.Modelling.Components.DslPackage
{
	// Strongly-typed access to the package's plain strings (Resources/Resources.resx).
	internal static class Resources
	{
		private static ResourceManager resourceManager;
		internal static ResourceManager ResourceManager
		{
			get { return resourceManager ?? (resourceManager = new ResourceManager("dorbevo.Modelling.Components.DslPackage.Resources", typeof(Resources).Assembly)); }
		}
		internal static string DorbevoDisclaimer { get { return ResourceManager.GetString("DorbevoDisclaimer"); } }
		internal static string ExportImageDialogTitle { get { return ResourceManager.GetString("ExportImageDialogTitle"); } }
		internal static string DefaultImageFileName { get { return ResourceManager.GetString("DefaultImageFileName"); } }
		internal static string ImageDefaultExtension { get { return ResourceManager.GetString("ImageDefaultExtension"); } }
		internal static string ImageFilter { get { return ResourceManager.GetString("ImageFilter"); } }
	}

	/// <summary>
	/// The licence check of Export Image: the watermark is left out only for a licensed copy. The check (LicenseInfo's,
	/// whose state is read through the hidden string table) is not part of the project: it answers "not licensed".
	/// </summary>
	internal static class DslModeling
	{
		internal static bool IsUISuppressed()
		{
			return false;
		}
	}
}
