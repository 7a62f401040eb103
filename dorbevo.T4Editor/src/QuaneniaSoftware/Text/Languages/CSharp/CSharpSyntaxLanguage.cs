using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Languages.CSharp;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Tagging;

namespace QuaneniaSoftware.Text.Languages.CSharp {

    /// <summary>
    /// Represents the syntax language.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "11.2.550.0")]
    public class CSharpSyntaxLanguage : SyntaxLanguage {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CSharpSyntaxLanguage"/> class.
        /// </summary>
        public CSharpSyntaxLanguage() : base("CSharp") {
            var classificationTypeProvider = new CSharpClassificationTypeProvider();
            classificationTypeProvider.RegisterAll();
            RegisterService<ILexer>(new CSharpLexer(classificationTypeProvider));
            RegisterService<CSharpTokenTaggerProvider>(new CSharpTokenTaggerProvider(classificationTypeProvider));
            RegisterService<IExampleTextProvider>(new CSharpExampleTextProvider());
            }
        
    }
}
