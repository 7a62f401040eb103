/*
 * Selects the node of the first match in a collection whose label equals a fixed, non-empty label,
 * and marks itself as a list node.
 */
using System;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

namespace TreeConstruction {
	internal class LabeledListTreeNode : TreeConstructionNodeBase {
		private string label;

		public LabeledListTreeNode(string label) {
			if (string.IsNullOrEmpty(label)) {
				throw new ArgumentNullException(Localization.ResourceStore.LoadString(1921));
			}
			this.label = label;
		}

		public override IAstNode CreateNode(IAstNodeMatchCollection matches) {
			if (matches != null) {
				foreach (IAstNodeMatch match in matches) {
					// String equality is ordinal, so later matches with the same label are
					// skipped; a null collection or no matching label gives null.
					if (match.Label == this.label) {
						return match.Node;
					}
				}
			}
			return null;
		}

		public override bool IsList {
			get {
				return true;
			}
		}

		public string Label {
			get {
				return this.label;
			}
		}

		public override string ToEbnfString() {
			return Localization.ResourceStore.LoadString(1939) + this.label + Localization.ResourceStore.LoadString(1800);
		}
	}
}
