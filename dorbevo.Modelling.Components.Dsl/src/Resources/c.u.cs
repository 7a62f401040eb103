// Declaration only: the obfuscated string accessor's data is not part of the project.
namespace c
{
	internal static class u
	{
		internal static string cp(int id) { throw new System.NotSupportedException("The string table is not part of the project."); }
	}
}
