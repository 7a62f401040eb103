using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
using Localization;

namespace TreeConstruction
{
	/// <summary>
	/// Provides methods for constructing a sequence of nodes.
	/// </summary>
	internal class SequenceNode : TreeConstructionNodeBase
	{
		// Properties
		private System.Collections.Generic.IEnumerable<ITreeConstructionNode> children;

		/// <summary>
		/// Initializes a new instance of the <see cref="SequenceNode" /> class.
		/// </summary>
		/// <param name="children">The child nodes.</param>
		public SequenceNode(params ITreeConstructionNode[] children)
		{
			this.children = children;
		}

		/// <summary>
		/// Gets the child <see cref="ITreeConstructionNode" />s.
		/// </summary>
		/// <value>The child <see cref="ITreeConstructionNode" />s.</value>
		public override System.Collections.Generic.IEnumerable<ITreeConstructionNode> Children
		{
			get
			{
				return this.children;
			}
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
			// Returns null for null matches. Otherwise it always makes a node, even when no child
			// produced anything, in which case its Value is "0".
			if (matches != null)
			{
				int resultLength = 0;
				if (this.children != null)
				{
					foreach (ITreeConstructionNode childNode in this.children)
					{
						if (childNode != null)
						{
							IAstNode itemResult = childNode.CreateNode(matches);
							if (itemResult != null)
							{
								// A list child counts by the number of children it produced, not
								// as one item. For example, a list child yielding 3 nodes plus one
								// plain child gives a Value of "4".
								if (childNode.IsList)
								{
									if (itemResult.HasChildren && (itemResult.Children != null))
										resultLength += itemResult.Children.Count;
								}
								else
									resultLength++;
							}
						}
					}
				}
				
				DefaultAstNode result = new DefaultAstNode();
				result.EndOffset = matches.EndOffset;
				result.StartOffset = matches.StartOffset;
				// Invariant culture keeps the count's text the same on every locale.
				result.Value = System.Convert.ToString(resultLength, System.Globalization.CultureInfo.InvariantCulture);
				return result;
			}
			
			return null;
		}


		/// <summary>
		/// Converts the node to an EBNF-like string.
		/// </summary>
		/// <returns>An EBNF-like string.</returns>
		public override string ToEbnfString()
		{
			System.Text.StringBuilder result = new System.Text.StringBuilder();
			
			result.Append(ResourceStore.LoadString(1912));
			
			if (this.children != null)
			{
				bool isFirst = true;
				foreach (ITreeConstructionNode childConstructionNode in this.children)
				{
					if (isFirst)
						isFirst = false;
					else
						result.Append(ResourceStore.LoadString(1795));
					
					if (childConstructionNode != null)
						result.Append(childConstructionNode.ToEbnfString());
				}
			}
			
			result.Append(ResourceStore.LoadString(1800));
			
			return result.ToString();
		}

	}
}
