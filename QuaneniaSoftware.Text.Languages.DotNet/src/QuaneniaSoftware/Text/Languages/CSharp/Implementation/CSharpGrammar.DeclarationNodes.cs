namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Linq;
	using QuaneniaSoftware.Text.Parsing;
	using QuaneniaSoftware.Text.Parsing.Implementation;
	using QuaneniaSoftware.Text.Parsing.LLParser;
	using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
	using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
	using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
	using Resources3;
	using Ast = QuaneniaSoftware.Text.Languages.DotNet.Ast;

	/// <summary>
	/// Represents a grammar that parses the C# language.
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	public partial class CSharpGrammar : DotNetGrammarBase
	{

		#region GlobalAccessNode Class

		private class GlobalAccessNode : ParentTreeConstructionNodeBase
		{

			public GlobalAccessNode(ITreeConstructionNode node)
				: base(node)
			{
			}

			public override IAstNode CreateNode(IAstNodeMatchCollection nodeMatches)
			{
				var node = this.Children.FirstOrDefault();
				if (node == null)
					return null;

				var qualifiedName = node.CreateNode(nodeMatches) as MemberAccess;
				if (qualifiedName != null)
				{
					// The test is on the target of the outer member access, not on the outer node
					// itself.
					var memberAccess = qualifiedName.TargetExpression as MemberAccess;
					if (memberAccess != null)
					{
						// Only an alias equal to this resource string is rewritten. Its kind
						// becomes Global and the alias is cleared, so later code sees global
						// access and no alias lookup.
						if (memberAccess.Alias == ResourceStrings.GetResourceString(14689))
						{
							memberAccess.Kind = DotNet.Ast.MemberAccessKind.Global;
							memberAccess.Alias = null;
						}
						// The qualified name is returned whether or not the alias matched.
						// Anything whose target is not a member access yields null.
						return qualifiedName;
					}
				}
				return null;
			}

		}

		#endregion

		#region AttributeTargetNode Class

		private class AttributeTargetNode : ParentTreeConstructionNodeBase
		{
			#region Constructor

			public AttributeTargetNode(ITreeConstructionNode node)
				: base(node)
			{
			}

			#endregion

			#region BuildAstNode
			
			/// <summary>
			/// Creates an implementation-specific descendant based on this object as a construction builder.
			/// </summary>
			/// <param name="nodeMatches">A collection of matched AST nodes.</param>
			/// <returns>
			/// The implementation-specific <see cref="IAstNode"/> that is created based on this object as a
			/// construction builder.
			/// </returns>
			public override IAstNode CreateNode(IAstNodeMatchCollection nodeMatches)
			{
				ITreeConstructionNode node = this.Children.FirstOrDefault();
				if (node == null)
					return null;

				IAstNode astNode = node.CreateNode(nodeMatches);
				if (astNode != null) {
					string value = astNode.Value;
					if (value != null) {
						// The matched target text is replaced by the AttributeTargetKind member
						// name, so consumers can read Value as that enum's name. Text matching
						// none of these entries is left unchanged.
						if (value == ResourceStrings.GetResourceString(5766))
							astNode.Value = DotNet.Ast.AttributeTargetKind.Assembly.ToString();
						else if (value == ResourceStrings.GetResourceString(5672))
							astNode.Value = DotNet.Ast.AttributeTargetKind.Event.ToString();
						else if (value == ResourceStrings.GetResourceString(5663))
							astNode.Value = DotNet.Ast.AttributeTargetKind.Field.ToString();
						else if (value == ResourceStrings.GetResourceString(5681))
							astNode.Value = DotNet.Ast.AttributeTargetKind.Method.ToString();
						else if (value == ResourceStrings.GetResourceString(5779))
							astNode.Value = DotNet.Ast.AttributeTargetKind.Module.ToString();
						else if (value == ResourceStrings.GetResourceString(5690))
							astNode.Value = DotNet.Ast.AttributeTargetKind.Parameter.ToString();
						else if (value == ResourceStrings.GetResourceString(5699))
							astNode.Value = DotNet.Ast.AttributeTargetKind.Property.ToString();
						else if (value == ResourceStrings.GetResourceString(5712))
							astNode.Value = DotNet.Ast.AttributeTargetKind.Return.ToString();
						else if (value == ResourceStrings.GetResourceString(5721))
							astNode.Value = DotNet.Ast.AttributeTargetKind.Type.ToString();
					}
				}
				return astNode;
			}

			#endregion
		}

		#endregion

		#region ImplementsClauseNode Class

		private class ImplementsClauseNode : TreeConstructionNodeBase
		{
			#region BuildAstNode
			
			/// <summary>
			/// Creates an implementation-specific descendant based on this object as a construction builder.
			/// </summary>
			/// <param name="nodeMatches">A collection of matched AST nodes.</param>
			/// <returns>
			/// The implementation-specific <see cref="IAstNode"/> that is created based on this object as a
			/// construction builder.
			/// </returns>
			public override IAstNode CreateNode(IAstNodeMatchCollection nodeMatches)
			{
				// The last match with this label is used as the declaration, while the name match
				// below takes the first.
				var node = nodeMatches.LastOrDefault(e => e.Label == ResourceStrings.GetResourceString(13583));
				if (node != null)
				{
					var nameMatch = nodeMatches.FirstOrDefault(e => e.Label == ResourceStrings.GetResourceString(14476));
					if (nameMatch != null)
					{
						var method = nameMatch.Node as QualifiedName;
						// The declaration's own name is appended to the qualified name. For
						// example, identifiers [A, B] with declaration name C become [A, B, C].
						if (method != null && method.HasIdentifiers)
						{
							var declarationNode = node.Node as Ast.INamedTypeMember;
							if (declarationNode != null && declarationNode.Name != null)
								method.Identifiers.Add(declarationNode.Name);

							// Only method and property declarations record the implemented member.
							// Any other declaration still gets its name appended but is otherwise
							// returned as matched.
							var methodDeclaration = node.Node as MethodDeclaration;
							if (methodDeclaration != null)
								methodDeclaration.Implements.Add(method);
							else
							{
								var propertyDeclaration = node.Node as PropertyDeclaration;
								if (propertyDeclaration != null)
									propertyDeclaration.Implements.Add(method);
							}
						}
					}
				}
				return node?.Node;
			}
			#endregion

		}

		#endregion

		#region PredicateNodeV Class

		/// <summary>
		/// Applies the matched type to the declaration: as the return type of a method or operator,
		/// the type of a property, or the type of every field declarator.
		/// </summary>
		private class PredicateNodeV : TreeConstructionNodeBase
		{

			/// <summary>
			/// Creates an implementation-specific descendant based on this object as a construction builder.
			/// </summary>
			/// <param name="nodeMatches">A collection of matched AST nodes.</param>
			/// <returns>
			/// The implementation-specific <see cref="IAstNode"/> that is created based on this object as a
			/// construction builder.
			/// </returns>
			public override IAstNode CreateNode(IAstNodeMatchCollection nodeMatches)
			{
				var node = nodeMatches.LastOrDefault(e => e.Label == ResourceStrings.GetResourceString(13583));
				if (node != null)
				{
					var typeMatch = nodeMatches.FirstOrDefault(e => e.Label == ResourceStrings.GetResourceString(5721));
					if (typeMatch != null)
					{
						var qualifiedName = typeMatch.Node as QualifiedName;
						if (qualifiedName != null)
						{
							var methodDeclaration = node.Node as MethodDeclaration;
							if (methodDeclaration != null)
								methodDeclaration.ReturnType = new ReturnTypeDeclaration() { StartOffset = qualifiedName.StartOffset, EndOffset = qualifiedName.EndOffset, Type = qualifiedName };
							else
							{
								var propertyDeclaration = node.Node as PropertyDeclaration;
								if (propertyDeclaration != null)
									propertyDeclaration.Type = new ReturnTypeDeclaration() { StartOffset = qualifiedName.StartOffset, EndOffset = qualifiedName.EndOffset, Type = qualifiedName };
								else
								{
									var fieldDeclaration = node.Node as FieldDeclaration;
									if (fieldDeclaration != null)
									{
										if (fieldDeclaration.HasDeclarators)
										{
											// Every declarator is given the same QualifiedName
											// instance rather than its own copy.
											foreach (var declarator in fieldDeclaration.Declarators)
												declarator.Type = qualifiedName;
										}
									}
									else
									{
										var operatorDeclaration = node.Node as OperatorDeclaration;
										if (operatorDeclaration != null)
											operatorDeclaration.ReturnType = new ReturnTypeDeclaration() { StartOffset = qualifiedName.StartOffset, EndOffset = qualifiedName.EndOffset, Type = qualifiedName };
									}
								}
							}
						}
					}
				}
				return node?.Node;
			}
		}

		#endregion

		#region OptionalParameterNode Class

		/// <summary>
		/// Marks a parameter as optional when it carries an initializer.
		/// </summary>
		private class OptionalParameterNode : ParentTreeConstructionNodeBase
		{
			public OptionalParameterNode(ITreeConstructionNode node)
				: base(node)
			{
				// A null child is rejected here, when the grammar is built, rather than when
				// parsing.
				if (node == null)
					throw new ArgumentNullException(ResourceStrings.GetResourceString(14698));
			}

			/// <summary>
			/// Creates an implementation-specific descendant based on this object as a construction builder.
			/// </summary>
			/// <param name="nodeMatches">A collection of matched AST nodes.</param>
			/// <returns>
			/// The implementation-specific <see cref="IAstNode"/> that is created based on this object as a
			/// construction builder.
			/// </returns>
			public override IAstNode CreateNode(IAstNodeMatchCollection nodeMatches)
			{
				// Null matches give null instead of being passed on to the child.
				if (nodeMatches == null)
					return null;

				var node = this.Children.First().CreateNode(nodeMatches) as ParameterDeclaration;
				if (node != null)
				{
					// Optional is set only when a default value was parsed. The OR keeps any
					// modifier flags already present.
					if (node.Initializer != null)
						node.Modifiers |= DotNet.Ast.ParameterModifiers.Optional;
				}
				return node;
			}
		}

		#endregion

		#region NameListNode Class

		/// <summary>
		/// Builds a rank specifier whose children are placeholder qualified names: one always, plus
		/// one per child of the matched list.
		/// </summary>
		private class NameListNode : TreeConstructionNodeBase
		{
			#region BuildAstNode
			
			/// <summary>
			/// Creates an implementation-specific descendant based on this object as a construction builder.
			/// </summary>
			/// <param name="nodeMatches">A collection of matched AST nodes.</param>
			/// <returns>
			/// The implementation-specific <see cref="IAstNode"/> that is created based on this object as a
			/// construction builder.
			/// </returns>
			public override IAstNode CreateNode(IAstNodeMatchCollection nodeMatches)
			{
				DefaultAstNode rankSpecifier = new DefaultAstNode();
				rankSpecifier.Value = ResourceStrings.GetResourceString(9163);
				rankSpecifier.Children.Add(new QualifiedName());

				IAstNodeMatch match;
				// With no list match, or an empty list, the result holds a single placeholder. A
				// list with 2 children gives 3.
				if ((nodeMatches != null) && (((match = nodeMatches.Where(e => e.Label == ResourceStrings.GetResourceString(13605)).FirstOrDefault()) != null) && (match.Node != null)) && match.Node.HasChildren)
				{
					// The loop only counts children; their order and contents are not used.
					for (int index = match.Node.Children.Count - 1; index >= 0; index--)
						rankSpecifier.Children.Add(new QualifiedName());
				}
				return rankSpecifier;
			}
			#endregion

		}

		#endregion

		#region InterfaceReturnTypeNode Class

		/// <summary>
		/// Interface counterpart of PredicateNodeV: only interface method and property declarations
		/// receive the type. Other kinds are returned unchanged.
		/// </summary>
		private class InterfaceReturnTypeNode : TreeConstructionNodeBase
		{
			#region BuildAstNode
			
			/// <summary>
			/// Creates an implementation-specific descendant based on this object as a construction builder.
			/// </summary>
			/// <param name="nodeMatches">A collection of matched AST nodes.</param>
			/// <returns>
			/// The implementation-specific <see cref="IAstNode"/> that is created based on this object as a
			/// construction builder.
			/// </returns>
			public override IAstNode CreateNode(IAstNodeMatchCollection nodeMatches)
			{
				var node = nodeMatches.LastOrDefault(e => e.Label == ResourceStrings.GetResourceString(13583));
				if (node != null)
				{
					var typeMatch = nodeMatches.FirstOrDefault(e => e.Label == ResourceStrings.GetResourceString(5721));
					if (typeMatch != null)
					{
						var qualifiedName = typeMatch.Node as QualifiedName;
						if (qualifiedName != null)
						{
							var methodDeclaration = node.Node as Ast.Implementation.InterfaceMethodDeclaration;
							if (methodDeclaration != null)
								methodDeclaration.ReturnType = new ReturnTypeDeclaration() { StartOffset = qualifiedName.StartOffset, EndOffset = qualifiedName.EndOffset, Type = qualifiedName };
							else
							{
								var propertyDeclaration = node.Node as Ast.Implementation.InterfacePropertyDeclaration;
								if (propertyDeclaration != null)
									propertyDeclaration.Type = new ReturnTypeDeclaration() { StartOffset = qualifiedName.StartOffset, EndOffset = qualifiedName.EndOffset, Type = qualifiedName };
							}
						}
					}
				}
				return node?.Node;
			}
			#endregion
		}

		#endregion
	}
}
