/*
 * Wraps an IAstNodeMatch for cross-domain debugging, forwarding its label and wrapping its node
 * when asked.
 */
using global::System;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Debugging;

namespace App.Lexing {

  internal class DebuggableAstNodeMatch : MarshalByRefObject, IDebuggableAstNodeMatch {

		private IAstNodeMatch _match;

		public DebuggableAstNodeMatch(IAstNodeMatch match) {
			if (match == null) throw new ArgumentNullException("match");
			_match = match;
		}

		public string Label {
			get {
				IAstNodeMatch match = _match;
				return match.Label;
			}
		}

		public IDebuggableAstNode Node {
			get {
				// Each read builds a new DebuggableAstNode, so repeated reads give distinct
				// instances, and a match with no node yields null.
				IAstNode node = _match.Node;
				return (node == null) ? null : new DebuggableAstNode(node);
			}
		}
	}
}
