// Declaration only: the obfuscated string accessor's data is not part of the project.
namespace a
{
    internal static class t
    {
        internal static string cs(int id) { throw new System.NotSupportedException("The string table is not part of the project."); }
    }
}
