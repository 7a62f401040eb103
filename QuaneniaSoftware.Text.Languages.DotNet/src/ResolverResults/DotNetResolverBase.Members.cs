using System.Collections.Generic;
using System.Linq;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Resolution;
using QuaneniaSoftware.Text.Parsing;
using ReflectionModel;
using QualifiedName = QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.QualifiedName;
using SimpleName = QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.SimpleName;
using TypeMemberFlags = QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.TypeMemberDefinitionBase.TypeMemberFlags;

namespace ResolverResults {
	internal abstract partial class DotNetResolverBase {

		/// <summary>
		/// Type tests run in order and the first match wins, so a derived node type must be tested
		/// before its base type. Null or unhandled kinds give false.
		/// </summary>
		internal bool TryResolveExpression(ResolutionContext context, Expression expression) {
			if (expression == null)
				return false;

			if (expression is SimpleName)
				return this.TryResolveSimpleNameSegment(context, (SimpleName)expression);
			if (expression is MemberAccess)
				return this.TryResolveMemberAccess(context, (MemberAccess)expression);
			if (expression is InvocationExpression)
				return this.TryResolveInvocationExpression(context, (InvocationExpression)expression);
			if (expression is ObjectCreationExpression)
				return this.TryResolveObjectCreation(context, (ObjectCreationExpression)expression);
			if (expression is ParenthesizedExpression)
				return this.TryResolveParenthesizedExpression(context, (ParenthesizedExpression)expression);
			if (expression is QueryExpression)
				return this.TryResolveQueryExpression(context, (QueryExpression)expression);
			if (expression is TryCastExpression)
				return this.TryResolveTryCast(context, (TryCastExpression)expression);
			if (expression is UnaryOperatorExpression)
				return this.TryResolveUnaryOperator(context, (UnaryOperatorExpression)expression);
			if (expression is UncheckedExpression)
				return this.TryResolveUncheckedExpression(context, (UncheckedExpression)expression);
			// Checked and await take their child's result as it is.
			if (expression is CheckedExpression)
				return this.TryResolveExpression(context, ((CheckedExpression)expression).ChildExpression);
			if (expression is AwaitExpression)
				return this.TryResolveExpression(context, ((AwaitExpression)expression).ChildExpression);
			if (expression is WithTargetExpression)
				return this.TryResolveWithTarget(context, (WithTargetExpression)expression);
			if (expression is LiteralExpression)
				return this.TryResolveLiteralType(context, (LiteralExpression)expression);
			if (expression is LambdaExpression)
				return this.TrySetLambdaReturnType(context, (LambdaExpression)expression);
			if (expression is AnonymousMethodExpression) {
				context.SetDeclaringType(ReflectionExtensions.ToDelegateDefinition((AnonymousMethodExpression)expression));
				return true;
			}
			if (expression is IsTypeOfExpression)
				return this.TryResolveBooleanKeyword(context);
			if (expression is SizeOfExpression)
				return this.TryResolveIntegerKeyword(context);
			if (expression is TypeOfExpression)
				return this.TryResolveKeywordTypeName(context);
			if (expression is CastExpression)
				return this.TryResolveTypedValue(context, ((CastExpression)expression).Type);
			if (expression is DefaultValueExpression)
				return this.TryResolveTypedValue(context, ((DefaultValueExpression)expression).Type);
			// Only a null true branch makes the false branch the source of the type.
			if (expression is ConditionalExpression) {
				ConditionalExpression conditional = (ConditionalExpression)expression;
				return this.TryResolveExpression(context, conditional.TrueExpression ?? conditional.FalseExpression);
			}
			// An assignment takes the type of its target.
			if (expression is AssignmentExpression)
				return this.TryResolveExpression(context, ((AssignmentExpression)expression).LeftExpression);
			if (expression is BinaryOperatorExpression) {
				BinaryOperatorExpression binary = (BinaryOperatorExpression)expression;
				// Comparison and logical operators yield bool. Every other operator takes the left
				// operand's type, so a + b resolves as the type of a.
				switch (binary.Operator) {
					case OperatorKind.ConditionalAnd:
					case OperatorKind.ConditionalOr:
					case OperatorKind.ValueEquality:
					case OperatorKind.ValueInequality:
					case OperatorKind.ReferenceEquality:
					case OperatorKind.ReferenceInequality:
					case OperatorKind.LessThan:
					case OperatorKind.LessThanOrEqual:
					case OperatorKind.GreaterThan:
					case OperatorKind.GreaterThanOrEqual:
						return this.TryResolveBooleanKeyword(context);
					default:
						return this.TryResolveExpression(context, binary.LeftExpression);
				}
			}
			if (expression is InstanceExpression)
				return this.TryResolveTypeDeclaration(context, context.Context.ContainingAstTypeDeclaration, true);

			return false;
		}

