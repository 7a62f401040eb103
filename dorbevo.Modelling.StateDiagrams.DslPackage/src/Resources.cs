// Texts of the command set, the hidden-string accessor of the doc view and the licence check of the export.
namespace dorbevo.Modelling.StateDiagrams.DslPackage.Properties
{
	internal static class Resources
	{
		internal static string AppName { get { return "dorbevo State Diagrams"; } }
		internal static string NoDiagramSelected { get { return "No diagram is selected."; } }
		internal static string SaveConsentDialogTitle { get { return "Export Image"; } }
		internal static string VsxName { get { return ".png"; } }
		internal static string ImageFilefilter { get { return "PNG image (*.png)|*.png"; } }
	}
}

namespace Resources
{
	// Declaration only: the obfuscated string table is not part of the project.
	internal static class StringTable
	{
		internal static string LookupString(int index) { throw new System.NotSupportedException("The string table is not part of the project."); }
	}
}

namespace App.Hardware
{
	// The licence check is not part of the project: it answers "not licensed".
	internal static class HardwareInfo
	{
		internal static bool IsInstalled() { return false; }
	}
}
