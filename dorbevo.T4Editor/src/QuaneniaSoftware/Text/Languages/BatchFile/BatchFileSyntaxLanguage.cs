namespace QuaneniaSoftware.Text.Languages.BatchFile
{
	using QuaneniaSoftware.Text.Implementation;
	using QuaneniaSoftware.Text.Lexing;

	/// <summary>
	/// Represents the batch file language.
	/// </summary>
	public class BatchFileSyntaxLanguage : SyntaxLanguage
	{
		/// <summary>
		/// Creates a new instance of the <c>BatchFileSyntaxLanguage</c> class.
		/// </summary>
		public BatchFileSyntaxLanguage() : base(Support.StringResolver.ResolveString(793)) {
			// Create and register a classification type provider
			BatchFileClassificationTypeProvider batchFileClassificationTypeProvider = new BatchFileClassificationTypeProvider();
			// Classification types are registered before the lexer and tagger provider receive
			// this provider, so both see the same registered set.
			batchFileClassificationTypeProvider.RegisterAll();
			// Register a lexer service
			this.RegisterService<ILexer>(new BatchFileLexer(batchFileClassificationTypeProvider));
			// Register a tagger provider
			this.RegisterService<BatchFileTokenTaggerProvider>(new BatchFileTokenTaggerProvider(batchFileClassificationTypeProvider));
			// Register the example text provider service
			this.RegisterService<IExampleTextProvider>((IExampleTextProvider)new BatchFileExampleTextProvider());
		}
	}
}
