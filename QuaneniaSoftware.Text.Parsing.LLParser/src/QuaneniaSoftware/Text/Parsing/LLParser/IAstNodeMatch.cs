using QuaneniaSoftware.Text.Parsing;

namespace QuaneniaSoftware.Text.Parsing.LLParser {
	/// <summary>
	/// Defines an AST node match within an <see cref="IAstNodeMatchCollection"/>.
	/// </summary>
	public interface IAstNodeMatch {

		/// <summary>
		/// Gets or sets the label.
		/// </summary>
		string Label { get; set; }

		/// <summary>
		/// Gets or sets the AST node.
		/// </summary>
		IAstNode Node { get; set; }
	}
}
