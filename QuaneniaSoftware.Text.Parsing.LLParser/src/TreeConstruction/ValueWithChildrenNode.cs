using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TreeConstruction
{
	/// <summary>
	/// Represents a node within the construction of a tree.
	/// </summary>
    sealed class ValueWithChildrenNode : TreeConstructionNodeBase
    {
    	// Fields
		private IEnumerable<ITreeConstructionNode> children;
        private ITreeConstructionNode valueNode;

		/// <summary>
		/// Initializes a new instance of the <see cref="ValueWithChildrenNode"/> class.
		/// </summary>
		/// <param name="valueOfNode">The node that will be used to determine the node's value.</param>
		/// <param name="children">The children nodes.</param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="valueOfNode"/> is <see langword="null"/>.
		/// </exception>
		public ValueWithChildrenNode(ITreeConstructionNode valueOfNode, params ITreeConstructionNode[] children)
		{
			// Only the value node is checked; a null children array is allowed and makes
			// CreateNode return null.
			if (valueOfNode == null) throw new ArgumentNullException("valueOfNode");

            this.valueNode = valueOfNode;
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
			// The first non-list child result is returned as is unless a later child forces a
			// container, so one such child yields that node itself, and no usable child yields
			// null.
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
								// A list child never becomes the bare result, because its own node
								// is only a holder whose children get spliced into a container.
								if ((result == null) && !child.IsList)
								{
									result = childNode;
								}
								else
								{
									if (containerCreated == false)
									{
										IAstNode previous = result;

										// The container spans the whole match range and takes its
										// value from the value node, so that node is evaluated
										// only when a container is needed.
										result = new DefaultAstNode()
										{
											EndOffset = matches.EndOffset,
											StartOffset = matches.StartOffset,
											Value = this.valueNode.CreateNode(matches)?.Value,
										};

										containerCreated = true;
										// The single node returned so far becomes the container's
										// first child, which keeps the children in their original
										// order.
										if (previous != null)	
											result.Children.Add(previous);
									}
                                    if (child.IsList)
                                    {
                                        if (childNode.HasChildren)
                                        {
                                            // List results are flattened, so their items become
                                            // direct children of the container rather than one
                                            // nested list node.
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
            // The output is the loaded prefix, the value node's EBNF, then the children in
            // parentheses separated by single spaces; a null child still adds its separator.
            StringBuilder ofStringBuilder = new StringBuilder();
            ofStringBuilder.Append(Localization.ResourceStore.LoadString(2243));
            ofStringBuilder.Append(this.valueNode.ToEbnfString());
            ofStringBuilder.Append("(");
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
