using System.Collections.Generic;
using System.Text;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

namespace TreeConstruction {
	/// <summary>
	/// Writes a grammar or term as EBNF text and maps each grammar node to its range in that text.
	/// </summary>
	internal class EbnfTextMap : Dictionary<IGrammarNode, TextPositionRange> {
		private StringBuilder text = new StringBuilder();
		private int line;
		private int character;

		public EbnfTextMap(Grammar grammar) {
			// An uncompiled grammar has its compiled data built just to produce the text.
			var data = grammar.IsCompiled ? grammar.CompiledData : grammar.BuildCompiledData();
			foreach (NonTerminal nonTerminal in data.NonTerminals) {
				this.Write(nonTerminal, nonTerminal.Key);
				this.Write(null, " := ");
				if (nonTerminal.Production != null)
					this.WriteTerm(nonTerminal.Production, false);
				// Each rule ends with " ;" and a newline, so every rule after the first starts on
				// a new line.
				this.Write(null, " ;\n");
			}
		}

		public EbnfTextMap(EbnfTerm term) {
			this.WriteTerm(term, false);
		}

		/// <summary>
		/// For example: 0..1 gives "?", 0.. gives "*", 1.. gives "+", 2.. gives "{2,}", 2..5 gives
		/// "{2,5}" and 1..1 gives "{1,1}".
		/// </summary>
		public static string QuantifierSuffix(EbnfQuantifier quantifier) {
			if (quantifier.Minimum == 0 && quantifier.Maximum == 1)
				return "?";
			if (!quantifier.Maximum.HasValue)
				return quantifier.Minimum == 0 ? "*" : (quantifier.Minimum == 1 ? "+" : "{" + quantifier.Minimum + ",}");
			return "{" + quantifier.Minimum + "," + quantifier.Maximum.Value + "}";
		}

		private void Write(IGrammarNode node, string value) {
			var start = new TextPosition(this.line, this.character);
			foreach (char ch in value ?? string.Empty) {
				// Only '\n' starts a new line; '\r' counts as a character.
				if (ch == '\n') { this.line++; this.character = 0; }
				else this.character++;
			}
			this.text.Append(value);
			// The first range recorded for a node wins, so repeated nodes keep their first
			// position.
			if (node != null && !this.ContainsKey(node))
				this[node] = new TextPositionRange(start, new TextPosition(this.line, this.character));
		}

		private void WriteTerm(EbnfTerm term, bool nested) {
			// The start is taken before the label, so the term's range includes "label:".
			var start = new TextPosition(this.line, this.character);
			if (!string.IsNullOrEmpty(term.Label))
				this.Write(null, term.Label + ":");
			var production = term as EbnfProduction;
			var alternation = term as EbnfAlternation;
			var concatenation = term as EbnfConcatenation;
			var quantifier = term as EbnfQuantifier;
			var terminal = term as EbnfTerminal;
			var nonTerminal = term as EbnfNonTerminal;
			if (production != null)
				this.WriteTerm(production.PatternExpression, nested);
			else if (alternation != null || concatenation != null) {
				// Parentheses appear only when nested. Children are always nested, so any inner
				// alternation or concatenation is wrapped.
				if (nested) this.Write(null, "(");
				var children = alternation != null ? (IEnumerable<EbnfTerm>)alternation.Productions : concatenation.Terms;
				bool first = true;
				foreach (EbnfTerm child in children) {
					if (!first) this.Write(null, alternation != null ? " | " : " ");
					first = false;
					this.WriteTerm(child, true);
				}
				if (nested) this.Write(null, ")");
			}
			else if (quantifier != null) {
				// The child is written as nested, so a concatenation of a and b with minimum 0
				// prints "(a b)*".
				this.WriteTerm(quantifier.Child, true);
				this.Write(null, QuantifierSuffix(quantifier));
			}
			else if (terminal != null && terminal.Terminal != null)
				this.Write(terminal.Terminal, terminal.Terminal.Key ?? terminal.Terminal.Id.ToString());
			else if (nonTerminal != null && nonTerminal.NonTerminal != null)
				this.Write(null, nonTerminal.NonTerminal.Key);
			// The term's range is recorded after its children, and it spans the label and any
			// parentheses.
			if (!this.ContainsKey(term))
				this[term] = new TextPositionRange(start, new TextPosition(this.line, this.character));
		}

		public override string ToString() {
			return this.text.ToString();
		}
	}
}
