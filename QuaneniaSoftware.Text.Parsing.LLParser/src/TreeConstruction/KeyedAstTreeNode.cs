/*
 * Builds a single parent AST node over a match collection: its start and end offsets come from the
 * collection, its value is the key, and its children are each match's node in collection order.
 * The key can be set only before the grammar is compiled.
 */
using System;
using System.Text;
using QuaneniaSoftware.Products.Text.LLParser;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

namespace TreeConstruction {
	internal class KeyedAstTreeNode : TreeConstructionNodeBase {
		private string key;

		public override IAstNode CreateNode(IAstNodeMatchCollection matches) {
			if (matches != null) {
				DefaultAstNode parent = new DefaultAstNode() {
					StartOffset = matches.StartOffset,
					EndOffset = new int?(matches.EndOffset),
					Value = this.key,
				};
				foreach (IAstNodeMatch match in matches) {
					parent.Children.Add(match.Node);
				}
				return parent;
			}
			// A null collection gives null, not an empty parent.
			return null;
		}

		public string Key {
			get {
				return this.key;
			}
			set {
				if (base.IsCompiled) {
					throw new InvalidOperationException(SR.GetString(SRName.CantEditGrammarOnceCompiled));
				}
				this.key = value;
			}
		}

		public override string ToEbnfString() {
			return null;
		}
	}
}
