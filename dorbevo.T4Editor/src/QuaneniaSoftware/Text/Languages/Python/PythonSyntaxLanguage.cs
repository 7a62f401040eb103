namespace QuaneniaSoftware.Text.Languages.Python {
    using System.CodeDom.Compiler;
    using QuaneniaSoftware.Text;
    using QuaneniaSoftware.Text.Implementation;
    using QuaneniaSoftware.Text.Lexing;
    using QuaneniaSoftware.Text.Lexing.Implementation;
    using QuaneniaSoftware.Text.Parsing;
    using QuaneniaSoftware.Text.Parsing.Implementation;
    using QuaneniaSoftware.Text.Utility;
    
    /// <summary>
    /// Represents languages language/dialect.
    /// </summary>
    [GeneratedCodeAttribute("LanguageDesigner", "11.2.550.0")]
    public class PythonSyntaxLanguage : SyntaxLanguage {
        
        /// <summary>
        /// Initializes a new instance of the PythonSyntaxLanguage class.
        /// </summary>
        public PythonSyntaxLanguage() : 
                base("Python") {
            PythonClassificationTypeProvider classificationTypeProvider = new PythonClassificationTypeProvider();
            classificationTypeProvider.RegisterAll();
            this.RegisterService<ILexer>(new PythonLexer(classificationTypeProvider));
            this.RegisterService<PythonTokenTaggerProvider>(new PythonTokenTaggerProvider(classificationTypeProvider));
            this.RegisterService<IExampleTextProvider>(new PythonExampleTextProvider());
        }
    }
}
