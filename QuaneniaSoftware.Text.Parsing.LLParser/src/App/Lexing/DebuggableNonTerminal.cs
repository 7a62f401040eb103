/*
 * Presents a grammar NonTerminal to a debugger as both a symbol and a non-terminal, forwarding its
 * EBNF source range, error alias and key. Its base class gives it an unlimited remoting lifetime,
 * so the proxy does not expire while a debugger holds it.
 */
using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Debugging;
using QuaneniaSoftware.Text.Parsing.LLParser.Debugging.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

namespace App.Lexing {
  internal class DebuggableNonTerminal : InfiniteLifetimeObjectBase, IDebuggableSymbol, IDebuggableNonTerminal {

		private NonTerminal _nonTerminal;

		public DebuggableNonTerminal(NonTerminal nonTerminal) {
			if (nonTerminal == null) throw new ArgumentNullException("nonTerminal");
			this.NonTerminal = nonTerminal;
		}

		/// <summary>
		/// Set only by the constructor after its null check, so every getter can dereference it
		/// without testing.
		/// </summary>
		internal NonTerminal NonTerminal {
			get {
				return _nonTerminal;
			}
			private set {
				_nonTerminal = value;
			}
		}

		public TextPositionRange EbnfPositionRange {
			get {
				NonTerminal nonTerminal = this.NonTerminal;
				return nonTerminal.EbnfPositionRange;
			}
		}

		public string ErrorAlias {
			get {
				NonTerminal nonTerminal = this.NonTerminal;
				return nonTerminal.ErrorAlias;
			}
		}

		public string Key {
			get {
				NonTerminal nonTerminal = this.NonTerminal;
				return nonTerminal.Key;
			}
		}
	}
}
