using System;
using System.Collections.Generic;
using System.Linq;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using ReflectionModel;

namespace ResolverResults
{
	internal partial class ResolutionContext
	{
		private bool isRooted;
		private bool canUnrootedSimpleNameIgnoreUsings;

		public bool IsRooted
		{
			get { return this.isRooted; }
			set { this.isRooted = value; }
		}

		public bool CanUnrootedSimpleNameIgnoreUsings
		{
			get { return this.canUnrootedSimpleNameIgnoreUsings; }
			set { this.canUnrootedSimpleNameIgnoreUsings = value; }
		}

		public ResolverContext ResolverData
		{
			get { return this.resolverData; }
		}

		public void SetIsInstance( bool? isInstance )
		{
			// Only object-creation candidates take this flag. Every other entry kind has a fixed
			// IsInstance.
			foreach ( var entry in this.entries.OfType<ObjectCreationCandidate>() )
				entry.IsInstance = isInstance;
		}

		public void SetFinalSegment( bool isInstance )
		{
			this.SetIsInstance( isInstance );
		}

		public void ApplyPointerAndArrayModifiers( int pointerLevel, IList<int> arrayRanks )
		{
			foreach ( var entry in this.entries.OfType<ObjectCreationCandidate>() )
				entry.Type = (ITypeDefinition)TypeReferenceBuilder.Create( entry.Type, pointerLevel, arrayRanks );
		}

		private ITypeDefinition ConstructGenericType( ITypeDefinition type, IList<IQualifiedName> typeArguments )
		{
			// A null or empty argument list returns the type unchanged, with no constructed
			// wrapper.
			if ( ( typeArguments == null ) || ( typeArguments.Count == 0 ) )
				return type;

			var arguments = new TypeReferenceCache();
			foreach ( var typeArgument in typeArguments )
				arguments.Add( TypeReference.Create( typeArgument ) );
			// The argument cache is frozen once it is filled, before the constructed type gets it.
			arguments.IsReadOnlyCore = true;
			return new ConstructedTypeDefinition( type, arguments, type.DeclaringType, this.resolverData.Resolver.IsCaseSensitive );
		}

		/// <summary>
		/// A null isInstance accepts static and instance members alike. A null name matches every
		/// name, and a null filter accepts everything. Accessibility is always checked.
		/// </summary>
		private IList<ITypeMemberDefinition> GetMembers( ITypeDefinition type, bool? isInstance, ISimpleName name, bool includeInherited, Func<ITypeMemberDefinition, bool> filter )
		{
			var containingType = this.GetContainingType();
			// With inheritance on, members from every type in the chain are collected. Same-named
			// members from base and derived types are not merged.
			var types = includeInherited ? this.resolverData.Resolver.GetInheritanceChain( this, containingType, type ) : new[] { type };
			var result = new List<ITypeMemberDefinition>();
			foreach ( var searchType in types )
			{
				foreach ( var member in searchType.Members )
				{
					if ( ( member == null ) || ( ( name != null ) && !this.resolverData.Resolver.NamesEqual( member.Name, name.Text ) ) )
						continue;
					// Constructors pass whatever static or instance state is asked for. Otherwise
					// true drops static members and false drops instance members.
					if ( ( isInstance.HasValue ) && ( member.Kind != TypeMemberDefinitionKind.Constructor ) && ( member.IsStatic == isInstance.Value ) )
						continue;
					if ( ( ( filter == null ) || filter( member ) ) && this.IsAccessible( containingType, member ) )
						result.Add( member );
				}
			}
			return result;
		}

		private IList<ITypeMemberDefinition> GetModuleMembers( ITypeDefinition type, ISimpleName name, Func<ITypeMemberDefinition, bool> filter )
		{
			var result = new List<ITypeMemberDefinition>();
			// Only nested standard modules are searched, and only their own members, with no
			// static filter.
			foreach ( var module in type.NestedTypes.Where( t => ( t != null ) && t.IsStandardModule ) )
				result.AddRange( this.GetMembers( module, null, name, false, filter ) );
			return result;
		}

		private ITypeDefinition FindNestedType( ITypeDefinition type, ISimpleName name )
		{
			bool caseSensitive = this.resolverData.Resolver.IsCaseSensitive;
			foreach ( var searchType in this.resolverData.Resolver.GetInheritanceChain( this, this.GetContainingType(), type ) )
			{
				// The first type in the inheritance chain that has a matching nested type wins.
				var nestedType = searchType.NestedTypes[ ReflectionExtensions.ToGenericName( name ), caseSensitive ];
				if ( nestedType != null )
					return nestedType;
			}
			return null;
		}

