// Declaration only: the obfuscated string accessor's data is not part of the project.
namespace a
{
	internal static class h
	{
		internal static string ai(int id) { throw new System.NotSupportedException("The string table is not part of the project."); }
	}
}
