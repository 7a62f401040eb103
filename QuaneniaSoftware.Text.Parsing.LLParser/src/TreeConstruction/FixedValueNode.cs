using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TreeConstruction
{
	/// <summary>
	/// Represents a node within the construction of a tree.
	/// </summary>
    sealed class FixedValueNode : TreeConstructionNodeBase
    {
    	// Fields
		private IEnumerable<ITreeConstructionNode> children;
        private string value;

		/// <summary>
		/// Initializes a new instance of the <see cref="FixedValueNode"/> class.
		/// </summary>
		/// <param name="value">The value of the node.</param>
		/// <param name="children">The children nodes.</param>
		public FixedValueNode(string value, params ITreeConstructionNode[] children)
		{
            // A null value is accepted here and becomes the container's value, and it adds nothing
            // before "=(" in the EBNF string.
            this.value = value;
            this.children = children;
		}
		
		/// <summary>
		/// Gets an <see cref="IEnumerable{ITreeConstructionNode}"/>, which provides children nodes for this node.
		/// </summary>
		/// <value>An <see cref="IEnumerable{ITreeConstructionNode}"/>, which provides children nodes for this node.</value>
		public override IEnumerable<ITreeConstructionNode> Children
		{
			get
			{
				return this.children;
			}
		}

		/// <summary>
		/// Creates an <see cref="IAstNode"/> based on a collection of node matches.
		/// </summary>
		/// <param name="matches">An <see cref="IAstNodeMatchCollection"/> that are matches for this node.</param>
		/// <returns>
		/// An <see cref="IAstNode"/> based on a collection of node matches.
		/// </returns>
		public override IAstNode CreateNode(IAstNodeMatchCollection matches)
		{
			// Apart from the fixed value, this follows the same merge rules as
			// ValueWithChildrenNode; with only one non-list child that child is returned and the
			// fixed value is never used.
			IAstNode result = null;
            bool containerCreated = false;
			if (matches != null && this.children != null)
			{
				foreach(ITreeConstructionNode child in this.children)
				{
					if (child != null)
					{
						IAstNode childNode = child.CreateNode(matches);
						if (childNode != null)
						{
							// Prevent a list from creating the value node
							if (!child.IsList || childNode.HasChildren)
							{
								// A list child never becomes the bare result; its items are
								// spliced into a container instead.
								if ((result == null) && !child.IsList)
								{
									result = childNode;
								}
								else
								{
									if (containerCreated == false)
									{
										IAstNode previous = result;

										// The container covers the whole match range and carries
										// the fixed value, which may be null because the
										// constructor does not check it.
										result = new DefaultAstNode()
										{
											EndOffset = matches.EndOffset,
											StartOffset = matches.StartOffset,
											Value = this.value,
										};
										
										containerCreated = true;
										// The single node returned so far becomes the container's
										// first child, so children stay in their original order.
										if (previous != null)	
											result.Children.Add(previous);
									}
                                    if (child.IsList)
                                    {
                                        if (childNode.HasChildren)
                                        {
                                            // List items are added as direct children of the
                                            // container, which flattens nested lists by one level.
                                            foreach (IAstNode grandChild in childNode.Children)
                                            {
                                                result.Children.Add(grandChild);
                                            }
                                        }
                                    }
                                    else
                                    {
									    result.Children.Add(childNode);
                                    }
								}
							}
						}
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Returns an EBNF-formatted string that represents this construction node.
		/// </summary>
		/// <returns>
		/// An EBNF-formatted string that represents this construction node.
		/// </returns>
        public override string ToEbnfString()
        {
            // With a value of Call and children rendering a and b, the output is Call=(a b); a
            // null child still adds its separator space.
            StringBuilder ofStringBuilder = new StringBuilder();
            ofStringBuilder.Append(this.value);
            ofStringBuilder.Append("=(");
            if (this.children != null)
            {
                bool isFirst = true;
                foreach (ITreeConstructionNode child in this.children)
                {
                    if (isFirst)
                    {
                        isFirst = false;
                    }
                    else
                    {
                        ofStringBuilder.Append(" ");
                    }
                    if (child != null)
                        ofStringBuilder.Append(child.ToEbnfString());
                }
            }
            ofStringBuilder.Append(")");
            return ofStringBuilder.ToString();
        }
    }
}
