using System.Collections.Generic;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

namespace TreeConstruction
{
	internal partial class GrammarNodeMapper
	{
		/// <summary>
		/// Walks each node once: OnNodeEntered before its children, OnNodeExited after them. Symbols
		/// lead to their productions and symbol terms to their symbols.
		/// </summary>
		private void BuildTree(Dictionary<IGrammarNode, IGrammarNode> map, IGrammarNode node)
		{
			if (node == null || map.ContainsKey(node))
				return;
			map[node] = node;
			this.OnNodeEntered(node);
			var nonTerminal = node as NonTerminal;
			var production = node as EbnfProduction;
			var symbolTerm = node as EbnfSymbol;
			if (nonTerminal != null)
				this.BuildTree(map, nonTerminal.Production);
			else if (production != null) {
				this.BuildTree(map, production.PatternExpression);
				this.BuildTree(map, production.TreeConstructor as IGrammarNode);
			}
			else if (symbolTerm != null)
				this.BuildTree(map, symbolTerm.Symbol);
			// A property node (GrammarNodeBase) whose Children is null, as from SetProperty with a
			// constant, has no children and is not walked.
			else if (!(node is Symbol) && (node is ITreeConstructionNode || node is EbnfTerm || node.GetType().GetProperty("Children").GetValue(node, null) != null))
				foreach (IGrammarNode child in node.Children)
					this.BuildTree(map, child);
			this.OnNodeExited(node);
		}
	}
}
