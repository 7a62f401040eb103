namespace QuaneniaSoftware.Text.Languages.DotNet {
	using QuaneniaSoftware.Text.Languages.CSharp;

	/// <summary>
	/// Represents the root non-terminal to target when parsing a .NET language block.
	/// </summary>
	public enum DotNetGrammarRootNonTerminal {
		/// <summary>
		/// Targets a compilation unit.
		/// </summary>
		CompilationUnit = 0,
		/// <summary>
		/// Targets a statement list.
		/// </summary>
		StatementList,
		/// <summary>
		/// Targets a single statement.
		/// </summary>
		Statement,
		/// <summary>
		/// Targets an expression.
		/// </summary>
		Expression,
		/// <summary>
		/// Targets a query expression.
		/// </summary>
		QueryExpression
	}
}
