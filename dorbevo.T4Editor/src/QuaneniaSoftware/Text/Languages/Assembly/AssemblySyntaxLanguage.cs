namespace QuaneniaSoftware.Text.Languages.Assembly
{
	using QuaneniaSoftware.Text.Implementation;
	using QuaneniaSoftware.Text.Lexing;

	/// <summary>
	/// Represents the main definition for the Assembly language.
	/// </summary>
	public class AssemblySyntaxLanguage : SyntaxLanguage
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="AssemblySyntaxLanguage"/> class.
		/// </summary>
		public AssemblySyntaxLanguage()
			: base("Assembly") {

			// Register services
			AssemblyClassificationTypeProvider assemblyClassificationTypes = new AssemblyClassificationTypeProvider();
			// Classification types are registered before the lexer and tagger provider receive
			// them, so both see the same registered instance.
			assemblyClassificationTypes.RegisterAll();

			// The lexer and the token tagger provider share this single classification type
			// provider.
			RegisterService<ILexer>(new AssemblyLexer(assemblyClassificationTypes));
			RegisterService<AssemblyTokenTaggerProvider>(new AssemblyTokenTaggerProvider(assemblyClassificationTypes));
			RegisterService<IExampleTextProvider>(new AssemblyExampleTextProvider());
		}
	}
}
