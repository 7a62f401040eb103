namespace QuaneniaSoftware.Text.Languages.DotNet.Implementation
{
	/// <summary>
	/// Represents .NET grammar options.
	/// </summary>
	public abstract class DotNetGrammarOptionsBase
	{
		private DotNetGrammarRootNonTerminal rootNonTerminal;

		/// <summary>
		/// Initializes a new instance of the <see cref="DotNetGrammarOptionsBase"/> class.
		/// </summary>
		protected DotNetGrammarOptionsBase() : base() {
			// Defaults to parsing whole compilation units; the expression parser overrides it to
			// Expression.
			this.rootNonTerminal = DotNetGrammarRootNonTerminal.CompilationUnit;
		}

		/// <summary>
		/// Gets or sets the root <see cref="DotNetGrammarRootNonTerminal"/>.
		/// </summary>
		/// <value>
		/// The root <see cref="DotNetGrammarRootNonTerminal"/>.  The default is <see cref="DotNetGrammarRootNonTerminal.CompilationUnit"/>.
		/// </value>
		public DotNetGrammarRootNonTerminal RootNonTerminal {
			get { return this.rootNonTerminal; }
			set { this.rootNonTerminal = value; }
		}
	}
}