		/// <summary>
		/// Marks the result as an instance, so a cast or default denotes a value of the type rather
		/// than the type itself.
		/// </summary>
		private bool TryResolveTypedValue(ResolutionContext context, QualifiedName typeName) {
			if ((typeName == null) || !this.TryResolveQualifiedName(context, typeName))
				return false;

			context.SetIsInstance(true);
			return true;
		}

		/// <summary>
		/// The target must resolve first; its candidate members are then ranked against the
		/// arguments.
		/// </summary>
		private bool TryResolveInvocationExpression(ResolutionContext context, InvocationExpression invocationExpression) {
			if ((invocationExpression == null) || !this.TryResolveExpression(context, invocationExpression.TargetExpression))
				return false;

			return context.FilterInvocationMembers(members => this.FilterApplicableMembers(context, members, invocationExpression.Arguments));
		}

		/// <summary>
		/// Ranks the candidate members by score and returns them best first. A null member list
		/// gives null.
		/// </summary>
		private IList<ITypeMemberDefinition> FilterApplicableMembers(ResolutionContext context, IEnumerable<ITypeMemberDefinition> members, IList<Argument> arguments) {
			if (members == null)
				return null;

			// Each delegate is built once and reused on later calls.
			if (argumentConverter == null)
				argumentConverter = argument => new ArgumentTypePair { Argument = argument };
			// A null argument list counts as empty. A null argument keeps a null type.
			List<ArgumentTypePair> argumentTypes = (arguments ?? new Argument[0]).Select(argumentConverter).ToList();
			foreach (ArgumentTypePair pair in argumentTypes) {
				if (pair.Argument != null)
					pair.Type = this.ResolveExpressionType(context, pair.Argument.Expression);
			}

			MemberResultFactory factory = new MemberResultFactory() { InferenceProcessor = new TypeParameterInferrer(this.IsCaseSensitive) };
			List<MemberResult> results = members.Where(member => member != null).Select(factory.CreateMemberResult).ToList();
			// Binding comes before parameter types, and both come before generic construction,
			// which infers from the bound arguments.
			foreach (MemberResult result in results) {
				result.BindArguments(this, argumentTypes);
				result.ResolveParameterTypes(context);
				result.ConstructGenericMember(context, factory.InferenceProcessor);
				result.ApplyInheritancePenalty(argumentTypes.Count);
				// Snapshots are added back at the end. If Score is 2 after inheritance, 5 after
				// unmatched arguments and 9 after argument typing, the final score is 9 + 2 + 5 =
				// 16.
				int score = result.Score;
				result.ApplyUnmatchedArgumentPenalty(argumentTypes);
				score += result.Score;
				result.ScoreArgumentTypes(context);
				result.Score += score;
			}

			if (candidateComparer == null)
				candidateComparer = (x, y) => y.Score.CompareTo(x.Score);
			// Highest score comes first. List.Sort is not stable, so ties may come back in any
			// order.
			results.Sort(candidateComparer);
			if (candidateMemberSelector == null)
				candidateMemberSelector = result => result.Member;
			return results.Select(candidateMemberSelector).ToList();
		}

