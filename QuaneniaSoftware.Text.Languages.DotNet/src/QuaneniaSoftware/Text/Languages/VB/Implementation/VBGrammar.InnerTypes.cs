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

        #region LabelMatchNode Class

        /// <summary>Represents a node that matches AST nodes by their label.</summary>
        private abstract partial class LabelMatchNode : ParentTreeConstructionNodeBase {

            /// <summary>Gets whether the specified AST node is assigned to the label.</summary>
            /// <param name="node">The AST node to test.</param>
            /// <returns>
            /// <b>true</b> if the AST node is assigned to the label; otherwise, <b>false</b>.
            /// </returns>
            private static bool MatchesLabel(IAstNodeMatch node) { return node.Label == ResourceStrings.GetResourceString(34097); }
        }

        #endregion

        #region DeclaratorInitializerNode Class
        
        /// <summary>Represents a declarators node with an initializer.</summary>
        private abstract class DeclaratorInitializerNode : ParentTreeConstructionNodeBase {
            private ITreeConstructionNode declaratorsNode;
            private ITreeConstructionNode initializerNode;

            /// <summary>Initializes a new instance of the DeclaratorInitializerNode class.</summary>
            /// <param name="declaratorsNode">The node containing the declarators.</param>
            /// <param name="initializerNode">The node containing the initializer.</param>
            public DeclaratorInitializerNode(ITreeConstructionNode declaratorsNode, ITreeConstructionNode initializerNode) : 
            base(new ITreeConstructionNode[] { declaratorsNode, initializerNode }) {
                // As in TypeExpressionNode, the base gets the child array before these checks run.
                if (declaratorsNode == null) 
                    throw new ArgumentNullException(ResourceStrings.GetResourceString(34498));
                if (initializerNode == null) 
                    throw new ArgumentNullException(ResourceStrings.GetResourceString(34519));

                // Children are ordered declarators, then initializer, matching the parameter
                // order.
                this.declaratorsNode = declaratorsNode;
                this.initializerNode = initializerNode;
            }
        }
        
        #endregion
        
        #region DeclaratorModifierNode Class
        
        /// <summary>Represents a declarator node with modifiers.</summary>
        private abstract class DeclaratorModifierNode : ParentTreeConstructionNodeBase {
            private ITreeConstructionNode declaratorNode;
            private ITreeConstructionNode modifierNode;

            /// <summary>Initializes a new instance of the DeclaratorModifierNode class.</summary>
            /// <param name="declaratorNode">The node containing the declarator.</param>
            /// <param name="modifierNode">The node containing the modifiers.</param>
            public DeclaratorModifierNode(ITreeConstructionNode declaratorNode, ITreeConstructionNode modifierNode) : 
            base(new ITreeConstructionNode[] { declaratorNode, modifierNode }) {
                // The base has already received the child array, with declarator first and
                // modifiers second.
                if (declaratorNode == null) 
                    throw new ArgumentNullException(ResourceStrings.GetResourceString(34313));
                if (modifierNode == null) 
                    throw new ArgumentNullException(ResourceStrings.GetResourceString(34334));

                this.declaratorNode = declaratorNode;
                this.modifierNode = modifierNode;
            }
        }
        
        #endregion
        
        #region MethodClauseNode Class
        
        /// <summary>Represents a method declarator node with an optional clause.</summary>
        private abstract class MethodClauseNode : ParentTreeConstructionNodeBase {
            private ITreeConstructionNode clauseNode;
            private ITreeConstructionNode methodDeclNode;

            /// <summary>Initializes a new instance of the MethodClauseNode class.</summary>
            /// <param name="methodDeclNode">The node containing the method declarator.</param>
            /// <param name="clauseNode">The node containing the optional clause.</param>
            public MethodClauseNode(ITreeConstructionNode methodDeclNode, ITreeConstructionNode clauseNode) : 
            base(new ITreeConstructionNode[] { methodDeclNode, clauseNode }) {
                // The clause is optional in the grammar, but a node for it must still be supplied;
                // only the node itself must be non-null.
                if (methodDeclNode == null) 
                    throw new ArgumentNullException(ResourceStrings.GetResourceString(34351));
                if (clauseNode == null) 
                    throw new ArgumentNullException(ResourceStrings.GetResourceString(34372));

                this.methodDeclNode = methodDeclNode;
                this.clauseNode = clauseNode;
            }
        }
        
        #endregion
        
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
        
        #region EmptyNode Class
        
        /// <summary>Represents an empty tree construction node.</summary>
        private abstract class EmptyNode : TreeConstructionNodeBase {
        }
        
        #endregion

        #region KeywordFilterNode Class

        /// <summary>Represents a node that filters AST nodes by their label.</summary>
        private abstract class KeywordFilterNode : TreeConstructionNodeBase {

            /// <summary>Gets whether the specified AST node is assigned to the label.</summary>
            /// <param name="node">The AST node to test.</param>
            /// <returns>
            /// <b>true</b> if the AST node is assigned to the label; otherwise, <b>false</b>.
            /// </returns>
            private static bool IsKeywordMatch(IAstNodeMatch node) { return node.Label == ResourceStrings.GetResourceString(13605); }
        }

        #endregion
        
        #region TypeParameterNode Class
        
        /// <summary>Represents a type parameter node.</summary>
        private abstract class TypeParameterNode : ParentTreeConstructionNodeBase {
            /// <summary>
            /// These are constants so that rules inside the grammar can assign exactly these labels
            /// to matches.
            /// </summary>
            public const string ClassLabel = "__class";
            public const string NewLabel = "__new";
            public const string StructureLabel = "__structure";

            private ITreeConstructionNode typeParameterNode;
                
            /// <summary>Initializes a new instance of the TypeParameterNode class.</summary>
            /// <param name="typeParameterNode">The node containing the type parameter.</param>
            public TypeParameterNode(ITreeConstructionNode typeParameterNode) : 
            base(new ITreeConstructionNode[] { typeParameterNode }) {
                // The base already holds this node as its only child when this check runs.
                if (typeParameterNode == null)
                    throw new ArgumentNullException(ResourceStrings.GetResourceString(34473));

                this.typeParameterNode = typeParameterNode;
            }

            /// <summary>Gets whether the specified AST node is assigned to the label.</summary>
            /// <param name="node">The AST node to test.</param>
            /// <returns>
            /// <b>true</b> if the AST node is assigned to the label; otherwise, <b>false</b>.
            /// </returns>
            private static bool IsTypeParameterMatch(IAstNodeMatch node) { return node.Label == ResourceStrings.GetResourceString(14316); }
        }
        
        #endregion
        
        #region ParameterIdentifierNode Class
        
        /// <summary>Represents a parameter declaration node.</summary>
        private abstract class ParameterIdentifierNode : ParentTreeConstructionNodeBase {
            private ITreeConstructionNode parameterDeclNode;
            private ITreeConstructionNode identifierNode;

            /// <summary>Initializes a new instance of the ParameterIdentifierNode class.</summary>
            /// <param name="parameterDeclNode">The node containing the parameter declarator.</param>
            /// <param name="identifierNode">The node containing the identifier.</param>
            public ParameterIdentifierNode(ITreeConstructionNode parameterDeclNode, ITreeConstructionNode identifierNode) : 
            base(new ITreeConstructionNode[] { parameterDeclNode, identifierNode }) {
                // Children are ordered parameter declarator, then identifier; the base receives
                // them before this check.
                if (parameterDeclNode == null) 
                    throw new ArgumentNullException(ResourceStrings.GetResourceString(34402));
                if (identifierNode == null) 
                    throw new ArgumentNullException(ResourceStrings.GetResourceString(34427));

                this.parameterDeclNode = parameterDeclNode;
                this.identifierNode = identifierNode;
            }
        }
        
        #endregion


        #region VariableModifierNode Class
        
        /// <summary>Represents a variable name node with modifiers.</summary>
        private abstract class VariableModifierNode : ParentTreeConstructionNodeBase {
            private ITreeConstructionNode variableNameNode;
            private ITreeConstructionNode modifierNode;

            /// <summary>Initializes a new instance of the VariableModifierNode class.</summary>
            /// <param name="variableNameNode">The node containing the variable name.</param>
            /// <param name="modifierNode">The node containing the modifiers.</param>
            public VariableModifierNode(ITreeConstructionNode variableNameNode, ITreeConstructionNode modifierNode) : 
            base(new ITreeConstructionNode[] { variableNameNode, modifierNode }) {
                // Children are ordered variable name, then modifiers, as in
                // DeclaratorModifierNode.
                if (variableNameNode == null) 
                    throw new ArgumentNullException(ResourceStrings.GetResourceString(34448));
                if (modifierNode == null) 
                    throw new ArgumentNullException(ResourceStrings.GetResourceString(34334));

                this.variableNameNode = variableNameNode;
                this.modifierNode = modifierNode;
            }
        }
        
        #endregion
        
        #endregion
    }
}
