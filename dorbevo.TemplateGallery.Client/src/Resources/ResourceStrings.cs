// Declaration only: the obfuscated string accessor's data is not part of the project.
namespace Resources
{
    internal static class ResourceStrings
    {
        internal static string GetString(int id) { throw new System.NotSupportedException("The string table is not part of the project."); }
    }
}
