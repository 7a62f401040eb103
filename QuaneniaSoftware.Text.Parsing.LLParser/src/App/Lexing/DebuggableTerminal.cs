/*
 * Wraps a grammar Terminal for a debugger with an unlimited remoting lifetime, forwarding its EBNF
 * source range, error alias, id and key.
 */
using global::System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Debugging;
using QuaneniaSoftware.Text.Parsing.LLParser.Debugging.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

namespace App.Lexing {

  internal class DebuggableTerminal : InfiniteLifetimeObjectBase, IDebuggableSymbol, IDebuggableTerminal {

		private Terminal _terminal;

		/// <summary>
		/// Rejects null so each getter can use the field directly.
		/// </summary>
		public DebuggableTerminal(Terminal terminal) {
			if (terminal == null) throw new ArgumentNullException("terminal");
			_terminal = terminal;
		}

		public TextPositionRange EbnfPositionRange {
			get {
				Terminal terminal = _terminal;
				return terminal.EbnfPositionRange;
			}
		}

		public string ErrorAlias {
			get {
				Terminal terminal = _terminal;
				return terminal.ErrorAlias;
			}
		}

		/// <summary>
		/// Nullable because the wrapped terminal's Id is nullable; the value, including null, is
		/// passed through unchanged.
		/// </summary>
		public int? Id {
			get {
				Terminal terminal = _terminal;
				return terminal.Id;
			}
		}

		public string Key {
			get {
				Terminal terminal = _terminal;
				return terminal.Key;
			}
		}
	}
}
