using System;
using System.Collections.Generic;
using Localization;
using TreeConstruction;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation
{
	/// <summary>
	/// Represents an internal tree construction node.
	/// </summary>
	public abstract class TreeConstructionNodeBase : IGrammarNode, ITreeConstructionNode
	{
		/// <summary>
		/// Gets the children grammar nodes.
		/// </summary>
		IEnumerable<IGrammarNode> IGrammarNode.Children
		{
			// Children that are not also grammar nodes, including null entries, are skipped, so
			// this can yield fewer items than Children holds.
			get
			{
				if (this.Children != null) {
					foreach (ITreeConstructionNode childNode in this.Children) {
						IGrammarNode childGrammarNode = childNode as IGrammarNode;
						if (childGrammarNode != null)
							yield return childGrammarNode;
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the position within the EBNF text that defines the object.
		/// </summary>
		QuaneniaSoftware.Text.TextPositionRange IGrammarNode.EbnfPositionRange
		{
			get { return this.ebnfPositionRange; }
			set { this.ebnfPositionRange = value; }
		}
		private QuaneniaSoftware.Text.TextPositionRange ebnfPositionRange;

		/// <summary>
		/// Gets or sets the parser grammar.
		/// </summary>
		Grammar IGrammarNode.Grammar
		{
			get { return this.grammar; }
			set { this.grammar = value; }
		}
		private Grammar grammar;

		/// <summary>
		/// Gets whether the node can be reused.
		/// </summary>
		bool IGrammarNode.IsReusable
		{
			get
			{
				// Always false for tree construction nodes.
				return false;
			}
		}

		/// <summary>
		/// Gets the grammar node type.
		/// </summary>
		SymbolKind IGrammarNode.Type
		{
			get
			{
				return SymbolKind.TreeConstructionNode;
			}
		}

		/// <summary>
		/// Creates an <see cref="IAstNode"/> using the specified match collection.
		/// </summary>
		/// <param name="matches">The <see cref="IAstNodeMatchCollection"/> containing the child matches.</param>
		/// <returns>An <see cref="IAstNode"/> instance.</returns>
		public abstract IAstNode CreateNode(IAstNodeMatchCollection matches);

		/// <summary>
		/// Gets the child nodes.
		/// </summary>
		public virtual IEnumerable<ITreeConstructionNode> Children
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Gets whether the parser grammar has been compiled.
		/// </summary>
		public bool IsCompiled
		{
			// The grammar is only assigned when the grammar is compiled, so a non-null grammar is
			// what marks this node as compiled.
			get { return this.grammar != null; }
		}

		/// <summary>
		/// Gets whether the node is a list-oriented construct, typically containing child nodes of the same type.
		/// </summary>
		public virtual bool IsList
		{
			get { return false; }
		}

		/// <summary>
		/// Returns this node as its EBNF syntax.
		/// </summary>
		public virtual string ToEbnfString()
		{
			System.Text.StringBuilder result = new System.Text.StringBuilder();
			result.Append(ResourceStore.LoadString(1782));
			// Children is null in this base class, so only the opening and closing text are
			// written unless a subclass supplies children.
			if (this.Children != null) {
				bool first = true;
				foreach (ITreeConstructionNode child in this.Children) {
					// The separator goes before every child except the first.
					if (first)
						first = false;
					else
						result.Append(ResourceStore.LoadString(1795));

					// A null child still gets its separator but adds no text of its own.
					if (child != null)
						result.Append(child.ToEbnfString());
				}
			}
			result.Append(ResourceStore.LoadString(1800));
			return result.ToString();
		}

		/// <summary>
		/// Initializes a new instance of the TreeConstructionNodeBase class.
		/// </summary>
		protected TreeConstructionNodeBase()
		{
		}
	}

}
