using System;
using System.Collections.Generic;
using QuaneniaSoftware.Products.Text.LLParser;
using TreeConstruction;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {
	/// <summary>
	/// Represents a non-terminal in an LL(k) grammar.
	/// </summary>
	public class NonTerminal : Symbol {
		private EbnfProduction production;

		/// <summary>
		/// Initializes a new instance of the <see cref="NonTerminal"/> class.
		/// </summary>
		/// <param name="key">The key of the symbol.</param>
		public NonTerminal(string key) : base(key) {
			// An empty key is rejected as well as a null one, so every non-terminal has a usable
			// key for tree construction; both cases throw ArgumentNullException.
			if (string.IsNullOrEmpty(key))
				throw new ArgumentNullException("key");
		}

		/// <summary>
		/// Converts the symbol to a term within EBNF pattern expression.
		/// </summary>
		/// <param name="label">The label within the EBNF pattern expression.</param>
		/// <returns>The symbol as a term within EBNF pattern expression.</returns>
		public override EbnfSymbol ToTerm(string label) {
			return new EbnfNonTerminal(this) { Label = label };
		}

		internal override IEnumerable<IGrammarNode> Children {
			get {
				// A non-terminal yields only itself, so walking children does not descend into its
				// production.
				yield return this;
			}
		}

		/// <summary>
		/// Gets the type of the grammar node.
		/// </summary>
		internal override SymbolKind Type {
			get {
				return SymbolKind.NonTerminal;
			}
		}

		/// <summary>
		/// Gets or sets the production for the non-terminal.
		/// </summary>
		/// <exception cref="InvalidOperationException">The grammar node cannot be set when <see cref="IGrammarNode.IsCompiled"/> is <c>true</c>.</exception>
		public EbnfProduction Production {
			get { return this.production; }
			set {
				// The production is frozen once the node is compiled, so a compiled grammar cannot
				// be reshaped under a running parser.
				if (this.IsCompiled)
					throw new InvalidOperationException(SR.GetString(SRName.ExGrammarNodeCannotSetPropertyWhenCompiled));
				this.production = value;
			}
		}

		/// <summary>
		/// Occurs when the grammar of the grammar node changes.
		/// </summary>
		internal override void OnGrammarChanged() {

			// Base processing
			base.OnGrammarChanged();

			// A non-terminal with no production is left untouched here; the root flag and key are
			// applied only once a production is assigned.
			if (this.production != null) {
				this.production.IsRoot = true;
				this.production.DefaultTreeConstructor.Key = this.Key;

				// Check for tree construction elision
				//   The tree construction is elided if the default is being used and the root expression 
				//   is an alternation
				EbnfAlternation rootAlternation = this.production.PatternExpression as EbnfAlternation;
				// Elision applies only while the production still uses its default tree
				// constructor and its root is an alternation; a custom constructor or any other
				// root expression keeps the node in the tree.
				this.production.SkipForTreeConstruction = ((this.production.TreeConstructor == this.production.DefaultTreeConstructor) && (rootAlternation != null));
				// When elided, each alternative takes this non-terminal's key, so whichever
				// alternative matches builds a node keyed as if the non-terminal itself had
				// matched.
				if (this.production.SkipForTreeConstruction) {
					// All productions in this alternation should use the same key during tree construction
					foreach (EbnfProduction production in rootAlternation.Productions)
						production.DefaultTreeConstructor.Key = this.Key;
				}
			}
		}
	}
}
