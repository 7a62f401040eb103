// Declaration only: the obfuscated string accessor's data is not part of the project.
namespace a
{
    internal static class n
    {
        internal static string eu(int id) { throw new System.NotSupportedException("The string table is not part of the project."); }
    }
}
