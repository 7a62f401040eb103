// Declaration of the hidden string table accessor; its data is not part of the project.
namespace Localization {
	internal static class ResourceStore {
		internal static string LoadString(int id) {
			throw new System.NotSupportedException("The string table is not part of the project.");
		}
	}
}
