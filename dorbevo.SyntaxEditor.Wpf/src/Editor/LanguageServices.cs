using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;

namespace QuaneniaSoftware.Text {

	// The editor services a language registers, found by the editor through the language's service registry.
	public static class EditorSyntaxLanguageExtensions {
		public static void RegisterOutliner(this ISyntaxLanguage language, IOutliner value) { language.RegisterService<IOutliner>(value); }
		public static void RegisterNavigableSymbolProvider(this ISyntaxLanguage language, INavigableSymbolProvider value) { language.RegisterService<INavigableSymbolProvider>(value); }
	}
}
