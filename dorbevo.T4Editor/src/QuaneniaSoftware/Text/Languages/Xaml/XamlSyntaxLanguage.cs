using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Implementation;

namespace QuaneniaSoftware.Text.Languages.Xaml {
	/// <summary>
	/// Defines a concrete syntax language definition for XAML.
	/// </summary>
	public class XamlSyntaxLanguage : SyntaxLanguage {
		
		/// <summary>
		/// Initializes a new instance of the <see cref="XamlSyntaxLanguage"/> class.
		/// </summary>
		public XamlSyntaxLanguage()
			: base("Xaml") {
			// The classification types are registered once here and the same provider instance is
			// shared by the lexer and the tagger provider, so both tag with identical types.
			XamlClassificationTypeProvider classificationTypeProvider = new XamlClassificationTypeProvider();
			classificationTypeProvider.RegisterAll();

			this.RegisterService<ILexer>(new XamlLexer(classificationTypeProvider));
			// Registered under the concrete provider type rather than an interface, so lookups
			// must ask for XamlTokenTaggerProvider itself.
			this.RegisterService<XamlTokenTaggerProvider>(new XamlTokenTaggerProvider(classificationTypeProvider));
			this.RegisterService<IExampleTextProvider>(new XamlExampleTextProvider());
		}
	}
}
