using System;
using System.Reflection;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

namespace TreeConstruction {
	/// <summary>
	/// Finds the terminal with a given token Id.
	/// </summary>
	internal class TerminalMatchFinder {
		public int? terminalId;

		public bool Matches(Terminal terminal) {
			return terminal.Id == this.terminalId;
		}
	}

	/// <summary>
	/// Creates typed delegates over property accessors.
	/// </summary>
	internal static class DelegateConverter {
		public static Delegate CastDelegate(MethodInfo method, Type delegateType) {
			return Delegate.CreateDelegate(delegateType, method);
		}
	}

	/// <summary>
	/// Builds a node with a fixed value holding the children of the labelled match, only when that
	/// match has children.
	/// </summary>
	internal class LabelledTreeConstructor : TreeConstructionNodeBase {
		private string value;
		private string label;

		public LabelledTreeConstructor(string value, string label) {
			this.value = value;
			this.label = label;
		}

		public override IAstNode CreateNode(IAstNodeMatchCollection matches) {
			if (matches != null) {
				foreach (IAstNodeMatch match in matches) {
					if (match.Label == this.label) {
						if ((match.Node == null) || !match.Node.HasChildren)
							return null;
						DefaultAstNode result = new DefaultAstNode { Value = this.value, StartOffset = match.Node.StartOffset, EndOffset = match.Node.EndOffset };
						foreach (IAstNode child in match.Node.Children)
							result.Children.Add(child);
						return result;
					}
				}
			}
			return null;
		}

		public override string ToEbnfString() {
			return this.value + "(" + this.label + ")";
		}
	}
}