		/// <summary>
		/// Returns true whenever the name matches under the resolver's case rule, even if no type
		/// is found. The type comes from the foreach source, else the declared type, else the
		/// initializer.
		/// </summary>
		private bool TryResolveVariableDeclarator(ResolutionContext context, IAstNode scopeNode, VariableDeclarator declarator, string name, Expression enumerableExpression) {
			if ((declarator == null) || (declarator.Name == null) || !this.NamesEqual(declarator.Name.Text, name))
				return false;

			ITypeMemberDefinition containingMember = this.GetContainingMember(context, declarator);
			ITypeDefinition typeDefinition = null;
			if (enumerableExpression != null)
				typeDefinition = this.ResolveForEachElementType(context, scopeNode, enumerableExpression);
			else if (declarator.Type != null)
				typeDefinition = this.ResolveMemberTypeReference(context, containingMember, TypeReference.Create(declarator.Type));
			// The initializer is also used when a declared type fails to resolve.
			if ((typeDefinition == null) && (declarator.Initializer != null))
				typeDefinition = this.ResolveExpressionType(context, declarator.Initializer);

			if (typeDefinition != null)
				context.SetDeclaringType(typeDefinition);
			context.SetVariables(name, typeDefinition != null, containingMember, true);
			return true;
		}

		private bool TryResolveUsingStatementVariable(ResolutionContext context, IAstNode container, IAstNode childSyntaxNode, ISimpleName simpleName) {
			UsingStatement usingStatement = container as UsingStatement;
			VariableDeclarationExpression declaration = (usingStatement != null) ? usingStatement.ResourceAcquisition as VariableDeclarationExpression : null;
			// Only uses inside the using body see the variable; the resource acquisition itself
			// does not.
			if ((declaration == null) || (childSyntaxNode != usingStatement.ChildStatement) || !declaration.HasDeclarators)
				return false;

			// Any stops at the first declarator that matches the name.
			return declaration.Declarators.Any(declarator => this.TryResolveVariableDeclarator(context, container, declarator, simpleName.Text, null));
		}

		private bool TryResolveAccessorParameter(ResolutionContext context, IAstNode container, ISimpleName simpleName) {
			AccessorDeclaration accessor = container as AccessorDeclaration;
			return (accessor != null) && accessor.HasParameters && this.TryResolveParameterList(context, accessor, accessor.Parameters, simpleName);
		}

		/// <summary>
		/// Lookup order is type parameters (only when the resolver checks them first), members,
		/// nested types, then type parameters otherwise. Names with type arguments never match a
		/// type parameter. Without unrooted names, only static members qualify.
		/// </summary>
		private bool TryResolveInTypeDefinition(ResolutionContext context, ITypeDefinition typeDefinition, ISimpleName simpleName, bool allowUnrootedSimpleName) {
			// Later lookups on the context read this declaring type, so it must be set first.
			context.SetDeclaringType(typeDefinition);
			if (this.CanResolveTypeParametersBeforeNestedTypes && !simpleName.HasTypeArguments && context.TryResolveTypeParameter(simpleName.Text))
				return true;
			if (context.TryResolveMember(simpleName, true, allowUnrootedSimpleName ? null : new System.Func<ITypeMemberDefinition, bool>(member => member.IsStatic)))
				return true;
			if (context.TryResolveType(simpleName))
				return true;
			return !this.CanResolveTypeParametersBeforeNestedTypes && !simpleName.HasTypeArguments && context.TryResolveTypeParameter(simpleName.Text);
		}

