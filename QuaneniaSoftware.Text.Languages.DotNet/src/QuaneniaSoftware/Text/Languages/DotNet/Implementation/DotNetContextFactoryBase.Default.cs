using System;
using System.Linq;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Parsing;
using System.Diagnostics.CodeAnalysis;
using CodeContexts;

namespace QuaneniaSoftware.Text.Languages.DotNet.Implementation {
	/// <summary>
	/// Represents a base <see cref="IDotNetContext"/> factory.
	/// </summary>
	public abstract class DotNetContextFactoryBase {
		/// <summary>
		/// Creates the contextual information for the given context kind.  This method can return <c>null</c>
		/// if the context could not be determined using the given params.
		/// </summary>
		/// <param name="snapshotOffset">The offset to evaluate for context.</param>
		/// <param name="kind">A <see cref="DotNetContextKind"/> that indicates the kind of information that will be evaluated.</param>
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
		public abstract IDotNetContext CreateContext(TextSnapshotOffset snapshotOffset, DotNetContextKind kind);

		private static void UpdateAstNodeOffsets(IAstNode astNode, int offsetDelta) {
			while (astNode != null) {
				if (astNode.StartOffset.HasValue)
					astNode.StartOffset += offsetDelta;
				if (astNode.EndOffset.HasValue)
					astNode.EndOffset += offsetDelta;
				
				// Recursive over children
				if (astNode.HasChildren) {
					foreach (IAstNode childNode in astNode.Children)
						UpdateAstNodeOffsets(childNode, offsetDelta);
				}
				
				// Clearing the node ends the loop after one pass, so each node is shifted exactly
				// once and descendants are reached only through the recursive calls above.
				astNode = null;
			}
		}

		/// <summary>
		/// Returns an expression whose resolved type is the variable's type. It returns null when
		/// the document has no .NET parse data or the caret is in neither a local declaration nor a
		/// foreach variable.
		/// </summary>
		internal Expression GetVariableTypeExpression(TextSnapshotOffset snapshotOffset) {
			ITextDocument textDocument = snapshotOffset.Snapshot.Document;
			ICodeDocument codeDocument = textDocument as ICodeDocument;
			if (codeDocument != null) {
				IDotNetParseData parseData = codeDocument.ParseData as IDotNetParseData;
				if (parseData != null) {
					// See if the containing AST node is a local variable declaration
					IAstNode containingAstNode = GetContainingAstNode(parseData, snapshotOffset);
					LocalVariableDeclaration localVariableDeclaration = containingAstNode as LocalVariableDeclaration;
					if (localVariableDeclaration != null) {
						if (localVariableDeclaration.HasDeclarators) {
							// For local variable declarations, use the first declarator
							VariableDeclarator variableDeclarator = localVariableDeclaration.Declarators.FirstOrDefault();
							if (variableDeclarator != null) {
								// Prefer types over initializers
								if (variableDeclarator.Type != null) {
									// Wrap type node in a return type expression
									return new ReturnTypeExpression() {
										ChildExpression = new CastExpression() {
											EndOffset = variableDeclarator.Type.EndOffset,
											Parent = variableDeclarator.Type.Parent,
											StartOffset = variableDeclarator.Type.StartOffset,
											Type = variableDeclarator.Type,
										},
										EndOffset = variableDeclarator.Type.EndOffset,
										Parent = variableDeclarator.Type.Parent,
										StartOffset = variableDeclarator.Type.StartOffset,
									};
								}
								else if (variableDeclarator.Initializer != null) {
									// Wrap initializer in a return type expression
									return new ReturnTypeExpression() {
										ChildExpression = variableDeclarator.Initializer,
										EndOffset = variableDeclarator.Initializer.EndOffset,
										Parent = variableDeclarator.Initializer.Parent,
										StartOffset = variableDeclarator.Initializer.StartOffset,
									};
								}
							}
						}
					}
					else {
						// Not a local variable declaration, check for identifier in foreach loop
						VariableDeclarator variableDeclarator = containingAstNode as VariableDeclarator;
						// A foreach variable must have non-empty name text, because that text is
						// what gets resolved inside the body.
						if ((variableDeclarator != null) && (variableDeclarator.Name != null) && !String.IsNullOrEmpty(variableDeclarator.Name.Text)) {
							// See if parent of variable declarator is variable declaration expression
							VariableDeclarationExpression variableDeclarationExpression = variableDeclarator.Parent as VariableDeclarationExpression;
							if (variableDeclarationExpression != null) {
								// See if parent of variable declaration expression is foreach statement
								ForEachStatement foreachStatement = variableDeclarationExpression.Parent as ForEachStatement;
								if (foreachStatement != null) {
									// See if the child statement of the foreach statement is a block statement
									BlockStatement childBlockStatement = foreachStatement.ChildStatement as BlockStatement;
									// Only a braced body is handled. A foreach with a
									// single-statement body yields null.
									if (childBlockStatement != null) {
										return new ReturnTypeExpression() {
											ChildExpression = new SimpleName() {
												EndOffset = childBlockStatement.EndOffset - 1,	// Within block statement
												Parent = childBlockStatement,
												StartOffset = childBlockStatement.EndOffset - 1,	// Within block statement
												Text = variableDeclarator.Name.Text,
											},
											EndOffset = childBlockStatement.EndOffset - 1,	// Within block statement
											Parent = childBlockStatement,
											StartOffset = childBlockStatement.EndOffset - 1,	// Within block statement
										};
									}
								}
							}
						}
					}
				}
			}

			return null;
		}

