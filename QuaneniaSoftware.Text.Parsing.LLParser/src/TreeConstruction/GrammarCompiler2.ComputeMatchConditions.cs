using System.Collections.Generic;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

namespace TreeConstruction
{
	internal static partial class GrammarCompiler2
	{
		/// <summary>
		/// Computes the first sets of all non-terminals, then rebuilds the conditions of every term
		/// in their productions so that terms after the leading ones get theirs too.
		/// </summary>
		private static void ComputeMatchConditions(CompilationContext data) {
			foreach (NonTerminal nonTerminal in data.NonTerminals)
				BuildMatchCondition(data, new Stack<NonTerminal>(), nonTerminal, false);
			foreach (NonTerminal nonTerminal in data.NonTerminals) {
				var stack = new Stack<NonTerminal>();
				stack.Push(nonTerminal);
				BuildMatchCondition(data, stack, nonTerminal.Production, true);
			}
		}
	}
}
