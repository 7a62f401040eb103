/*
 * Exposes an IAstNode to a debugger through a MarshalByRefObject proxy, so callers in another
 * application domain can read its offsets, value and tree text by reference while each property
 * forwards to the wrapped node.
 */
using global::System;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser.Debugging;

namespace App.Lexing {

  internal class DebuggableAstNode : MarshalByRefObject, IDebuggableAstNode {

		private IAstNode _node;

		public DebuggableAstNode(IAstNode node) {
			if (node == null) throw new ArgumentNullException("node");
			_node = node;
		}

		public int? EndOffset {
			get {
				IAstNode node = _node;
				return node.EndOffset;
			}
		}

		public int? StartOffset {
			get {
				IAstNode node = _node;
				return node.StartOffset;
			}
		}

		public string TreeString {
			get {
				IAstNode node = _node;
				return node.ToTreeString(0);
			}
		}

		public string Value {
			get {
				IAstNode node = _node;
				return node.Value;
			}
		}
	}
}