		/// <summary>
		/// Search order: the member's type parameters, then each type from innermost outward, then
		/// each namespace outward with its using directives, then a last attempt after
		/// ResetAssemblies.
		/// </summary>
		private bool TryResolveInTypeScope(ResolutionContext context, ISimpleName simpleName) {
			ResolutionContext.ScopeContext scope = context.Context;
			ITypeMemberDefinition member = scope.ContainingTypeMemberDefinition;
			if ((member != null) && !simpleName.HasTypeArguments) {
				context.SetMember(member);
				if (context.TryResolveTypeParameter(simpleName.Text))
					return true;
			}

			ITypeDefinition typeDefinition = scope.ContainingTypeDefinition ?? ((member != null) ? member.DeclaringType : null);
			INamespaceDeclaration namespaceDeclaration = scope.ContainingNamespaceDeclaration;
			for (ITypeDefinition type = typeDefinition; type != null; type = type.DeclaringType) {
				if (this.TryResolveInTypeDefinition(context, type, simpleName, true))
					return true;
				// With no namespace in scope, the first enclosing type that has one supplies it.
				namespaceDeclaration = namespaceDeclaration ?? type.NamespaceDeclaration;
			}

			for (INamespaceDeclaration declaration = namespaceDeclaration; declaration != null; declaration = declaration.Parent) {
				// Namespaces match only simple names without type arguments.
				if (this.TryResolveNamespace(context, declaration) && (((!simpleName.HasTypeArguments) && context.TryResolveNamespace(simpleName.Text)) || context.TryResolveType(simpleName)))
					return true;
				if (declaration.UsingDirectives == null)
					continue;
				foreach (IUsingDirective usingDirective in declaration.UsingDirectives) {
					// Each using directive resolves in a clone, so a failed attempt leaves context
					// unchanged. Entries are copied back only on success.
					ResolutionContext usingContext = context.Clone(declaration);
					usingContext.CanUnrootedSimpleNameIgnoreUsings = true;
					if ((usingDirective != null) && this.TryResolveQualifiedName(usingContext, usingDirective.Name) && usingContext.TryResolveType(simpleName)) {
						context.CopyEntriesFrom(usingContext);
						return true;
					}
				}
			}

			context.ResetAssemblies();
			return ((!simpleName.HasTypeArguments) && context.TryResolveNamespace(simpleName.Text)) || context.TryResolveType(simpleName);
		}

