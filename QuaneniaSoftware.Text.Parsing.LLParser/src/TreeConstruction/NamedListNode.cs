using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
using Localization;

namespace TreeConstruction
{
	/// <summary>
	/// Provides methods for creating a parent node with direct child nodes.
	/// </summary>
	internal partial class NamedListNode : TreeConstructionNodeBase
	{
		// Properties
		private string label;
		/// <summary>
		/// The level is checked and shown in the EBNF text but plays no part in matching.
		/// </summary>
		private int level;

		/// <summary>
		/// Initializes a new instance of the <see cref="NamedListNode" /> class.
		/// </summary>
		/// <param name="label">The label of the match whose children will be the children of the constructed node.</param>
		/// <param name="level">The semantic level at which matches can occur.</param>
		/// <exception cref="System.ArgumentNullException">
		/// <paramref name="label" /> is <c>null</c> or empty.
		/// </exception>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// <paramref name="level" /> is less than 1.
		/// </exception>
		public NamedListNode(string label, int level)
		{
			if (string.IsNullOrEmpty(label))
				throw new System.ArgumentNullException(ResourceStore.LoadString(1921));
			else if (level <= 0)
				throw new System.ArgumentOutOfRangeException(ResourceStore.LoadString(1930));
			
			this.label = label;
			this.level = level;
		}

		/// <summary>
		/// Creates a node whose value, properties, and children are determined by the specified <see cref="IAstNodeMatchCollection" />.
		/// </summary>
		/// <param name="matches">The <see cref="IAstNodeMatchCollection" /> to use as the basis for evaluation and node construction.</param>
		/// <returns>
		/// An <see cref="IAstNode" />.
		/// </returns>
		public override IAstNode CreateNode(IAstNodeMatchCollection matches)
		{
			if (matches != null)
			{
				string testLabel = this.label;
				foreach (IAstNodeMatch match in matches)
				{
					// Only the first match with this label is looked at. If that match has no node
					// or no children, the loop stops and null is returned, without trying later
					// matches.
					if (match.Label == testLabel)
					{
						if ((match.Node != null) && (match.Node.HasChildren))
						{
							DefaultAstNode newNode = new DefaultAstNode();
							newNode.StartOffset = match.Node.StartOffset;
							newNode.EndOffset = match.Node.EndOffset;
							newNode.Value = match.Node.Value;
							foreach (IAstNode childNode in match.Node.Children)
								SetAllListChildren(newNode, 0, childNode);
							return newNode;
						}

						break;
					}
				}
			}
			
			return null;
		}

		/// <summary>
		/// Gets whether the <see cref="ITreeConstructionNode" /> can directly construct multiple nodes.
		/// </summary>
		/// <value>Always <strong>true</strong>.</value>
		public override bool IsList
		{
			get
			{
				return true;
			}
		}


		/// <summary>
		/// Converts the node to an EBNF-like string.
		/// </summary>
		/// <returns>An EBNF-like string.</returns>
		public override string ToEbnfString()
		{
			return ResourceStore.LoadString(1939) + this.label + ResourceStore.LoadString(1795) + this.level.ToString() + ResourceStore.LoadString(1800);
		}

	}
}
