/*
 * Walks a grammar and records each node as it is entered. Every node goes into AllNodes, and
 * nonterminals and terminals also go into their own lists for lookup by key.
 */
using System;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
using Localization;

namespace TreeConstruction {
	/// <summary>
	/// Fills a CompilationContext in entry order, so parents are added before their children.
	/// </summary>
	internal class GrammarDataCollector : GrammarNodeMapper {
		#region def Data Property

		private CompilationContext data;
		public CompilationContext Data {
			get { return this.data; }
		}
		#endregion

		#region Constructor

		public GrammarDataCollector(Grammar grammar) {
			if (grammar == null) {
				throw new ArgumentNullException(ResourceStore.LoadString(2112));
			}
			data = new CompilationContext(grammar);
		}
		#endregion
		
		#region OnNodeEntered

		protected override void OnNodeEntered(IGrammarNode sender) {
			Data.AllNodes.Add(sender);

			// Each node is put into at most one of the two typed lists, and the NonTerminal test
			// comes first.
			NonTerminal nonTerminal = sender as NonTerminal;

			if (nonTerminal != null) {
				Data.NonTerminals.Add(nonTerminal);
			} else {
				Terminal terminal = sender as Terminal;

				if (terminal != null) {
					Data.Terminals.Add(terminal);
				}
			}
		}
		#endregion
	}
}
