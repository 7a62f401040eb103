// The VB editor resources; their .resx data is not part of the project.
namespace QuaneniaSoftware.Text.Languages.VB.Resources {
	internal static class VBEditorResources {
		internal static string IntelliPromptPopupContentAs { get { return Missing(); } }
		internal static string IntelliPromptPopupContentByRef { get { return Missing(); } }
		internal static string IntelliPromptPopupContentByVal { get { return Missing(); } }
		internal static string IntelliPromptPopupContentExtensionMethod { get { return Missing(); } }
		internal static string IntelliPromptPopupContentOptional { get { return Missing(); } }

		private static string Missing() {
			throw new System.NotSupportedException("The string table is not part of the project.");
		}
	}
}
