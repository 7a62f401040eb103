using System.Collections.Generic;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using Configuration;
using Localization;

namespace TreeConstruction
{
	/// <summary>
	/// Represents an internal, strongly typed tree construction node.
	/// </summary>
	/// <typeparam name="T0">The type of the node that will be produced.</typeparam>
	class ChildListNode<T0> : TypedNodeBase<T0> where T0 : class, IAstNode, new()
	{
		private IEnumerable<ITreeConstructionNode> children;

		/// <summary>
		/// Creates an <see cref="IAstNode"/> using the specified match collection.
		/// </summary>
		/// <param name="matches">The <see cref="IAstNodeMatchCollection"/> containing the child matches.</param>
		/// <returns>An <see cref="IAstNode"/> instance.</returns>
		public override IAstNode CreateNode(IAstNodeMatchCollection matches)
		{
			// A null match collection or a null child array produces a null result.
			IAstNode result = null;
			if (matches != null) {
				if (this.children != null) {
					foreach (ITreeConstructionNode childNode in this.children) {
						IAstNode node = (childNode != null) ? childNode.CreateNode(matches) : null;
						// A null child, or a child that returns null, is ignored. A list child
						// that returns a node with no children is also ignored.
						if ((node != null) && (!childNode.IsList || node.HasChildren)) {
							// The first qualifying non-list child's node is held and returned as
							// it is, with no wrapping. A qualifying list child, or any later
							// qualifying child, ends the loop and builds a new T0 instead. For
							// example, with children [A, B] where both produce nodes, A's node is
							// held at first, then B causes a new T0 to be built and returned. That
							// T0 does not include A's node.
							if ((result == null) && (!childNode.IsList))
								result = node;
							else {
								// The new node spans the whole match range, from
								// matches.StartOffset to matches.EndOffset.
								T0 myNode = new T0() {
									EndOffset = matches.EndOffset,
									StartOffset = matches.StartOffset
								};

								// Populate actions run only on a node built here. A node passed
								// through from a single child is returned without them.
								IEnumerable<ICompilableNode<T0>> populateActions = this.Properties;
								if (populateActions != null) {
									foreach (ICompilableNode<T0> action in populateActions)
										if (action != null)
											action.ConstructNode(myNode, matches);
								}

								// This returns immediately, so any remaining children never get
								// CreateNode called.
								return myNode;
							}
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Returns this node as its EBNF syntax.
		/// </summary>
		public override string ToEbnfString()
		{
			System.Text.StringBuilder result = new System.Text.StringBuilder();
			// The output starts with the produced type's name, then the child list inside the
			// opening and closing resource strings, then the text of each action.
			result.Append(typeof(T0).Name);
			result.Append(ResourceStore.LoadString(1805));
			if (this.children != null) {
				bool first = true;
				foreach (ITreeConstructionNode child in this.children) {
					if (first)
						first = false;
					else
						result.Append(ResourceStore.LoadString(1795));

					// A null child still gets its separator but adds no text.
					if (child != null)
						result.Append(child.ToEbnfString());
				}
			}
			result.Append(ResourceStore.LoadString(1810));

			IEnumerable<ICompilableNode<T0>> populateActions = this.Properties;
			if (populateActions != null) {
				foreach (ICompilableNode<T0> action in populateActions)
					if (action != null)
						result.Append(action.ToEbnfString());
			}
			return result.ToString();
		}

		/// <summary>
		/// Initializes a new instance of the ChildListNode class.
		/// </summary>
		/// <param name="children">An array of <see cref="ITreeConstructionNode"/> instances that are the children of this node.</param>
		public ChildListNode(params ITreeConstructionNode[] children)
		{
			// The array is stored as given, not copied.
			this.children = children;
		}
	}
}
