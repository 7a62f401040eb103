using QuaneniaSoftware.Text.Parsing.Implementation;
using System.Collections.Generic;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
using QuaneniaSoftware.Text.Parsing;
using System.Text;
using Localization;

namespace TreeConstruction
{
    /// <summary>
    /// Represents an <see cref="ITreeConstructionNode"/> that creates an AST node with a value and child nodes.
    /// </summary>
    internal class SequenceConstructionNode: TreeConstructionNodeBase
    {
        /// <summary>
        /// Gets an enumeration of child <see cref="ITreeConstructionNode"/> instances.
        /// </summary>
        /// <value>An enumeration of child <see cref="ITreeConstructionNode"/> instances.</value>
        public override IEnumerable<ITreeConstructionNode> Children
        {
            get { return m_Children; }
        }
        
        /// <summary>
        /// Creates a <see cref="SequenceConstructionNode"/> instance.
        /// </summary>
        /// <param name="valueOfNode">The <see cref="ITreeConstructionNode"/> used to create the text value.</param>
        /// <param name="children">A collection of <see cref="ITreeConstructionNode"/> instances to serve as children.</param>
        public SequenceConstructionNode(ITreeConstructionNode valueOfNode, params ITreeConstructionNode[] children)
        {
            // The value node is used without a null check in CreateNode and ToEbnfString, so it
            // must not be null.
            m_ValueOfNode = valueOfNode;
            // A params array of length zero means no children; a null entry is skipped when nodes
            // are created.
            m_Children    = children;
        }
        
        /// <summary>
        /// Creates an <see cref="IAstNode"/> instance for the specific <see cref="ITreeConstructionNode"/> instance using the specified data.
        /// </summary>
        /// <param name="astNodeMatchCollection">The <see cref="IAstNodeMatchCollection"/> representation of the parse node data.</param>
        public override IAstNode CreateNode(IAstNodeMatchCollection astNodeMatchCollection)
        {
            // Validate
            if (astNodeMatchCollection == null) return null;

            // Compute a text value
            IAstNode  valueAstNode = m_ValueOfNode.CreateNode(astNodeMatchCollection);
            // A null value node result leaves the created node with a null Value while it is still
            // built and returned.
            string    text = ((valueAstNode != null) ? valueAstNode.Value : null);
            
            // Prepare the node to return
            IAstNode returnNode = new DefaultAstNode
            {
                EndOffset = astNodeMatchCollection.EndOffset,
                StartOffset = astNodeMatchCollection.StartOffset,
                Value = text,
            };
            
            // Add child AST nodes
            if (m_Children != null)
            {
                // Children are added in declaration order, which sets the order of the resulting
                // AST children.
                foreach (ITreeConstructionNode childNode in m_Children)
                {
                    if (childNode != null)
                    {
                        IAstNode childAstNode = childNode.CreateNode(astNodeMatchCollection);
                        if (childAstNode != null)
                        {
                            // List children are flattened: their children are added here and their
                            // own root node is dropped, so an empty list adds nothing.
                            if (childNode.IsList)
                            {
                                // If the node is a list, merge the child nodes into the parent (instead of adding the root child as a child)
                                if (childAstNode.HasChildren)
                                    foreach (IAstNode  grandchildAstNode in childAstNode.Children)
                                        returnNode.Children.Add(grandchildAstNode);
                            }
                            else
                                // Add the child to the parent
                                returnNode.Children.Add(childAstNode);
                        }
                    }
                }
            }
            
            // Return the node
            return returnNode;
        }

        /// <summary>
        /// Returns a <see cref="string"/> representing the EBNF grammar definition.
        /// </summary>
        /// <returns>A <see cref="string"/> representing the EBNF grammar definition.</returns>
        public override string ToEbnfString()
        {
            // Initialize
            var returnBuilder = new StringBuilder();

            // Append node
            returnBuilder.Append(ResourceStore.LoadString(2243));
            // The value node is written between the two resource strings, ahead of the child list.
            returnBuilder.Append(m_ValueOfNode.ToEbnfString());
            returnBuilder.Append(ResourceStore.LoadString(2256));

            // Append children
            if (m_Children != null)
            {
                // The separator is written before every child except the first, so a null child
                // still produces a separator and an empty slot.
                bool isFirstItem = true;
                foreach (ITreeConstructionNode childNode in m_Children)
                {
                    if (isFirstItem) isFirstItem = false;
                    else returnBuilder.Append(ResourceStore.LoadString(1795));
                    if (childNode != null)
                        returnBuilder.Append(childNode.ToEbnfString());
                }
            }
            return returnBuilder.ToString();
        }

        #region Private Fields

        /// <summary>
        /// A collection of <see cref="ITreeConstructionNode"/> instances to serve as children.
        /// </summary>
        private IEnumerable<ITreeConstructionNode> m_Children;
        
        /// <summary>
        /// The <see cref="ITreeConstructionNode"/> used to create the text value.
        /// </summary>
        private ITreeConstructionNode m_ValueOfNode;
        
        #endregion
    }
}
