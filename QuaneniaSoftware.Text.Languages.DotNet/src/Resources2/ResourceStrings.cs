// The obfuscated string table of the .NET add-on; its data is not part of the project.
namespace Resources2 {
	internal static class ResourceStrings {
		public static string GetStringAt(int index) {
			throw new System.NotSupportedException("The string table is not part of the project.");
		}
	}
}