		private bool TryResolveAliasInTypeScope(ResolutionContext context, string alias) {
			INamespaceDeclaration namespaceDeclaration = context.Context.ContainingNamespaceDeclaration;
			// With no namespace in scope, the first enclosing type that has one supplies it.
			for (ITypeDefinition type = context.Context.ContainingTypeDefinition; (namespaceDeclaration == null) && (type != null); type = type.DeclaringType)
				namespaceDeclaration = type.NamespaceDeclaration;

			for (INamespaceDeclaration declaration = namespaceDeclaration; declaration != null; declaration = declaration.Parent) {
				if (declaration.AliasedUsingDirectives == null)
					continue;
				foreach (IAliasedUsingDirective usingDirective in declaration.AliasedUsingDirectives) {
					if ((usingDirective != null) && this.NamesEqual(usingDirective.Alias, alias)) {
						// The alias target resolves from the parent namespace. The nearest
						// matching alias decides the result, even when its target fails.
						ResolutionContext aliasContext = context.Clone(declaration.Parent);
						aliasContext.CanUnrootedSimpleNameIgnoreUsings = true;
						bool result = this.TryResolveQualifiedName(aliasContext, usingDirective.Name);
						if (result)
							context.CopyEntriesFrom(aliasContext);
						return result;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Stops at the first type declaration, so code in a nested type never gets a member of the
		/// outer type.
		/// </summary>
		private ITypeMemberDefinition GetContainingMember(ResolutionContext context, IAstNode node) {
			for (IAstNode current = node; current != null; current = current.Parent) {
				if (current is TypeMemberDeclaration)
					return this.GetDeclaredMember(context, current);
				if (current is TypeDeclaration)
					break;
			}

			return null;
		}

		/// <summary>
		/// Only constructors, methods, operators and properties produce a member. Any other
		/// declaration, or one with no containing type, gives null.
		/// </summary>
		private ITypeMemberDefinition GetDeclaredMember(ResolutionContext context, IAstNode declarationNode) {
			ITypeDefinition declaringType = context.Clone(declarationNode).GetContainingType();
			if (declaringType == null)
				return null;

			AssemblyNameMatcher matcher = new AssemblyNameMatcher(this.ProjectAssembly.GetAssemblyName(), this.IsCaseSensitive);
			if (declarationNode is ConstructorDeclaration)
				return matcher.CreateMemberDefinition(declaringType, (ConstructorDeclaration)declarationNode);
			if (declarationNode is MethodDeclaration)
				return matcher.CreateMemberDefinition(declaringType, (MethodDeclaration)declarationNode);
			if (declarationNode is OperatorDeclaration)
				return matcher.CreateMemberDefinition(declaringType, (OperatorDeclaration)declarationNode);
			if (declarationNode is PropertyDeclaration)
				return matcher.CreateMemberDefinition(declaringType, (PropertyDeclaration)declarationNode);
			return null;
		}

		/// <summary>
		/// Returns the nearest enclosing With statement, or null if there is none.
		/// </summary>
		private IAstNode GetOwningWithStatement(WithTargetExpression withTargetExpression) {
			for (IAstNode current = withTargetExpression.Parent; current != null; current = current.Parent) {
				if (current.Id == DotNetAstNodeId.WithStatement)
					return current;
			}

			return null;
		}

		/// <summary>
		/// Works on a clone so the caller's context is not modified. Only the first result's type
		/// is used.
		/// </summary>
		internal ITypeDefinition ResolveTypeDeclaration(ResolutionContext context, TypeDeclaration typeDeclaration) {
			ResolutionContext typeContext = context.Clone(typeDeclaration);
			if (!this.TryResolveTypeDeclaration(typeContext, typeDeclaration, false))
				return null;

			IResolverResult result = typeContext.GetResults().Results.FirstOrDefault();
			return (result != null) ? result.Type as ITypeDefinition : null;
		}

		private ITypeDefinition MakeEnumerableType(ResolutionContext context, ITypeDefinition elementType) {
			if (elementType == null)
				return null;

			return this.ResolveTypeReference(context, context.GetContainingType(), ReflectionExtensions.MakeEnumerableTypeReference(elementType));
		}

		/// <summary>
		/// The group type is an enumerable of the first source declarator's type.
		/// </summary>
		private ITypeDefinition ResolveGroupType(ResolutionContext context, GroupQueryOperator groupOperator) {
			if ((groupOperator.Source == null) || !groupOperator.Source.HasDeclarators)
				return null;

			RangeVariableDeclarator sourceDeclarator = groupOperator.Source.Declarators.FirstOrDefault();
			return (sourceDeclarator != null) ? this.MakeEnumerableType(context, this.ResolveExpressionType(context, sourceDeclarator.Source)) : null;
		}

		/// <summary>
		/// The first projection item that is a bare name with no declared type becomes a read-only
		/// property of the group type. It takes the item's name, falling back to the source name.
		/// </summary>
		private ITypeMemberDefinition FindGroupMember(ITypeDefinition groupType, GroupQueryOperator groupOperator) {
			if ((groupType == null) || (groupOperator.Projection == null) || !groupOperator.Projection.HasDeclarators)
				return null;

			foreach (RangeVariableDeclarator declarator in groupOperator.Projection.Declarators) {
				SimpleName sourceName = (declarator != null) ? declarator.Source as SimpleName : null;
				if ((sourceName != null) && (declarator.Type == null)) {
					return new MethodSignatureDefinition() {
						MemberName = (declarator.Name != null) ? declarator.Name.Text : sourceName.Text,
						MemberFlags = TypeMemberFlags.Property | TypeMemberFlags.Public | TypeMemberFlags.ReadOnly,
						returnType = groupType
					};
				}
			}

			return null;
		}

		private MethodSignatureDefinition CreateProjectionMember(ResolutionContext context, ITypeDefinition declaringType, string name, Expression source, bool isAggregate, bool isReadOnly, bool isElement) {
			// TryExtractNameFromExpression may replace both name and source. Without a name there
			// is no member.
			if (!TryExtractNameFromExpression(isAggregate, ref name, ref source) || string.IsNullOrEmpty(name))
				return null;

			MethodSignatureDefinition member = new MethodSignatureDefinition() {
				OwningType = declaringType,
				MemberName = name,
				MemberFlags = TypeMemberFlags.Property | TypeMemberFlags.Public
			};
			if (isReadOnly)
				member.MemberFlags |= TypeMemberFlags.ReadOnly;
			// With isElement, the property takes the element type of the source sequence.
			member.returnType = isElement ? this.ResolveForEachElementType(context, source, source) : this.ResolveExpressionType(context, source);
			return member;
		}

		/// <summary>
		/// Key members go in first, then the group member, which sets member order.
		/// </summary>
		private void AddGroupProjectionMembers(ResolutionContext context, GroupQueryOperator groupOperator, ITypeDefinition resultType, TypeMemberCollection items) {
			if ((groupOperator.Key != null) && groupOperator.Key.HasDeclarators) {
				foreach (RangeVariableDeclarator declarator in groupOperator.Key.Declarators.Where(d => d != null)) {
					MethodSignatureDefinition member = this.CreateProjectionMember(context, resultType, (declarator.Name != null) ? declarator.Name.Text : null, declarator.Source, false, true, false);
					if (member != null)
						items.Add(member);
				}
			}

			ITypeDefinition groupType = this.ResolveGroupType(context, groupOperator);
			TypeMemberDefinitionBase groupMember = this.FindGroupMember(groupType, groupOperator) as TypeMemberDefinitionBase;
			if (groupMember != null) {
				groupMember.OwningType = resultType;
				items.Add(groupMember);
			}
		}

		/// <summary>
		/// A single unnamed item projects to its own expression type. Otherwise an anonymous type
		/// gets one read-only property per named item.
		/// </summary>
		private ITypeDefinition ResolveProjectionType(ResolutionContext context, IList<RangeVariableDeclarator> declarators, bool asEnumerable) {
			ITypeDefinition projectionType;
			RangeVariableDeclarator single = (declarators.Count == 1) ? declarators[0] : null;
			if ((single != null) && ((single.Name == null) || string.IsNullOrEmpty(single.Name.Text)))
				projectionType = this.ResolveExpressionType(context, single.Source);
			else {
				AnonymousType anonymousType = new AnonymousType();
				TypeMemberCollection members = new TypeMemberCollection();
				foreach (RangeVariableDeclarator declarator in declarators.Where(d => d != null)) {
					MethodSignatureDefinition member = this.CreateProjectionMember(context, anonymousType, (declarator.Name != null) ? declarator.Name.Text : null, declarator.Source, false, true, false);
					if (member != null)
						members.Add(member);
				}
				// The collection is locked only after every member is added.
				members.IsReadOnlyCore = true;
				anonymousType.MemberStore = members;
				projectionType = anonymousType;
			}

			return asEnumerable ? this.MakeEnumerableType(context, projectionType) : projectionType;
		}

		/// <summary>
		/// Offers parameters, then locals declared before the current position in each enclosing
		/// block.
		/// </summary>
		internal void AddScopeResults(ResolutionContext context, IResolverResultSet resultSet) {
			IAstNode child = context.Context.ContainingAstNode;
			ITypeMemberDefinition containingMember = this.GetContainingMember(context, child);
			if (containingMember != null) {
				foreach (IParameterDefinition parameter in containingMember.Parameters.Where(p => p != null))
					resultSet.Results.Add(new ParameterResolverResult(parameter));
			}

			// Child always tracks the direct child of the container, so the comparison below works
			// at every level.
			for (IAstNode container = (child != null) ? child.Parent : null; container != null; child = container, container = container.Parent) {
				BlockStatement block = container as BlockStatement;
				if ((block == null) || !block.HasChildStatements)
					continue;
				foreach (Statement statement in block.ChildStatements) {
					// Declarations after the current statement are not yet in scope.
					if (statement == child)
						break;
					LocalVariableDeclaration declaration = statement as LocalVariableDeclaration;
					if ((declaration == null) || !declaration.HasDeclarators)
						continue;
					foreach (VariableDeclarator declarator in declaration.Declarators.Where(d => (d != null) && (d.Name != null))) {
						// Declarators without a declared type get a null type reference.
						ITypeReference type = (declarator.Type != null) ? TypeReference.Create(declarator.Type) : null;
						resultSet.Results.Add(new VariableResolverResult(new VariableDefinition(type, declarator.Name.Text, containingMember, false)));
					}
				}
			}
		}

		private partial class MemberResult {
			public bool HasUnconstructedGenericMethodParameters {
				get { return (this.UnconstructedGenericMethodParameters != null) && (this.UnconstructedGenericMethodParameters.Count > 0); }
			}

			private static bool HasArgumentType(ArgumentTypePair argument) {
				return (argument != null) && (argument.Type != null);
			}

			/// <summary>
			/// Callers must check HasArgumentType first; a null argument throws here.
			/// </summary>
			private static ITypeDefinition GetArgumentType(ArgumentTypePair argument) {
				return argument.Type;
			}
		}
	}
}
