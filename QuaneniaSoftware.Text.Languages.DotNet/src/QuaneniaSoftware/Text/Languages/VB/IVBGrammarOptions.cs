namespace QuaneniaSoftware.Text.Languages.VB {
	/// <summary>
	/// Represents options that are applicable to the VB language's grammar.
	/// </summary>
	public interface IVBGrammarOptions {

		/// <summary>
		/// Gets the root non-terminal.
		/// </summary>
		QuaneniaSoftware.Text.Languages.DotNet.DotNetGrammarRootNonTerminal RootNonTerminal { get; }

	}
}
