/*
 * Wraps an EbnfTerm for a debugger with the unlimited remoting lifetime of its base class, and
 * pairs the term's match condition with the term's grammar so the condition's first set can be
 * computed later.
 */
using global::System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Parsing.LLParser.Debugging;
using QuaneniaSoftware.Text.Parsing.LLParser.Debugging.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

namespace App.Lexing {

  internal class DebuggableEbnfTerm : InfiniteLifetimeObjectBase, IDebuggableEbnfTerm {

		private EbnfTerm _term;

		public DebuggableEbnfTerm(EbnfTerm term) {
			if (term == null) throw new ArgumentNullException("term");
			this.Term = term;
		}

		internal EbnfTerm Term {
			get {
				return _term;
			}
			private set {
				_term = value;
			}
		}

		public TextPositionRange EbnfPositionRange {
			get {
				EbnfTerm term = this.Term;
				return term.EbnfPositionRange;
			}
		}

		public IDebuggableMatchCondition MatchCondition {
			get {
				EbnfTerm term = this.Term;
				// A term with no match condition yields null; otherwise each read creates a new
				// wrapper bound to the term's grammar.
				var condition = term.MatchCondition;
				return (condition != null) ? new DebuggableMatchCondition(this.Term.Grammar, condition) : null;
			}
		}

		public override String ToString() {
			EbnfTerm term = this.Term;
			return term.ToString();
		}
	}
}