		/// <summary>
		/// True only for an expression whose ID and those of its parent, grandparent and
		/// great-grandparent match this exact four-level chain. Any null link along the way gives
		/// false.
		/// </summary>
		internal static bool IsNameInContext(Expression expression) {
			if (expression != null) {
				int nodeId = expression.Id;
				
				if (nodeId == DotNetAstNodeId.InvocationExpression) {
					IAstNode parentNode = expression.Parent;
					if (parentNode != null)	{
						int parentNodeId = parentNode.Id;
						if (parentNodeId == DotNetAstNodeId.SimpleName) {
							IAstNode containingNode = parentNode.Parent;
							if (containingNode != null)	{
								int containingNodeId = containingNode.Id;
								if (containingNodeId == DotNetAstNodeId.QualifiedName) {
									IAstNode outerNode = containingNode.Parent;
									if ((outerNode != null) && (outerNode.Id == DotNetAstNodeId.Attribute))
										return true;
								}
							}
						}
					}
				}
			}
			
			return false;
		}

		internal void SetTargetExpression(DotNetCodeContext context, Expression contextExpression, TextSnapshotOffset snapshotOffset) {
			context.TargetExpression = contextExpression;
			TextSnapshotOffset targetSnapshotOffset = snapshotOffset;
			
			// Check for code document
			ITextDocument textDocument = snapshotOffset.Snapshot.Document;
			ICodeDocument codeDocument = textDocument as ICodeDocument;
			if (codeDocument != null) {
				// Get the parse data
				IDotNetParseData parseData = codeDocument.ParseData as IDotNetParseData;
				if (parseData != null) {
					// Find the containing AST node
					context.ContainingAstNode = GetContainingAstNode(parseData, snapshotOffset);

					// Translate snapshot offset
					if (contextExpression != null) {
						// Parenting the expression to the containing node lets later resolution
						// walk up from the caret's scope. It must happen before the offsets are
						// shifted below.
						contextExpression.Parent = context.ContainingAstNode;
						// The offset is translated to the parse data's snapshot so it matches the
						// offsets of the parsed tree the expression now hangs under.
						targetSnapshotOffset = TranslateToParseDataSnapshot(parseData, snapshotOffset);
					}
				}
			}
			
			// The target snapshot offset is recorded only when there is an expression. It stays
			// untranslated if no parse data is available.
			if (contextExpression != null)
				context.TargetSnapshotOffset = targetSnapshotOffset;

			// Move context expression to proper place in tree
			if ((contextExpression != null) && ((int)targetSnapshotOffset != 0))
				UpdateAstNodeOffsets(contextExpression, (int)targetSnapshotOffset);
		}

