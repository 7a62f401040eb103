using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Lexing.Implementation;

namespace QuaneniaSoftware.Text.Languages.Lua {
	/// <summary>
	/// Represents a syntax language for a Lua files.
	/// </summary>
	public class LuaSyntaxLanguage : SyntaxLanguage {
		
		/// <summary>
		/// Initializes a new instance of the <see cref="LuaSyntaxLanguage"/> class.
		/// </summary>
		public LuaSyntaxLanguage() : base("Lua") {
			// One provider is shared by the lexer and the tagger provider, so both classify tokens
			// with the same type instances.
			LuaClassificationTypeProvider classificationTypeProvider = new LuaClassificationTypeProvider();
			// Registering every type up front means the styles exist before the first text is
			// coloured.
			classificationTypeProvider.RegisterAll();
			
			this.RegisterService<QuaneniaSoftware.Text.Lexing.ILexer>(new LuaLexer(classificationTypeProvider));
			this.RegisterService<LuaTokenTaggerProvider>(new LuaTokenTaggerProvider(classificationTypeProvider));
			this.RegisterService<QuaneniaSoftware.Text.IExampleTextProvider>(new LuaExampleTextProvider());
		}
		
	}
	
}
