using System;
using System.Collections.Generic;
using System.Linq;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation;
using QuaneniaSoftware.Text.Parsing;
using SimpleName = QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.SimpleName;
using QualifiedName = QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.QualifiedName;

namespace ReflectionModel
{
	internal class AnonymousFunction : TypeReferenceBase, IReflectionDefinition, ITypeReference, ITypeDefinition
	{
		private const string AnonymousFunctionName = "__AnonymousFunction";

		private TypeMemberCollection MemberCollection_;
		private Expression ReturnExpression_;
		
		/// <summary>
		/// Statements must not be null, because Cast is applied to them before any null check. Null
		/// parameters leave the method's parameter collection unset.
		/// </summary>
		public AnonymousFunction(bool isAsync, IList<ParameterDeclaration> parameters, IEnumerable<Statement> statements)
		{
			// No Sealed flag, unlike the anonymous type. Kind reads as Delegate.
			this.Attributes = TypeFlags.AccessPublic | TypeFlags.DelegateFlag;
			
			var method = new MethodMember()
				{
					OwningType = this,
					MemberFlags = TypeMemberDefinitionBase.TypeMemberFlags.Public | TypeMemberDefinitionBase.TypeMemberFlags.Method,
					MemberName = Resources2.ResourceStrings.GetStringAt(19689),
				};
			
			// Marks the method async so that callers can treat its return accordingly.
			if (isAsync)
				method.MemberFlags |= TypeMemberDefinitionBase.TypeMemberFlags.Async;
			
			if (parameters != null)
			{
				method.parameters = new ParameterCollection();
				foreach (var parameter in parameters)
				{
					// Null entries are skipped, so the parameter count can be lower than the input
					// list length.
					if (parameter == null)
						continue;
					
					var definition = new ParameterDefinition()
					{
						declaringMember = method,
						parameterName = (parameter.Name != null ? parameter.Name.Text : null),
						parameterType = (parameter.Type != null ? TypeReference.Create(parameter.Type) : null),
					};
					
					method.parameters.Add(definition);
				}
				
				// Locked only after all parameters are added, so later callers cannot change them.
				method.parameters.IsReadOnlyCore = true;
			}
			
			this.MemberCollection_ = new TypeMemberCollection();
			this.MemberCollection_.Add(method);
			// Locked after the single method is added, so Members always holds exactly that one
			// method.
			this.MemberCollection_.IsReadOnlyCore = true;
			
			this.ReturnExpression_ = AnonymousFunction.GetReturnExpression(statements.Cast<IAstNode>());
		}
		
		/// <summary>
		/// First checks for a single-statement body that is one expression statement (node Id
		/// 10043) with a non-null-literal expression. That expression is returned as the function's
		/// result. Otherwise it searches depth-first for a return statement.
		/// </summary>
		private static Expression GetReturnExpression(IEnumerable<IAstNode> nodes)
		{
			if (nodes == null)
				return null;

			// Count() enumerates the sequence once here, and the sequence is enumerated again by
			// FirstOrDefault and the loop.
			if (nodes.Count() == 1)
			{
				var node = nodes.FirstOrDefault();
				if ((node != null) && (node.Id == 10043))
				{
					var statement = node as ExpressionStatement;
					if ((statement != null) && (statement.Expression != null))
					{
						var literal = statement.Expression as LiteralExpression;
						// A bare null literal is not treated as a result, so the search falls
						// through to the return-statement scan.
						if ((literal == null) || (literal.Kind != LiteralExpressionKind.Null))
							return statement.Expression;
					}
				}
			}

			foreach (var node in nodes)
			{
				var expression = AnonymousFunction.GetReturnExpression(node);
				if (expression != null)
					return expression;
			}
			
			return null;
		}
		
