namespace QuaneniaSoftware.Text.Languages.VB.Implementation {
    using System;
    using System.Diagnostics.CodeAnalysis;
    using QuaneniaSoftware.Text.Languages.VB;
    using QuaneniaSoftware.Text.Languages.DotNet;
    using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
    using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
    using QuaneniaSoftware.Text.Parsing;
    using QuaneniaSoftware.Text.Parsing.LLParser;
    using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
    using Resources3;

    /// <summary>Defines the grammar used for parsing VB.NET text.</summary>
    public partial class VBGrammar : DotNetGrammarBase {
        
        #region Inner Types...

        #region QualifiedNameNode Class
        
        /// <summary>Represents a node extension that must be a global namespace qualified name.</summary>
        private class QualifiedNameNode : TreeConstructionNodeBase {
            private string typeName;
                
            /// <summary>Initializes a new instance of the QualifiedNameNode class.</summary>
            /// <param name="typeName">The name of the constructed type.</param>
            public QualifiedNameNode(string typeName) {
                // An empty name is rejected here too, with the same exception type as a null one.
                if (String.IsNullOrEmpty(typeName))
                    throw new ArgumentNullException(ResourceStrings.GetResourceString(23078));

                // Never null or empty after construction, so BuildAstNode can split it without a
                // check.
                this.typeName = typeName;
            }
            
            /// <summary>Creates an AST node.</summary>
            /// <param name="items">The source items to create the AST node from.</param>
            /// <returns>An AST node.</returns>
            public override IAstNode CreateNode(IAstNodeMatchCollection items) { 
                if (items != null) {
                    // Only exactly one matched item yields a name; null, zero or several items
                    // give null.
                    if (items.Count == 1) {
                        IAstNode foundNode = items[0].Node;
                        if (foundNode != null) {
                            // Offsets come from the matched source node, but the identifiers come
                            // from the fixed type name, so the source span and the name text can
                            // differ.
                            QualifiedName qualifiedName = new QualifiedName() {
                                StartOffset = foundNode.StartOffset,
                                EndOffset = foundNode.EndOffset,
                                IsGlobal = true,
                            };

                            // For example, "System.Object" gives the identifiers "System" and
                            // "Object". The identifiers carry no offsets of their own.
                            foreach (string identifier in this.typeName.Split('.'))
                                qualifiedName.Identifiers.Add(new SimpleName() { Text = identifier });

                            return qualifiedName;
                        }
                    }
                }

                return null;
            }
        }
        
        #endregion
        
        #region MemberInvocationChainNode Class
        
        /// <summary>Represents a chain of member accesses and invocations on a target expression.</summary>
        private class MemberInvocationChainNode : TreeConstructionNodeBase {

            /// <summary>Creates an AST node.</summary>
            /// <param name="items">The source items to create the AST node from.</param>
            /// <returns>An AST node.</returns>
            public override IAstNode CreateNode(IAstNodeMatchCollection items) { 
                if (items != null) {
                    // Expects exactly two items: the target expression, then a node whose children
                    // are the chain links. Any other count gives null.
                    if (items.Count == 2) {
                        // If the first item is not an Expression, this is null and the first link
                        // gets a null target.
                        Expression expression = items[0].Node as Expression;
                        if (items[1].Node.HasChildren) {
                            // Links are folded left to right, and each one wraps everything before
                            // it. For example, target a with children .B, (), .C gives .C on the
                            // invocation of .B on a.
                            for (int index = 0; index < items[1].Node.Children.Count; index++) {
                                MemberAccess memberAccess = items[1].Node.Children[index] as MemberAccess;
                                if (memberAccess != null) {
                                    memberAccess.TargetExpression = expression;
                                    
                                    // The link's span is widened back to the target's start so
                                    // that it covers the whole chain so far. For example, a target
                                    // at 10 and .B at 11 give .B a start of 10.
                                    if ((expression != null) && (expression.StartOffset.HasValue)) {
                                        if (memberAccess.StartOffset.HasValue)
                                            memberAccess.StartOffset = Math.Min(memberAccess.StartOffset.Value, expression.StartOffset.Value);
                                        else
                                            memberAccess.StartOffset = expression.StartOffset.Value;
                                    }
                                    
                                    // This link becomes the target of the next one.
                                    expression = memberAccess;
                                }
                                else {
                                    // Children that are neither member accesses nor invocations
                                    // are skipped and leave the current target unchanged.
                                    InvocationExpression invocationExpression = items[1].Node.Children[index] as InvocationExpression;
                                    if (invocationExpression != null) {
                                        invocationExpression.TargetExpression = expression;
                                    
                                        if ((expression != null) && (expression.StartOffset.HasValue)) {
                                            if (invocationExpression.StartOffset.HasValue)
                                                invocationExpression.StartOffset = Math.Min(invocationExpression.StartOffset.Value, expression.StartOffset.Value);
                                            else
                                                invocationExpression.StartOffset = expression.StartOffset.Value;
                                        }
                                    
                                        expression = invocationExpression;
                                    }
                                }
                            }
                        }

                        // The outermost link is returned, or the first item's expression when
                        // there are no links.
                        return expression;
                    }
                }

                return null;
            }
        }
        
        #endregion

        #endregion
    }
}
