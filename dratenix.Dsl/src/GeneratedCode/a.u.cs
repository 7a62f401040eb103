// Declaration only: the obfuscated string accessor's data is not part of the project.
namespace dratenix.Dsl
{
	internal static class a
	{
		internal static class u
		{
			internal static string cv(int id) { throw new System.NotSupportedException("The string table is not part of the project."); }
		}
	}
}
