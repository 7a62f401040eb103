using GeneratedCode = global::System.CodeDom.Compiler.GeneratedCodeAttribute;

namespace QuaneniaSoftware.Text.Languages.C
{
	/// <summary>
	/// Represents the syntax language.
	/// </summary>
	[GeneratedCode("LanguageDesigner", "11.2.550.0")]
	public class CSyntaxLanguage : QuaneniaSoftware.Text.Implementation.SyntaxLanguage
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CSyntaxLanguage" /> class.
		/// </summary>
		public CSyntaxLanguage() : 
				base("C")
		{
			CClassificationTypeProvider p = new CClassificationTypeProvider();
			p.RegisterAll();
			
			this.RegisterService<QuaneniaSoftware.Text.Lexing.ILexer>(new CLexer(p));
			this.RegisterService<CTokenTaggerProvider>(new CTokenTaggerProvider(p));
			this.RegisterService<IExampleTextProvider>(new CExampleTextProvider());
		}
	}
}
