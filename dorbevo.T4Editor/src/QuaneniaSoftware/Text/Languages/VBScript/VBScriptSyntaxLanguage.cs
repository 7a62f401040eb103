/*
 * Defines the VBScript language by building one classification provider and passing that same
 * instance to the lexer and the token tagger provider, which it registers as services along with
 * an example text provider.
 */
namespace QuaneniaSoftware.Text.Languages.VBScript {
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Implementation;
	using QuaneniaSoftware.Text.Languages.VBScript;
	using QuaneniaSoftware.Text.Lexing;
	using QuaneniaSoftware.Text.Parsing;
	
	public class VBScriptSyntaxLanguage : SyntaxLanguage {
		
	#region Constructor
		
		public VBScriptSyntaxLanguage() : base("VBScript") {
			// Build classification type provider
			var classificationTypeProvider = new VBScriptClassificationTypeProvider();
			// Forces each lazily created classification type into the registry now; the returned
			// list is not used.
			classificationTypeProvider.RegisterAll();
			
			// Register services
			base.RegisterService<ILexer>(new VBScriptLexer(classificationTypeProvider));
			base.RegisterService<VBScriptTokenTaggerProvider>(new VBScriptTokenTaggerProvider(classificationTypeProvider));
			base.RegisterService<IExampleTextProvider>(new VBScriptExampleTextProvider());
		}
		
	#endregion

	}

}