		/// <summary>
		/// Depth-first, pre-order search. The first return statement (Id 10095) whose expression is
		/// present and is not a null literal wins. Nested lambdas inside the body are searched as
		/// well.
		/// </summary>
		private static Expression GetReturnExpression(IAstNode node)
		{
			if (node == null)
				return null;

			if (node.Id == 10095)
			{
				var returnStatement = node as ReturnStatement;
				if (returnStatement != null)
				{
					if (returnStatement.Expression != null)
					{
						var literal = returnStatement.Expression as LiteralExpression;
						// A null-literal return is skipped so that a later return with a typed
						// value can determine the result.
						if ((literal == null) || (literal.Kind != LiteralExpressionKind.Null))
							return returnStatement.Expression;
					}
				}
			}
			
			if (node.HasChildren)
			{
				foreach (var child in node.Children)
				{
					var expression = AnonymousFunction.GetReturnExpression(child);
					if (expression != null)
						return expression;
				}
			}

			return null;
		}
		
		/// <summary>
		/// Gets a collection of base types.
		/// </summary>
		public ITypeReferenceCollection BaseTypes
		{
			// Reports MulticastDelegate as the only base, which fits the Delegate kind set in the
			// constructor.
			get { return TypeReferenceCache.MulticastDelegateOnly; }
		}

		/// <summary>
		/// Gets the type that declares the current type, if it's nested.
		/// </summary>
		public ITypeDefinition DeclaringType
		{
			get { return null; }
		}

		/// <summary>
		/// Gets the type's documentation comment, if any.
		/// </summary>
		public string DocumentationComment
		{
			get { return null; }
		}

		/// <summary>
		/// Gets the type's full name, not including the namespace.
		/// </summary>
		public string FullName
		{
			get { return this.Name; }
		}
		
		/// <summary>
		/// Gets whether the type is anonymous.
		/// </summary>
		public bool IsAnonymous
		{
			get { return true; }
		}

		/// <summary>
		/// Gets whether the type is a nested type.
		/// </summary>
		public bool IsNested
		{
			get { return this.DeclaringType != null; }
		}

		/// <summary>
		/// Gets whether the type is a type definition.
		/// </summary>
		public override bool IsTypeDefinition
		{
			get { return true; }
		}

		/// <summary>
		/// Gets a collection of members.
		/// </summary>
		public ITypeMemberDefinitionCollection Members
		{
			get { return (this.MemberCollection_ != null) ? this.MemberCollection_ : TypeMemberCollection.Empty; }
		}

		/// <summary>
		/// Gets the type's name.
		/// </summary>
		public override string Name
		{
			get { return Resources2.ResourceStrings.GetStringAt(19698); }
		}
		
		/// <summary>
		/// Gets the namespace name that contains the type.
		/// </summary>
		public string Namespace
		{
			get { return null; }
		}
		
		/// <summary>
		/// Gets the namespace declaration that contains the type.
		/// </summary>
		public INamespaceDeclaration NamespaceDeclaration
		{
			get { return null; }
		}

		/// <summary>
		/// Gets a collection of nested types.
		/// </summary>
		public ITypeDefinitionCollection NestedTypes
		{
			get { return TypeDefinitionCollection.Empty; }
		}

		/// <summary>
		/// Gets a reference to the type's qualified name.
		/// </summary>
		public override IQualifiedName QualifiedName
		{
			get
			{
				var namespaceName = null as string;
				var isGlobal = true;
				var names = new ISimpleName[]
					{
						new SimpleName(this.Name, new IQualifiedName[0])
					};
				return new QualifiedName(namespaceName, isGlobal, names);
			}
		}
		
		/// <summary>
		/// Gets the expression from an anonymous function's return statement.
		/// </summary>
		public Expression ReturnExpression
		{
			// Null when no qualifying expression was found, for example an empty body or only null
			// returns.
			get { return this.ReturnExpression_; }
		}

		/// <summary>
		/// Returns a string that represents this instance.
		/// </summary>
		/// <returns>A <see cref="String"/> that represents this instance.</returns>
		public override string ToString()
		{
			return Resources2.ResourceStrings.GetStringAt(19727);
		}
		
		/// <summary>
		/// Gets a collection of type parameters.
		/// </summary>
		public ITypeParameterCollection TypeParameters
		{
			get { return TypeParameterCollection.Empty; }
		}
	}
}