		private bool IsAccessible( ITypeDefinition contextType, ITypeDefinition type )
		{
			switch ( type.Access )
			{
				case TypeAccess.Public:
					return true;
				case TypeAccess.Private:
					// A private type with no declaring type is always accessible.
					return ( type.DeclaringType == null ) || this.IsWithinType( contextType, type.DeclaringType );
				case TypeAccess.Family:
					// Family access needs a declaring type; a top-level family type is never
					// accessible.
					return ( type.DeclaringType != null ) && this.IsDerivedFrom( contextType, type.DeclaringType );
				default:
					// Any other access is accepted inside the project or, for a nested type, from
					// a derived context.
					return this.IsInProject( type ) || ( ( type.DeclaringType != null ) && this.IsDerivedFrom( contextType, type.DeclaringType ) );
			}
		}

		private bool IsAccessible( ITypeDefinition contextType, ITypeMemberDefinition member )
		{
			// A member with no declaring type passes every access check.
			var declaringType = member.DeclaringType;
			switch ( member.Access )
			{
				case TypeMemberAccess.Public:
					return true;
				case TypeMemberAccess.Private:
					return ( declaringType == null ) || this.IsWithinType( contextType, declaringType );
				case TypeMemberAccess.Family:
					return ( declaringType == null ) || this.IsDerivedFrom( contextType, declaringType );
				case TypeMemberAccess.Assembly:
					return ( declaringType == null ) || this.IsInProject( declaringType );
				default:
					return ( declaringType == null ) || this.IsInProject( declaringType ) || this.IsDerivedFrom( contextType, declaringType );
			}
		}

		private bool IsExtensionMethodAccessible( ITypeDefinition searchType, ITypeMemberDefinition member )
		{
			var extensionType = member.ExtensionType;
			// A null match score becomes -1 and fails. A member with no extension type always
			// passes.
			return ( extensionType == null ) || this.GetTypeMatchScore( searchType, extensionType ).GetValueOrDefault( -1 ) >= 0;
		}

		private bool IsWithinType( ITypeDefinition contextType, ITypeDefinition type )
		{
			// The context type and each of its enclosing types are tried, so nested types reach
			// the private members of outer types.
			for ( var current = contextType; current != null; current = current.DeclaringType )
			{
				// A null (indeterminate) result counts as not the same type.
				if ( CheckTypeEquivalence( current, type ) == true )
					return true;
			}
			return false;
		}

		private bool IsDerivedFrom( ITypeDefinition contextType, ITypeDefinition type )
		{
			for ( var current = contextType; current != null; current = current.DeclaringType )
			{
				// The inheritance chain of every enclosing type is searched, not only that of the
				// context type itself.
				if ( this.resolverData.Resolver.GetInheritanceChain( this, current, current ).Any( t => CheckTypeEquivalence( t, type ) == true ) )
					return true;
			}
			return false;
		}

		private bool IsInProject( ITypeDefinition type )
		{
			var projectName = this.resolverData.Resolver.ProjectAssembly.GetAssemblyName();
			// A null assembly name counts as belonging to the project.
			return ( type.AssemblyName == null ) || type.AssemblyName.Equals( projectName );
		}

		/// <summary>
		/// Three-valued: null when either side is null or a type parameter. Type arguments are
		/// compared recursively, and a null comparison between arguments counts as equal (only
		/// false fails).
		/// </summary>
		private static bool? CheckTypeEquivalence( ITypeDefinition type, ITypeDefinition testType )
		{
			if ( ( type == null ) || ( testType == null ) || type.IsTypeParameter || testType.IsTypeParameter )
				return null;
			if ( object.ReferenceEquals( type, testType ) )
				return true;
			return ( type.FullName == testType.FullName ) && ( GetUnboundName( type ) == GetUnboundName( testType ) ) && type.TypeArguments.Count == testType.TypeArguments.Count
				&& type.TypeArguments.Zip( testType.TypeArguments, ( a, b ) => CheckTypeEquivalence( a as ITypeDefinition, b as ITypeDefinition ) != false ).All( equal => equal );
		}

		private static string GetUnboundName( ITypeReference type )
		{
			var name = type.QualifiedName;
			if ( ( name == null ) || !name.HasIdentifiers )
				return null;
			// For example, identifiers System, Collections, Generic and List, with one type
			// argument on List, give "System.Collections.Generic.List`1". Only the last
			// identifier's arguments count toward the suffix.
			return string.Join( ".", name.Identifiers.Select( n => n.Text ) ) + "`" + name.Identifiers.Last().TypeArguments.Count;
		}

