/*
 * Checks labels inside EBNF terms while a grammar tree is walked, using two stacks. The
 * NonTerminal stack supplies the rule key for error messages. The scope stack holds one frame of
 * label names for each open scoped term. When a labelled term is exited, its label goes into the
 * innermost open frame, and a repeated name throws. When a tree-construction node is exited, its
 * label must already be in that frame.
 */
using System;
using System.Collections.Generic;
using QuaneniaSoftware.Products.Text.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

namespace TreeConstruction {
	internal partial class EbnfScopeWalker : GrammarNodeMapper {
		#region Fields

		private Stack<NonTerminal> nonTerminalStack = new Stack<NonTerminal>();
		/// <summary>
		/// Each exit of a term with IsScope pops one frame. Frames must therefore be pushed on
		/// entry for exactly those terms, or the stack goes out of balance.
		/// </summary>
		private Stack<ScopeFrame> scopeStack = new Stack<ScopeFrame>();

		#endregion

		#region CurrentNonTerminalKey

		private String CurrentNonTerminalKey {
			get {
				if (nonTerminalStack.Count > 0) {
					return nonTerminalStack.Peek().Key;
				} else
					return null;
			}
		}

		#endregion

		#region OnNodeExited

		protected override void OnNodeExited(IGrammarNode sender) {
			EbnfTerm term = sender as EbnfTerm;
			// The pop comes before the label is recorded. A scoped term's own label therefore
			// lands in the enclosing frame and not in the frame it opened.
			if ((term != null) && term.IsScope) {
				scopeStack.Pop();
			}

			switch (sender.Type) {
				case SymbolKind.Alternation:
					EbnfAlternation alt = ((EbnfAlternation)(sender));
					AddScopeLabel(alt.Label);
					break;
				
				case SymbolKind.Concatenation:
					EbnfConcatenation concat = ((EbnfConcatenation)(sender));
					AddScopeLabel(concat.Label);
					break;
				
				case SymbolKind.EbnfNonTerminal:
					EbnfNonTerminal ebnfNonTerminal = ((EbnfNonTerminal)(sender));
					AddScopeLabel(ebnfNonTerminal.Label);
					break;
				
				case SymbolKind.Production:
					EbnfProduction production = ((EbnfProduction)(sender));
					AddScopeLabel(production.Label);
					break;
				
				case SymbolKind.Quantifier:
					EbnfQuantifier quantifer = ((EbnfQuantifier)(sender));
					AddScopeLabel(quantifer.Label);
					break;
				
				case SymbolKind.EbnfTerminal:
					EbnfTerminal terminal = ((EbnfTerminal)(sender));
					AddScopeLabel(terminal.Label);
					break;
				
				case SymbolKind.NonTerminal:
					// Balances the NonTerminal entry, so CurrentNonTerminalKey names the enclosing
					// rule again.
					nonTerminalStack.Pop();
					break;

				case SymbolKind.TreeConstruction:
					// Only labelled tree nodes are checked. Other tree-construction nodes pass
					// without a check.
					LabeledTreeNode labeledNode = sender as LabeledTreeNode;
					if (labeledNode != null) {
						ValidateLabel(labeledNode.Label);
					} else {
						LabeledListTreeNode labeledListNode = sender as LabeledListTreeNode;
						if (labeledListNode != null)
							ValidateLabel(labeledListNode.Label);
					}
					break;
			}
		}
		#endregion

		#region ValidateLabel

		private void ValidateLabel(String label) {
			// A null or empty label, or a node outside any scope, is not checked.
			if (((label != null) && (label.Length != 0)) && (scopeStack.Count > 0)) {
				ScopeFrame labels = scopeStack.Peek();

				// Only the innermost frame is searched. A label that is declared in an outer scope
				// fails here.
				if (!labels.Contains(label)) {
					throw new InvalidGrammarException(SR.GetString(SRName.Grammar_GotoUnknownLabel, this.CurrentNonTerminalKey, label, labels.EbnfTerm.ToEbnfString()));
				}
			}
		}
		#endregion

		#region AddScopeLabel

		private void AddScopeLabel(String label) {
			// Unlabelled terms, and terms outside every scope, add nothing.
			if (!((label == null) || (label.Length == 0)) && (scopeStack.Count > 0)) {
				ScopeFrame labels = scopeStack.Peek();

				if (!labels.Contains(label)) {
					labels.Add(label);
				} else {
					Object[] args = new Object[3];
					args[0] = this.CurrentNonTerminalKey;
					args[1] = label;
					// The error message names the rule, the label and the EBNF text of the scope
					// that already holds it.
					args[2] = labels.EbnfTerm.ToEbnfString();

					throw new InvalidGrammarException(SR.GetString(SRName.Grammar_DuplicateLabel, args));
				}
			}
		}
		#endregion

		#region ScopeFrame Class
		private class ScopeFrame : List<String> {
			#region def EbnfTerm Property

			private EbnfTerm term;
			public EbnfTerm EbnfTerm {
				get { return this.term; }

				set { this.term = value; }
			}
			#endregion
		}
		#endregion
	}
}
