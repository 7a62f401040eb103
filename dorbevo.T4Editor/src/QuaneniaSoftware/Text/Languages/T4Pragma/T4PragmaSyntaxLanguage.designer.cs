#region Using Directives

using System.CodeDom.Compiler;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Lexing.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;

#endregion // Using Directives

namespace QuaneniaSoftware.Text.Languages.T4Pragma {
  /// <summary>
  /// Represents the syntax language for this language.
  /// </summary>
  [GeneratedCode("LanguageDesigner", "11.2.554.0")]
  public class T4PragmaSyntaxLanguage : SyntaxLanguage {
    /// <summary>
		/// Initializes a new instance of the T4PragmaSyntaxLanguage class.
		/// </summary>
		public T4PragmaSyntaxLanguage() : 
			  base("Text.T4Pragma")
			{
			T4PragmaClassificationTypeProvider classificationTypeProvider = new T4PragmaClassificationTypeProvider();
			classificationTypeProvider.RegisterAll();

			// Register language services
			this.RegisterService<QuaneniaSoftware.Text.Lexing.ILexer>(new T4PragmaLexer(classificationTypeProvider));
        
			// Register language service providers
			this.RegisterService<T4PragmaTokenTaggerProvider>(new T4PragmaTokenTaggerProvider(classificationTypeProvider));
			
			// Register other possible services
			this.RegisterService<IExampleTextProvider>(new T4PragmaExampleTextProvider());
		}
	}
}
