// Declarations only: the obfuscated string tables of this part are not in the project.
using System;

internal static class ResourceStrings {
	internal static string Get(int index) { throw new NotSupportedException("The string table is not part of the project."); }
	internal static string cad(int index) { throw new NotSupportedException("The string table is not part of the project."); }
}

namespace c {
	internal enum g { }
}

namespace QuaneniaSoftware.Windows.Internal {
	internal static class StringTable {
		internal static string GetString(int index) { throw new NotSupportedException("The string table is not part of the project."); }
	}
}

namespace QuaneniaSoftware {
	// The resource tables these named lookups read are absent; the name itself is the text.
	internal static class Resources {
		internal static string GetString(string name) { return name; }
	}

	internal static class TypeDescriptorResources {
		internal static string GetString(string name) { return name; }
	}
}
