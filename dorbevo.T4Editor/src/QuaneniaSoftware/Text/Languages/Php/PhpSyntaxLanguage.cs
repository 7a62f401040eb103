using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Parsing.LLParser;

namespace QuaneniaSoftware.Text.Languages.Php {
	///  <summary>A custom syntax language definition for the PHP language.</summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "11.2.550.0")]
	public class PhpSyntaxLanguage : SyntaxLanguage {
		
		/// <summary>Initializes a new instance of the <see cref="PhpSyntaxLanguage" /> class.</summary>
		public PhpSyntaxLanguage() : base("Php") {
			PhpClassificationTypeProvider classificationTypeProvider = new PhpClassificationTypeProvider();
			classificationTypeProvider.RegisterAll();
			
			this.RegisterService<ILexer>(new PhpLexer(classificationTypeProvider));

			this.RegisterService<PhpTokenTaggerProvider>(new PhpTokenTaggerProvider(classificationTypeProvider));

			this.RegisterService<IExampleTextProvider>(new PhpExampleTextProvider());
		}
	}
}
