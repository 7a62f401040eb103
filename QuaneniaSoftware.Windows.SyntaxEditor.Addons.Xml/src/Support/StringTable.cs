// Declaration only: the obfuscated string table of this part is not in the project.
namespace Support {
	internal static class StringTable {
		internal static string GetString(int index) { throw new System.NotSupportedException("The string table is not part of the project."); }
	}
}
