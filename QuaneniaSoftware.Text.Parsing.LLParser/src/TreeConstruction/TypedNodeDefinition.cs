using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using Configuration;

namespace TreeConstruction {
	/// <summary>
	/// Provides a simple builder action for the construction of the specified AST node type.
	/// </summary>
	/// <typeparam name="T">The type of <see cref="IAstNode"/> to construct.</typeparam>
	internal class TypedNodeDefinition<T> : TypedNodeBase<T> where T : class, IAstNode, new() {

		/// <summary>
		/// Creates an <see cref="IAstNode"/> from the specified <see cref="IAstNodeMatchCollection"/>.
		/// </summary>
		/// <param name="nodeMatches">The node matches to build into an AST node.</param>
		/// <returns>The AST node that was built.</returns>
		public override IAstNode CreateNode(IAstNodeMatchCollection nodeMatches) {
			// A null match collection yields no node rather than an exception, so callers must
			// handle a null result.
			if (nodeMatches == null) return null;

			// Build the node
			T node = new T();
			// Offsets are copied before any property rule runs, so a rule that reads or overrides
			// the node's range sees the span of the whole match.
			node.StartOffset = nodeMatches.StartOffset;
			node.EndOffset = nodeMatches.EndOffset;

			// Apply property conditions
			if (this.Properties != null) {
				// Rules run in list order; a later rule writing the same property overwrites an
				// earlier one, and null entries are skipped.
				foreach (ICompilableNode<T> condition in this.Properties) {
					if (condition != null) condition.ConstructNode(node, nodeMatches);
				}
			}

			return node;
		}

		/// <summary>
		/// Returns an EBNF representation of the node.
		/// </summary>
		/// <returns>A string that is an EBNF representation of the node.</returns>
		public override string ToEbnfString() {
			System.Text.StringBuilder result = new System.Text.StringBuilder();

			// The output opens with the node type name and a parenthesis, followed by each
			// non-null rule's EBNF text concatenated without separators.
			result.Append(typeof(T).Name);
			result.Append("(");

			if (this.Properties != null) {
				foreach (ICompilableNode<T> condition in this.Properties) {
					if (condition != null) result.Append(condition.ToEbnfString());
				}
			}

			return result.ToString();
		}
	}
}
