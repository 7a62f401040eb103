using System.Collections.Generic;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
using Configuration;

namespace TreeConstruction
{
    /// <summary>
    /// An abstract base implementation of an <see cref="IGrammarNode"/>.
    /// </summary>
    /// <typeparam name="TAstNode">The type of <see cref="IAstNode"/> created by the grammar node.</typeparam>
    internal abstract class GrammarNodeBase<TAstNode> : ICompilableNode<TAstNode>, IGrammarNode
        where TAstNode : IAstNode
    {
        private TextPositionRange _ebnfPositionRange;
        private Grammar _grammar;

        /// <summary>
        /// Initializes a new instance of the <see cref="GrammarNodeBase&lt;TAstNode&gt;"/> class.
        /// </summary>
        protected GrammarNodeBase()
        {
        }

        /// <summary>
        /// Returns a string that represents the current object in EBNF-like form.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public abstract string ToEbnfString();

        /// <summary>
        /// Fills the target node from the specified matches.
        /// </summary>
        /// <param name="targetNode">The node being built.</param>
        /// <param name="matches">The matches.</param>
        public abstract void ConstructNode(TAstNode targetNode, IAstNodeMatchCollection matches);

        #region IGrammarNode Members

        /// <summary>
        /// Filters this node's children down to those that are also grammar nodes, so an element
        /// that does not implement IGrammarNode is skipped, not yielded as null.
        /// </summary>
        IEnumerable<IGrammarNode> IGrammarNode.Children
        {
            get
            {
                // The base Children getter returns null, so a subclass that does not override it
                // makes this loop throw when it is enumerated.
                foreach (var treeChild in this.Children)
                {
                    var node = treeChild as IGrammarNode;
                    if (node != null)
                        yield return node;
                }
            }
        }

        TextPositionRange IGrammarNode.EbnfPositionRange
        {
            get
            {
                return _ebnfPositionRange;
            }
            set
            {
                _ebnfPositionRange = value;
            }
        }

        Grammar IGrammarNode.Grammar
        {
            get
            {
                return _grammar;
            }
            set
            {
                _grammar = value;
            }
        }

        /// <summary>
        /// Always false, so the grammar never treats this node as reusable.
        /// </summary>
        bool IGrammarNode.IsReusable
        {
            get
            {
                return false;
            }
        }

        SymbolKind IGrammarNode.Type
        {
            get
            {
                return SymbolKind.TreeConstruction;
            }
        }

        #endregion

        /// <summary>
        /// Gets the children <see cref="ITreeConstructionNode"/> instances.
        /// </summary>
        /// <value>The children <see cref="ITreeConstructionNode"/> instances.</value>
        public virtual IEnumerable<ITreeConstructionNode> Children
        {
            // Null, not an empty sequence; callers must check for null before enumerating.
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Gets whether the node has been assigned to a grammar.
        /// </summary>
        /// <value><c>true</c> if the node has a grammar; otherwise, <c>false</c>.</value>
        public bool IsCompiled
        {
            get
            {
                // A node counts as compiled once a grammar has been assigned, and again uncompiled
                // if the grammar is set back to null.
                return _grammar != null;
            }
        }
    }
}
