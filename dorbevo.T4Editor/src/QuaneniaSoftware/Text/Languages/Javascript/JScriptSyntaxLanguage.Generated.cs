using System.CodeDom.Compiler;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.RegularExpressions;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Lexing.Implementation;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Parsing;

namespace QuaneniaSoftware.Text.Languages.Javascript
{
    /// <summary>
    /// Provides support for syntax coloring and language-specific tagging.
    /// </summary>
    [GeneratedCode("LanguageDesigner", "11.2.550.0")]
    public class JScriptSyntaxLanguage : SyntaxLanguage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="JScriptSyntaxLanguage"/> class.
        /// </summary>
        public JScriptSyntaxLanguage() : base("javascript")
        {
            // We must create the ClassificationTypeProvider first since it serves as the basis for other services
            JScriptClassificationTypeProvider classificationTypeProvider = new JScriptClassificationTypeProvider();
            classificationTypeProvider.RegisterAll();

            // Register different services
            this.RegisterService<ILexer>(new JScriptLexer(classificationTypeProvider));
            this.RegisterService(new JScriptTokenTaggerProvider(classificationTypeProvider));
            this.RegisterService<IExampleTextProvider>(new JScriptExampleTextProvider());
        }
    }
}
