namespace QuaneniaSoftware.Text.Languages.Ruby {

	/// <summary>
	/// Represents a source code language for Ruby.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "11.2.550.0")]
	public class RubySyntaxLanguage : QuaneniaSoftware.Text.Implementation.SyntaxLanguage {

		/// <summary>
		/// Initializes a new instance of the <see cref="RubySyntaxLanguage"/> class.
		/// </summary>
		public RubySyntaxLanguage() : base(QuaneniaSoftware.Properties.Resources.Language_Ruby_Name) {
			RubyClassificationTypeProvider classificationTypeProvider = new RubyClassificationTypeProvider();
			// Ensure classification types are registered
			classificationTypeProvider.RegisterAll();

			// Register language services
			this.RegisterService<QuaneniaSoftware.Text.Lexing.ILexer>(new RubyLexer(classificationTypeProvider));
			this.RegisterService<RubyTokenTaggerProvider>(new RubyTokenTaggerProvider(classificationTypeProvider));
			this.RegisterService<IExampleTextProvider>(new RubyExampleTextProvider());
		}

	}

}