		/// <summary>
		/// Walks up from the containing node until an ID in either case list stops the walk. The
		/// target expression is cleared only if the first stopping node is in the first list.
		/// Reaching the root without a match keeps the expression.
		/// </summary>
		internal static void ResetTargetExpression(DotNetCodeContext context) {
			// Walk up tree until a node that ends the search
			IAstNode containingAstNode = context.ContainingAstNode;
			int containingAstNodeId;
			bool isValidAstNode = true;
			while (containingAstNode != null) {
				containingAstNodeId = containingAstNode.Id;
				switch (containingAstNodeId) {
					case DotNetAstNodeId.AccessorDeclaration:
					case DotNetAstNodeId.ClassDeclaration:
					case DotNetAstNodeId.CompilationUnit:
					case DotNetAstNodeId.ConstructorDeclaration:
					case DotNetAstNodeId.DelegateDeclaration:
					case DotNetAstNodeId.EnumerationDeclaration:
					case DotNetAstNodeId.EnumerationMemberDeclaration:
					case DotNetAstNodeId.EventDeclaration:
					case DotNetAstNodeId.FieldDeclaration:
					case DotNetAstNodeId.FixedSizeBufferDeclaration:
					case DotNetAstNodeId.InterfaceAccessorDeclaration:
					case DotNetAstNodeId.InterfaceDeclaration:
					case DotNetAstNodeId.InterfaceEventDeclaration:
					case DotNetAstNodeId.InterfaceMethodDeclaration:
					case DotNetAstNodeId.InterfacePropertyDeclaration:
					case DotNetAstNodeId.MethodDeclaration:
					case DotNetAstNodeId.NamespaceDeclaration:
					case DotNetAstNodeId.OperatorDeclaration:
					case DotNetAstNodeId.ParameterDeclaration:
					case DotNetAstNodeId.PropertyDeclaration:
					case DotNetAstNodeId.ReturnTypeDeclaration:
					case DotNetAstNodeId.StructureDeclaration:
						isValidAstNode = false;
						// Setting the node to null exits the loop, while the flag records that the
						// target must be cleared.
						containingAstNode = null;
						break;

					case DotNetAstNodeId.AccessorBody:
					case DotNetAstNodeId.AddressOfExpression:
					case DotNetAstNodeId.AnonymousMethodExpression:
					case DotNetAstNodeId.Argument:
					case DotNetAstNodeId.ArrayEraseStatement:
					case DotNetAstNodeId.ArrayReallocateStatement:
					case DotNetAstNodeId.AssignmentExpression:
					case DotNetAstNodeId.Attribute:
					case DotNetAstNodeId.AwaitExpression:
					case DotNetAstNodeId.BinaryOperatorExpression:
					case DotNetAstNodeId.BlockStatement:
					case DotNetAstNodeId.BreakStatement:
					case DotNetAstNodeId.CastExpression:
					case DotNetAstNodeId.CheckedExpression:
					case DotNetAstNodeId.CheckedStatement:
					case DotNetAstNodeId.ConditionalExpression:
					case DotNetAstNodeId.ConstructorBody:
					case DotNetAstNodeId.ContinueStatement:
					case DotNetAstNodeId.DefaultValueExpression:
					case DotNetAstNodeId.DoStatement:
					case DotNetAstNodeId.EndStatement:
					case DotNetAstNodeId.EventBody:
					case DotNetAstNodeId.ExitStatement:
					case DotNetAstNodeId.ExpressionStatement:
					case DotNetAstNodeId.FixedStatement:
					case DotNetAstNodeId.ForEachStatement:
					case DotNetAstNodeId.ForStatement:
					case DotNetAstNodeId.GoToStatement:
					case DotNetAstNodeId.IfStatement:
					case DotNetAstNodeId.InitializerExpression:
					case DotNetAstNodeId.InstanceExpression:
					case DotNetAstNodeId.InvocationExpression:
					case DotNetAstNodeId.IsTypeOfExpression:
					case DotNetAstNodeId.LabeledStatement:
					case DotNetAstNodeId.LambdaExpression:
					case DotNetAstNodeId.LiteralExpression:
					case DotNetAstNodeId.LockStatement:
					case DotNetAstNodeId.MethodBody:
					case DotNetAstNodeId.ObjectCreationExpression:
					case DotNetAstNodeId.OperatorBody:
					case DotNetAstNodeId.ParenthesizedExpression:
					case DotNetAstNodeId.PropertyBody:
					case DotNetAstNodeId.QueryExpression:
					case DotNetAstNodeId.ReturnStatement:
					case DotNetAstNodeId.SizeOfExpression:
					case DotNetAstNodeId.StopStatement:
					case DotNetAstNodeId.SwitchStatement:
					case DotNetAstNodeId.ThrowStatement:
					case DotNetAstNodeId.TryCastExpression:
					case DotNetAstNodeId.TryStatement:
					case DotNetAstNodeId.TypeOfExpression:
					case DotNetAstNodeId.UnaryOperatorExpression:
					case DotNetAstNodeId.UncheckedExpression:
					case DotNetAstNodeId.UncheckedStatement:
					case DotNetAstNodeId.UnsafeStatement:
					case DotNetAstNodeId.UsingStatement:
					case DotNetAstNodeId.WhileStatement:
					case DotNetAstNodeId.WithStatement:
					case DotNetAstNodeId.WithTargetExpression:
					case DotNetAstNodeId.YieldStatement:
						// These IDs end the walk but leave the target expression in place.
						containingAstNode = null;
						break;

					default:
						containingAstNode = containingAstNode.Parent;
						break;
				}
			}
			
			if (!isValidAstNode)
				context.TargetExpression = null;
		}

