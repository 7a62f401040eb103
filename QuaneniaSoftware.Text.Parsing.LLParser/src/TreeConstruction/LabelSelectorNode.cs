using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
using System;

namespace TreeConstruction
{
	/// <summary>
	/// Represents a node within the construction of a tree that is based on a node token.
	/// </summary>
    sealed class LabelSelectorNode : TreeConstructionNodeBase
    {
    	// Fields
        private string label;

		/// <summary>
		/// Initializes a new instance of the <see cref="LabelSelectorNode"/> class.
		/// </summary>
		/// <param name="label">The label of the node token to be used when returning the node.</param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="label"/> is <see langword="null"/> or empty.
		/// </exception>
		public LabelSelectorNode(string label)
		{
			// An empty label is refused too, because it could never name a match usefully.
			if (String.IsNullOrEmpty(label)) throw new ArgumentNullException("label");

            this.label = label;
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
			// Only the first match with this label is examined; if it has no children, later
			// matches with the same label are skipped and null is returned.
			if (matches != null)
			{
				foreach (IAstNodeMatch match in matches)
				{
					if (match.Label == this.label)
					{
						if ((match.Node.HasChildren) && (match.Node.Children.Count > 0))
						{
							// Only the first child of the labelled match is returned, not the
							// match's own node.
							return match.Node.Children[0];
						}
						break;
					}
				}
			}
			return null;
		}
		
		/// <summary>
		/// Returns an EBNF-formatted string that represents this construction node.
		/// </summary>
		/// <returns>
		/// An EBNF-formatted string that represents this construction node.
		/// </returns>
        public override string ToEbnfString()
        {
            // A label of expr gives #expr! here.
            return "#" + this.label + "!";				
        }
    }
}
