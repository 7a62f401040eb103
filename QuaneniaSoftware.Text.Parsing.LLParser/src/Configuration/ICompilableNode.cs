/*
 * Lets a grammar node report compilation, render as EBNF, and populate an AST node from matches.
 */
namespace Configuration {
	internal interface ICompilableNode<TNode> where TNode: QuaneniaSoftware.Text.Parsing.IAstNode {

		bool IsCompiled {
			get;
		}

		string ToEbnfString();
		void ConstructNode(TNode node, QuaneniaSoftware.Text.Parsing.LLParser.IAstNodeMatchCollection matches);
	}
}
