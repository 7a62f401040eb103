// Declarations only: the obfuscated string tables these accessors read are not part of the project.
namespace c
{
	internal static class v
	{
		internal static string cu(int index) { throw new System.NotSupportedException("The string table is not part of the project."); }
	}
}

namespace dorbevo.Modelling.StateDiagrams
{
	internal static class StringDecoder
	{
		internal static string Decode(int index) { throw new System.NotSupportedException("The string table is not part of the project."); }
	}
}
