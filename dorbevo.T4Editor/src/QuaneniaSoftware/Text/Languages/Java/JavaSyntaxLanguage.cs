namespace QuaneniaSoftware.Text.Languages.Java {


	/// <summary>
	/// Provides syntax services for creating the Java language.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "11.2.550.0")]
	public class JavaSyntaxLanguage : QuaneniaSoftware.Text.Implementation.SyntaxLanguage {

		/// <summary>
		/// Initializes a new instance of the <see cref="JavaSyntaxLanguage"/> class.
		/// </summary>
		public JavaSyntaxLanguage() : base(Support.StringResolver.ResolveString(852)) {
			// Create the classification type provider
			JavaClassificationTypeProvider javaClassificationTypeProvider = new JavaClassificationTypeProvider();
			javaClassificationTypeProvider.RegisterAll();

			// Register services
			this.RegisterService<QuaneniaSoftware.Text.Lexing.ILexer>(new JavaLexer(javaClassificationTypeProvider));
			this.RegisterService<JavaTokenTaggerProvider>(new JavaTokenTaggerProvider(javaClassificationTypeProvider));
			this.RegisterService<IExampleTextProvider>(new JavaExampleTextProvider());
		}

	}
}
