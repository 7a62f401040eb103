using System.Collections.Generic;
using System.Linq;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Resolution;

namespace ResolverResults
{
	internal partial class ResolutionContext
	{
		public partial class NamespaceEntry
		{
			public INamespaceDefinition Definition
			{
				get { return this.namespaceDefinition; }
				set { this.namespaceDefinition = value; }
			}

			public bool? IsInstance
			{
				// A namespace is never an instance, so this is false, never null.
				get { return false; }
			}

			public IEnumerable<IResolverResult> GetChildResults( INamespaceResolverResult bestTypeResult )
			{
				// A namespace with the same full name as the best type result is merged into that
				// result, and null is returned instead of a new result. Callers must accept null.
				if ( ( bestTypeResult != null ) && ( bestTypeResult.FullName == this.Definition.FullName ) )
				{
					bestTypeResult.Definitions.Add( this.Definition );
					return null;
				}
				return new IResolverResult[] { new NamespaceResolverResult2( this.Definition ) };
			}

			public ITypeDefinition ResolveType( ResolutionContext resolverContext )
			{
				// Namespaces have no type, so this is always null.
				return null;
			}
		}

		private partial class ParameterEntry
		{
			public IParameterDefinition Definition
			{
				get { return this.parameterDefinition; }
				set { this.parameterDefinition = value; }
			}

			public bool? IsInstance
			{
				get { return true; }
			}

			public IEnumerable<IResolverResult> GetChildResults( INamespaceResolverResult bestTypeResult )
			{
				return new IResolverResult[] { new ParameterResolverResult( this.Definition ) };
			}

			public ITypeDefinition ResolveType( ResolutionContext resolverContext )
			{
				return resolverContext.resolverData.Resolver.ResolveMemberTypeReference( resolverContext, this.Definition.DeclaringMember, this.Definition.Type );
			}
		}

		private partial class CandidateGroup
		{
			public bool? IsInstance
			{
				get { return true; }
			}

			public IEnumerable<IResolverResult> GetChildResults( INamespaceResolverResult bestTypeResult )
			{
				// The selector is created on the first call and reused after that.
				if ( bestMemberSelector == null )
					bestMemberSelector = ToResolverResult;
				// The ordering is deferred: GetMatchRank runs only when the caller enumerates. The
				// lowest rank comes first.
				return this.Members.OrderBy( this.GetMatchRank ).Select( bestMemberSelector );
			}

			public ITypeDefinition ResolveType( ResolutionContext resolverContext )
			{
				var member = this.BestMember;
				// With no best member there is no return type to resolve.
				if ( member == null )
					return null;
				return resolverContext.resolverData.Resolver.ResolveMemberTypeReference( resolverContext, member, member.ReturnType );
			}
		}

		private partial class ObjectCreationCandidate
		{
			public bool? IsInstance
			{
				get { return this.isInstance; }
				set { this.isInstance = value; }
			}

			public IEnumerable<IResolverResult> GetChildResults( INamespaceResolverResult bestTypeResult )
			{
				// A null IsInstance counts as not an instance here.
				return new IResolverResult[] { new TypeResolverResult2( this.Type, this.IsInstance == true ) };
			}

			public ITypeDefinition ResolveType( ResolutionContext resolverContext )
			{
				return this.Type;
			}
		}

		private partial class VariableEntry
		{
			public IVariableDefinition Definition
			{
				get { return this.variableDefinition; }
				set { this.variableDefinition = value; }
			}

			public bool? IsInstance
			{
				get { return true; }
			}

			public IEnumerable<IResolverResult> GetChildResults( INamespaceResolverResult bestTypeResult )
			{
				return new IResolverResult[] { new VariableResolverResult( this.Definition ) };
			}

			public ITypeDefinition ResolveType( ResolutionContext resolverContext )
			{
				return resolverContext.resolverData.Resolver.ResolveMemberTypeReference( resolverContext, this.Definition.DeclaringMember, this.Definition.Type );
			}
		}
	}
}