		private bool? MatchesType( ITypeDefinition type, ITypeDefinition unboundType )
		{
			if ( ( type == null ) || ( unboundType == null ) )
				return null;
			return GetUnboundName( type ) == GetUnboundName( unboundType );
		}

		public bool? IsTypeReferenceExtension( ITypeDefinition resolvedType, ITypeReference potentialType )
		{
			// A type parameter is never taken as an extension target; the result is null.
			if ( ( resolvedType == null ) || ( potentialType == null ) || potentialType.IsTypeParameter )
				return null;
			return GetUnboundName( resolvedType ) == GetUnboundName( potentialType );
		}

		public bool IsTypeDefinitionExtension( ITypeDefinition potentialType, ITypeDefinition resolvedType )
		{
			// The arguments are passed in swapped order, and null counts as false.
			return this.IsTypeReferenceExtension( resolvedType, potentialType ) == true;
		}

		private INamespaceDeclaration GetTypeDeclaration( ITypeDefinition type )
		{
			// The nearest declaring type with a namespace declaration wins; otherwise the
			// context's namespace is used.
			for ( var current = type; current != null; current = current.DeclaringType )
			{
				if ( current.NamespaceDeclaration != null )
					return current.NamespaceDeclaration;
			}
			return ( this.context != null ) ? this.context.ContainingNamespaceDeclaration : null;
		}

		private IEnumerable<string> GetImportedNamespaceNames( INamespaceDeclaration declaration, bool includeChildNamespaces )
		{
			var result = new List<string>();
			// The walk goes from the innermost namespace outward, so inner names come first.
			// Duplicates are skipped and the first position is kept.
			for ( var current = declaration; current != null; current = current.Parent )
			{
				if ( !string.IsNullOrEmpty( current.FullName ) && !result.Contains( current.FullName ) )
					result.Add( current.FullName );
				if ( current.UsingDirectives == null )
					continue;
				foreach ( var usingDirective in current.UsingDirectives.Where( u => ( u != null ) && ( u.Name != null ) ) )
				{
					var name = ReflectionExtensions.ToQualifiedString( usingDirective.Name );
					if ( !result.Contains( name ) )
						result.Add( name );
					// For example, inside namespace A.B, "using C" adds both "C" and "A.B.C".
					if ( includeChildNamespaces && ( current.FullName != null ) && !result.Contains( current.FullName + "." + name ) )
						result.Add( current.FullName + "." + name );
				}
			}
			return result;
		}

		private partial class ScopeFlagSet
		{
			internal void SetFlag( ScopeFlag flags, bool value )
			{
				// True sets the given bits and false clears them; other bits are kept.
				this.flagValue = value ? ( this.flagValue | flags ) : ( this.flagValue & ~flags );
			}
		}

		public partial class ScopeContext
		{
			public INamespaceDeclaration ContainingNamespaceDeclaration
			{
				get { return this.namespaceDeclaration; }
			}

			public ITypeDefinition ContainingTypeDefinition
			{
				get { return this.typeDefinition; }
			}

			public ITypeMemberDefinition ContainingTypeMemberDefinition
			{
				get { return this.memberDefinition; }
			}

			public bool IsInStaticTypeMember
			{
				get
				{
					// A resolved member definition takes precedence over the syntax modifiers.
					// Outside a type declaration the answer is false.
					if ( this.memberDefinition != null )
						return this.memberDefinition.IsStatic;
					if ( this.ContainingAstTypeDeclaration == null )
						return false;
					return ( this.astMemberDeclaration != null ) && ( ( this.astMemberDeclaration.Modifiers & Modifiers.Static ) == Modifiers.Static );
				}
			}

			public ITypeDefinition ResolveContainingType( ResolutionContext context )
			{
				if ( this.declaringType != null )
					return this.declaringType;

				var declaration = this.ContainingAstTypeDeclaration;
				if ( ( declaration == null ) || ( context == null ) )
					return null;

				ITypeDefinition result;
				var cache = context.ResolverData.ResolvedTypeDeclarationCache;
				if ( !cache.TryGetValue( declaration, out result ) )
				{
					// A null placeholder is stored first, so a re-entrant resolution of the same
					// declaration returns null instead of recursing without end. If resolution
					// throws, the placeholder stays and later calls return null.
					cache[ declaration ] = null;
					result = context.ResolverData.Resolver.ResolveTypeDeclaration( context, declaration );
					cache[ declaration ] = result;
				}
				return result;
			}
		}
	}
}
