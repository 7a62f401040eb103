using System;
using System.Linq;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
using Diagnostics;
using Resources3;

namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation
{
	/// <summary>
	/// Provides a grammar used to parse Visual C#.
	/// </summary>
	public partial class CSharpGrammar : DotNetGrammarBase
	{
		/// <summary>
		/// Provides the AST node definition that names an <see cref="InterfaceMethodDeclaration"/> or <see cref="InterfacePropertyDeclaration"/>.
		/// </summary>
		#region InterfaceMemberNameNode

		private class InterfaceMemberNameNode : TreeConstructionNodeBase
		{
			/// <summary>
			/// Creates an <see cref="IAstNode"/> using the specified node matches.
			/// </summary>
			/// <param name="nodeMatches">The current collection of matches.</param>
			/// <returns>
			/// An <see cref="IAstNode"/> based on the specified matches.
			/// </returns>
			public override IAstNode CreateNode(IAstNodeMatchCollection nodeMatches)
			{
				// When labels repeat, the last type match and the first name match are the ones
				// used.
				IAstNodeMatch typeMatch = nodeMatches.LastOrDefault(item => item.Label == ResourceStrings.GetResourceString(13583));
				IAstNodeMatch nameMatch = nodeMatches.FirstOrDefault(item => item.Label == ResourceStrings.GetResourceString(13256));
				if (typeMatch != null && nameMatch != null)
				{

					SimpleName simpleName = nameMatch.Node as SimpleName;
					if (simpleName != null)
					{
						// A method declaration is tried before a property declaration. Any other
						// node type gets no name.
						InterfaceMethodDeclaration treeType = typeMatch.Node as InterfaceMethodDeclaration;
						if (treeType != null)
							treeType.Name = simpleName;
						else
						{
							InterfacePropertyDeclaration propertyTreeType = typeMatch.Node as InterfacePropertyDeclaration;
							if (propertyTreeType != null)
								propertyTreeType.Name = simpleName;
						}
					}
				}
				// The type node is returned whether or not a name was assigned.
				return typeMatch?.Node;
			}
		}

		#endregion

		/// <summary>
		/// Provides the AST node definition for a <see cref="QualifiedName"/>.
		/// </summary>
		#region DottedNameBuilder

		private class DottedNameBuilder : TreeConstructionNodeBase
		{
			/// <summary>
			/// Creates an <see cref="IAstNode"/> using the specified node matches.
			/// </summary>
			/// <param name="nodeMatches">The current collection of matches.</param>
			/// <returns>
			/// An <see cref="IAstNode"/> based on the specified matches.
			/// </returns>
			public override IAstNode CreateNode(IAstNodeMatchCollection nodeMatches)
			{
				// Only a single match with a node is handled; every other case yields null.
				if (nodeMatches != null && nodeMatches.Count == 1 && nodeMatches[0].Node != null)
				{
					// Get text
					string text = DiagnosticMessages.GetMessage(nodeMatches[0].Node.Value);
					// A null message lookup means no node is built.
					if (text != null)
					{
						// Build qualified node
						string[] parts = text.Split('.');
						// Every dot-separated part becomes one identifier, and only the qualified
						// name carries offsets. Split keeps empty parts, so "A..B" gives "A", "",
						// "B".
						QualifiedName node = new QualifiedName { StartOffset = nodeMatches[0].Node.StartOffset, EndOffset = nodeMatches[0].Node.EndOffset, IsGlobal = true };
						foreach (string part in parts)
							node.Identifiers.Add(new SimpleName { Text = part });
						return node;
					}
				}
				return null;
			}
		}

		#endregion

		/// <summary>
		/// Provides the AST node definition for a <see cref="QualifiedName"/>.
		/// </summary>
		#region GenericQualifiedNameBuilder

		private class GenericQualifiedNameBuilder : TreeConstructionNodeBase
		{
			/// <summary>
			/// Creates an <see cref="IAstNode"/> using the specified node matches.
			/// </summary>
			/// <param name="nodeMatches">The current collection of matches.</param>
			/// <returns>
			/// An <see cref="IAstNode"/> based on the specified matches.
			/// </returns>
			public override IAstNode CreateNode(IAstNodeMatchCollection nodeMatches)
			{
				// Any count other than two yields null.
				if (nodeMatches != null &&
					nodeMatches.Count == 2)
				{
					QualifiedName firstIdentifier = nodeMatches[0].Node as QualifiedName;
					IAstNode typeArgumentListNode = nodeMatches[1].Node;
					if (firstIdentifier != null && typeArgumentListNode != null)
					{
						// Only for this specific value is the first name wrapped. It becomes the
						// sole type argument of a new two-part global name spanning from the first
						// name's start to the type list's end.
						if (typeArgumentListNode.Value == ResourceStrings.GetResourceString(6934))
						{
							QualifiedName qualifiedName = new QualifiedName { StartOffset = firstIdentifier.StartOffset, EndOffset = typeArgumentListNode.EndOffset, IsGlobal = true };
							qualifiedName.Identifiers.Add(new SimpleName() { Text = ResourceStrings.GetResourceString(5065) });

							var identifier = new SimpleName { Text = ResourceStrings.GetResourceString(14707) };
							identifier.TypeArguments.Add(firstIdentifier);

							qualifiedName.Identifiers.Add(identifier);

							return qualifiedName;
						}
					}
					// Otherwise the type argument list is dropped and the first name comes back as
					// is. This is null when the first match is not a qualified name.
					return firstIdentifier;
				}
				return null;
			}
		}

		#endregion

		/// <summary>
		/// Provides the AST node definition for an <see cref="Expression"/> chain.
		/// </summary>
		#region MemberChainBuilder

		private class MemberChainBuilder : TreeConstructionNodeBase
		{
			/// <summary>
			/// Creates an <see cref="IAstNode"/> using the specified node matches.
			/// </summary>
			/// <param name="nodeMatches">The current collection of matches.</param>
			/// <returns>
			/// An <see cref="IAstNode"/> based on the specified matches.
			/// </returns>
			public override IAstNode CreateNode(IAstNodeMatchCollection nodeMatches)
			{
				Expression node = null;
				// Anything other than exactly two matches yields null.
				if (nodeMatches != null && nodeMatches.Count == 2)
				{
					// Index 0 seeds the chain and index 1 supplies the suffix list. Children that
					// are not member access, invocation or unary operator are skipped, and the
					// chain continues from the previous head.
					for (int index = 0; index < nodeMatches.Count; index++)
					{
						Expression expression = nodeMatches[index].Node as Expression;
						if (index == 0)
							node = expression;
						else
						{
							// With no suffix children, the first expression is returned unchanged.
							if (nodeMatches[1].Node.HasChildren)
							{
								foreach (IAstNode childNode in nodeMatches[1].Node.Children)
								{
									MemberAccess memberAccess = childNode as MemberAccess;
									if (memberAccess != null)
									{
										// Each suffix takes the chain built so far as its target,
										// so suffixes fold left to right. For a first match "a"
										// and suffixes ".b" then "(c)", the result is an
										// invocation whose target is a member access on "a".
										memberAccess.TargetExpression = node;
										// The start widens to the earlier of its own start and the
										// target's start, so the node spans the whole chain. For
										// example, a target at 10 and an access at 11 give 10. A
										// null start takes the target's start.
										if (node != null)
											if (node.StartOffset != null)
												if (memberAccess.StartOffset != null)
													memberAccess.StartOffset = Math.Min(memberAccess.StartOffset.Value, node.StartOffset.Value);
												else
													memberAccess.StartOffset = node.StartOffset.Value;

										node = memberAccess;
									}
									else
									{
										InvocationExpression invocationExpression = childNode as InvocationExpression;
										if (invocationExpression != null)
										{
											invocationExpression.TargetExpression = node;
											if (node != null)
												if (node.StartOffset != null)
													if (invocationExpression.StartOffset != null)
														invocationExpression.StartOffset = Math.Min(invocationExpression.StartOffset.Value, node.StartOffset.Value);
													else
														invocationExpression.StartOffset = node.StartOffset.Value;
											node = invocationExpression;
										}
										else
										{
											UnaryOperatorExpression unaryExpression = childNode as UnaryOperatorExpression;
											if (unaryExpression != null)
											{
												// The unary operator becomes the new head, with the
												// chain so far as its operand.
												unaryExpression.ChildExpression = node;
												if (node != null)
													if (node.StartOffset != null)
														if (unaryExpression.StartOffset != null)
															unaryExpression.StartOffset = Math.Min(unaryExpression.StartOffset.Value, node.StartOffset.Value);
														else
															unaryExpression.StartOffset = node.StartOffset.Value;
												node = unaryExpression;
											}
										}
									}
								}
							}
						}
					}
				}

				return node;
			}
		}

		#endregion

		/// <summary>
		/// Provides the parent AST node definition for a <see cref="QualifiedName"/> with a global alias.
		/// </summary>
		#region GlobalAliasQualifiedNameNode

		private class GlobalAliasQualifiedNameNode : ParentTreeConstructionNodeBase
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="GlobalAliasQualifiedNameNode"/> class.
			/// </summary>
			/// <param name="childNode">The child node.</param>
			public GlobalAliasQualifiedNameNode(ITreeConstructionNode childNode)
				: base(childNode)
			{
			}

			/// <summary>
			/// Creates an <see cref="IAstNode"/> using the specified node matches.
			/// </summary>
			/// <param name="nodeMatches">The current collection of matches.</param>
			/// <returns>
			/// An <see cref="IAstNode"/> based on the specified matches.
			/// </returns>
			public override IAstNode CreateNode(IAstNodeMatchCollection nodeMatches)
			{
				// Only the first child builds the node.
				ITreeConstructionNode childNode = this.Children.FirstOrDefault();
				IAstNode node = childNode != null ? childNode.CreateNode(nodeMatches) : null;
				var qualifiedName = node as QualifiedName;
				if (qualifiedName != null)
				{
					// A matching alias is folded into the global flag, so the name carries no
					// alias afterwards.
					if (qualifiedName.Alias == ResourceStrings.GetResourceString(14689))
					{
						qualifiedName.IsGlobal = true;
						qualifiedName.Alias = null;
					}
					return qualifiedName;
				}
				// A child result that is not a qualified name is discarded.
				return null;
			}
		}

		#endregion

		/// <summary>
		/// Provides the parent AST node definition that ends the first child where the second child starts.
		/// </summary>
		#region ChildOffsetAdjustNode

		private class ChildOffsetAdjustNode : ParentTreeConstructionNodeBase
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="ChildOffsetAdjustNode"/> class.
			/// </summary>
			/// <param name="childNode">The child node.</param>
			public ChildOffsetAdjustNode(ITreeConstructionNode childNode)
				: base(childNode)
			{
			}

			/// <summary>
			/// Creates an <see cref="IAstNode"/> using the specified node matches.
			/// </summary>
			/// <param name="nodeMatches">The current collection of matches.</param>
			/// <returns>
			/// An <see cref="IAstNode"/> based on the specified matches.
			/// </returns>
			public override IAstNode CreateNode(IAstNodeMatchCollection nodeMatches)
			{
				ITreeConstructionNode childNode = this.Children.FirstOrDefault();
				IAstNode node = childNode != null ? childNode.CreateNode(nodeMatches) : null;
				// Fewer than two children leaves the node unchanged.
				if (node != null && node.HasChildren && node.Children.Count > 1)
				{
					var childNode0 = node.Children[0];
					var childNode1 = node.Children[1];
					if (childNode0 != null && childNode1 != null)
						childNode0.EndOffset = childNode1.StartOffset;
				}
				return node;
			}
		}

		#endregion

		/// <summary>
		/// Determines whether the specified <see cref="BinaryOperatorExpression"/> instances match the <see cref="OperatorKind.BitwiseOr"/> operator.
		/// </summary>
		/// <param name="e">The first <see cref="BinaryOperatorExpression"/>.</param>
		/// <param name="as">The second <see cref="BinaryOperatorExpression"/>.</param>
		/// <returns>
		///     <c>true</c> if the operator matches; otherwise, <c>false</c>.
		/// </returns>
		#region HasBitwiseOrOperators

		private static bool HasBitwiseOrOperators(BinaryOperatorExpression e, BinaryOperatorExpression @as)
		{
			// A one-element set; the other Has helpers differ only in the kind they pass.
			return IsOperatorInSet(e, @as, new[] { OperatorKind.BitwiseOr });
		}

		#endregion

		/// <summary>
		/// Determines whether the specified <see cref="BinaryOperatorExpression"/> instances match the <see cref="OperatorKind.ConditionalAnd"/> operator.
		/// </summary>
		/// <param name="e">The first <see cref="BinaryOperatorExpression"/>.</param>
		/// <param name="as">The second <see cref="BinaryOperatorExpression"/>.</param>
		/// <returns>
		///     <c>true</c> if the operator matches; otherwise, <c>false</c>.
		/// </returns>
		#region HasConditionalAndOperators

		private static bool HasConditionalAndOperators(BinaryOperatorExpression e, BinaryOperatorExpression @as)
		{
			return IsOperatorInSet(e, @as, new[] { OperatorKind.ConditionalAnd });
		}

		#endregion

		/// <summary>
		/// Determines whether the specified <see cref="BinaryOperatorExpression"/> instances match the <see cref="OperatorKind.ConditionalOr"/> operator.
		/// </summary>
		/// <param name="e">The first <see cref="BinaryOperatorExpression"/>.</param>
		/// <param name="as">The second <see cref="BinaryOperatorExpression"/>.</param>
		/// <returns>
		///     <c>true</c> if the operator matches; otherwise, <c>false</c>.
		/// </returns>
		#region HasConditionalOrOperators

		private static bool HasConditionalOrOperators(BinaryOperatorExpression e, BinaryOperatorExpression @as)
		{
			return IsOperatorInSet(e, @as, new[] { OperatorKind.ConditionalOr });
		}

		#endregion

		/// <summary>
		/// Determines whether the specified <see cref="BinaryOperatorExpression"/> instances match the <see cref="OperatorKind.NullCoalescing"/> operator.
		/// </summary>
		/// <param name="e">The first <see cref="BinaryOperatorExpression"/>.</param>
		/// <param name="as">The second <see cref="BinaryOperatorExpression"/>.</param>
		/// <returns>
		///     <c>true</c> if the operator matches; otherwise, <c>false</c>.
		/// </returns>
		#region HasNullCoalescingOperators

		private static bool HasNullCoalescingOperators(BinaryOperatorExpression e, BinaryOperatorExpression @as)
		{
			return IsOperatorInSet(e, @as, new[] { OperatorKind.NullCoalescing });
		}

		#endregion

	}
}
