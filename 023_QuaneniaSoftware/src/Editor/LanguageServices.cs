using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;

namespace QuaneniaSoftware.Text {

	// The editor services a language registers, found by the editor through the language's service registry.
	public static class EditorSyntaxLanguageExtensions {
		public static IOutliner GetOutliner(this ISyntaxLanguage language) { return language.GetService<IOutliner>(); }
		public static void RegisterOutliner(this ISyntaxLanguage language, IOutliner value) { language.RegisterService<IOutliner>(value); }
		public static INavigableSymbolProvider GetNavigableSymbolProvider(this ISyntaxLanguage language) { return language.GetService<INavigableSymbolProvider>(); }
		public static void RegisterNavigableSymbolProvider(this ISyntaxLanguage language, INavigableSymbolProvider value) { language.RegisterService<INavigableSymbolProvider>(value); }
	}
}
