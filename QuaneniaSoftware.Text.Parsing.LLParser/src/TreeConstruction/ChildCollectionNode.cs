/*
 * Fills a collection on an AST node from the nodes built by a list of child tree-construction
 * nodes. The constructor compiles a property-selector expression once, keeps the selected member's
 * name for EBNF text and error messages, and binds one of four Add handlers according to the item
 * type. ConstructNode then runs that handler. The handler asks each child to create a node from
 * the matches, widens the target's start and end offsets to cover that node, and adds one of three
 * things: the node itself, its parsed value, or, for list children, each of the node's own
 * children. Children exposes the stored children, which GrammarNodeBase filters down to grammar
 * nodes for its IGrammarNode view.
 */
using System.Collections.Generic;
using QuaneniaSoftware.Products.Text.LLParser;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using System;
using System.Linq.Expressions;

namespace TreeConstruction
{
    /// <summary>
    /// Represents a node that adds the results of its children to a collection of the target node.
    /// </summary>
    internal class ChildCollectionNode<TAstNode, TItem> : GrammarNodeBase<TAstNode>
        where TAstNode : IAstNode
    {
        /// <summary>
        /// Stored as passed. It is null only when a caller passes a null array explicitly, since an
        /// empty params list yields an empty array. A null value turns ConstructNode into a no-op.
        /// </summary>
        private IEnumerable<ITreeConstructionNode> _children;
        /// <summary>
        /// Bound once in the constructor to the Add method that matches TItem, so the type test is
        /// not repeated on every construction.
        /// </summary>
        private MatchHandler _matchHandler;
        /// <summary>
        /// Compiled form of the constructor's expression. It is called on every construction to
        /// fetch the target collection, which may be null.
        /// </summary>
        private Func<TAstNode, ICollection<TItem>> _collectionSelector;
        /// <summary>
        /// Default label used in EBNF text and error messages when the selector body is not a plain
        /// member access.
        /// </summary>
        private string _expressionString = "Node";

        /// <summary>
        /// Initializes a new instance of the <see cref="ChildCollectionNode&lt;TAstNode, TItem&gt;"/> class.
        /// </summary>
        /// <param name="expression">The expression from which the collection selector will be compiled.</param>
        /// <param name="children">The children.</param>
        public ChildCollectionNode(Expression<Func<TAstNode, ICollection<TItem>>> expression, params ITreeConstructionNode[] children)
        {
            // Checked before Compile, so the caller gets ArgumentNullException rather than a
            // NullReferenceException from the Compile call.
            if (expression == null)
                throw new ArgumentNullException(nameof(expression));

            _children = children;

            _collectionSelector = expression.Compile();

            // For a selector such as n => n.Items the body is a MemberExpression, so the label
            // becomes "Items". A body like n => n.GetItems() is a method call, so the label stays
            // "Node".
            var memberExpression = expression.Body as MemberExpression;
            if (memberExpression != null && memberExpression.Member != null && !string.IsNullOrEmpty(memberExpression.Member.Name))
                _expressionString = memberExpression.Member.Name;

            // Exact type matches are tested first, and the last test accepts any type assignable
            // to IAstNode. Any other TItem, for example double, is rejected here, so an
            // unsupported collection fails when this node is created rather than on each
            // ConstructNode call.
            if (typeof(TItem) == typeof(string))
                _matchHandler = AddStrings;
            else if (typeof(TItem) == typeof(int))
                _matchHandler = AddIntegers;
            else if (typeof(TItem) == typeof(bool))
                _matchHandler = AddBooleans;
            else if (typeof(IAstNode).IsAssignableFrom(typeof(TItem)))
                _matchHandler = AddAstNodes;
            else
                throw new ArgumentException(SR.GetString(SRName.NodeFactoryNodeExpressionTypeNotSupported, typeof(TAstNode).Name, _expressionString, typeof(TItem).FullName), nameof(expression));
        }

        /// <summary>
        /// Adds the created nodes themselves. Each node, or each child of a list node, must be a
        /// TItem, or the cast throws InvalidCastException.
        /// </summary>
        private void AddAstNodes(TAstNode targetNode, IAstNodeMatchCollection matches)
        {
            var collection = _collectionSelector(targetNode);
            // A null collection stops the method before any child is created, so the target's
            // offsets are also left unchanged.
            if (collection == null)
                return;

            if (_children != null)
            {
                foreach (var child in _children)
                {
                    if (child != null)
                    {
                        // Every child builds its node from the same match collection, and a null
                        // result is skipped.
                        var astNode = child.CreateNode(matches);
                        if (astNode != null)
                        {
                            // Offsets only grow. With the target at 10..20, a child spanning 5..25
                            // widens it to 5..25, a child at 12..18 changes nothing, and a target
                            // with no start simply takes the child's start.
                            if (astNode.StartOffset.HasValue)
                            {
                                if (!targetNode.StartOffset.HasValue || astNode.StartOffset.Value < targetNode.StartOffset.Value)
                                    targetNode.StartOffset = astNode.StartOffset;
                            }
                            if (astNode.EndOffset.HasValue)
                            {
                                if (!targetNode.EndOffset.HasValue || astNode.EndOffset.Value > targetNode.EndOffset.Value)
                                    targetNode.EndOffset = astNode.EndOffset;
                            }

                            // A list child returns a container node. Its non-null children are
                            // added one by one and the container itself is never added, so an
                            // empty container adds nothing but still widens the offsets.
                            if (child.IsList)
                            {
                                if (astNode.HasChildren)
                                {
                                    foreach (IAstNode childNode in astNode.Children)
                                    {
                                        if (childNode != null)
                                        {
                                            collection.Add((TItem)childNode);
                                        }
                                    }
                                }
                            }
                            else
                                collection.Add((TItem)astNode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same walk as AddAstNodes, but each node's Value is parsed as a bool before it is added.
        /// </summary>
        private void AddBooleans(TAstNode targetNode, IAstNodeMatchCollection matches)
        {
            // The cast holds at run time because this handler is bound only when TItem is bool.
            var collection = (ICollection<bool>)_collectionSelector(targetNode);
            if (collection == null)
                return;

            if (_children != null)
            {
                foreach (var child in _children)
                {
                    if (child != null)
                    {
                        var astNode = child.CreateNode(matches);
                        if (astNode != null)
                        {
                            if (astNode.StartOffset.HasValue)
                            {
                                if (!targetNode.StartOffset.HasValue || astNode.StartOffset.Value < targetNode.StartOffset.Value)
                                    targetNode.StartOffset = astNode.StartOffset;
                            }
                            if (astNode.EndOffset.HasValue)
                            {
                                if (!targetNode.EndOffset.HasValue || astNode.EndOffset.Value > targetNode.EndOffset.Value)
                                    targetNode.EndOffset = astNode.EndOffset;
                            }

                            if (child.IsList)
                            {
                                if (astNode.HasChildren)
                                {
                                    foreach (IAstNode childNode in astNode.Children)
                                    {
                                        if (childNode != null)
                                        {
                                            bool childValue;
                                            // Values that bool.TryParse rejects, such as "1" or
                                            // "yes", are dropped without error, even though the
                                            // node's offsets were already merged.
                                            if (bool.TryParse(childNode.Value, out childValue))
                                                collection.Add(childValue);
                                        }
                                    }
                                }
                            }
                            else
                            {bool value;
                                if (bool.TryParse(astNode.Value, out value))
                                collection.Add(value);}
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same walk, but each Value is parsed with int.TryParse.
        /// </summary>
        private void AddIntegers(TAstNode targetNode, IAstNodeMatchCollection matches)
        {
            var collection = (ICollection<int>)_collectionSelector(targetNode);
            if (collection == null)
                return;

            if (_children != null)
            {
                foreach (var child in _children)
                {
                    if (child != null)
                    {
                        var astNode = child.CreateNode(matches);
                        if (astNode != null)
                        {
                            if (astNode.StartOffset.HasValue)
                            {
                                if (!targetNode.StartOffset.HasValue || astNode.StartOffset.Value < targetNode.StartOffset.Value)
                                    targetNode.StartOffset = astNode.StartOffset;
                            }
                            if (astNode.EndOffset.HasValue)
                            {
                                if (!targetNode.EndOffset.HasValue || astNode.EndOffset.Value > targetNode.EndOffset.Value)
                                    targetNode.EndOffset = astNode.EndOffset;
                            }

                            if (child.IsList)
                            {
                                if (astNode.HasChildren)
                                {
                                    foreach (IAstNode childNode in astNode.Children)
                                    {
                                        if (childNode != null)
                                        {
                                            int childValue;
                                            // Non-numeric text, or a number beyond Int32 range
                                            // such as "3000000000", fails to parse and is skipped
                                            // silently.
                                            if (int.TryParse(childNode.Value, out childValue))
                                                collection.Add(childValue);
                                        }
                                    }
                                }
                            }
                            else
                            {int value;
                                if (int.TryParse(astNode.Value, out value))
                                collection.Add(value);}
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same walk, but each node's Value text is added unchanged, including a null Value.
        /// </summary>
        private void AddStrings(TAstNode targetNode, IAstNodeMatchCollection matches)
        {
            var collection = (ICollection<string>)_collectionSelector(targetNode);
            if (collection == null)
                return;

            if (_children != null)
            {
                foreach (var child in _children)
                {
                    if (child != null)
                    {
                        var astNode = child.CreateNode(matches);
                        if (astNode != null)
                        {
                            if (astNode.StartOffset.HasValue)
                            {
                                if (!targetNode.StartOffset.HasValue || astNode.StartOffset.Value < targetNode.StartOffset.Value)
                                    targetNode.StartOffset = astNode.StartOffset;
                            }
                            if (astNode.EndOffset.HasValue)
                            {
                                if (!targetNode.EndOffset.HasValue || astNode.EndOffset.Value > targetNode.EndOffset.Value)
                                    targetNode.EndOffset = astNode.EndOffset;
                            }

                            if (child.IsList)
                            {
                                if (astNode.HasChildren)
                                {
                                    foreach (IAstNode childNode in astNode.Children)
                                    {
                                        if (childNode != null)
                                        {
                                            collection.Add(childNode.Value);
                                        }
                                    }
                                }
                            }
                            else
                                collection.Add(astNode.Value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the children <see cref="ITreeConstructionNode"/> instances.
        /// </summary>
        /// <value>The children <see cref="ITreeConstructionNode"/> instances.</value>
        public override IEnumerable<ITreeConstructionNode> Children
        {
            // Returns the stored array itself, or null when none was given.
            get
            {
                return _children;
            }
        }

        /// <summary>
        /// Returns a string that represents the current object in EBNF-like form.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToEbnfString()
        {
            // With children that render as a and b and a selector on Items, the result is "[a, b]
            // $(Items)". A null child still gets a separator but no text, and a null list gives
            // "[] $(Items)".
            var stringBuilder = new System.Text.StringBuilder();
            stringBuilder.Append("[");
            var children = this.Children;
            if (children != null)
            {
                bool isFirst = true;
                foreach (var child in this.Children)
                {
                    if (isFirst)
                        isFirst = false;
                    else
                        stringBuilder.Append(", ");

                    if (child != null)
                        stringBuilder.Append(child.ToEbnfString());
                }
            }
            stringBuilder.Append("] $(");
            stringBuilder.Append(_expressionString);
            stringBuilder.Append(")");
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Fills the collection of the target node from the specified matches.
        /// </summary>
        /// <param name="targetNode">The node being built.</param>
        /// <param name="matches">The matches.</param>
        public override void ConstructNode(TAstNode targetNode, IAstNodeMatchCollection matches)
        {
            // Without children there is nothing to create, so the handler is not called and the
            // target is left untouched.
            if (_children != null)
                _matchHandler(targetNode, matches);
        }

        /// <summary>
        /// Shared signature of the four Add methods, which lets the constructor pick one and
        /// ConstructNode call it without knowing TItem.
        /// </summary>
        private delegate void MatchHandler(TAstNode targetAstNode, IAstNodeMatchCollection matches);
    }
}
