/*
 * Resolves names and expressions from a parsed .NET-language syntax tree, or from reflection-model
 * declarations, into namespaces, types, members, parameters, range variables and locals for one
 * resolver request. Resolve builds a ResolutionContext from the request and dispatches to the
 * TryResolve helpers. Each helper narrows the context's entries, often on a clone scoped to
 * another node, and copies the clone's entries back only when it succeeds. Simple names are found
 * by walking from the innermost node outward through locals, loop and catch variables, parameters,
 * query range variables, type members, namespaces and using directives. Type references and
 * expression types are resolved through qualified-name resolution and memoized in caches held on
 * the context's ResolverData. A private lock makes Resolve calls on one instance run one at a
 * time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Resolution;
using QuaneniaSoftware.Text.Parsing;
using ReflectionModel;
using Resources2;

namespace ResolverResults {

	/// <summary>
	/// Provides a base implementation for a resolver.
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	internal abstract partial class DotNetResolverBase : IResolver {

		/// <summary>
		/// Taken by Resolve around all work on one request, so two threads calling Resolve on the
		/// same resolver run one after the other. The other methods in this file take no lock of
		/// their own.
		/// </summary>
		private object resolveLock = new object();
		private IProjectAssembly projectAssembly;

		/// <summary>
		/// Initializes a new instance of the resolver.
		/// </summary>
		/// <param name="projectAssembly">The project assembly used when resolving.</param>
		protected DotNetResolverBase(IProjectAssembly projectAssembly) {
			// A resolver cannot exist without a project assembly; null is rejected with an
			// ArgumentNullException whose parameter name comes from the resource table.
			if (projectAssembly == null)
				throw new ArgumentNullException(ResourceStrings.GetStringAt(22980));

			// Written once here through the private setter, so the assembly stays fixed for the
			// life of the resolver.
			this.ProjectAssembly = projectAssembly;
		}

		/// <summary>
		/// Gets the project assembly used when resolving.
		/// </summary>
		public IProjectAssembly ProjectAssembly {
			get { return this.projectAssembly; }
			private set { this.projectAssembly = value; }
		}

		/// <summary>
		/// Resolves the specified request.
		/// </summary>
		/// <param name="request">The request to resolve.</param>
		/// <returns>The resulting <see cref="IResolverResultSet"/>.</returns>
		public IResolverResultSet Resolve(IResolverRequest request) {
			// Unlike most helpers below, which return false or null on bad input, a null request
			// is a caller error and throws.
			if (request == null)
				throw new ArgumentNullException(ResourceStrings.GetStringAt(24055));

			// Stays null for any request shape not handled below; the null check at the end turns
			// that into an empty ResolverResultSet, so callers never receive null.
			IResolverResultSet resultSet = null;
			lock (this.resolveLock) {
				// The scope starts at the request context's containing AST node, or at null when
				// the request has no context; every later clone moves or narrows from this scope.
				ResolutionContext.ScopeContext scope = new ResolutionContext.ScopeContext(request.Context != null ? request.Context.ContainingAstNode : null);
				ResolverContext resolverContext = new ResolverContext(this, request);
				// One ResolutionContext carries both the per-request resolver data and the current
				// scope through all helpers, and it accumulates the entries that GetResults later
				// turns into a result set.
				ResolutionContext context = new ResolutionContext(resolverContext, scope);
				// An expression is resolved first; what is returned then depends on the context
				// kind. If the expression itself cannot be resolved, resultSet stays null whatever
				// the kind.
				if (request.Expression != null) {
					if (this.TryResolveExpression(context, request.Expression)) {
						// SelfAndSiblings: the resolved expression is the target, and the answer
						// is the member access resolved at the context's Location rather than the
						// expression's own entries.
						if ((request.Context != null) && (request.Context.Kind == DotNetContextKind.SelfAndSiblings)) {
							resultSet = context.ResolveMemberAccess(request.Context.Location);
						}
						else if ((request.Context != null) && (request.Context.Kind == DotNetContextKind.ContainingInvocation)) {
							// ContainingInvocation: the resolved expression is treated as an
							// invocation; if TryResolveInvocation fails, resultSet stays null and
							// an empty set is returned.
							if (context.TryResolveInvocation())
								resultSet = context.GetResults();
						}
						else {
							// Any other kind, or no context at all, returns the expression's own
							// resolved entries.
							resultSet = context.GetResults();
						}
					}
				}
				else if ((request.Context != null) && (request.Context.Kind == DotNetContextKind.SelfAndSiblings)) {
					// With no expression, only SelfAndSiblings is answered, by resolving the
					// identifiers visible at Location; other kinds fall through and yield an empty
					// set.
					resultSet = context.ResolveIdentifier(request.Context.Location);
				}
			}

			// Guarantees a non-null return for every path through the lock block.
			if (resultSet == null)
				resultSet = new ResolverResultSet();

			return resultSet;
		}

		/// <summary>
		/// Resolves the element type of an enumerable source expression.
		/// </summary>
		/// <param name="context">The data used when resolving.</param>
		/// <param name="node">The <see cref="IAstNode"/> used as the resolution scope.</param>
		/// <param name="source">The enumerable source expression.</param>
		/// <returns>An <see cref="ITypeDefinition"/> representing the element type.</returns>
		private ITypeDefinition ResolveForEachElementType(ResolutionContext context, IAstNode node, Expression source) {
			// A null source throws here, while an unresolved source type only leads to a null
			// return.
			if (source == null)
				throw new ArgumentNullException(ResourceStrings.GetStringAt(23714));

			// The source is resolved in a clone scoped to node, so names inside the source are
			// looked up from node's position and the caller's context keeps its own entries.
			ResolutionContext sourceContext = context.Clone(node);
			ITypeDefinition enumerableTypeDefinition = this.ResolveExpressionType(sourceContext, source);
			if (enumerableTypeDefinition != null) {
				// GetInheritanceChain lists the source type first, then its bases by increasing
				// inheritance level, with the root object type last, so the first matching
				// candidate is the one nearest the source type.
				IEnumerable<ITypeDefinition> inheritanceList = this.GetInheritanceChain(sourceContext, context.Context.ResolveContainingType(context), enumerableTypeDefinition);
				if (inheritanceList != null) {
					foreach (ITypeDefinition candidateDefinition in inheritanceList) {
						if (candidateDefinition != null) {
							// Generic interface such as IEnumerable<T>
							if (candidateDefinition.IsGenericType) {
								// A generic candidate matches only when both its name and its
								// namespace equal the resource-held strings; all other generic
								// bases are passed over.
								if ((candidateDefinition.Name == ResourceStrings.GetStringAt(22053)) && (candidateDefinition.Namespace == ResourceStrings.GetStringAt(23743))) {
									IList<ITypeReference> typeArguments = candidateDefinition.TypeArguments;
									// Exactly one type argument is expected; it is resolved in the
									// scope of the containing type, and a resolved argument is the
									// element type.
									if ((typeArguments != null) && (typeArguments.Count == 1)) {
										ITypeDefinition returnTypeDefinition = this.ResolveTypeReference(context, context.GetContainingType(), typeArguments[0]);
										if (returnTypeDefinition != null)
											return returnTypeDefinition;
									}

									// A matching generic candidate ends the search even if its
									// argument cannot be resolved; the result then falls back to
									// the system object type instead of trying later candidates.
									return this.ResolveTypeReference(context, (ITypeDefinition)null, TypeReference.SystemObject);
								}
							}

							// Non-generic interface such as IEnumerable
							else {
								// A matching non-generic candidate carries no element type, so its
								// elements are typed as the system object type.
								if ((candidateDefinition.Name == ResourceStrings.GetStringAt(21350)) && (candidateDefinition.Namespace == ResourceStrings.GetStringAt(23780))) {
									return this.ResolveTypeReference(context, (ITypeDefinition)null, TypeReference.SystemObject);
								}
							}
						}
					}
				}
			}

			// Reached when the source type is unknown or no type in its chain matches either name.
			return null;
		}

		/// <summary>
		/// Gets the type expected for a lambda or anonymous method parameter from the code that contains it.
		/// </summary>
		/// <param name="context">The data used when resolving.</param>
		/// <param name="node">The node whose containers are examined.</param>
		/// <param name="parameterIndex">The index of the parameter, if a parameter type is requested.</param>
		/// <returns>An <see cref="ITypeDefinition"/> representing the retrieved type.</returns>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private ITypeDefinition ResolveArgumentParameterType(ResolutionContext context, IAstNode node, int? parameterIndex) {
			// Kept because node moves up past parentheses below, while the containing member for a
			// delegate parameter is looked up from the node the caller passed.
			IAstNode originalNode = node;
			int argumentIndex = 0;
			ITypeDefinition typeDefinition = null;
			ITypeMemberDefinition invokedMember = null;
			ITypeMemberDefinition containingMember = null;
			if (node == null)
				return null;

			// Only parenthesized expressions let the walk continue upward; the first other
			// container, whether or not the switch recognises it, ends the method through one of
			// the returns after the switch with whatever that container supplied.
			IAstNode container = node.Parent;
			while (container != null) {
				switch (container.Id) {
					// Node is an argument of a call: the expected type comes from the invoked
					// member's parameter at the argument's position.
					case DotNetAstNodeId.Argument: {
						Argument argument = container as Argument;
						if (argument != null) {
							InvocationExpression invocationExpression = argument.Parent as InvocationExpression;
							if ((invocationExpression != null) && invocationExpression.HasArguments) {
								// Zero-based position of the argument in the call; for example,
								// the lambda in M(a, x => x) has index 1.
								argumentIndex = invocationExpression.Arguments.IndexOf(argument);
								// The call is resolved in a clone scoped to the invocation's
								// parent, and the first result, when it is a member result, is
								// taken as the invoked member; other results leave invokedMember
								// null.
								ResolutionContext memberContext = context.Clone(invocationExpression.Parent);
								if (this.TryResolveInvocationExpression(memberContext, invocationExpression)) {
									IResolverResultSet memberResultSet = memberContext.GetResults();
									if ((memberResultSet != null) && (memberResultSet.Results.Count > 0)) {
										MemberResolverResult bestResolverResult = memberResultSet.Results.FirstOrDefault() as MemberResolverResult;
										if (bestResolverResult != null) {
											invokedMember = bestResolverResult.Member;
										}
									}
								}
							}
						}
						break;
					}

					case DotNetAstNodeId.AssignmentExpression: {
						AssignmentExpression assignmentExpression = container as AssignmentExpression;
						// Only when node is the right-hand side: the expected type is the type of
						// the assignment target, so a lambda assigned to a delegate-typed target
						// gets that delegate type.
						if ((assignmentExpression != null) && (assignmentExpression.RightExpression == node) && (assignmentExpression.LeftExpression != null)) {
							typeDefinition = this.ResolveExpressionType(context, assignmentExpression.LeftExpression);
						}
						break;
					}

					// Parenthesized expression - continue searching up the chain
					case DotNetAstNodeId.ParenthesizedExpression:
						// Moving node up keeps the checks against RightExpression, Initializer and
						// the argument's parent correct when the lambda is wrapped in parentheses,
						// e.g. (x => x).
						node = container;
						container = node.Parent;
						continue;

					case DotNetAstNodeId.VariableDeclarator: {
						VariableDeclarator variableDeclarator = container as VariableDeclarator;
						// A declarator with an explicit type whose initializer is node: the
						// declared type is resolved in the scope of the member that contains node.
						if ((variableDeclarator != null) && (variableDeclarator.Initializer == node) && (variableDeclarator.Type != null)) {
							containingMember = this.GetContainingMember(context, node);
							typeDefinition = this.ResolveMemberTypeReference(context, containingMember, TypeReference.Create(variableDeclarator.Type));
						}
						break;
					}
				}

				// With a parameterIndex, the caller wants the type of one lambda parameter, so the
				// container's expected type is turned into that parameter's type; without it, the
				// expected type itself is returned at the end.
				if (parameterIndex.HasValue) {
					if (invokedMember != null) {
						// For a member with an ExtensionType, argument positions are shifted by
						// one before indexing the member's parameters, so argument 0 is matched
						// with parameter 1, skipping the extended receiver.
						if (invokedMember.ExtensionType != null)
							argumentIndex++;

						IList<IParameterDefinition> parameters = invokedMember.Parameters;
						// An argument past the end of the parameter list, such as one bound to a
						// params array tail, leaves typeDefinition unchanged.
						if ((parameters != null) && (argumentIndex < parameters.Count)) {
							IParameterDefinition parameterDefinition = parameters[argumentIndex];
							if ((parameterDefinition != null) && (parameterDefinition.Type != null)) {
								containingMember = this.GetContainingMember(context, node);
								typeDefinition = this.ResolveMemberTypeReference(context, containingMember, parameterDefinition.Type);
							}
						}
					}

					// When GenericTypeHelper.IsExpressionType accepts the expected type, its first
					// type argument replaces it, and the delegate check below runs on that
					// argument; an argument that is only a type reference becomes null.
					if ((typeDefinition != null) && GenericTypeHelper.IsExpressionType(typeDefinition)) {
						IList<ITypeReference> expressionTypeArguments = typeDefinition.TypeArguments;
						typeDefinition = expressionTypeArguments[0] as ITypeDefinition;
					}

					// For a delegate, the member found under the resource-held name gives the
					// parameter list; e.g. with parameters (int, string) and parameterIndex 1 the
					// result is the string type.
					if ((typeDefinition != null) && (typeDefinition.Kind == TypeDefinitionKind.Delegate)) {
						IEnumerable<ITypeMemberDefinition> invokeMemberDefinitions = typeDefinition.Members[ResourceStrings.GetStringAt(19689), this.IsCaseSensitive];
						if (invokeMemberDefinitions != null) {
							ITypeMemberDefinition invokeMemberDefinition = invokeMemberDefinitions.FirstOrDefault();
							if (invokeMemberDefinition != null) {
								IList<IParameterDefinition> parameters = invokeMemberDefinition.Parameters;
								if ((parameters != null) && (parameterIndex.Value < parameters.Count) && (parameters[parameterIndex.Value].Type != null)) {
									// Set earlier only on the argument and declarator paths;
									// otherwise the member containing the original lambda node
									// supplies the scope for resolving the parameter type.
									if (containingMember == null)
										containingMember = this.GetContainingMember(context, originalNode);

									typeDefinition = this.ResolveMemberTypeReference(context, containingMember, parameters[parameterIndex.Value].Type);
									if (typeDefinition != null)
										return typeDefinition;
								}
							}
						}
					}

					// Any step that fails on the parameter path yields null rather than the
					// delegate type itself.
					return null;
				}

				// Without a parameterIndex the caller receives the expected type of the whole
				// expression, or null when the container supplied none.
				return typeDefinition;
			}

			// Reached only when node has no parent or only parenthesized expressions above it.
			return null;
		}

		/// <summary>
		/// Resolves a namespace declaration, including the names of its containing namespace declarations.
		/// </summary>
		/// <param name="context">The data used when resolving.</param>
		/// <param name="namespaceDeclaration">The <see cref="NamespaceDeclaration"/> to resolve.</param>
		/// <returns>
		///		<c>true</c> if the <see cref="NamespaceDeclaration"/> could be resolved; otherwise, <c>false</c>.
		/// </returns>
		private bool TryResolveNamespace(ResolutionContext context, NamespaceDeclaration namespaceDeclaration) {
			// A declaration without a name cannot be mapped to a namespace.
			if ((namespaceDeclaration == null) || (namespaceDeclaration.Name == null))
				return false;

			// The declaration's own name is the innermost part; the names of enclosing namespace
			// declarations are prepended to it below.
			QualifiedName qualifiedName = namespaceDeclaration.Name.Clone();
			// Walks outward and inserts each enclosing name's identifiers at the front, last
			// identifier first, so their order is kept. For namespace A { namespace B.C {
			// namespace D } }: [D], then C and B give [B, C, D], then A gives [A, B, C, D].
			for (IAstNode containerNode = namespaceDeclaration.Parent; containerNode != null; containerNode = containerNode.Parent) {
				if (containerNode.Id == DotNetAstNodeId.NamespaceDeclaration) {
					NamespaceDeclaration containingNamespaceDeclaration = containerNode as NamespaceDeclaration;
					if ((containingNamespaceDeclaration != null) && (containingNamespaceDeclaration.Name != null) && (containingNamespaceDeclaration.Name.HasIdentifiers)) {
						IList<SimpleName> identifierList = containingNamespaceDeclaration.Name.Identifiers;
						if (identifierList != null) {
							for (int index = identifierList.Count - 1; index >= 0; index--) {
								qualifiedName.Identifiers.Insert(0, identifierList[index]);
							}
						}
					}
				}
			}

			// The full name is resolved from the declaration's parent scope, and the entries are
			// copied into the caller's context only on success.
			ResolutionContext containerContext = context.Clone(namespaceDeclaration.Parent);
			bool result = this.TryResolveQualifiedName(containerContext, qualifiedName);
			if (result)
				context.CopyEntriesFrom(containerContext);

			return result;
		}

		/// <summary>
		/// Resolves a namespace declaration from the reflection model.
		/// </summary>
		/// <param name="context">The data used when resolving.</param>
		/// <param name="namespaceDeclaration">The <see cref="INamespaceDeclaration"/> to resolve.</param>
		/// <returns>
		///		<c>true</c> if the <see cref="INamespaceDeclaration"/> could be resolved; otherwise, <c>false</c>.
		/// </returns>
		private bool TryResolveNamespace(ResolutionContext context, INamespaceDeclaration namespaceDeclaration) {
			if ((namespaceDeclaration == null) || (namespaceDeclaration.Name == null))
				return false;

			// A reflection-model declaration's Name is used as given, with no enclosing names
			// prepended.
			QualifiedName qualifiedName = new QualifiedName(namespaceDeclaration.Name);
			// Resolved from the declaration's Parent, with the entries copied back only on
			// success, as in the AST overload.
			ResolutionContext containerContext = context.Clone(namespaceDeclaration.Parent);
			bool result = this.TryResolveQualifiedName(containerContext, qualifiedName);
			if (result)
				context.CopyEntriesFrom(containerContext);

			return result;
		}

		/// <summary>
		/// Resolves a simple name by walking up the AST from the containing node.
		/// </summary>
		/// <param name="context">The data used when resolving.</param>
		/// <param name="simpleName">The <see cref="ISimpleName"/> to resolve.</param>
		/// <returns>
		///		<c>true</c> if the <see cref="ISimpleName"/> could be resolved; otherwise, <c>false</c>.
		/// </returns>
		[SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")]
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private bool TryResolveSimpleName(ResolutionContext context, ISimpleName simpleName) {
			// childSyntaxNode is always the node just below containerNode; helpers use it to tell
			// which part of the container holds the name, such as a body versus a header.
			IAstNode childSyntaxNode = context.Context.ContainingAstNode;
			IAstNode containerNode = childSyntaxNode;
			// A name with type arguments cannot be a local variable, so the local pass is skipped
			// for it, as are the variable and parameter helpers below.
			if ((childSyntaxNode != null) && (!simpleName.HasTypeArguments)) {
				// The request's target snapshot offset, when set, limits which local declarations
				// count: only statements starting before it are searched.
				int? targetOffset = null;
				IResolverRequest request = context.ResolverData.OriginalRequest;
				if ((request != null) && (request.Context != null)) {
					if (request.Context.TargetSnapshotOffset.HasValue)
						targetOffset = request.Context.TargetSnapshotOffset.Value.Offset;
				}

				// First pass: locals declared in the starting node itself when that node holds
				// statements, such as a block the name sits in.
				if (this.TryResolveLocalVariable(context, containerNode, childSyntaxNode, targetOffset, simpleName.Text))
					return true;
			}

			// True for the innermost type declaration only; it is passed to
			// TryResolveInTypeDefinition and cleared after the first type declaration, so outer
			// type declarations are searched with false.
			bool allowUnrootedSimpleName = true;
			// Innermost-first walk: each container gets one chance to bind the name, and the first
			// that binds it wins, so an inner declaration hides an outer one of the same name.
			while (containerNode != null) {
				switch (containerNode.Id) {
					case DotNetAstNodeId.AggregateQueryOperator:
					case DotNetAstNodeId.DistinctQueryOperator:
					case DotNetAstNodeId.FromQueryOperator:
					case DotNetAstNodeId.GroupQueryOperator:
					case DotNetAstNodeId.JoinQueryOperator:
					case DotNetAstNodeId.LetQueryOperator:
					case DotNetAstNodeId.OrderByQueryOperator:
					case DotNetAstNodeId.SelectQueryOperator:
					case DotNetAstNodeId.SkipQueryOperator:
					case DotNetAstNodeId.SkipWhileQueryOperator:
					case DotNetAstNodeId.TakeQueryOperator:
					case DotNetAstNodeId.TakeWhileQueryOperator:
					case DotNetAstNodeId.WhereQueryOperator:
						// The name is inside a query clause; range variables declared by this and
						// earlier clauses of the same query are tried.
						if (this.TryResolveQueryRangeVariable(context, containerNode, simpleName))
							return true;
						break;

					case DotNetAstNodeId.ForEachStatement:
						// Binds the loop variable only when the name is in the loop's body, not in
						// its header.
						if (this.TryResolveForEachVariable(context, containerNode, childSyntaxNode, simpleName))
							return true;
						break;

					case DotNetAstNodeId.ForStatement:
						// Binds variables from the for initializers when the name is in the body
						// or in the header after those initializers.
						if (this.TryResolveForVariable(context, containerNode, childSyntaxNode, simpleName))
							return true;
						break;

					case DotNetAstNodeId.UsingStatement:
						if (this.TryResolveUsingStatementVariable(context, containerNode, childSyntaxNode, simpleName))
							return true;
						break;

					case DotNetAstNodeId.CatchClause:
						if (this.TryResolveCatchVariable(context, containerNode, childSyntaxNode, simpleName))
							return true;
						break;

					case DotNetAstNodeId.AccessorDeclaration:
						// Accessor declarations may bind names through their own parameter rule.
						if (this.TryResolveAccessorParameter(context, containerNode, simpleName))
							return true;
						break;

					case DotNetAstNodeId.ConstructorDeclaration:
						if (this.TryResolveConstructorParameter(context, containerNode, childSyntaxNode, simpleName))
							return true;
						break;

					case DotNetAstNodeId.MethodDeclaration:
						// Binds method parameters inside the body and method type parameters
						// anywhere in the declaration.
						if (this.TryResolveMethodTypeParameter(context, containerNode, childSyntaxNode, simpleName))
							return true;
						break;

					case DotNetAstNodeId.OperatorDeclaration:
						if (this.TryResolveOperatorParameter(context, containerNode, childSyntaxNode, simpleName))
							return true;
						break;

					case DotNetAstNodeId.PropertyDeclaration:
						if (this.TryResolvePropertyParameter(context, containerNode, childSyntaxNode, simpleName))
							return true;
						break;

					case DotNetAstNodeId.ClassDeclaration:
					case DotNetAstNodeId.DelegateDeclaration:
					case DotNetAstNodeId.EnumerationDeclaration:
					case DotNetAstNodeId.InterfaceDeclaration:
					case DotNetAstNodeId.StructureDeclaration: {
						TypeDeclaration typeDeclaration = containerNode as TypeDeclaration;
						if (typeDeclaration != null) {
							// The enclosing type is resolved from its declaration, and the name is
							// then searched within that type's definition; a null isInstance
							// leaves the instance state to the type declaration rule.
							if (this.TryResolveTypeDeclaration(context, typeDeclaration, null)) {
								IResolverResultSet resultSet = context.GetResults();
								if ((resultSet != null) && (resultSet.Results.Count > 0)) {
									ITypeResolverResult bestResolverResult = resultSet.Results[0] as ITypeResolverResult;
									if (bestResolverResult != null) {
										ITypeDefinition typeDefinition = bestResolverResult.Type as ITypeDefinition;
										if ((typeDefinition != null) && this.TryResolveInTypeDefinition(context, typeDefinition, simpleName, allowUnrootedSimpleName)) {
											return true;
										}
									}
								}
							}

							// Cleared whether or not the type resolved, so every outer type
							// declaration searches with false.
							allowUnrootedSimpleName = false;
						}
						break;
					}

					// Lookup order in a namespace body: using aliases, then the enclosing
					// namespace as root for child namespaces, types and module members, then plain
					// using directives.
					case DotNetAstNodeId.NamespaceBody: {
						NamespaceBody namespaceBody = containerNode as NamespaceBody;
						if (namespaceBody != null) {
							// Skipped when CanUnrootedSimpleNameIgnoreUsings is set, which
							// TryResolveUsingAlias does while resolving an alias target; the same
							// flag gates the using pass below.
							if ((!context.CanUnrootedSimpleNameIgnoreUsings) && (!simpleName.HasTypeArguments) && (this.TryResolveUsingAlias(context, containerNode, childSyntaxNode, simpleName.Text))) {
								return true;
							}

							// The enclosing namespace, with its outer names prepended, becomes the
							// root; the name is then tried as a child namespace, as a type, then
							// as a type member when CanResolveStandardModules is set.
							if (this.TryResolveNamespace(context, namespaceBody.Parent as NamespaceDeclaration)) {
								if ((!simpleName.HasTypeArguments) && (context.TryResolveNamespace(simpleName.Text))) {
									return true;
								}

								if (context.TryResolveType(simpleName)) {
									return true;
								}

								if ((this.CanResolveStandardModules) && (context.TryResolveTypeMember(simpleName))) {
									return true;
								}
							}

							// Plain using directives come last, so a type in the enclosing
							// namespace wins over one brought in by a using.
							if ((!context.CanUnrootedSimpleNameIgnoreUsings) && (this.TryResolveNamespaceUsing(context, containerNode, childSyntaxNode, simpleName))) {
								return true;
							}
						}
						break;
					}

					case DotNetAstNodeId.CompilationUnit: {
						CompilationUnit compilationUnit = containerNode as CompilationUnit;
						if (compilationUnit != null) {
							// At the compilation unit, aliases are tried before the global
							// lookups, following the same flag rule as in a namespace body.
							if ((!context.CanUnrootedSimpleNameIgnoreUsings) && (!simpleName.HasTypeArguments) && (this.TryResolveUsingAlias(context, containerNode, childSyntaxNode, simpleName.Text))) {
								return true;
							}

							// The context is reset before the global lookups, the same step
							// TryResolveQualifiedName takes for a global-qualified name.
							context.ResetAssemblies();
							if (!simpleName.HasTypeArguments) {
								if (context.TryResolveNamespace(simpleName.Text)) {
									return true;
								}
							}

							if (context.TryResolveType(simpleName)) {
								return true;
							}

							if ((this.CanResolveStandardModules) && (context.TryResolveTypeMember(simpleName))) {
								return true;
							}

							if ((!context.CanUnrootedSimpleNameIgnoreUsings) && (this.TryResolveNamespaceUsing(context, containerNode, childSyntaxNode, simpleName))) {
								return true;
							}
						}
						break;
					}

					// Any other node: locals declared before the child in this node's statement
					// list, then, when the node just walked out of is a lambda or anonymous
					// method, that node's parameters.
					default: {
						if ((childSyntaxNode != null) && (!simpleName.HasTypeArguments)) {
							// The child's start offset is the cut-off, so statements starting at
							// or after it are excluded even when the child is not itself one of
							// the statements.
							if (this.TryResolveLocalVariable(context, containerNode, childSyntaxNode, childSyntaxNode.StartOffset, simpleName.Text)) {
								return true;
							}

							switch (childSyntaxNode.Id) {
								case DotNetAstNodeId.AnonymousMethodExpression:
									if (this.TryResolveAnonymousMethodParameter(context, childSyntaxNode as AnonymousMethodExpression, simpleName)) {
										return true;
									}
									break;
								case DotNetAstNodeId.LambdaExpression:
									if (this.TryResolveLambdaParameter(context, childSyntaxNode as LambdaExpression, simpleName)) {
										return true;
									}
									break;
							}
						}
						break;
					}
				}

				// Step outward one level; the loop ends after the root, whose Parent is null.
				childSyntaxNode = containerNode;
				containerNode = childSyntaxNode.Parent;
			}

			// No scope from the starting node to the root bound the name.
			return false;
		}

		/// <summary>
		/// Resolves a type declaration.
		/// </summary>
		/// <param name="context">The data used when resolving.</param>
		/// <param name="typeDeclaration">The <see cref="TypeDeclaration"/> to resolve.</param>
		/// <param name="isInstance">Whether the result is an instance access.</param>
		/// <returns>
		///		<c>true</c> if the <see cref="TypeDeclaration"/> could be resolved; otherwise, <c>false</c>.
		/// </returns>
		private bool TryResolveTypeDeclaration(ResolutionContext context, TypeDeclaration typeDeclaration, bool? isInstance) {
			if (typeDeclaration == null)
				return false;

			// The type's full name, as ReflectionExtensions builds it from the declaration, is
			// resolved from the declaration's parent scope.
			QualifiedName qualifiedName = ReflectionExtensions.GetQualifiedName(typeDeclaration);
			if (qualifiedName == null)
				return false;

			ResolutionContext containerContext = context.Clone(typeDeclaration.Parent);
			bool result = this.TryResolveQualifiedName(containerContext, qualifiedName);
			if (result) {
				context.CopyEntriesFrom(containerContext);
				// The instance flag is applied only on success; TryResolveSimpleName passes null,
				// and a base-type member access passes true.
				context.SetIsInstance(isInstance);
			}

			return result;
		}

		/// <summary>
		/// Resolves an alias defined by a using directive that appears before the child node.
		/// </summary>
		/// <param name="context">The data used when resolving.</param>
		/// <param name="container">The compilation unit or namespace body to search.</param>
		/// <param name="childSyntaxNode">The child node at which the search stops.</param>
		/// <param name="alias">The alias to find.</param>
		/// <returns>
		///		<c>true</c> if the alias could be resolved; otherwise, <c>false</c>.
		/// </returns>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private bool TryResolveUsingAlias(ResolutionContext context, IAstNode container, IAstNode childSyntaxNode, string alias) {
			// Only a compilation unit or a namespace body has using directives; any other
			// container leaves members null and returns false.
			if (container == null)
				return false;

			IEnumerable<IAstNode> members = null;
			switch (container.Id) {
				case DotNetAstNodeId.CompilationUnit: {
					CompilationUnit compilationUnit = container as CompilationUnit;
					if (compilationUnit != null)
						members = compilationUnit.Members;
					break;
				}
				case DotNetAstNodeId.NamespaceBody: {
					NamespaceBody namespaceBody = container as NamespaceBody;
					if (namespaceBody != null)
						members = namespaceBody.Members;
					break;
				}
			}

			if (members != null) {
				foreach (IAstNode member in members) {
					if (member != null) {
						// Only directives above the child member are visible: a directive placed
						// after the namespace that holds the name is ignored for that name.
						if (member == childSyntaxNode)
							break;

						if (member.Id == DotNetAstNodeId.UsingDirectiveSection) {
							UsingDirectiveSection usingDirectiveSection = member as UsingDirectiveSection;
							if ((usingDirectiveSection != null) && (usingDirectiveSection.HasDirectives)) {
								foreach (UsingDirective usingDirective in usingDirectiveSection.Directives) {
									// The alias is compared with NamesEqual, so case is ignored
									// when the resolver is not case sensitive.
									if ((usingDirective != null) && (usingDirective.Alias != null) && (this.NamesEqual(usingDirective.Alias, alias))) {
										// The alias target is resolved from the container's own
										// scope, not from the position of the name.
										ResolutionContext aliasContext = context.Clone(container);
										// With this flag set, the using-alias and using-directive
										// passes in TryResolveSimpleName are skipped while the
										// target's first segment is resolved, so the alias target
										// is resolved without going through any using directive.
										aliasContext.CanUnrootedSimpleNameIgnoreUsings = true;
										bool result = this.TryResolveQualifiedName(aliasContext, usingDirective.Name);
										if (result)
											context.CopyEntriesFrom(aliasContext);

										// The first matching alias decides, even when its target
										// fails to resolve; later directives with the same alias
										// are not tried.
										return result;
									}
								}
							}
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Resolves an alias name by walking up the AST from the containing node.
		/// </summary>
		/// <param name="context">The data used when resolving.</param>
		/// <param name="alias">The alias to resolve.</param>
		/// <returns>
		///		<c>true</c> if the alias could be resolved; otherwise, <c>false</c>.
		/// </returns>
		private bool TryResolveAliasName(ResolutionContext context, string alias) {
			// Tries each container from the starting node up to the root; containers other than
			// compilation units and namespace bodies are rejected by TryResolveUsingAlias right
			// away.
			IAstNode childSyntaxNode = context.Context.ContainingAstNode;
			IAstNode containerNode = childSyntaxNode;
			while (containerNode != null) {
				if (this.TryResolveUsingAlias(context, containerNode, childSyntaxNode, alias))
					return true;

				childSyntaxNode = containerNode;
				containerNode = childSyntaxNode.Parent;
			}

			return false;
		}

		/// <summary>
		/// Resolves a parameter of an anonymous method.
		/// </summary>
		private bool TryResolveAnonymousMethodParameter(ResolutionContext context, AnonymousMethodExpression anonymousMethodExpression, ISimpleName simpleName) {
			// An anonymous method without a parameter list binds no names here.
			if ((anonymousMethodExpression == null) || (!anonymousMethodExpression.HasParameters))
				return false;

			return this.TryResolveParameterList(context, anonymousMethodExpression, anonymousMethodExpression.Parameters, simpleName);
		}

		/// <summary>
		/// Resolves the variable of a catch clause.
		/// </summary>
		private bool TryResolveCatchVariable(ResolutionContext context, IAstNode container, IAstNode childSyntaxNode, ISimpleName simpleName) {
			if (simpleName.HasTypeArguments)
				return false;

			CatchClause catchClause = container as CatchClause;
			// Binds the catch variable only when the name is inside the catch block; names
			// elsewhere in the clause fall through.
			if ((catchClause == null) || (catchClause.CatchBlock != childSyntaxNode))
				return false;

			// The declarator is resolved in the scope of the catch clause's parent, with no source
			// expression.
			return this.TryResolveVariableDeclarator(context, catchClause.Parent, catchClause.VariableDeclarator, simpleName.Text, null);
		}

		/// <summary>
		/// Resolves a constructor parameter.
		/// </summary>
		private bool TryResolveConstructorParameter(ResolutionContext context, IAstNode container, IAstNode childSyntaxNode, ISimpleName simpleName) {
			if (simpleName.HasTypeArguments)
				return false;

			ConstructorDeclaration constructorDeclaration = container as ConstructorDeclaration;
			if ((constructorDeclaration == null) || (!constructorDeclaration.HasParameters))
				return false;

			// Parameters are bound only for names directly under the constructor body; the &&
			// keeps the parameter search from running otherwise.
			return (constructorDeclaration.Body == childSyntaxNode) && this.TryResolveParameterByName(context, constructorDeclaration, constructorDeclaration.Parameters, simpleName.Text);
		}

		/// <summary>
		/// Resolves the variable of a "For Each" statement.
		/// </summary>
		private bool TryResolveForEachVariable(ResolutionContext context, IAstNode container, IAstNode childSyntaxNode, ISimpleName simpleName) {
			if (simpleName.HasTypeArguments)
				return false;

			ForEachStatement foreachStatement = container as ForEachStatement;
			// The loop variable is visible only inside the loop's child statement.
			if ((foreachStatement == null) || (foreachStatement.ChildStatement != childSyntaxNode))
				return false;

			// Only an element written as a variable declaration declares a variable here; any
			// other element expression binds nothing.
			VariableDeclarationExpression variableDeclarationElement = foreachStatement.ElementExpression as VariableDeclarationExpression;
			if (variableDeclarationElement != null) {
				foreach (VariableDeclarator declNode in variableDeclarationElement.Declarators) {
					// The enumerable expression is passed along with each declarator, and the
					// first declarator that binds the name wins.
					if (this.TryResolveVariableDeclarator(context, foreachStatement.Parent, declNode, simpleName.Text, foreachStatement.EnumerableExpression)) {
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Resolves a variable declared in the initializers of a "For" statement.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private bool TryResolveForVariable(ResolutionContext context, IAstNode container, IAstNode childSyntaxNode, ISimpleName simpleName) {
			if (simpleName.HasTypeArguments)
				return false;

			ForStatement forStatement = container as ForStatement;
			// A for statement without initializers declares nothing to bind.
			if ((forStatement == null) || (!forStatement.HasInitializerExpressions))
				return false;

			// A name in the loop body always sees the initializer variables.
			bool isInScope = (forStatement.ChildStatement == childSyntaxNode);
			if (!isInScope) {
				int? targetOffset = null;
				IResolverRequest request = context.ResolverData.OriginalRequest;
				if ((request != null) && (request.Context != null)) {
					if (request.Context.TargetSnapshotOffset.HasValue)
						targetOffset = request.Context.TargetSnapshotOffset.Value.Offset;
				}

				// With no request offset, the child node's start is the cut-off.
				if ((!targetOffset.HasValue) && (childSyntaxNode != null))
					targetOffset = childSyntaxNode.StartOffset;

				if (targetOffset.HasValue) {
					// Only variables whose initializers end before the target are visible
					isInScope = true;
					foreach (Expression expression in forStatement.InitializerExpressions) {
						if ((expression != null) && (expression.EndOffset.HasValue)) {
							if (expression.EndOffset.Value >= targetOffset.Value) {
								isInScope = false;
								break;
							}
						}
					}
				}
			}

			if (isInScope) {
				// An initializer declares variables either as a bare declaration or as the left
				// side of an assignment; any other expression is skipped.
				foreach (Expression expression in forStatement.InitializerExpressions) {
					VariableDeclarationExpression variableDeclarationElement = expression as VariableDeclarationExpression;
					if (variableDeclarationElement == null) {
						AssignmentExpression assignExpression = expression as AssignmentExpression;
						if (assignExpression != null)
							variableDeclarationElement = assignExpression.LeftExpression as VariableDeclarationExpression;
					}

					if (variableDeclarationElement != null) {
						foreach (VariableDeclarator declNode in variableDeclarationElement.Declarators) {
							// Declarators are resolved in the scope of the for statement's parent,
							// with no source expression.
							if (this.TryResolveVariableDeclarator(context, forStatement.Parent, declNode, simpleName.Text, null)) {
								return true;
							}
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Resolves a parameter of a lambda expression.
		/// </summary>
		private bool TryResolveLambdaParameter(ResolutionContext context, LambdaExpression lambdaExpression, ISimpleName simpleName) {
			if ((lambdaExpression == null) || (!lambdaExpression.HasParameters))
				return false;

			// Lambda parameters go through the same list search as anonymous method parameters.
			return this.TryResolveParameterList(context, lambdaExpression, lambdaExpression.Parameters, simpleName);
		}

		/// <summary>
		/// Resolves a parameter declared in a parameter list of an anonymous method or lambda expression.
		/// </summary>
		private bool TryResolveParameterList(ResolutionContext context, IAstNode node, IList<ParameterDeclaration> parameters, ISimpleName simpleName) {
			if (simpleName.HasTypeArguments)
				return false;

			// A null parameter list binds nothing.
			if (parameters == null)
				return false;

			for (int index = 0; index < parameters.Count; index++) {
				ParameterDeclaration parameter = parameters[index];
				// The first parameter whose name matches, by NamesEqual, is the one bound.
				if ((parameter != null) && (parameter.Name != null) && (this.NamesEqual(parameter.Name.Text, simpleName.Text))) {
					// A new ParameterDefinition is built from the syntax, not taken from a member
					// definition as TryResolveParameterByName does.
					ParameterDefinition parameterDefinition = new ParameterDefinition();
					parameterDefinition.parameterName = parameter.Name.Text;
					// The ByReference and Output syntax modifiers are copied onto the definition's
					// own modifier flags, one flag for each.
					if ((parameter.Modifiers & ParameterModifiers.ByReference) == ParameterModifiers.ByReference)
						parameterDefinition.modifiers |= ParameterDefinition.ParameterModifiers2.ByReference;
					if ((parameter.Modifiers & ParameterModifiers.Output) == ParameterModifiers.Output)
						parameterDefinition.modifiers |= ParameterDefinition.ParameterModifiers2.Output;

					// An explicit type is resolved in the containing member's scope; if that
					// fails, the unresolved reference made from the syntax is kept.
					if (parameter.Type != null) {
						ITypeMemberDefinition containingMember = this.GetContainingMember(context, node);
						parameterDefinition.parameterType = TypeReference.Create(parameter.Type);
						ITypeDefinition typeDefinition = this.ResolveMemberTypeReference(context, containingMember, parameterDefinition.parameterType);
						if (typeDefinition != null)
							parameterDefinition.parameterType = typeDefinition;
					}
					else if ((node.Id == DotNetAstNodeId.LambdaExpression) && (node.Parent != null)) {
						parameterDefinition.parameterType = this.ResolveArgumentParameterType(context, node, index);
					}

					// Falls back to the system object type, so the parameter always has a type.
					if (parameterDefinition.parameterType == null)
						parameterDefinition.parameterType = TypeReference.SystemObject;

					context.SetParameters(parameterDefinition);
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Resolves a method parameter or method type parameter.
		/// </summary>
		private bool TryResolveMethodTypeParameter(ResolutionContext context, IAstNode container, IAstNode childSyntaxNode, ISimpleName simpleName) {
			if (simpleName.HasTypeArguments)
				return false;

			MethodDeclaration methodDeclaration = container as MethodDeclaration;
			if (methodDeclaration == null)
				return false;

			// Method parameters bind only for names in the body, while type parameters below bind
			// anywhere in the declaration.
			if ((methodDeclaration.HasParameters) && (methodDeclaration.Body == childSyntaxNode) && (this.TryResolveParameterByName(context, methodDeclaration, methodDeclaration.Parameters, simpleName.Text)))
				return true;

			if (methodDeclaration.HasTypeParameters) {
				for (int index = 0; index < methodDeclaration.TypeParameters.Count; index++) {
					TypeParameter typeParameter = methodDeclaration.TypeParameters[index];
					if ((typeParameter != null) && (this.NamesEqual(typeParameter.Name, simpleName.Text))) {
						// Type parameters are matched by position: for M<TKey, TValue> the name
						// TValue, at index 1, maps to the declared member's TypeParameters[1].
						ITypeMemberDefinition memberDefinition = this.GetDeclaredMember(context, methodDeclaration);
						ITypeParameter typeParameterDefinition = null;
						if (memberDefinition != null) {
							IList<ITypeParameter> typeParameters = memberDefinition.TypeParameters;
							if (index < typeParameters.Count)
								typeParameterDefinition = typeParameters[index];
						}

						// When the member or index is missing, null is passed as the declaring
						// type, and the name still counts as resolved.
						context.SetDeclaringType(typeParameterDefinition);
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Resolves an operator parameter.
		/// </summary>
		private bool TryResolveOperatorParameter(ResolutionContext context, IAstNode container, IAstNode childSyntaxNode, ISimpleName simpleName) {
			if (simpleName.HasTypeArguments)
				return false;

			OperatorDeclaration operatorDeclaration = container as OperatorDeclaration;
			if ((operatorDeclaration == null) || (!operatorDeclaration.HasParameters))
				return false;

			// Operator parameters, like constructor parameters, are bound only for names in the
			// body.
			return (operatorDeclaration.Body == childSyntaxNode) && this.TryResolveParameterByName(context, operatorDeclaration, operatorDeclaration.Parameters, simpleName.Text);
		}

		/// <summary>
		/// Resolves a parameter of a declared member by its name.
		/// </summary>
		private bool TryResolveParameterByName(ResolutionContext context, IAstNode declarationNode, IList<ParameterDeclaration> parameters, string name) {
			// The list must not be null; each caller checks HasParameters first.
			for (int index = 0; index < parameters.Count; index++) {
				ParameterDeclaration parameter = parameters[index];
				if ((parameter != null) && (parameter.Name != null) && (this.NamesEqual(parameter.Name.Text, name))) {
					// The syntax parameter and the declared member's parameter are matched by
					// position, so the name's index selects the member's parameter definition.
					ITypeMemberDefinition memberDefinition = this.GetDeclaredMember(context, declarationNode);
					IParameterDefinition parameterDefinition = null;
					if (memberDefinition != null) {
						IList<IParameterDefinition> memberParameters = memberDefinition.Parameters;
						if (index < memberParameters.Count)
							parameterDefinition = memberParameters[index];
					}

					if (parameterDefinition != null) {
						// The parameter type is resolved in the member's scope, and a clone
						// carrying the resolved definition is stored; if that fails, the original
						// definition with its bare reference is used.
						ITypeDefinition typeDefinition = this.ResolveMemberTypeReference(context, memberDefinition, parameterDefinition.Type);
						if (typeDefinition != null)
							context.SetParameters(ParameterDefinition.Clone(parameterDefinition, typeDefinition));
						else
							context.SetParameters(parameterDefinition);

						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Resolves a property parameter.
		/// </summary>
		private bool TryResolvePropertyParameter(ResolutionContext context, IAstNode container, IAstNode childSyntaxNode, ISimpleName simpleName) {
			if (simpleName.HasTypeArguments)
				return false;

			PropertyDeclaration propertyDeclaration = container as PropertyDeclaration;
			if ((propertyDeclaration == null) || (!propertyDeclaration.HasParameters))
				return false;

			// Property parameters, such as those of an indexer-style declaration, are bound only
			// for names in the body.
			return (propertyDeclaration.Body == childSyntaxNode) && this.TryResolveParameterByName(context, propertyDeclaration, propertyDeclaration.Parameters, simpleName.Text);
		}

		/// <summary>
		/// Resolves a range variable declared by the query operators that come before the container.
		/// </summary>
		private bool TryResolveQueryRangeVariable(ResolutionContext context, IAstNode container, ISimpleName simpleName) {
			if (simpleName.HasTypeArguments)
				return false;

			if (container == null)
				return false;

			QueryOperator queryOperator = container as QueryOperator;
			QueryExpression queryExpression = container.Parent as QueryExpression;
			if ((queryOperator != null) && (queryExpression != null) && (queryExpression.HasQueryOperators)) {
				SimpleName name = simpleName as SimpleName;
				// The offset of the name itself; it is null when the name is not a SimpleName
				// node.
				int? targetOffset = (name == null ? null : name.StartOffset);
				int index = queryExpression.QueryOperators.IndexOf(queryOperator);
				// Without an offset the current clause is skipped and the search starts at the
				// clause before it.
				if (!targetOffset.HasValue)
					index--;

				// Walks backward toward the start of the query; a null result from a clause means
				// keep looking, while true or false ends the search.
				for (; index >= 0; index--) {
					QueryOperator candidateOperator = queryExpression.QueryOperators[index];
					if (candidateOperator != null) {
						bool? result = this.TryResolveQueryOperator(context, candidateOperator, simpleName.Text, targetOffset);
						if (result.HasValue)
							return result.Value;
					}

					// Only the clause holding the name sees the offset; earlier clauses are
					// searched as whole declarations.
					targetOffset = null;
				}
			}

			return false;
		}

		/// <summary>
		/// Resolves a range variable declared by a query operator.
		/// </summary>
		/// <returns>
		///		<c>true</c> or <c>false</c> if the search is complete; otherwise, <c>null</c>.
		/// </returns>
		[SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")]
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private bool? TryResolveQueryOperator(ResolutionContext context, QueryOperator queryOperator, string name, int? targetOffset) {
			// A null result tells the caller to keep searching earlier clauses.
			if (queryOperator == null)
				return null;

			switch (queryOperator.Id) {
				case DotNetAstNodeId.AggregateQueryOperator: {
					AggregateQueryOperator aggregateOp = queryOperator as AggregateQueryOperator;
					if (aggregateOp == null)
						return null;

					// The name is inside this aggregate clause: only its declarator is visible,
					// and only when the name starts at or after the declarator's end; a declarator
					// ending at 30 is seen by a name at 45 but not by one at 20.
					if (targetOffset.HasValue) {
						if ((aggregateOp.Declarator != null) && (aggregateOp.Declarator.EndOffset.HasValue) && (targetOffset.Value >= aggregateOp.Declarator.EndOffset.Value)
							&& (this.TryResolveRangeVariable(context, queryOperator, aggregateOp.Declarator, null, null, false, true, name)))
						{
							return true;
						}
						return null;
					}

					// An earlier aggregate clause exposes only its projection names, resolved in
					// aggregate mode and not as enumerated elements.
					if ((aggregateOp.Projection != null) && (aggregateOp.Projection.HasDeclarators)) {
						foreach (RangeVariableDeclarator declNode in aggregateOp.Projection.Declarators) {
							if (this.TryResolveRangeVariable(context, queryOperator, declNode, null, null, true, false, name))
								return true;
						}
					}
					return null;
				}

				case DotNetAstNodeId.FromQueryOperator: {
					// Clauses of these kinds bind nothing for a name inside themselves; they are
					// searched only as earlier clauses.
					if (targetOffset.HasValue)
						return null;

					FromQueryOperator fromOp = queryOperator as FromQueryOperator;
					if ((fromOp == null) || (!fromOp.HasDeclarators))
						return null;

					foreach (RangeVariableDeclarator declNode in fromOp.Declarators) {
						// From declarators are enumerated, so each variable gets the element type
						// of its source.
						if (this.TryResolveRangeVariable(context, queryOperator, declNode, null, null, false, true, name))
							return true;
					}
					return null;
				}

				case DotNetAstNodeId.GroupQueryOperator: {
					if (targetOffset.HasValue)
						return null;

					GroupQueryOperator groupOp = queryOperator as GroupQueryOperator;
					if ((groupOp == null) || (groupOp.Projection == null) || (!groupOp.Projection.HasDeclarators))
						return null;

					// With implicit projections, the group's key names are tried first, then its
					// projection names.
					if (this.CanResolveImplicitQueryExpressionProjections) {
						if ((groupOp.Key != null) && (groupOp.Key.HasDeclarators)) {
							foreach (RangeVariableDeclarator declNode in groupOp.Key.Declarators) {
								if (this.TryResolveRangeVariable(context, queryOperator, declNode, null, null, false, false, name))
									return true;
							}
						}

						foreach (RangeVariableDeclarator declNode in groupOp.Projection.Declarators) {
							if (declNode != null) {
								SimpleName sourceName = declNode.Source as SimpleName;
								// A projection sourced from the resource-held simple name is typed
								// from the matching group member's return type, and only when that
								// member's name matches.
								if ((sourceName != null) && (this.NamesEqual(sourceName.Text, ResourceStrings.GetStringAt(23705)))) {
									ITypeDefinition groupType = this.ResolveGroupType(context, groupOp);
									ITypeMemberDefinition groupMember = this.FindGroupMember(groupType, groupOp);
									if ((groupMember == null) || (!this.NamesEqual(groupMember.Name, name)))
										continue;

									ITypeMemberDefinition containingMember = this.GetContainingMember(context, queryOperator);
									groupType = groupMember.ReturnType as ITypeDefinition;
									if (groupType != null)
										context.SetDeclaringType(groupType);

									// The variable is recorded even when its type is unknown; the
									// second argument says whether a declaring type was set.
									context.SetVariables(name, groupType != null, containingMember, true);
									return true;
								}
							}

							if (this.TryResolveRangeVariable(context, queryOperator, declNode, null, null, false, false, name))
								return true;
						}
					}
					else {
						// Without implicit projections, the source and key come from single
						// declarators; a declarator count other than one leaves that expression
						// null.
						Expression sourceExpression = null;
						// Group expressions may only have 1 declarator
						if ((groupOp.Source != null) && (groupOp.Source.HasDeclarators) && (groupOp.Source.Declarators.Count == 1)) {
							RangeVariableDeclarator firstDeclarator = groupOp.Source.Declarators.FirstOrDefault();
							if (firstDeclarator != null)
								sourceExpression = firstDeclarator.Source;
						}

						Expression keyExpression = null;
						if ((groupOp.Key != null) && (groupOp.Key.HasDeclarators) && (groupOp.Key.Declarators.Count == 1)) {
							RangeVariableDeclarator firstKeyDeclarator = groupOp.Key.Declarators.FirstOrDefault();
							if (firstKeyDeclarator != null)
								keyExpression = firstKeyDeclarator.Source;
						}

						if (sourceExpression != null) {
							foreach (RangeVariableDeclarator declNode in groupOp.Projection.Declarators) {
								// Projection names are typed from the source and key, which
								// TryResolveRangeVariable turns into a pair type.
								if (this.TryResolveRangeVariable(context, queryOperator, declNode, sourceExpression, keyExpression, false, false, name))
									return true;
							}
						}
					}
					// A group clause always ends the backward search, whether or not it bound the
					// name.
					return false;
				}

				case DotNetAstNodeId.JoinQueryOperator: {
					if (targetOffset.HasValue)
						return null;

					// Follows the chain of joins through ChildJoin, so every join in the chain is
					// searched.
					for (JoinQueryOperator joinQueryOperator = queryOperator as JoinQueryOperator; joinQueryOperator != null; joinQueryOperator = joinQueryOperator.ChildJoin) {
						if ((joinQueryOperator.Projection != null) && (joinQueryOperator.Projection.HasDeclarators)) {
							foreach (RangeVariableDeclarator declNode in joinQueryOperator.Projection.Declarators) {
								Expression sourceExpression = (joinQueryOperator.Declarator != null ? joinQueryOperator.Declarator.Source : null);
								// Projection names of a join are typed as elements of the join's
								// source.
								if (this.TryResolveRangeVariable(context, joinQueryOperator, declNode, sourceExpression, null, false, true, name))
									return true;
							}
						}
						else if ((joinQueryOperator.Declarator != null) && (this.TryResolveRangeVariable(context, joinQueryOperator, joinQueryOperator.Declarator, null, null, false, true, name))) {
							return true;
						}
					}
					return null;
				}

				case DotNetAstNodeId.LetQueryOperator: {
					if (targetOffset.HasValue)
						return null;

					LetQueryOperator letClause = queryOperator as LetQueryOperator;
					if ((letClause == null) || (letClause.Projection == null) || (!letClause.Projection.HasDeclarators))
						return null;

					foreach (RangeVariableDeclarator declNode in letClause.Projection.Declarators) {
						if (this.TryResolveRangeVariable(context, queryOperator, declNode, null, null, false, false, name))
							return true;
					}
					return null;
				}

				case DotNetAstNodeId.SelectQueryOperator: {
					// An earlier select with projection names ends the search when none of them
					// match.
					if (!targetOffset.HasValue) {
						SelectQueryOperator selectClause = queryOperator as SelectQueryOperator;
						if ((selectClause != null) && (selectClause.Projection != null) && (selectClause.Projection.HasDeclarators)) {
							foreach (RangeVariableDeclarator declNode in selectClause.Projection.Declarators) {
								if (this.TryResolveRangeVariable(context, queryOperator, declNode, null, null, false, false, name))
									return true;
							}
							return false;
						}
					}
					return null;
				}

				default:
					return null;
			}
		}

		/// <summary>
		/// Resolves a range variable declarator whose name matches the specified name.
		/// </summary>
		private bool TryResolveRangeVariable(ResolutionContext context, QueryOperator queryOperator, RangeVariableDeclarator declarator, Expression sourceExpression, Expression keyExpression, bool isAggregate, bool isEnumerated, string name) {
			if (declarator == null)
				return false;

			// The explicit name is used first; without one, a name is taken from the source
			// expression.
			string variableName = (declarator.Name != null ? declarator.Name.Text : null);
			if ((string.IsNullOrEmpty(variableName)) && (declarator.Source != null)) {
				Expression source = declarator.Source;
				// Follows TryExtractNameFromExpression: a source a.Length gives the name Length,
				// and x = y gives x; when no name can be extracted, the declarator is not matched.
				if (!TryExtractNameFromExpression(isAggregate, ref variableName, ref source))
					variableName = null;
			}

			if ((!string.IsNullOrEmpty(variableName)) && (this.NamesEqual(variableName, name))) {
				ITypeMemberDefinition containingMember = this.GetContainingMember(context, queryOperator);
				ITypeDefinition typeDefinition = null;
				// A given source expression, from a group or join, types the variable: as its
				// element type when enumerated, otherwise as its own type.
				if (sourceExpression != null) {
					if (isEnumerated)
						typeDefinition = this.ResolveForEachElementType(context, queryOperator, sourceExpression);
					else
						typeDefinition = this.ResolveExpressionType(context, sourceExpression);
				}
				else {
					// An explicit type on the declarator wins; the declarator's own source is the
					// fallback.
					if (declarator.Type != null)
						typeDefinition = this.ResolveMemberTypeReference(context, containingMember, TypeReference.Create(declarator.Type));

					if ((typeDefinition == null) && (declarator.Source != null)) {
						if (isEnumerated) {
							typeDefinition = this.ResolveForEachElementType(context, queryOperator, declarator.Source);
						}
						else {
							// For an aggregate call such as one whose function name is among the
							// resource-held names, the extracted expression (a fixed type name or
							// the first argument) is typed instead of the call.
							if ((isAggregate) && (declarator.Source.Id == DotNetAstNodeId.InvocationExpression)) {
								Expression aggregateSource = declarator.Source;
								string aggregateName = null;
								if (TryExtractNameFromExpression(isAggregate, ref aggregateName, ref aggregateSource))
									typeDefinition = this.ResolveExpressionType(context, aggregateSource);
							}

							if (typeDefinition == null)
								typeDefinition = this.ResolveExpressionType(context, declarator.Source);
						}
					}
				}

				// Only for a given source: with a key, the variable becomes the pair of element
				// and key types, with the system object type when the key is unknown; without a
				// key, it becomes an enumerable of the element type.
				if ((sourceExpression != null) && (typeDefinition != null)) {
					if (keyExpression != null) {
						ITypeDefinition keyType = this.ResolveExpressionType(context, keyExpression);
						ITypeReference keyReference = keyType;
						if (keyType == null)
							keyReference = TypeReference.SystemObject;

						ITypeReference groupingType = ReflectionExtensions.CreatePairTypeReference(typeDefinition, keyReference);
						if (groupingType != null)
							typeDefinition = this.ResolveMemberTypeReference(context, containingMember, groupingType);
					}
					else {
						typeDefinition = this.MakeEnumerableType(context, typeDefinition);
					}
				}

				if (typeDefinition != null)
					context.SetDeclaringType(typeDefinition);

				// A matching name always binds, even when the type is unknown; the second argument
				// tells SetVariables whether a type was found.
				context.SetVariables(name, typeDefinition != null, containingMember, true);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Resolves a local variable declared in the statements of the container before the child node.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private bool TryResolveLocalVariable(ResolutionContext context, IAstNode container, IAstNode childSyntaxNode, int? targetOffset, string name) {
			if (container == null)
				return false;

			IEnumerable<Statement> statements = null;
			// Only containers that own a statement list can declare locals; any other node leaves
			// statements null and binds nothing.
			switch (container.Id) {
				case DotNetAstNodeId.AccessorBody: {
					AccessorBody accessorBody = container as AccessorBody;
					if (accessorBody != null)
						statements = accessorBody.Statements;
					break;
				}
				case DotNetAstNodeId.AnonymousMethodExpression: {
					AnonymousMethodExpression anonymousMethodExpression = container as AnonymousMethodExpression;
					if (anonymousMethodExpression != null)
						statements = anonymousMethodExpression.Statements;
					break;
				}
				case DotNetAstNodeId.BlockStatement: {
					BlockStatement blockStatement = container as BlockStatement;
					if (blockStatement != null)
						statements = blockStatement.ChildStatements;
					break;
				}
				case DotNetAstNodeId.ConstructorBody: {
					ConstructorBody constructorBody = container as ConstructorBody;
					if (constructorBody != null)
						statements = constructorBody.Statements;
					break;
				}
				case DotNetAstNodeId.LambdaExpression: {
					LambdaExpression lambdaExpression = container as LambdaExpression;
					if (lambdaExpression != null)
						statements = lambdaExpression.Statements;
					break;
				}
				case DotNetAstNodeId.MethodBody: {
					MethodBody methodBody = container as MethodBody;
					if (methodBody != null)
						statements = methodBody.Statements;
					break;
				}
				case DotNetAstNodeId.OperatorBody: {
					OperatorBody operatorBody = container as OperatorBody;
					if (operatorBody != null)
						statements = operatorBody.Statements;
					break;
				}
				case DotNetAstNodeId.SwitchSection: {
					SwitchSection switchSection = container as SwitchSection;
					if (switchSection != null)
						statements = switchSection.Statements;
					break;
				}
			}

			if (statements != null) {
				foreach (Statement statement in statements) {
					if (statement != null) {
						// Statements at or after the child are not searched, so a local declared
						// after the use is not found.
						if (statement == childSyntaxNode)
							break;

						// The offset cuts the scan too: with a target at 50, a declaration
						// starting at 60 is skipped along with everything after it.
						if ((targetOffset.HasValue) && (statement.StartOffset.HasValue) && (statement.StartOffset.Value >= targetOffset.Value))
							break;

						if (statement.Id == DotNetAstNodeId.LocalVariableDeclaration) {
							LocalVariableDeclaration localVariableDeclaration = statement as LocalVariableDeclaration;
							if ((localVariableDeclaration != null) && (localVariableDeclaration.HasDeclarators)) {
								foreach (VariableDeclarator declNode in localVariableDeclaration.Declarators) {
									// Each declarator is resolved in the scope of the
									// declaration's parent, and the first one named name binds.
									if (this.TryResolveVariableDeclarator(context, localVariableDeclaration.Parent, declNode, name, null))
										return true;
								}
							}
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Resolves a simple name through the using directives that appear before the child node.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private bool TryResolveNamespaceUsing(ResolutionContext context, IAstNode container, IAstNode childSyntaxNode, ISimpleName simpleName) {
			if (container == null)
				return false;

			IEnumerable<IAstNode> members = null;
			switch (container.Id) {
				case DotNetAstNodeId.CompilationUnit: {
					CompilationUnit compilationUnit = container as CompilationUnit;
					if (compilationUnit != null)
						members = compilationUnit.Members;
					break;
				}
				case DotNetAstNodeId.NamespaceBody: {
					NamespaceBody namespaceBody = container as NamespaceBody;
					if (namespaceBody != null)
						members = namespaceBody.Members;
					break;
				}
			}

			if (members != null) {
				foreach (IAstNode member in members) {
					if (member != null) {
						// As with aliases, only directives above the child member apply.
						if (member == childSyntaxNode)
							break;

						if (member.Id == DotNetAstNodeId.UsingDirectiveSection) {
							UsingDirectiveSection usingDirectiveSection = member as UsingDirectiveSection;
							if ((usingDirectiveSection != null) && (usingDirectiveSection.HasDirectives)) {
								foreach (UsingDirective usingDirective in usingDirectiveSection.Directives) {
									if ((usingDirective != null) && (usingDirective.Alias == null)) {
										// A directive's name is resolved from the container's
										// parent scope, so usings in a namespace body resolve from
										// outside that namespace.
										ResolutionContext usingContext = context.Clone(container.Parent);
										if (this.TryResolveQualifiedName(usingContext, usingDirective.Name)) {
											// A fresh clone receives the directive's entries, and
											// the name is resolved on top of it; the caller's
											// context gets the entries only on success.
											ResolutionContext typeContext = context.Clone();
											typeContext.CopyEntriesFrom(usingContext);
											IResolverResultSet resultSet = typeContext.GetResults();
											if ((resultSet != null) && (resultSet.Results.Count > 0)) {
												INamespaceResolverResult bestResolverResult = resultSet.Results[0] as INamespaceResolverResult;
												if (bestResolverResult != null) {
													// For a namespace directive: a type in it, then a
													// child namespace when
													// CanResolveImportedChildNamespaces is set, then a
													// type member when CanResolveStandardModules is set.
													if (typeContext.TryResolveType(simpleName)) {
														context.CopyEntriesFrom(typeContext);
														return true;
													}

													if ((this.CanResolveImportedChildNamespaces) && (!simpleName.HasTypeArguments) && (typeContext.TryResolveNamespace(simpleName.Text))) {
														context.CopyEntriesFrom(typeContext);
														return true;
													}

													if ((this.CanResolveStandardModules) && (typeContext.TryResolveTypeMember(simpleName))) {
														context.CopyEntriesFrom(typeContext);
														return true;
													}
												}
												else if (this.CanResolveImportedTypes) {
													ITypeResolverResult typeResolverResult = resultSet.Results[0] as ITypeResolverResult;
													if (typeResolverResult != null) {
														typeContext.SetIsInstance(false);
														if (typeContext.TryResolveMember(simpleName, false, null)) {
															context.CopyEntriesFrom(typeContext);
															return true;
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Resolves the boolean keyword type.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
		private bool TryResolveBooleanKeyword(ResolutionContext context) {
			// The keyword maps to a type name from the resource table, resolved from the root
			// namespace.
			return context.TryResolveRootNamespace(ResourceStrings.GetStringAt(13409), true);
		}

		/// <summary>
		/// Sets the delegate type of a lambda expression as the declaring type.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
		private bool TrySetLambdaReturnType(ResolutionContext context, LambdaExpression lambdaExpression) {
			if (lambdaExpression == null)
				return false;

			// The declaring type is the delegate definition ReflectionExtensions builds from the
			// lambda itself.
			context.SetDeclaringType(ReflectionExtensions.ToDelegateDefinition(lambdaExpression));
			return true;
		}

		/// <summary>
		/// Resolves the type of a literal expression.
		/// </summary>
		private bool TryResolveLiteralType(ResolutionContext context, LiteralExpression literalExpression) {
			if (literalExpression == null)
				return false;

			// Each literal kind maps to a type name resolved from the root namespace; kinds not
			// listed do not resolve.
			switch (literalExpression.Kind) {
				case LiteralExpressionKind.Boolean:
					return context.TryResolveRootNamespace(ResourceStrings.GetStringAt(13409), true);
				case LiteralExpressionKind.Character:
					return context.TryResolveRootNamespace(ResourceStrings.GetStringAt(13431), true);
				case LiteralExpressionKind.DateTime:
					return context.TryResolveRootNamespace(ResourceStrings.GetStringAt(23859), true);
				case LiteralExpressionKind.DecimalInteger:
				case LiteralExpressionKind.HexadecimalInteger:
				case LiteralExpressionKind.OctalInteger: {
					// Integer literals take the type FindSystemType picks from the literal's text,
					// with a resource-named type as the fallback.
					Type integerType = this.FindSystemType(literalExpression.StringValue);
					if (integerType != null)
						return context.TryResolveRootNamespace(integerType.Name, true);

					return context.TryResolveRootNamespace(ResourceStrings.GetStringAt(13471), true);
				}
				case LiteralExpressionKind.Real: {
					// Real literals take the type FindTypeByAlias picks from the literal's text,
					// with a resource-named type as the fallback.
					Type realType = this.FindTypeByAlias(literalExpression.StringValue);
					if (realType != null)
						return context.TryResolveRootNamespace(realType.Name, true);

					return context.TryResolveRootNamespace(ResourceStrings.GetStringAt(13453), true);
				}
				case LiteralExpressionKind.String:
				case LiteralExpressionKind.VerbatimString:
					return context.TryResolveRootNamespace(ResourceStrings.GetStringAt(13516), true);
				default:
					return false;
			}
		}

		/// <summary>
		/// Resolves a member access.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private bool TryResolveMemberAccess(ResolutionContext context, MemberAccess memberAccess) {
			if (memberAccess == null)
				return false;

			switch (memberAccess.Kind) {
				case MemberAccessKind.BaseType: {
					// Base access: the containing type declaration is resolved as an instance,
					// then its first base type becomes the declaring type.
					TypeDeclaration typeDeclaration = context.Context.ContainingAstTypeDeclaration;
					if ((typeDeclaration == null) || (!this.TryResolveTypeDeclaration(context, typeDeclaration, true)))
						return false;

					IResolverResultSet resultSet = context.GetResults();
					if ((resultSet == null) || (resultSet.Results.Count == 0))
						return false;

					ITypeResolverResult bestResolverResult = resultSet.Results[0] as ITypeResolverResult;
					if (bestResolverResult == null)
						return false;

					ITypeDefinition typeDefinition = bestResolverResult.Type as ITypeDefinition;
					// Only classes and structures have a base type used here; interfaces and other
					// kinds fail.
					if ((typeDefinition == null) || ((typeDefinition.Kind != TypeDefinitionKind.Class) && (typeDefinition.Kind != TypeDefinitionKind.Structure)))
						return false;

					IList<ITypeReference> baseTypes = typeDefinition.BaseTypes;
					if (baseTypes.Count == 0)
						return false;

					// The first base type is resolved in the declaring type's scope and must be a
					// class; a structure whose first listed base is an interface therefore fails.
					typeDefinition = this.ResolveTypeReference(context, typeDefinition, baseTypes[0]);
					if ((typeDefinition == null) || (typeDefinition.Kind != TypeDefinitionKind.Class))
						return false;

					context.SetDeclaringType(typeDefinition);
					context.SetIsInstance(true);
					// A bare base access with no name or target resolves to the base type itself.
					if ((memberAccess.TargetExpression == null) && (memberAccess.Name == null))
						return true;

					if (memberAccess.Name != null)
						return this.TryResolveSimpleNameSegment(context, memberAccess.Name);

					return false;
				}

				case MemberAccessKind.Default:
				case MemberAccessKind.Global:
				case MemberAccessKind.PointerDereference:
					// Global access resets the context to the root; with no target or name, the
					// reset context is the result.
					if (memberAccess.Kind == MemberAccessKind.Global) {
						context.ResetAssemblies();
						if ((memberAccess.TargetExpression == null) && (memberAccess.Name == null))
							return true;
					}
					else if ((this.CanUseQualifiedNameAliases) && (!string.IsNullOrEmpty(memberAccess.Alias))) {
						if (!this.TryResolveAliasName(context, memberAccess.Alias))
							return false;

						if ((memberAccess.TargetExpression == null) && (memberAccess.Name == null))
							return true;
					}

					// For a.b the target a is resolved first, then b is resolved as a segment on
					// top of a's entries.
					if (memberAccess.TargetExpression != null) {
						if (!this.TryResolveExpression(context, memberAccess.TargetExpression))
							return false;

						if (memberAccess.Name == null)
							return true;
					}

					// An access with neither a name nor a resolved target has nothing to bind.
					if (memberAccess.Name == null)
						return false;

					return this.TryResolveSimpleNameSegment(context, memberAccess.Name);

				default:
					return false;
			}
		}

		/// <summary>
		/// Resolves an object creation expression.
		/// </summary>
		private bool TryResolveObjectCreation(ResolutionContext context, ObjectCreationExpression objectCreationExpression) {
			// Carries the context and the creation expression so that SelectCandidateMembers can
			// pick matching constructors.
			ConstructionContext constructionContext = new ConstructionContext();
			constructionContext.resolutionData = context;
			constructionContext.creationExpression = objectCreationExpression;
			constructionContext.Resolver = this;

			if (objectCreationExpression != null) {
				context.IsInObjectCreationExpression = true;
				QualifiedName typeName = objectCreationExpression.Type;
				if (typeName != null) {
					if (this.TryResolveQualifiedName(context, typeName)) {
						context.SetIsInstance(true);
						// With an initializer, the type is the result and no constructor filtering
						// is done.
						if (objectCreationExpression.Initializer != null)
							return true;

						// Without an initializer, the context's members are filtered to the
						// constructor candidates that SelectCandidateMembers accepts.
						return context.FilterInvocationMembers(constructionContext.SelectCandidateMembers);
					}
				}
				else if (!objectCreationExpression.HasArguments) {
					// Anonymous type
					InitializerExpression initializer = objectCreationExpression.Initializer;
					// No type and no arguments: an anonymous type whose members come from the
					// initializer expressions.
					if ((initializer != null) && (initializer.HasInitializers)) {
						AnonymousType anonymousType = new AnonymousType();
						TypeMemberCollection members = new TypeMemberCollection();
						foreach (Expression initializerExpression in initializer.Initializers) {
							// Each initializer becomes one member; initializers that yield no
							// member are left out.
							MethodSignatureDefinition member = this.CreateProjectionMember(context, anonymousType, null, initializerExpression, false, true, false);
							if (member != null)
								members.Add(member);
						}

						// The member list is made read-only only after every initializer has been
						// added.
						members.IsReadOnlyCore = true;
						anonymousType.MemberStore = members;
						context.SetDeclaringType(anonymousType);
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Resolves a parenthesized expression.
		/// </summary>
		private bool TryResolveParenthesizedExpression(ResolutionContext context, ParenthesizedExpression parenthesizedExpression) {
			if (parenthesizedExpression == null)
				return false;

			Expression childExpression = parenthesizedExpression.ChildExpression;
			if (childExpression == null)
				return false;

			return this.TryResolveExpression(context, childExpression);
		}

		/// <summary>
		/// Resolves the result type of a query expression.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")]
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private bool TryResolveQueryExpression(ResolutionContext context, QueryExpression query) {
			// A query without clauses has no result type.
			if ((query == null) || (!query.HasQueryOperators))
				return false;

			// Stays true only if every clause seen is an aggregate; that decides at the end
			// whether the result is wrapped as an enumerable.
			bool isAggregateOnly = true;
			AnonymousType resultType = null;
			TypeMemberCollection items = null;
			// The anonymous result type and its members exist only when implicit projections are
			// supported; otherwise items stays null.
			if (this.CanResolveImplicitQueryExpressionProjections) {
				resultType = new AnonymousType();
				items = new TypeMemberCollection();
				resultType.MemberStore = items;
			}

			// Clauses are visited from last to first, so a select or group near the end decides
			// the result before earlier clauses are looked at.
			for (int i = query.QueryOperators.Count - 1; i >= 0; --i) {
				QueryOperator queryOperator = query.QueryOperators[i];
				if (queryOperator != null) {
					switch (queryOperator.Id) {
						case DotNetAstNodeId.AggregateQueryOperator: {
							if (!this.CanResolveImplicitQueryExpressionProjections)
								break;

							AggregateQueryOperator aggregateOp = queryOperator as AggregateQueryOperator;
							if ((aggregateOp == null) || (aggregateOp.Projection == null) || (!aggregateOp.Projection.HasDeclarators))
								break;

							// Each aggregate projection name adds one member, built in aggregate
							// mode.
							foreach (RangeVariableDeclarator declNode in aggregateOp.Projection.Declarators) {
								if (declNode != null) {
									MethodSignatureDefinition projectionClause = this.CreateProjectionMember(context, resultType, declNode.Name != null ? declNode.Name.Text : null, declNode.Source, true, true, false);
									if (projectionClause != null)
										items.Add(projectionClause);
								}
							}
							break;
						}

						case DotNetAstNodeId.FromQueryOperator: {
							isAggregateOnly = false;
							if (!this.CanResolveImplicitQueryExpressionProjections)
								break;

							FromQueryOperator fromOp = queryOperator as FromQueryOperator;
							if ((fromOp == null) || (!fromOp.HasDeclarators))
								break;

							foreach (RangeVariableDeclarator declNode in fromOp.Declarators) {
								if (declNode != null) {
									// From variables add members typed as elements of their
									// sources.
									MethodSignatureDefinition projectionClause = this.CreateProjectionMember(context, resultType, declNode.Name != null ? declNode.Name.Text : null, declNode.Source, false, true, true);
									if (projectionClause != null)
										items.Add(projectionClause);
								}
							}
							break;
						}

						case DotNetAstNodeId.GroupQueryOperator: {
							isAggregateOnly = false;
							GroupQueryOperator groupOp = queryOperator as GroupQueryOperator;
							if (groupOp != null) {
								if (this.CanResolveImplicitQueryExpressionProjections) {
									if ((groupOp.Projection != null) && (groupOp.Projection.HasDeclarators)) {
										// A projecting group adds its members, and the result is
										// an enumerable of the anonymous type.
										this.AddGroupProjectionMembers(context, groupOp, resultType, items);
										ITypeDefinition groupResultType = this.MakeEnumerableType(context, resultType);
										if (groupResultType != null) {
											context.SetDeclaringType(groupResultType);
											context.SetIsInstance(true);
											return true;
										}
									}
								}
								else if (groupOp.Projection == null) {
									ITypeDefinition sourceType = null;
									// Group expressions may only have 1 declarator
									if ((groupOp.Source != null) && (groupOp.Source.HasDeclarators) && (groupOp.Source.Declarators.Count == 1)) {
										RangeVariableDeclarator firstDeclarator = groupOp.Source.Declarators.FirstOrDefault();
										if (firstDeclarator != null)
											sourceType = this.ResolveExpressionType(context, firstDeclarator.Source);
									}

									if (sourceType != null) {
										ITypeDefinition keyType = null;
										if ((groupOp.Key != null) && (groupOp.Key.HasDeclarators) && (groupOp.Key.Declarators.Count == 1)) {
											RangeVariableDeclarator firstKeyDeclarator = groupOp.Key.Declarators.FirstOrDefault();
											if (firstKeyDeclarator != null)
												keyType = this.ResolveExpressionType(context, firstKeyDeclarator.Source);
										}

										if (keyType != null) {
											ITypeReference groupingType = ReflectionExtensions.CreatePairTypeReference(sourceType, keyType);
											if (groupingType != null) {
												groupingType = ReflectionExtensions.MakeEnumerableTypeReference(groupingType);
												if (groupingType != null) {
													ITypeMemberDefinition memberDefinition = this.GetContainingMember(context, queryOperator);
													ITypeDefinition groupResultType = this.ResolveMemberTypeReference(context, memberDefinition, groupingType);
													if (groupResultType != null) {
														context.SetDeclaringType(groupResultType);
														context.SetIsInstance(true);
														return true;
													}
												}
											}
										}
									}
								}
							}
							// A group clause always ends the walk, whether or not a type was
							// found.
							return false;
						}

						case DotNetAstNodeId.JoinQueryOperator: {
							isAggregateOnly = false;
							if (!this.CanResolveImplicitQueryExpressionProjections)
								break;

							// Every join in the ChildJoin chain adds its declarator as a member.
							for (JoinQueryOperator joinQueryOperator = queryOperator as JoinQueryOperator; joinQueryOperator != null; joinQueryOperator = joinQueryOperator.ChildJoin) {
								RangeVariableDeclarator declNode = joinQueryOperator.Declarator;
								if (declNode != null) {
									MethodSignatureDefinition projectionClause = this.CreateProjectionMember(context, resultType, declNode.Name != null ? declNode.Name.Text : null, declNode.Source, false, true, true);
									if (projectionClause != null)
										items.Add(projectionClause);
								}
							}
							break;
						}

						case DotNetAstNodeId.LetQueryOperator: {
							isAggregateOnly = false;
							if (!this.CanResolveImplicitQueryExpressionProjections)
								break;

							LetQueryOperator letClause = queryOperator as LetQueryOperator;
							if ((letClause == null) || (letClause.Projection == null) || (!letClause.Projection.HasDeclarators))
								break;

							foreach (RangeVariableDeclarator declNode in letClause.Projection.Declarators) {
								if (declNode != null) {
									MethodSignatureDefinition projectionClause = this.CreateProjectionMember(context, resultType, declNode.Name != null ? declNode.Name.Text : null, declNode.Source, false, true, false);
									if (projectionClause != null)
										items.Add(projectionClause);
								}
							}
							break;
						}

						case DotNetAstNodeId.SelectQueryOperator: {
							isAggregateOnly = false;
							SelectQueryOperator selectClause = queryOperator as SelectQueryOperator;
							if ((selectClause != null) && (selectClause.Projection != null) && (selectClause.Projection.HasDeclarators)) {
								if (this.CanResolveImplicitQueryExpressionProjections) {
									// Items collected from clauses after the select are combined
									// with the select's own names into one anonymous type, wrapped
									// as an enumerable.
									if (items.Count > 0) {
										foreach (RangeVariableDeclarator declNode in selectClause.Projection.Declarators) {
											if (declNode != null) {
												MethodSignatureDefinition projectionClause = this.CreateProjectionMember(context, resultType, declNode.Name != null ? declNode.Name.Text : null, declNode.Source, false, true, false);
												if (projectionClause != null)
													items.Add(projectionClause);
											}
										}

										items.IsReadOnlyCore = true;
										ITypeDefinition selectResultType = this.MakeEnumerableType(context, resultType);
										if (selectResultType != null) {
											context.SetDeclaringType(selectResultType);
											context.SetIsInstance(true);
											return true;
										}
									}
									else {
										// With no later members, the result is the type
										// ResolveProjectionType builds from the select's
										// declarators.
										ITypeDefinition selectResultType = this.ResolveProjectionType(context, selectClause.Projection.Declarators, true);
										if (selectResultType != null) {
											context.SetDeclaringType(selectResultType);
											context.SetIsInstance(true);
											return true;
										}
									}
								}
								else if (selectClause.Projection.Declarators.Count == 1) {
									RangeVariableDeclarator declNode = selectClause.Projection.Declarators.FirstOrDefault();
									if ((declNode != null) && ((declNode.Name == null) || (string.IsNullOrEmpty(declNode.Name.Text)))) {
										ITypeDefinition selectResultType = this.ResolveProjectionType(context, selectClause.Projection.Declarators, true);
										if (selectResultType != null) {
											context.SetDeclaringType(selectResultType);
											context.SetIsInstance(true);
											return true;
										}
									}
								}
							}
							// A select with projection names always ends the walk.
							return false;
						}
					}
				}
			}

			// The flag is checked first, so the null items of the non-implicit path are never
			// read.
			if ((this.CanResolveImplicitQueryExpressionProjections) && (items.Count > 0)) {
				// A single collected member gives its own type, wrapped as an enumerable unless
				// only aggregates were seen.
				if (items.Count == 1) {
					ITypeDefinition singleType = items[0].ReturnType as ITypeDefinition;
					if (singleType != null) {
						if (!isAggregateOnly)
							singleType = this.MakeEnumerableType(context, singleType);

						if (singleType != null) {
							context.SetDeclaringType(singleType);
							context.SetIsInstance(true);
							return true;
						}
					}
				}
				else {
					// Several members give the anonymous type itself for an aggregate-only query,
					// otherwise an enumerable of it.
					items.IsReadOnlyCore = true;
					ITypeDefinition projectionType = isAggregateOnly ? resultType : this.MakeEnumerableType(context, resultType);
					if (projectionType != null) {
						context.SetDeclaringType(projectionType);
						context.SetIsInstance(true);
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Resolves the integer keyword type.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
		private bool TryResolveIntegerKeyword(ResolutionContext context) {
			// The keyword maps to a type name from the resource table, resolved from the root
			// namespace.
			return context.TryResolveRootNamespace(ResourceStrings.GetStringAt(13471), true);
		}

		/// <summary>
		/// Resolves a try cast expression.
		/// </summary>
		private bool TryResolveTryCast(ResolutionContext context, TryCastExpression tryCastExpression) {
			if (tryCastExpression == null)
				return false;

			QualifiedName typeName = tryCastExpression.Type;
			if (typeName == null)
				return false;

			if (this.TryResolveQualifiedName(context, typeName)) {
				// Resolves to the target type as an instance; the operand is not examined.
				context.SetIsInstance(true);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Resolves a keyword type name.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
		private bool TryResolveKeywordTypeName(ResolutionContext context) {
			// The keyword maps to a type name from the resource table, resolved from the root
			// namespace.
			return context.TryResolveRootNamespace(ResourceStrings.GetStringAt(5976), true);
		}

		/// <summary>
		/// Resolves a unary operator expression.
		/// </summary>
		private bool TryResolveUnaryOperator(ResolutionContext context, UnaryOperatorExpression unaryExpression) {
			if (unaryExpression == null)
				return false;

			// Sign, complement and increment operators keep the type of their operand, so the
			// operand's entries become the result.
			switch (unaryExpression.Operator) {
				case OperatorKind.Addition:
				case OperatorKind.Subtraction:
				case OperatorKind.Negation:
				case OperatorKind.OnesComplement:
				case OperatorKind.PreIncrement:
				case OperatorKind.PreDecrement:
				case OperatorKind.PostIncrement:
				case OperatorKind.PostDecrement:
					if (unaryExpression.ChildExpression != null)
						return this.TryResolveExpression(context, unaryExpression.ChildExpression);
					return false;

				case OperatorKind.AddressOf: {
					if (unaryExpression.ChildExpression == null)
						return false;

					ITypeDefinition typeDefinition = this.ResolveExpressionType(context, unaryExpression.ChildExpression);
					if (typeDefinition == null)
						return false;

					// Address-of wraps the operand type as a pointer to it.
					typeDefinition = new PointerTypeDefinition(typeDefinition);
					context.SetDeclaringType(typeDefinition);
					return true;
				}

				case OperatorKind.PointerIndirection: {
					if (unaryExpression.ChildExpression == null)
						return false;

					ITypeDefinition typeDefinition = this.ResolveExpressionType(context, unaryExpression.ChildExpression);
					// Indirection needs a pointer operand, and its element type is the result.
					if ((typeDefinition == null) || (!typeDefinition.IsPointer))
						return false;

					typeDefinition = typeDefinition.ElementType;
					if (typeDefinition == null)
						return false;

					context.SetDeclaringType(typeDefinition);
					return true;
				}

				default:
					return false;
			}
		}

		/// <summary>
		/// Resolves an unchecked expression.
		/// </summary>
		private bool TryResolveUncheckedExpression(ResolutionContext context, UncheckedExpression uncheckedExpression) {
			if (uncheckedExpression == null)
				return false;

			Expression childExpression = uncheckedExpression.ChildExpression;
			if (childExpression == null)
				return false;

			// The entries of the inner expression become the result.
			return this.TryResolveExpression(context, childExpression);
		}

		/// <summary>
		/// Resolves the target of a "With" statement.
		/// </summary>
		private bool TryResolveWithTarget(ResolutionContext context, WithTargetExpression withTargetExpression) {
			if (withTargetExpression == null)
				return false;

			IAstNode containerNode = context.Context.ContainingAstNode;
			// The with statement returned by GetOwningWithStatement for the target is skipped
			// during the walk.
			IAstNode excludedStatement = this.GetOwningWithStatement(withTargetExpression);
			while (containerNode != null) {
				switch (containerNode.Id) {
					// Reaching a member, type or namespace body ends the search, so a target never
					// binds to a with statement outside its member.
					case DotNetAstNodeId.AccessorBody:
					case DotNetAstNodeId.ClassBody:
					case DotNetAstNodeId.ConstructorBody:
					case DotNetAstNodeId.EnumerationBody:
					case DotNetAstNodeId.EventBody:
					case DotNetAstNodeId.InterfaceBody:
					case DotNetAstNodeId.MethodBody:
					case DotNetAstNodeId.NamespaceBody:
					case DotNetAstNodeId.OperatorBody:
					case DotNetAstNodeId.PropertyBody:
					case DotNetAstNodeId.StructureBody:
						return false;

					case DotNetAstNodeId.WithStatement: {
						WithStatement withStatement = containerNode as WithStatement;
						if ((withStatement != null) && (withStatement != excludedStatement)) {
							Expression expression = withStatement.Expression;
							if (expression != null) {
								// The scope is reset to the target's parent before the with
								// expression is resolved.
								context.Context = new ResolutionContext.ScopeContext(withTargetExpression.Parent);
								return this.TryResolveExpression(context, expression);
							}
						}
						break;
					}
				}

				containerNode = containerNode.Parent;
			}

			return false;
		}

		/// <summary>
		/// Extracts the implicit variable name and the value expression of a projection expression.
		/// </summary>
		/// <param name="isAggregate">Whether the expression appears in an aggregate projection.</param>
		/// <param name="name">The name, which is filled in when empty.</param>
		/// <param name="expression">The expression, which is replaced by its value expression.</param>
		/// <returns>
		///		<c>true</c> if a name and an expression were found; otherwise, <c>false</c>.
		/// </returns>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private static bool TryExtractNameFromExpression(bool isAggregate, ref string name, ref Expression expression) {
			// Fills name only when it is empty and may replace expression; true means both a name
			// and an expression remain.
			if (expression == null)
				return false;

			switch (expression.Id) {
				case DotNetAstNodeId.AssignmentExpression: {
					AssignmentExpression assignmentExpression = expression as AssignmentExpression;
					if (assignmentExpression == null)
						return false;

					SimpleName targetName = assignmentExpression.LeftExpression as SimpleName;
					if (targetName == null)
						return false;

					// An explicit name is kept; the assignment's target name is used only when no
					// name was given.
					if (string.IsNullOrEmpty(name))
						name = targetName.Text;

					expression = assignmentExpression.RightExpression;
					return (!string.IsNullOrEmpty(name)) && (expression != null);
				}

				case DotNetAstNodeId.InvocationExpression: {
					// Function calls are taken apart only in aggregate projections.
					if (!isAggregate)
						return false;

					InvocationExpression invocationExpression = expression as InvocationExpression;
					if (invocationExpression == null)
						return false;

					SimpleName functionName = invocationExpression.TargetExpression as SimpleName;
					if (functionName == null)
						return false;

					// The function name is upper-cased with the invariant culture, so the match
					// against the resource names ignores case.
					string upperName = (functionName.Text ?? string.Empty).ToUpperInvariant();
					if ((upperName == ResourceStrings.GetStringAt(23872)) || (upperName == ResourceStrings.GetStringAt(23877))) {
						if (string.IsNullOrEmpty(name))
							name = functionName.Text;

						// These functions are typed by a fixed qualified name from the resource
						// table instead of by their argument.
						expression = Expression.FromQualifiedName(new QualifiedName(ResourceStrings.GetStringAt(4747)));
						return (!string.IsNullOrEmpty(name)) && (expression != null);
					}

					if (upperName == ResourceStrings.GetStringAt(23882)) {
						if (string.IsNullOrEmpty(name))
							name = functionName.Text;

						expression = Expression.FromQualifiedName(new QualifiedName(ResourceStrings.GetStringAt(4882)));
						return (!string.IsNullOrEmpty(name)) && (expression != null);
					}

					if (upperName == ResourceStrings.GetStringAt(23891)) {
						if (string.IsNullOrEmpty(name))
							name = functionName.Text;

						expression = Expression.FromQualifiedName(new QualifiedName(ResourceStrings.GetStringAt(4899)));
						return (!string.IsNullOrEmpty(name)) && (expression != null);
					}

					if ((upperName == ResourceStrings.GetStringAt(23904)) || (upperName == ResourceStrings.GetStringAt(23917))
						|| (upperName == ResourceStrings.GetStringAt(23922)) || (upperName == ResourceStrings.GetStringAt(23927)))
					{
						if (string.IsNullOrEmpty(name))
							name = functionName.Text;

						// These functions take the type of their first argument; with no
						// arguments, the call itself stays the expression.
						if (invocationExpression.Arguments != null) {
							Argument firstArgument = invocationExpression.Arguments.FirstOrDefault();
							if (firstArgument != null)
								expression = firstArgument.Expression;
						}
						return (!string.IsNullOrEmpty(name)) && (expression != null);
					}

					return false;
				}

				case DotNetAstNodeId.MemberAccess: {
					MemberAccess memberAccess = expression as MemberAccess;
					if (memberAccess == null)
						return false;

					SimpleName memberName = memberAccess.Name;
					if (memberName == null)
						return false;

					if (string.IsNullOrEmpty(name))
						name = memberName.Text;

					// A member access gives its member name and stays the expression.
					expression = memberAccess;
					return (!string.IsNullOrEmpty(name)) && (expression != null);
				}

				case DotNetAstNodeId.SimpleName: {
					SimpleName simpleName = expression as SimpleName;
					if (simpleName == null)
						return false;

					if (string.IsNullOrEmpty(name))
						name = simpleName.Text;

					expression = simpleName;
					return (!string.IsNullOrEmpty(name)) && (expression != null);
				}
			}

			// Other expression kinds give no implicit name.
			return false;
		}

		/// <summary>
		/// Collects a type and its base types with their inheritance levels.
		/// </summary>
		private void CollectInheritanceLevels(ResolutionContext context, Dictionary<ITypeDefinition, InheritanceNode> nodes, ITypeDefinition contextType, ITypeDefinition typeDefinition, int inheritanceLevel) {
			InheritanceNode node;
			if (nodes.TryGetValue(typeDefinition, out node)) {
				// A type found again is walked again only when its level rises. Without cyclic base
				// types no level reaches the number of types found, so a cycle stops there.
				if ((inheritanceLevel <= node.InheritanceLevel) || (inheritanceLevel >= nodes.Count))
					return;
				node.InheritanceLevel = inheritanceLevel;
			}
			else {
				// A type seen for the first time is recorded at the level it was reached at,
				// before its bases are walked.
				node = new InheritanceNode();
				node.TypeDefinition = typeDefinition;
				node.InheritanceLevel = inheritanceLevel;
				// The root object type always comes last
				if ((typeDefinition.Name == ResourceStrings.GetStringAt(13489)) && (typeDefinition.Namespace == ResourceStrings.GetStringAt(5065)))
					node.InheritanceLevel = 100000;

				nodes[typeDefinition] = node;
			}

			IList<ITypeReference> baseTypes = typeDefinition.BaseTypes;
			if (baseTypes != null) {
				foreach (ITypeReference baseType in baseTypes) {
					if (baseType != null) {
						// Each base reference is resolved in the scope of contextType; bases that
						// do not resolve are skipped along with their own bases.
						ITypeDefinition baseTypeDefinition = this.ResolveTypeReference(context, contextType, baseType);
						if (baseTypeDefinition != null)
							this.CollectInheritanceLevels(context, nodes, contextType, baseTypeDefinition, inheritanceLevel + 1);
					}
				}
			}
		}

		/// <summary>
		/// Compares two names with the resolver's case sensitivity.
		/// </summary>
		internal bool NamesEqual(string name1, string name2) {
			// Ordinal comparison, case-blind when IsCaseSensitive is false: "Foo" and "foo" are
			// equal only then.
			return string.Compare(name1, name2, this.IsCaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase) == 0;
		}

		/// <summary>
		/// Resolves the element type of an enumerable type.
		/// </summary>
		private ITypeDefinition ResolveEnumerableElementType(ResolutionContext context, ITypeDefinition typeDefinition) {
			if (typeDefinition == null)
				return null;

			// Same search as ResolveForEachElementType, but on a known type and in the current
			// scope.
			IEnumerable<ITypeDefinition> inheritanceList = this.GetInheritanceChain(context, context.Context.ResolveContainingType(context), typeDefinition);
			if (inheritanceList != null) {
				foreach (ITypeDefinition candidateDefinition in inheritanceList) {
					if (candidateDefinition != null) {
						if ((candidateDefinition.IsGenericType) && (candidateDefinition.Name == ResourceStrings.GetStringAt(22053)) && (candidateDefinition.Namespace == ResourceStrings.GetStringAt(23743))) {
							IList<ITypeReference> typeArguments = candidateDefinition.TypeArguments;
							if ((typeArguments != null) && (typeArguments.Count == 1)) {
								// The type argument is returned only if it is already a
								// definition; a bare reference falls back to the system object
								// type.
								ITypeDefinition elementType = typeArguments[0] as ITypeDefinition;
								if (elementType != null)
									return elementType;
							}

							return this.ResolveTypeReference(context, (ITypeDefinition)null, TypeReference.SystemObject);
						}

						if ((!candidateDefinition.IsGenericType) && (candidateDefinition.Name == ResourceStrings.GetStringAt(21350)) && (candidateDefinition.Namespace == ResourceStrings.GetStringAt(23780))) {
							return this.ResolveTypeReference(context, (ITypeDefinition)null, TypeReference.SystemObject);
						}
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Gets a type and its base types, ordered by inheritance level.
		/// </summary>
		internal IEnumerable<ITypeDefinition> GetInheritanceChain(ResolutionContext context, ITypeDefinition contextType, ITypeDefinition typeDefinition) {
			// A null type is a caller error and throws.
			if (typeDefinition == null)
				throw new ArgumentNullException(ResourceStrings.GetStringAt(19900));

			// Chains are cached per type for the life of the resolver data.
			IDictionary<ITypeDefinition, List<ITypeDefinition>> inheritanceCache = context.ResolverData.TypeInheritanceCache;
			List<ITypeDefinition> inheritanceList;
			if (inheritanceCache.TryGetValue(typeDefinition, out inheritanceList))
				return inheritanceList;

			inheritanceList = new List<ITypeDefinition>();
			// The list is cached before it is filled, so a nested request for the same type while
			// the levels are collected receives the list as built so far instead of starting
			// again.
			inheritanceCache[typeDefinition] = inheritanceList;

			Dictionary<ITypeDefinition, InheritanceNode> nodes = new Dictionary<ITypeDefinition, InheritanceNode>();
			this.CollectInheritanceLevels(context, nodes, contextType, typeDefinition, 0);
			// Sorted by level, nearest first; OrderBy keeps types with equal levels in the order
			// nodes.Values yields them.
			inheritanceList.AddRange(nodes.Values.OrderBy(node => node.InheritanceLevel).Select(node => node.TypeDefinition));

			// Interfaces also expose the members of the root object type
			if (typeDefinition.Kind == TypeDefinitionKind.Interface) {
				// Appended only when the last entry's name differs from the resource-held root
				// name, so the root object type is not listed twice.
				if ((inheritanceList.Count == 0) || (inheritanceList.Last().Name != ResourceStrings.GetStringAt(13489))) {
					ITypeDefinition objectTypeDefinition = this.ResolveTypeReference(context, contextType, TypeReference.SystemObject);
					if (objectTypeDefinition != null)
						inheritanceList.Add(objectTypeDefinition);
				}
			}

			return inheritanceList;
		}

		/// <summary>
		/// Resolves a qualified name.
		/// </summary>
		/// <param name="context">The data used when resolving.</param>
		/// <param name="qualifiedName">The <see cref="IQualifiedName"/> to resolve.</param>
		/// <returns>
		///		<c>true</c> if the <see cref="IQualifiedName"/> could be resolved; otherwise, <c>false</c>.
		/// </returns>
		internal bool TryResolveQualifiedName(ResolutionContext context, IQualifiedName qualifiedName) {
			if (qualifiedName == null)
				return false;

			// A global name resets the context first; a bare global qualifier is itself the
			// result.
			if (qualifiedName.IsGlobal) {
				context.ResetAssemblies();
				if (!qualifiedName.HasIdentifiers)
					return true;
			}
			else if ((this.CanUseQualifiedNameAliases) && (!string.IsNullOrEmpty(qualifiedName.Alias))) {
				// An alias qualifier is resolved in the current scope before the identifiers; a
				// bare alias is itself the result.
				if (!this.TryResolveAliasInScope(context, qualifiedName.Alias))
					return false;

				if (!qualifiedName.HasIdentifiers)
					return true;
			}

			if (qualifiedName.HasIdentifiers) {
				IList<ISimpleName> identifierList = qualifiedName.Identifiers;
				if (identifierList == null)
					return false;

				// Each segment narrows the context, and one failed segment fails the whole name;
				// for A.B.C, A comes from the scope, B is found within A and C within B.
				foreach (ISimpleName identifier in identifierList) {
					if (!this.TryResolveSimpleNameSegment(context, identifier))
						return false;
				}

				// Pointer and array modifiers are applied once, after the last segment.
				if ((qualifiedName.PointerLevel > 0) || (qualifiedName.HasArrayRankSpecifiers))
					context.ApplyPointerAndArrayModifiers(qualifiedName.PointerLevel, qualifiedName.ArrayRankSpecifiers);
			}

			return true;
		}

		/// <summary>
		/// Resolves one segment of a qualified name.
		/// </summary>
		private bool TryResolveSimpleNameSegment(ResolutionContext context, ISimpleName simpleName) {
			if ((simpleName == null) || (string.IsNullOrEmpty(simpleName.Text)))
				return false;

			// The first segment of an unrooted name is looked up from the scope; if that fails,
			// the context is reset and the segment is tried as a global name.
			if (!context.IsRooted) {
				if (this.TryResolveTypeNameOrMember(context, simpleName))
					return true;

				context.ResetAssemblies();
			}

			// For a rooted context the order is member, then namespace, then type.
			if (context.TryResolveMember(simpleName, true, null))
				return true;

			if ((!simpleName.HasTypeArguments) && (context.TryResolveNamespace(simpleName.Text)))
				return true;

			return context.TryResolveType(simpleName);
		}

		/// <summary>
		/// Resolves an unrooted simple name from the current scope.
		/// </summary>
		private bool TryResolveTypeNameOrMember(ResolutionContext context, ISimpleName simpleName) {
			if ((simpleName == null) || (simpleName.Text == null))
				return false;

			// A reflection-model scope is searched through its types; otherwise the AST is walked
			// from the containing node.
			if ((context.Context.ContainingTypeMemberDefinition != null) || (context.Context.ContainingTypeDefinition != null) || (context.Context.ContainingNamespaceDeclaration != null))
				return this.TryResolveInTypeScope(context, simpleName);

			if (context.Context.ContainingAstNode != null)
				return this.TryResolveSimpleName(context, simpleName);

			return false;
		}

		/// <summary>
		/// Gets the type definition for a type reference, in the scope of a type.
		/// </summary>
		/// <param name="context">The data used when resolving.</param>
		/// <param name="contextType">The <see cref="ITypeDefinition"/> in whose scope the reference is resolved.</param>
		/// <param name="typeReference">The <see cref="ITypeReference"/> to resolve.</param>
		/// <returns>The retrieved <see cref="ITypeDefinition"/>.</returns>
		internal ITypeDefinition ResolveTypeReference(ResolutionContext context, ITypeDefinition contextType, ITypeReference typeReference) {
			// In the scope of a type parameter with a declaring member, the reference is resolved
			// in that member's scope.
			if ((contextType != null) && (contextType.IsTypeParameter)) {
				ITypeParameter typeParameter = contextType as ITypeParameter;
				if ((typeParameter != null) && (typeParameter.DeclaringMember != null))
					return this.ResolveMemberTypeReference(context, typeParameter.DeclaringMember, typeReference);
			}

			if ((context != null) && (typeReference != null)) {
				ITypeDefinition typeDefinition = typeReference as ITypeDefinition;
				// A reference that is already a definition is returned as is.
				if (typeDefinition != null)
					return typeDefinition;

				IQualifiedName qualifiedName = typeReference.QualifiedName;
				if (qualifiedName != null) {
					// Cache hit
					IDictionary<IQualifiedName, ITypeDefinition> qualifiedNameCache = null;
					// Hits are looked up per context type, keyed by qualified name; there is no
					// caching without a context type.
					if ((contextType != null) && (context.ResolverData.QualifiedNameCache.TryGetValue(contextType, out qualifiedNameCache)) && (qualifiedNameCache.TryGetValue(qualifiedName, out typeDefinition)))
						return typeDefinition;

					ResolutionContext typeContext = context.Clone(contextType);
					if (this.TryResolveQualifiedName(typeContext, qualifiedName)) {
						IResolverResultSet resultSet = typeContext.GetResults();
						if ((resultSet != null) && (resultSet.Results != null)) {
							// Only the first result is used.
							foreach (IResolverResult result in resultSet.Results) {
								typeDefinition = result.Type as ITypeDefinition;
								break;
							}
						}
					}

					// Cache the value
					if (contextType != null) {
						if (qualifiedNameCache == null) {
							qualifiedNameCache = new Dictionary<IQualifiedName, ITypeDefinition>();
							context.ResolverData.QualifiedNameCache[contextType] = qualifiedNameCache;
						}

						qualifiedNameCache[qualifiedName] = typeDefinition;
					}

					return typeDefinition;
				}
			}

			return null;
		}

		/// <summary>
		/// Gets the best type definition for a given type member.
		/// </summary>
		/// <param name="context">The data used when resolving.</param>
		/// <param name="memberDefinition">The <see cref="ITypeMemberDefinition"/> in whose scope the reference is resolved.</param>
		/// <param name="typeReference">The <see cref="ITypeReference"/> to retrieve.</param>
		/// <returns>The retrieved <see cref="ITypeDefinition"/>.</returns>
		internal ITypeDefinition ResolveMemberTypeReference(ResolutionContext context, ITypeMemberDefinition memberDefinition, ITypeReference typeReference) {
			// Same as ResolveTypeReference but scoped to a member and not cached.
			if ((context == null) || (typeReference == null))
				return null;

			ITypeDefinition typeDefinition = typeReference as ITypeDefinition;
			if (typeDefinition != null)
				return typeDefinition;

			IQualifiedName qualifiedName = typeReference.QualifiedName;
			if (qualifiedName != null) {
				ResolutionContext memberContext = context.Clone(memberDefinition);
				if (this.TryResolveQualifiedName(memberContext, qualifiedName)) {
					IResolverResultSet resultSet = memberContext.GetResults();
					if ((resultSet != null) && (resultSet.Results != null)) {
						foreach (IResolverResult result in resultSet.Results) {
							// Only the first result is used.
							return (result.Type as ITypeDefinition);
						}
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Gets the best type definition for an <see cref="Expression"/>.
		/// </summary>
		/// <param name="context">The data used when resolving.</param>
		/// <param name="expression">The <see cref="Expression"/> whose <see cref="ITypeDefinition"/> is being retrieved.</param>
		/// <returns>The retrieved <see cref="ITypeDefinition"/>.</returns>
		internal ITypeDefinition ResolveExpressionType(ResolutionContext context, Expression expression) {
			if (expression == null)
				return null;

			ITypeDefinition result;
			// Hits, including cached nulls, are returned at once.
			if (context.ResolverData.ResolvedExpressionCache.TryGetValue(expression, out result))
				return result;

			// The placeholder stays null if resolution fails, so a failed expression is not
			// resolved again, and an expression that depends on itself gets null instead of
			// recursing.
			context.ResolverData.ResolvedExpressionCache[expression] = null;

			// The expression is resolved from its parent's scope, in a clone of the caller's
			// context.
			ResolutionContext childContext = context.Clone(expression.Parent);
			if (this.TryResolveExpression(childContext, expression)) {
				IResolverResultSet resultSet = childContext.GetResults();
				if ((resultSet != null) && (resultSet.Results != null)) {
					foreach (IResolverResult resolverResult in resultSet.Results) {
						result = (resolverResult.Type as ITypeDefinition);
						// A result whose type is only a reference is resolved in the containing
						// type's scope.
						if ((result == null) && (resolverResult.Type != null)) {
							result = this.ResolveTypeReference(childContext, childContext.Context != null ? childContext.Context.ResolveContainingType(childContext) : null, resolverResult.Type);
						}

						context.ResolverData.ResolvedExpressionCache[expression] = result;
						return result;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Resolves a qualified name alias in the current scope.
		/// </summary>
		private bool TryResolveAliasInScope(ResolutionContext context, string alias) {
			// Reflection-model scopes are searched through their types; otherwise the using
			// aliases of the AST are walked.
			if ((context.Context.ContainingTypeDefinition != null) || (context.Context.ContainingNamespaceDeclaration != null))
				return this.TryResolveAliasInTypeScope(context, alias);

			if (context.Context.ContainingAstNode != null)
				return this.TryResolveAliasName(context, alias);

			return false;
		}

		/// <summary>
		/// Holds a type used for an argument.
		/// </summary>
		private partial class ArgumentTypePair {
			private ITypeDefinition type;

			public ITypeDefinition Type {
				get { return this.type; }
				set { this.type = value; }
			}
		}

		/// <summary>
		/// Creates member results that share a type parameter inferrer.
		/// </summary>
		private sealed class MemberResultFactory {
			/// <summary>
			/// Assigned by the creator before any call; every MemberResult this factory makes is
			/// given this same inferrer.
			/// </summary>
			public TypeParameterInferrer InferenceProcessor;

			public MemberResult CreateMemberResult(ITypeMemberDefinition memberDefinition) {
				return new MemberResult(memberDefinition, this.InferenceProcessor);
			}
		}
	}
}
