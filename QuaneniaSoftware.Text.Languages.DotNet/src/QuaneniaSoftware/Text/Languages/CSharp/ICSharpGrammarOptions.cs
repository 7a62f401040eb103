namespace QuaneniaSoftware.Text.Languages.CSharp {
	using QuaneniaSoftware.Text.Languages.DotNet;

	/// <summary>
	/// Represents the options used by a <see cref="CSharpExpressionGrammar"/>.
	/// </summary>
	public interface ICSharpGrammarOptions {
		/// <summary>
		/// Gets the root non-terminal to target.
		/// </summary>
		DotNetGrammarRootNonTerminal RootNonTerminal { get; }
	}

}
