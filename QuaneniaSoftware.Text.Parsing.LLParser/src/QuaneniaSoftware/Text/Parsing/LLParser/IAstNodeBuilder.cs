using QuaneniaSoftware.Text.Parsing;

namespace QuaneniaSoftware.Text.Parsing.LLParser {
	/// <summary>
	/// Defines an object capable of acting as a strategist for an AST node.
	/// </summary>
	public interface IAstNodeBuilder {

		/// <summary>
		/// Gets the matches for the node being built.
		/// </summary>
		IAstNodeMatchCollection Matches { get; }

		/// <summary>
		/// Gets the root node of AST being built.
		/// </summary>
		IAstNode RootNode { get; }
	}
}
