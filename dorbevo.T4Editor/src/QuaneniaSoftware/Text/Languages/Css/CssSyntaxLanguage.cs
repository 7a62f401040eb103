using Diag = System.Diagnostics;
using ComponentModel = System.ComponentModel;

using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Tagging.Implementation;
using QuaneniaSoftware.Text.Utility;

using QuaneniaSoftware.Text.Languages.Css;

namespace QuaneniaSoftware.Text.Languages.Css {
	/// <summary>
	/// Provides language services for editing CSS source code.
	/// </summary>
	public class CssSyntaxLanguage : SyntaxLanguage {

		/// <summary>
		/// Initializes a new instance of the <see cref="CssSyntaxLanguage"/> class.
		/// </summary>
		public CssSyntaxLanguage()
			: base(Support.StringResolver.ResolveString(825)) {

			// Create a default classification type provider instance
			CssClassificationTypeProvider classificationTypeProvider = new CssClassificationTypeProvider();
			// The classification types are registered before the lexer and tagger provider are
			// built, because both receive this same provider instance.
			classificationTypeProvider.RegisterAll();

			// Register services
			this.RegisterService<ILexer>(new CssLexer(classificationTypeProvider));
			// The tagger provider is registered under its concrete type, and it is this provider
			// that hands out one CssTokenTagger per document.
			this.RegisterService<CssTokenTaggerProvider>(new CssTokenTaggerProvider(classificationTypeProvider));
			this.RegisterService<IExampleTextProvider>(new CssExampleTextProvider());
		}

	}

}