		/// <summary>
		/// Creates the contextual information for the given context kind.  This method can return <c>null</c>
		/// if the context could not be determined using the given params.
		/// </summary>
		/// <param name="snapshotOffset">The offset to evaluate for context.</param>
		public IDotNetContext CreateContext(TextSnapshotOffset snapshotOffset) {
			// This uses the default context kind.
			return CreateContext(snapshotOffset, DotNetContextKind.Self);
		}
		
		/// <summary>
		/// Returns the <see cref="IAstNode"/> that best contains the specified snapshot offset.
		/// </summary>
		/// <param name="parseData">The <see cref="IDotNetParseData"/> being evaluated.</param>
		/// <param name="snapshotOffset">The <see cref="TextSnapshotOffset"/> to evaluate.</param>
		/// <returns>An <see cref="IAstNode"/>.</returns>
		protected IAstNode GetContainingAstNode(IDotNetParseData parseData, TextSnapshotOffset snapshotOffset) {
			if (parseData != null) {
				// Start with the root node
				IAstNode astNode = parseData.Ast;
				if (astNode != null)
					return astNode.FindDescendantNode((int)TranslateToParseDataSnapshot(parseData, snapshotOffset)) ?? parseData.Ast;
			}
			
			return null;
		}

		/// <summary>
		/// Returns whether the <see cref="Expression"/> is a qualified name expression of
		/// <see cref="SimpleName"/> and name qualification expressions.
		/// </summary>
		/// <param name="expression">The <see cref="Expression"/> to check.</param>
		/// <returns>
		/// <c>true</c> if the <see cref="Expression"/> is a qualified name expression of
		/// <see cref="SimpleName"/> and name qualification expressions; otherwise, <c>false</c>.
		/// </returns>
		/// <remarks>
		/// This method will return <c>true</c> for expressions like the following:
		/// <list type="bullet">
		/// <item><description><c>x</c></description></item>
		/// <item><description><c>x.y</c></description></item>
		/// <item><description><c>x.y.z</c></description></item>
		/// </list>
		/// However, it will return <c>false</c> for expressions like the following:
		/// <list type="bullet">
		/// <item><description><c>x.y()</c></description></item>
		/// <item><description><c>x.y().z</c></description></item>
		/// </list>
		/// </remarks>
		protected bool IsQualifiedName(Expression expression) {
			if (expression is SimpleName)
				return true;
			else {
				MemberAccess memberAccess = expression as MemberAccess;
				if (memberAccess != null) {
					// A member access with no target, such as a leading ".y", still counts as
					// qualified. Any other expression kind in the chain, such as an invocation,
					// gives false.
					if (memberAccess.TargetExpression != null)
						return IsQualifiedName(memberAccess.TargetExpression);
					return true;
				}
			}
			
			return false;
		}

		/// <summary>
		/// Converts the specified <see cref="ITextSnapshot"/> snapshot offset to one in the parse data's snapshot.
		/// </summary>
		/// <param name="parseData">The <see cref="IDotNetParseData"/> being evaluated.</param>
		/// <param name="snapshotOffset">The snapshot offset to convert.</param>
		/// <returns>The converted <see cref="TextSnapshotOffset"/>.</returns>
		protected virtual TextSnapshotOffset TranslateToParseDataSnapshot(IDotNetParseData parseData, TextSnapshotOffset snapshotOffset) {
			// Does the snapshot offset's snapshot belong to the parse data's document?
			if ((parseData != null) && (parseData.Snapshot != null)) {
				// Translation applies only to snapshots of the same document. An offset from
				// another document is returned unchanged.
				if (snapshotOffset.Snapshot.Document == parseData.Snapshot.Document)
					snapshotOffset = snapshotOffset.TranslateTo(parseData.Snapshot, default(TextOffsetTrackingMode));
			}
			
			return snapshotOffset;
		}
	}
}
