// The obfuscated string table of the .NET add-on grammars; its data is not part of the project.
namespace Resources3 {
	internal static class ResourceStrings {
		public static string GetResourceString(int index) {
			throw new System.NotSupportedException("The string table is not part of the project.");
		}
	}
}
