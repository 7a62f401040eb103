namespace QuaneniaSoftware.Text.Languages.Cpp
{
	using System.CodeDom.Compiler;
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Lexing;
	using QuaneniaSoftware.Text.Lexing.Implementation;
	using QuaneniaSoftware.Text.Languages.Xml;
	using QuaneniaSoftware.Text.Parsing;
	using QuaneniaSoftware.Text.Parsing.LLParser;
	using QuaneniaSoftware.Text.Implementation;

	[GeneratedCode("LanguageDesigner", "11.2.550.0")]
	public class CppSyntaxLanguage : SyntaxLanguage {
		
		/// <summary>
		/// Initializes a new instance of the CppSyntaxLanguage class.
		/// </summary>
		public CppSyntaxLanguage() : base(Support.StringResolver.ResolveString(815)) {

			// Instantiate a classification type provider
			var classificationTypeProvider = new CppClassificationTypeProvider();

			// Register all classifications
			classificationTypeProvider.RegisterAll();

			// Register language services
			RegisterService<ILexer>(new CppLexer(classificationTypeProvider));
			RegisterService<CppTokenTaggerProvider>(new CppTokenTaggerProvider(classificationTypeProvider));
			RegisterService<IExampleTextProvider>(new CppExampleTextProvider());
		}
		
	}
}
