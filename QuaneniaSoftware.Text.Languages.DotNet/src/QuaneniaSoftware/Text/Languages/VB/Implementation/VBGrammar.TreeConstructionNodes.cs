using System;
using System.Collections.Generic;
using System.Linq;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;

namespace QuaneniaSoftware.Text.Languages.VB.Implementation {
	/// <summary>
	/// Represents the LL grammar for the Visual Basic language.
	/// </summary>
	
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	public partial class VBGrammar : DotNetGrammarBase {

		/// <summary>
		/// Defines the node that creates an ast from a previously constructed ast.
		/// </summary>
		private class JoinNode : ParentTreeConstructionNodeBase {

			/// <summary>
			/// Initializes a new instance of the <see cref="JoinNode"/> class.
			/// </summary>
			/// <param name="node">The underlying node.</param>
			public JoinNode(ITreeConstructionNode node) : base(new ITreeConstructionNode[] { node }) {
				if (node == null) throw new ArgumentNullException("node");
			}

			/// <summary>
			/// Creates a node using the specified parameters.
			/// </summary>
			/// <param name="e">The collection of matched AST nodes.</param>
			/// <returns>A newly created <see cref="IAstNode"/> or null.</returns>
			public override IAstNode CreateNode(IAstNodeMatchCollection e) {
				JoinQueryOperator joinOperatorNode = null;
				// A null match collection yields null without building the child node.
				if (e == null)
					return joinOperatorNode;
				joinOperatorNode = this.Children.First().CreateNode(e) as JoinQueryOperator;
				if (joinOperatorNode != null) {
					// Uses the last match labelled "On". Each child of that node with exactly two
					// expression children is one equality pair, left key then right key. Children
					// of any other shape are skipped.
					IAstNodeMatch onMatch = e.LastOrDefault(m => (m.Label == "On"));
					if (onMatch != null) {
				
						// Directly join initializers to key expressions for when the onClause contains something other than a join-eq-patterns
						var leftKeyExp = new InitializerExpression();
						var rightKeyExp = new InitializerExpression();
						// The key expressions default to object creations whose initializers
						// collect all left keys and all right keys. With no usable pairs they stay
						// as object creations with empty initializers.
						joinOperatorNode.LeftKeyExpression = new ObjectCreationExpression() { Initializer = leftKeyExp  };
						joinOperatorNode.RightKeyExpression = new ObjectCreationExpression() { Initializer = rightKeyExp };
						
						var onNode = onMatch.Node;
						if ((onNode != null) && (onNode.HasChildren)) {
						
							// Use an initializers to directly join key expressions for when the onClause contains something other than a join-eq-patterns
							foreach (var childNode in (IList<QuaneniaSoftware.Text.Parsing.IAstNode>)onNode.Children) {
								if ((childNode != null) && (childNode.HasChildren) && (childNode.Children.Count == 2)) {
									var leftKeyNode = childNode.Children[0] as Expression;
									var rightKeyNode = childNode.Children[1] as Expression;
									if ((leftKeyNode != null) && (rightKeyNode != null)) {
										leftKeyExp.Initializers.Add(leftKeyNode);
										rightKeyExp.Initializers.Add(rightKeyNode);
									}
								}
							}
						}
						
						// Directly join initializers to key expressions for when the onClause contains a single join-eq-pattern
						if (leftKeyExp.HasInitializers) {
							// With exactly one pair the wrappers are dropped. For example, joining
							// on a.X and b.Y gives left key a.X and right key b.Y. Two pairs keep
							// the object creations holding both left and both right expressions.
							if ((leftKeyExp.Initializers.Count == 1) && (rightKeyExp.HasInitializers) && (rightKeyExp.Initializers.Count == 1)) {
								joinOperatorNode.LeftKeyExpression = leftKeyExp.Initializers[0];
								joinOperatorNode.RightKeyExpression = rightKeyExp.Initializers[0];
							}
						}
						
					}
				}				
				return joinOperatorNode;
			}
			
		}

		/// <summary>
		/// Defines the node that contains variable declarators and a new clause.
		/// </summary>
		private class DeclaratorsWithNewNode : ParentTreeConstructionNodeBase {
			private ITreeConstructionNode declaratorsNode;
			private ITreeConstructionNode newNode;

			/// <summary>
			/// Initializes a new instance of the <see cref="DeclaratorsWithNewNode"/> class.
			/// </summary>
			/// <param name="declaratorsNode">The variable declarators node.</param>
			/// <param name="newNode">The new clause node.</param>
			public DeclaratorsWithNewNode(ITreeConstructionNode declaratorsNode, ITreeConstructionNode newNode) : base(new ITreeConstructionNode[] { declaratorsNode, newNode }) {
				if (declaratorsNode == null) throw new ArgumentNullException("declaratorsNode");
				if (newNode == null) throw new ArgumentNullException("newNode");
				this.declaratorsNode = declaratorsNode;
				this.newNode = newNode;
			}

			/// <summary>
			/// Creates a node using the specified parameters.
			/// </summary>
			/// <param name="e">The collection of matched AST nodes.</param>
			/// <returns>A newly created <see cref="IAstNode"/> or null.</returns>
			public override IAstNode CreateNode(IAstNodeMatchCollection e) {
				// Only the New clause is applied here: there is no shared As/initializer
				// declarator, so the declarator keeps its own type and initializer unless
				// ProcessType changes the type.
				VariableDeclarator newDeclarator = this.declaratorsNode.CreateNode(e) as VariableDeclarator;
				if (newDeclarator != null)
					DeclaratorsNode.ProcessDeclarator(newDeclarator, null, this.newNode.CreateNode(e) as ObjectCreationExpression);
				return newDeclarator;
			}
			
		}

		/// <summary>
		/// Defines the node that creates a <see cref="MethodDeclaration"/> from a <see cref="MethodStatement"/> and an optional HANDLES or IMPLEMENTS clause.
		/// </summary>
		private class MethodWithClauseNode : ParentTreeConstructionNodeBase {
			private ITreeConstructionNode methodDeclNode;
			private ITreeConstructionNode clauseNode;

			/// <summary>
			/// Initializes a new instance of the <see cref="MethodWithClauseNode"/> class.
			/// </summary>
			/// <param name="methodDeclNode">The method declaration node.</param>
			/// <param name="clauseNode">The optional handles or implements clause node.</param>
			public MethodWithClauseNode(ITreeConstructionNode methodDeclNode, ITreeConstructionNode clauseNode) : base(new ITreeConstructionNode[] { methodDeclNode, clauseNode }) {
				if (methodDeclNode == null) throw new ArgumentNullException("methodDeclNode");
				if (clauseNode == null) throw new ArgumentNullException("clauseNode");
				this.methodDeclNode = methodDeclNode;
				this.clauseNode = clauseNode;
			}

			/// <summary>
			/// Creates a node using the specified parameters.
			/// </summary>
			/// <param name="e">The collection of matched AST nodes.</param>
			/// <returns>A newly created <see cref="IAstNode"/> or null.</returns>
			public override IAstNode CreateNode(IAstNodeMatchCollection e) {
				var methodDeclaration = this.methodDeclNode.CreateNode(e) as MethodDeclaration;
				// The method declaration is returned even when the clause is absent or empty.
				if (methodDeclaration != null) {
					var clauseNode = this.clauseNode.CreateNode(e);
					if ((clauseNode != null) && (clauseNode.HasChildren)) {
						
						// Handle handles and implements
						switch (clauseNode.Value) {
							case "Handles":
								foreach (var handledNode in (IList<IAstNode>)clauseNode.Children) {
									var handleName = handledNode as QualifiedName;
									if (handleName != null)
										methodDeclaration.Handles.Add(handleName);								
								}
								break;
							case "Implements":
								foreach (var implementedNode in (IList<IAstNode>)clauseNode.Children) {
									var implementName = implementedNode as QualifiedName;
									if (implementName != null)
										methodDeclaration.Implements.Add(implementName);								
								}
								break;
						}
						
					}
				}
				return methodDeclaration;
			}
			
		}

		/// <summary>
		/// Defines the node that creates a global qualified name from a dotted type name.
		/// </summary>
		private class AstNode : TreeConstructionNodeBase {
			private string typeName;

			/// <summary>
			/// Initializes a new instance of the <see cref="AstNode"/> class.
			/// </summary>
			/// <param name="typeName">The type name.</param>
			public AstNode(string typeName) {
				// Both null and empty names are rejected.
				if (String.IsNullOrEmpty(typeName)) throw new ArgumentNullException("typeName");
				this.typeName = typeName;
			}

			/// <summary>
			/// Creates a node using the specified parameters.
			/// </summary>
			/// <param name="e">The collection of matched AST nodes.</param>
			/// <returns>A newly created <see cref="IAstNode"/> or null.</returns>
			public override IAstNode CreateNode(IAstNodeMatchCollection e) {
				// Builds the name only when exactly one node matched, otherwise it returns null.
				// The dotted type name is split into one identifier per segment; for example,
				// "A.B" gives a global name A.B spanning the matched node.
				if ((e != null) && (e.Count == 1)) {
					var node = e[0].Node;
					if (node != null) {
						string[] parts = this.typeName.Split('.');

						QualifiedName name = new QualifiedName() {
							StartOffset = node.StartOffset,
							EndOffset = node.EndOffset,
							IsGlobal = true
						};

						foreach (string part in parts) {
							name.Identifiers.Add(new SimpleName() {
								Text = part
							});
						}
						
						return name;
					}
				}
				return null;
			}
			
		}

		/// <summary>
		/// Defines the node that combines a type and an expression to create an object creation expression.
		/// </summary>
		private class TypeExpressionNode : ParentTreeConstructionNodeBase {
			private ITreeConstructionNode typeNode;
			private ITreeConstructionNode expressionNode;

			/// <summary>
			/// Initializes a new instance of the <see cref="TypeExpressionNode"/> class.
			/// </summary>
			/// <param name="typeNode">The type node.</param>
			/// <param name="expressionNode">The expression node.</param>
			public TypeExpressionNode(ITreeConstructionNode typeNode, ITreeConstructionNode expressionNode) : base(new ITreeConstructionNode[] { typeNode, expressionNode }) {
				if (typeNode == null) throw new ArgumentNullException("typeNode");
				if (expressionNode == null) throw new ArgumentNullException("expressionNode");
				this.typeNode = typeNode;
				this.expressionNode = expressionNode;
			}

			/// <summary>
			/// Creates a node using the specified parameters.
			/// </summary>
			/// <param name="e">The collection of matched AST nodes.</param>
			/// <returns>A newly created <see cref="IAstNode"/> or null.</returns>
			public override IAstNode CreateNode(IAstNodeMatchCollection e) {
				// When the expression node builds an object creation, its type is replaced by the
				// name from the type node, carrying any array rank specifiers over.
				var objectCreationExpression = this.expressionNode.CreateNode(e) as ObjectCreationExpression;
				if (objectCreationExpression != null) {
					var typeNameNode = this.typeNode.CreateNode(e) as QualifiedName;
					if (typeNameNode != null) {
						// Migrate any array rank specifiers to the new type
						if ((objectCreationExpression.Type != null) && (objectCreationExpression.Type.HasArrayRankSpecifiers)) {
							foreach (int specifier in objectCreationExpression.Type.ArrayRankSpecifiers)
								typeNameNode.ArrayRankSpecifiers.Add(specifier);
						}
						objectCreationExpression.Type = typeNameNode;
					}
					return objectCreationExpression;
				}
				// Otherwise a bare object creation spanning the whole match is made, holding only
				// the type.
				if (e != null) {
					return new ObjectCreationExpression() {
						StartOffset = e.StartOffset,
						EndOffset = e.EndOffset,
						Type = this.typeNode.CreateNode(e) as QualifiedName
					};
				}
				return null;
			}
			
		}

		/// <summary>
		/// Defines the node that assigns a name and an optional new clause type to a parameter declaration.
		/// </summary>
		private class ParameterWithIdentifierNode : ParentTreeConstructionNodeBase {
			private ITreeConstructionNode parameterDeclNode;
			private ITreeConstructionNode identifierNode;

			/// <summary>
			/// Initializes a new instance of the <see cref="ParameterWithIdentifierNode"/> class.
			/// </summary>
			/// <param name="parameterDeclNode">The parameter declaration node.</param>
			/// <param name="identifierNode">The identifier node.</param>
			public ParameterWithIdentifierNode(ITreeConstructionNode parameterDeclNode, ITreeConstructionNode identifierNode) : base(new ITreeConstructionNode[] { parameterDeclNode, identifierNode }) {
				if (parameterDeclNode == null) throw new ArgumentNullException("parameterDeclNode");
				if (identifierNode == null) throw new ArgumentNullException("identifierNode");
				this.parameterDeclNode = parameterDeclNode;
				this.identifierNode = identifierNode;
			}

			/// <summary>
			/// Creates a node using the specified parameters.
			/// </summary>
			/// <param name="e">The collection of matched AST nodes.</param>
			/// <returns>A newly created <see cref="IAstNode"/> or null.</returns>
			public override IAstNode CreateNode(IAstNodeMatchCollection e) {
				var parameterDeclaration = this.parameterDeclNode.CreateNode(e) as ParameterDeclaration;
				if (parameterDeclaration != null) {
					var identifierNode = this.identifierNode.CreateNode(e);
					// The first child is the parameter name. An optional second child is a New
					// clause object creation, merged into the declared type through ProcessType.
					if ((identifierNode != null) && (identifierNode.HasChildren) && (identifierNode.Children.Count > 0)) {
						parameterDeclaration.Name = identifierNode.Children[0] as SimpleName;
						if (identifierNode.Children.Count > 1)
							parameterDeclaration.Type = DeclaratorsNode.ProcessType(parameterDeclaration.Type, identifierNode.Children[1] as ObjectCreationExpression);
					}
				}
				return parameterDeclaration;
			}

		}

		/// <summary>
		/// Defines the node that creates an ast from a previously constructed ast.
		/// </summary>
		private class PrimaryExpressionNode : TreeConstructionNodeBase {

			/// <summary>
			/// Creates a node using the specified parameters.
			/// </summary>
			/// <param name="e">The collection of matched AST nodes.</param>
			/// <returns>A newly created <see cref="IAstNode"/> or null.</returns>
			public override IAstNode CreateNode(IAstNodeMatchCollection e) {
				// Expects exactly two matches: the base expression, then a node whose children are
				// member accesses and invocations in source order. The chain folds left, so each
				// child targets the result so far. For example, a, .b, (c) becomes an invocation
				// of the member access a.b.
				if ((e != null) && (e.Count == 2)) {
					Expression resultExpression = e[0].Node as Expression;
					IAstNodeMatch accessMatch = e[1];
					if (accessMatch.Node.HasChildren) {
						foreach (IAstNode childNode in accessMatch.Node.Children) {
							var memberAccess = childNode as MemberAccess;
							if (memberAccess != null) {
								// Update target
								memberAccess.TargetExpression = resultExpression;
								
								// Update start offset
								if (resultExpression != null) {
									// Moves the start back to the target's start so the node
									// covers its whole chain.
									if (resultExpression.StartOffset != null) {
										if (memberAccess.StartOffset != null)
											memberAccess.StartOffset = Math.Min(memberAccess.StartOffset.Value, resultExpression.StartOffset.Value);
										else
											memberAccess.StartOffset = resultExpression.StartOffset.Value;
									}
								}
								
								// Update result
								resultExpression = memberAccess;
							}
							else {
								// Children that are neither member accesses nor invocations are
								// skipped and leave the chain unchanged.
								var invocationExpression = childNode as InvocationExpression;
								if (invocationExpression != null) {
									// Update target
									invocationExpression.TargetExpression = resultExpression;
									
									// Update start offset
									if (resultExpression != null) {
										if (resultExpression.StartOffset != null) {
											if (invocationExpression.StartOffset != null)
												invocationExpression.StartOffset = Math.Min(invocationExpression.StartOffset.Value, resultExpression.StartOffset.Value);
											else
												invocationExpression.StartOffset = resultExpression.StartOffset.Value;
										}
									}
									
									// Update result
									resultExpression = invocationExpression;
								}
							}
						}
					}
					return resultExpression;
				}
				return null;
			}

		}

		/// <summary>
		/// Defines the node that contains a variable name and a modifier (array reallocate clause).
		/// </summary>
		private class VariableNameModifierNode : ParentTreeConstructionNodeBase {
			private ITreeConstructionNode variableNameNode;
			private ITreeConstructionNode modifierNode;
			
			/// <summary>
			/// Initializes a new instance of the <see cref="VariableNameModifierNode"/> class.
			/// </summary>
			/// <param name="variableNameNode">The variable name node.</param>
			/// <param name="modifierNode">The modifier node.</param>
			public VariableNameModifierNode(ITreeConstructionNode variableNameNode, ITreeConstructionNode modifierNode) : base(new ITreeConstructionNode[] { variableNameNode, modifierNode }) {
				if (variableNameNode == null) throw new ArgumentNullException("variableNameNode");
				if (modifierNode == null) throw new ArgumentNullException("modifierNode");
				this.variableNameNode = variableNameNode;
				this.modifierNode = modifierNode;
			}

			/// <summary>
			/// Creates a node using the specified parameters.
			/// </summary>
			/// <param name="e">The collection of matched AST nodes.</param>
			/// <returns>A newly created <see cref="IAstNode"/> or null.</returns>
			public override IAstNode CreateNode(IAstNodeMatchCollection e) {
				if (e != null) {
					var result = new ArrayReallocateClause() {
						VariableName = this.variableNameNode.CreateNode(e) as Expression,
						StartOffset = e.StartOffset,
						EndOffset = e.EndOffset
					};
					
					// The modifier is read as an object creation. Its non-null argument
					// expressions become the clause arguments and its rank specifiers are copied.
					// Without an object creation the clause holds only the variable name.
					ObjectCreationExpression objectCreationExpression = this.modifierNode.CreateNode(e) as ObjectCreationExpression;
					if (objectCreationExpression != null) {
						if (objectCreationExpression.HasArguments) {
							foreach (Argument argument in objectCreationExpression.Arguments) {
								if ((argument != null) && (argument.Expression != null))
									result.Arguments.Add(argument.Expression);
							}
						}
						if ((objectCreationExpression.Type != null) && (objectCreationExpression.Type.HasArrayRankSpecifiers)) {
							foreach (int specifier in objectCreationExpression.Type.ArrayRankSpecifiers)
								result.ArrayRankSpecifiers.Add(specifier);
						}
					}
					
					return result;
				}
				return null;
			}
			
		}

		/// <summary>
		/// Defines the node that creates a node holding one empty qualified name, plus one more for each child of the matched list.
		/// </summary>
		private class OptionalOrParenthesizedExpressionNode : TreeConstructionNodeBase {

			/// <summary>
			/// Creates a node using the specified parameters.
			/// </summary>
			/// <param name="e">The collection of matched AST nodes.</param>
			/// <returns>A newly created <see cref="IAstNode"/> or null.</returns>
			public override IAstNode CreateNode(IAstNodeMatchCollection e) {
				// The result always starts with one empty qualified name and gains one more per
				// child of the "Commas" match. For example, two commas give three entries. A null
				// collection or a missing list leaves just one.
				var resultNode = new DefaultAstNode() {
					Value = "value"
				};
				resultNode.Children.Add(new QualifiedName());
				if (e != null) {
					IAstNodeMatch listMatch = e.Where(m => (m.Label == "Commas")).FirstOrDefault();
					if ((listMatch != null) && (listMatch.Node != null) && (listMatch.Node.HasChildren)) {
						for (int index = listMatch.Node.Children.Count - 1; index >= 0; index--)
							resultNode.Children.Add(new QualifiedName());
					}
				}
				return resultNode;
			}

		}

		/// <summary>
		/// Defines the node that contains a type parameter with type constraints.
		/// </summary>
		private class TypeParameterWithTypeContraintsNode : ParentTreeConstructionNodeBase {
			private ITreeConstructionNode typeParameterNode;

			/// <summary>
			/// Initializes a new instance of the <see cref="TypeParameterWithTypeContraintsNode"/> class.
			/// </summary>
			/// <param name="typeParameterNode">The type parameter node.</param>
			public TypeParameterWithTypeContraintsNode(ITreeConstructionNode typeParameterNode) : base(new ITreeConstructionNode[] { typeParameterNode }) {
				if (typeParameterNode == null) throw new ArgumentNullException("typeParameterNode");
				this.typeParameterNode = typeParameterNode;
			}

			/// <summary>
			/// Creates a node using the specified parameters.
			/// </summary>
			/// <param name="e">The collection of matched AST nodes.</param>
			/// <returns>A newly created <see cref="IAstNode"/> or null.</returns>
			public override IAstNode CreateNode(IAstNodeMatchCollection e) {
				var typeParameter = this.typeParameterNode.CreateNode(e) as TypeParameter;
				if (e != null) {
					// Uses the last "TypeConstraints" match. Qualified names become type
					// constraints. Other nodes are tokens whose value sets a flag: "Class" sets
					// the reference type flag, "New" the constructor flag and "Structure" the
					// value type flag. Any other value is ignored.
					Func<IAstNodeMatch, bool> typeConstraintsNodeFilter = m => (m.Label == "TypeConstraints");
					var typeConstraintsMatch = e.LastOrDefault(typeConstraintsNodeFilter);
					if ((typeConstraintsMatch != null) && (typeConstraintsMatch.Node.HasChildren)) {
						foreach (var constraintNode in typeConstraintsMatch.Node.Children) {
							if (constraintNode is QualifiedName) {
								// Type constraint
								typeParameter.TypeConstraints.Add((QualifiedName)constraintNode);
							}
							else {
								// Token
								if (constraintNode != null) {
									switch (constraintNode.Value) {
										case "Class":
											typeParameter.HasReferenceTypeConstraint = true;
											break;
										case "New":
											typeParameter.HasDefaultConstructorConstraint = true;
											break;
										case "Structure":
											typeParameter.HasNotNullableValueTypeConstraint = true;
											break;
									}
								}
							}
						}
					}
				}
				return typeParameter;
			}
			
		}

		/// <summary>
		/// Defines the node that creates variable declarators from an identifier and declarators node, repeated for each identifier.
		/// </summary>
		private class DeclaratorsNode : ParentTreeConstructionNodeBase {
			private ITreeConstructionNode declaratorsNode;
			private ITreeConstructionNode initializerNode;

			/// <summary>
			/// Initializes a new instance of the <see cref="DeclaratorsNode"/> class.
			/// </summary>
			/// <param name="declaratorsNode">The variable declarators node.</param>
			/// <param name="initializerNode">The initializer node.</param>
			public DeclaratorsNode(ITreeConstructionNode declaratorsNode, ITreeConstructionNode initializerNode) : base(new ITreeConstructionNode[] { declaratorsNode, initializerNode }) {
				if (declaratorsNode == null) throw new ArgumentNullException("declaratorsNode");
				if (initializerNode == null) throw new ArgumentNullException("initializerNode");
				this.declaratorsNode = declaratorsNode;
				this.initializerNode = initializerNode;
			}
			
			internal static void ProcessDeclarator(VariableDeclarator declarator, VariableDeclarator typeAndInitializerDeclarator, ObjectCreationExpression objectCreationExpression) {
				if (declarator != null) {
					// Int32.MinValue marks that no end offset is known yet. Each later source can
					// only push the end further, never pull it back. For example, a declarator
					// ending at 10 whose type ends at 18 ends at 18.
					int endOffset = (declarator.EndOffset != null ? declarator.EndOffset.Value : Int32.MinValue);
					if (typeAndInitializerDeclarator != null) {
						declarator.Type = DeclaratorsNode.ProcessType(typeAndInitializerDeclarator.Type, objectCreationExpression);
						if (declarator.Type != null) {
							if (declarator.Type.EndOffset != null)
								endOffset = Math.Max(endOffset, declarator.Type.EndOffset.Value);
						}

						// Every declarator in a list is given the same initializer node object
						// from the shared declarator.
						declarator.Initializer = typeAndInitializerDeclarator.Initializer;
						if (declarator.Initializer != null) {
							if (declarator.Initializer.EndOffset != null)
								endOffset = Math.Max(endOffset, declarator.Initializer.EndOffset.Value);
						}
					}
					else if (objectCreationExpression != null) {
						declarator.Type = DeclaratorsNode.ProcessType(declarator.Type, objectCreationExpression);
						if (declarator.Type != null) {
							if (declarator.Type.EndOffset != null)
								endOffset = Math.Max(endOffset, declarator.Type.EndOffset.Value);
						}
					}

					// The end offset is written only when at least one source supplied one, so a
					// declarator with no offsets keeps a null end.
					if (endOffset > Int32.MinValue) {
						if (declarator.EndOffset != null)
							declarator.EndOffset = Math.Max(declarator.EndOffset.Value, endOffset);
						else
							declarator.EndOffset = endOffset;
					}
				}
			}
			
			/// <summary>
			/// Works on a clone of the declared type, because DeclaratorsNode passes the same
			/// source type once for every declarator in a list. The clone also becomes the result
			/// when the New clause adds nothing.
			/// </summary>
			internal static QualifiedName ProcessType(QualifiedName selfDefinedTypeNode, ObjectCreationExpression objectCreationExpression) {
				QualifiedName sourceTypeNameNode;
				if (selfDefinedTypeNode == null) {
					sourceTypeNameNode = null;
				}
				else {
					sourceTypeNameNode = selfDefinedTypeNode.Clone();
				}
					
				selfDefinedTypeNode = sourceTypeNameNode;
				if (objectCreationExpression != null) {
					var objectType = objectCreationExpression.Type;
					// Check for a two-part type whose last identifier wraps the declared type as its type argument
					if ((objectType.HasIdentifiers) && (objectCreationExpression.Type.Identifiers.Count == 2) && (objectCreationExpression.Type.Identifiers[1].Text == "Of")) {
						if (selfDefinedTypeNode != null)
							objectCreationExpression.Type.Identifiers[1].TypeArguments.Add(selfDefinedTypeNode);

						selfDefinedTypeNode = objectCreationExpression.Type;
					}
					else {
						// Use the type defined with 'New' as its type (migrating any array rank specifiers if necessary)
						if (objectCreationExpression.Type.HasArrayRankSpecifiers) {
							if (selfDefinedTypeNode != null) {
								foreach (int specifier in objectCreationExpression.Type.ArrayRankSpecifiers)
									selfDefinedTypeNode.ArrayRankSpecifiers.Add(specifier);
							}
							else {
								selfDefinedTypeNode = objectCreationExpression.Type;
							}
						}
						else if (selfDefinedTypeNode == null) {
							selfDefinedTypeNode = objectCreationExpression.Type;
						}
					}
				}
				return selfDefinedTypeNode;
			}

			/// <summary>
			/// Creates a node using the specified parameters.
			/// </summary>
			/// <param name="e">The collection of matched AST nodes.</param>
			/// <returns>A newly created <see cref="IAstNode"/> or null.</returns>
			public override IAstNode CreateNode(IAstNodeMatchCollection e) {
				// With a shared As/initializer declarator, each declarator takes its type and
				// initializer from it. A declarator's own initializer is used only as a New clause
				// for the type.
				var declaratorsNode = this.declaratorsNode.CreateNode(e);
				if ((declaratorsNode != null) && (declaratorsNode.HasChildren)) {
					VariableDeclarator typeAndInitializerDeclarator = this.initializerNode.CreateNode(e) as VariableDeclarator;
					if (typeAndInitializerDeclarator != null) {
						foreach (IAstNode childNode in declaratorsNode.Children) {
							var declarator = childNode as VariableDeclarator;
							if (declarator != null)
								DeclaratorsNode.ProcessDeclarator(declarator, typeAndInitializerDeclarator, declarator.Initializer as ObjectCreationExpression);
						}
					}
					else {
						// Without a shared declarator, each declarator's own initializer is folded
						// into its type when it is an object creation. In this path every
						// declarator leaves with no initializer, whatever its kind.
						foreach (IAstNode childNode in declaratorsNode.Children) {
							var declarator = childNode as VariableDeclarator;
							if (declarator != null) {
								DeclaratorsNode.ProcessDeclarator(declarator, null, declarator.Initializer as ObjectCreationExpression);
								declarator.Initializer = null;
							}
						}
					}
				}
				return declaratorsNode;
			}
			
		}
		
	}

}
