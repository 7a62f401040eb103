// The obfuscated string table of the .NET editor add-on; its data is not part of the project.
namespace Support {
	internal static class ResourceStrings {
		public static string LookupString(int index) {
			throw new System.NotSupportedException("The string table is not part of the project.");
		}
	}
}
