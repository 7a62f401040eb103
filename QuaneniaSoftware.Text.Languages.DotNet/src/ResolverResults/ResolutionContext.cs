using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation;
using Microsoft.VisualStudio.TextTemplating;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using System.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;

using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation;
using System.IO;
using System.Windows.Threading;
using QuaneniaSoftware.Windows;
using System.Windows;

namespace ResolverResults
{
	internal partial class ResolutionContext
	{
		#region Constants

		private const string GlobalKeyword = "global";

		#endregion

		#region Construction

		/// <summary>
		/// Initializes a new instance of <see cref="ResolutionContext"/>.
		/// </summary>
		/// <param name="resolverData">The resolver data to use.</param>
		/// <param name="context">The scope context which helps determine the resolution context.</param>
		public ResolutionContext( ResolverContext resolverData, ResolutionContext.ScopeContext context )
			: this()
		{
			// Both arguments are required; the slot arrays are sized from `resolverData`.
			if ( resolverData == null )
				throw new ArgumentNullException( @"resolverData" );

			if ( context == null )
				throw new ArgumentNullException( @"context" );

			this.resolverData = resolverData;
			this.context = context;
			// One slot per loaded assembly. Slot i always stands for `resolverData.Assemblies[i]`,
			// and a null slot means nothing matched in that assembly. `scratchEntries` must have
			// the same length because the two arrays are swapped.
			this.entries = new ResolutionContext.Candidate[ resolverData.Assemblies.Count ];
			this.scratchEntries = new ResolutionContext.Candidate[ entries.Length ];
		}

		/// <summary>
		/// Used only by the field initializer path of the public constructor; the arrays are left
		/// null here.
		/// </summary>
		private ResolutionContext()
		{ }

		#endregion

		#region Fields

		private ResolutionContext.ScopeContext context;
		private ResolutionContext.Candidate[] entries;
		private int level;
		private ResolutionContext.Candidate[] scratchEntries;
		private ResolutionContext.ScopeFlagSet flags = new ResolutionContext.ScopeFlagSet();
		private ResolverContext resolverData;

		private static Func<QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeDefinition, int> orderByTypeKey;
		private static Func<QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition, bool> memberAccessFilter;
		private static Func<QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition, bool> memberVisibilityFilter;
		private static Func<QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition, bool> memberKindFilter;
		private static Func<QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition, bool> memberNameFilter;

		#endregion

		#region Methods

		#region Clone

		/// <summary>
		/// Clones this <see cref="ResolutionContext"/> instance.
		/// </summary>
		/// <returns>A new <see cref="ResolutionContext"/> instance.</returns>
		public ResolutionContext Clone()
		{
			// Entries are not copied; the clone starts with all-null slots and one deeper `level`.
			// A null scope is replaced by an empty one so the new instance never holds a null
			// context.
			return new ResolutionContext( this.resolverData, this.context == null ? new ResolutionContext.ScopeContext( default( QuaneniaSoftware.Text.Parsing.IAstNode ) ) : this.context.Clone() ) { level = this.level + 1 };
		}

		/// <summary>
		/// Clones this <see cref="ResolutionContext"/> instance, but uses the specified node to determine the context.
		/// </summary>
		/// <param name="node">The AST node to use.</param>
		/// <returns>A new <see cref="ResolutionContext"/> instance.</returns>
		public ResolutionContext Clone( QuaneniaSoftware.Text.Parsing.IAstNode node )
		{
			// Like the other Clone overloads, this gives all-null slots and `level` + 1. The
			// caller must root the clone before matching.
			var result = new ResolutionContext( this.resolverData, new ResolutionContext.ScopeContext( node ) ) { level = this.level + 1 };
			return result;
		}

		/// <summary>
		/// Clones this <see cref="ResolutionContext"/> instance, but uses the specified type member definition to determine the context.
		/// </summary>
		/// <param name="typeMemberDefinition">The type member definition to use.</param>
		/// <returns>A new <see cref="ResolutionContext"/> instance.</returns>
		public ResolutionContext Clone( ITypeMemberDefinition typeMemberDefinition )
		{
			var result = new ResolutionContext( this.resolverData, new ResolutionContext.ScopeContext( typeMemberDefinition ) ) { level = this.level + 1 };
			return result;
		}

		/// <summary>
		/// Clones this <see cref="ResolutionContext"/> instance, but uses the specified type definition to determine the context.
		/// </summary>
		/// <param name="typeDefinition">The type definition to use.</param>
		/// <returns>A new <see cref="ResolutionContext"/> instance.</returns>
		public ResolutionContext Clone( ITypeDefinition typeDefinition )
		{
			var result = new ResolutionContext( this.resolverData, new ResolutionContext.ScopeContext( typeDefinition ) ) { level = this.level + 1 };
			return result;
		}

		/// <summary>
		/// Clones this <see cref="ResolutionContext"/> instance, but uses the specified namespace declaration to determine the context.
		/// </summary>
		/// <param name="namespaceDeclaration">The namespace declaration to use.</param>
		/// <returns>A new <see cref="ResolutionContext"/> instance.</returns>
		public ResolutionContext Clone( INamespaceDeclaration namespaceDeclaration )
		{
			var result = new ResolutionContext( this.resolverData, new ResolutionContext.ScopeContext( namespaceDeclaration ) ) { level = this.level + 1 };
			return result;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the <see cref="ResolutionContext.ScopeContext"/> instance which helps determine the resolution context.
		/// </summary>
		/// <value>The <see cref="ResolutionContext.ScopeContext"/> instance.</value>
		public ResolutionContext.ScopeContext Context
		{
			get { return this.context; }
			set { this.context = value; }
		}


		#endregion

		#endregion


		#region Methods

		public void CopyEntriesFrom( ResolutionContext context )
		{
			if ( context != null )
			{
				this.entries = ( ResolutionContext.Candidate[] )context.entries.Clone();

				bool rooted = context.IsRooted;
				this.IsRooted = rooted;
			}
		}

		#region GetResult

		/// <summary>
		/// Gets the resolver result set.
		/// </summary>
		/// <returns>An IResolverResultSet that contains the result set for this member.</returns>
		public QuaneniaSoftware.Text.Languages.DotNet.Resolution.IResolverResultSet GetResults()
		{
			var resultSet = new ResolverResultSet();

			QuaneniaSoftware.Text.Languages.DotNet.Resolution.INamespaceResolverResult bestTypeResult = default( QuaneniaSoftware.Text.Languages.DotNet.Resolution.INamespaceResolverResult );
			// Slots are visited in assembly order. The first namespace result produced by any slot
			// becomes `bestTypeResult`, and it is handed to every later slot. Reordering the
			// assemblies can therefore change what later slots return.
			foreach ( ResolutionContext.Candidate resolverTarget in this.entries )
			{
				if ( resolverTarget != null )
				{
					var results = resolverTarget.GetChildResults( bestTypeResult );
					if ( results != null )
					{
						foreach ( QuaneniaSoftware.Text.Languages.DotNet.Resolution.IResolverResult result in results )
						{
							if ( result != null )
							{
								// Only the first namespace result is kept; later ones do not
								// replace it.
								if ( bestTypeResult == null )
									bestTypeResult = result as QuaneniaSoftware.Text.Languages.DotNet.Resolution.INamespaceResolverResult;

								resultSet.Results.Add( result );
							}
						}
					}
				}
			}

			return resultSet;
		}

		#endregion

		#region Match

		#region MatchNamespace

		/// <summary>
		/// Looks up the child namespace `name` under every namespace slot. A slot that is not a
		/// namespace, or has no such child, becomes null. If no slot matches, `entries` stays as it
		/// was and the call returns false, so the caller can try another kind of match on the same
		/// state.
		/// </summary>
		public bool TryResolveNamespace( string name )
		{
			bool result = false;
			bool caseSensitive = this.resolverData.Resolver.IsCaseSensitive;
			for ( int i = 0; i < this.entries.Length; i++ )
			{
				var resolverTarget = this.entries[ i ] as NamespaceEntry;
				if ( resolverTarget != null )
				{
					INamespaceDefinition childNamespace = resolverTarget.Definition.Children[ name, caseSensitive ];
					if ( childNamespace != null )
					{
						this.scratchEntries[ i ] = new NamespaceEntry( childNamespace );
						result = true;
					}
					else
					{
						this.scratchEntries[ i ] = null;
					}
				}
				else
				{
					this.scratchEntries[ i ] = null;
				}
			}

			if ( result )
			{
				// Double buffering: the new slots are written into `scratchEntries` and only
				// swapped in when at least one slot matched. The old array becomes the next
				// scratch buffer, so no array is allocated per step. The swap also leaves any
				// array shared through CopyEntriesFrom untouched.
				var t = this.entries;
				this.entries = this.scratchEntries;
				this.scratchEntries = t;
				this.IsRooted = true;
			}

			return result;
		}

		#endregion

		#region MatchNonExtensionType

		/// <summary>
		/// Resolves `name` inside the standard modules of each namespace slot. Matching members
		/// take priority. Only when no module has a member of that name is a nested type of that
		/// name tried. Slots that are not namespaces, or have no modules, become null.
		/// </summary>
		public bool TryResolveTypeMember( QuaneniaSoftware.Text.Languages.DotNet.Reflection.ISimpleName name )
		{
			bool result = false;
			QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeDefinition resolverContext = null;

			for ( int i = 0; i < this.entries.Length; i++ )
			{
				QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeDefinitionCollection typeDefinitions = null;
				bool slotMatched = false;
				var resolverTarget = this.entries[ i ] as NamespaceEntry;
				if ( resolverTarget != null )
				{
					var resolverNamespaceTarget = resolverTarget.Definition;
					if ( resolverNamespaceTarget != null )
					{
						typeDefinitions = resolverNamespaceTarget.StandardModules;
					}
				}

				if ( ( typeDefinitions != null ) && ( typeDefinitions.Count > 0 ) )
				{
					// If the extension methods are in a standard module (which must be a non-extension type)...
					foreach ( var typeDef in typeDefinitions )
					{
						if ( typeDef != null )
						{
							// ...find the matching methods...
							var members = this.GetMembers( typeDef, null, name, true, null );

							// ...and if there are results...
							if ( ( members != null ) && ( members.Count > 0 ) )
							{
								// ...use the extension method as the matching result
								this.scratchEntries[ i ] = new CandidateGroup( members );
								result = true;
								slotMatched = true;
								// The first module with a match wins for this slot. Later modules
								// are not searched, and their members are not merged.
								break;
							}
						}
					}

					// The nested type search runs for each slot whose modules had no matching
					// member.
					if ( !slotMatched )
					{
						// Iterate through all available types
						foreach ( var typeDef in typeDefinitions )
						{
							if ( typeDef != null )
							{
								var matchingExtensionType = this.FindNestedType( typeDef, name );
								if ( matchingExtensionType != null )
								{
									// The containing type is resolved lazily, once per call, and
									// only if a nested type is actually found.
									if ( ( resolverContext == null ) && ( this.context != null ) )
										resolverContext = this.GetContainingType();

									if ( this.IsAccessible( resolverContext, matchingExtensionType ) )
									{
										this.scratchEntries[ i ] = new ObjectCreationCandidate( this.ConstructGenericType( matchingExtensionType, name.TypeArguments ), false );
										result = true;
										slotMatched = true;
										break;
									}
								}
							}
						}
					}

					// Skips the null assignment below so the matched slot keeps its candidate.
					if ( slotMatched )
						continue;
				}

				this.scratchEntries[ i ] = null;
			}

			if ( result )
			{
				var t = this.entries;
				this.entries = this.scratchEntries;
				this.scratchEntries = t;
				this.IsRooted = true;
			}

			return result;
		}


		#endregion

		#region MatchType

		/// <summary>
		/// Advances each slot by one type name. A namespace slot looks the type up by its generic
		/// name (the name plus its arity). A type slot looks for a nested type. Any other slot kind
		/// becomes null. A namespace-level type is checked for accessibility with no containing
		/// type. A nested type is checked relative to its outer type.
		/// </summary>
		public bool TryResolveType( QuaneniaSoftware.Text.Languages.DotNet.Reflection.ISimpleName name )
		{
			ResolutionContext.NamespaceEntry namespaceTarget = default(ResolutionContext.NamespaceEntry);
			bool result = false;

			bool caseSensitive = this.resolverData.Resolver.IsCaseSensitive;
			for ( int i = 0; i < this.entries.Length; i++ )
			{
				namespaceTarget = this.entries[ i ] as NamespaceEntry;
				if ( namespaceTarget != null )
				{
					// ToGenericName folds the type argument count into the lookup key, so `List`
					// and `List<T>` do not collide.
					var type = namespaceTarget.Definition.Types[ ReflectionExtensions.ToGenericName( name ), caseSensitive ];
					if ( ( type != null ) && this.IsAccessible( null, type ) )
					{
						this.scratchEntries[ i ] = new ObjectCreationCandidate( this.ConstructGenericType( type, name.TypeArguments ), false );
						result = true;
					}
					else
					{
						this.scratchEntries[ i ] = null;
					}
				}
				else
				{
					var typeTarget = this.entries[ i ] as ObjectCreationCandidate;
					if ( typeTarget != null )
					{
						var genericType = typeTarget.Type;
						if ( genericType != null )
						{
							var type = this.FindNestedType( genericType, name );
							if ( ( type != null ) && this.IsAccessible( genericType, type ) )
							{
								this.scratchEntries[ i ] = new ObjectCreationCandidate( this.ConstructGenericType( type, name.TypeArguments ), false );
								result = true;
							}
							else
							{
								this.scratchEntries[ i ] = null;
							}
						}
						else
						{
							this.scratchEntries[ i ] = null;
						}
					}
					else
					{
						this.scratchEntries[ i ] = null;
					}
				}
			}

			if ( result )
			{
				var t = this.entries;
				this.entries = this.scratchEntries;
				this.scratchEntries = t;
				this.IsRooted = true;
			}

			return result;
		}

		#endregion

		#region MatchUnqualifiedMember

		/// <summary>
		/// Tries to match the <see cref="ISimpleName"/> to an unqualified member.
		/// </summary>
		/// <param name="name">The name to use for matching.</param>
		/// <param name="foldToModule">Indicates whether to also consider VB modules which are folded into partial class declarations.</param>
		/// <param name="filter">The filter applied to the candidate members.</param>
		/// <returns><c>true</c> if the match succeeded; otherwise, <c>false</c>.</returns>
		public bool TryResolveMember( QuaneniaSoftware.Text.Languages.DotNet.Reflection.ISimpleName name, bool foldToModule, Func<QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition, bool> filter )
		{
			// Replaces each slot that resolves to a type with the group of members named `name`.
			// Slots with no type or no members become null, and `entries` changes only if some
			// slot matched.
			bool result = false;

			for ( int i = 0; i < this.entries.Length; i++ )
			{
				QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeDefinition typeDefinition = null;
				var typeTarget = this.entries[ i ];
				if ( typeTarget != null )
					typeDefinition = typeTarget.ResolveType( this );

				if ( typeDefinition != null )
				{
					// Get the instance setting...
					var isInstance = typeTarget.IsInstance;
					// An unknown instance flag is treated as static inside a static member, so
					// instance members are filtered out there.
					if ( ( !isInstance.HasValue ) && ( this.context != null ) && ( this.context.IsInStaticTypeMember ) )
						isInstance = false;

					// Get the member lists, folding in a module if necessary 
					var members = this.GetMembers( typeDefinition, isInstance, name, true, filter );
					var moduleMembers = default(IList<QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition>);
					// Module members are folded in only when the target is known to be an
					// instance. A null flag counts as not an instance.
					if ( ( foldToModule ) && ( isInstance.GetValueOrDefault() ) && ( isInstance.HasValue ) )
					{
						moduleMembers = this.GetModuleMembers( typeDefinition, name, filter );
					}

					// Create the target
					if ( ( ( members != null ) && ( members.Count > 0 ) ) || ( ( moduleMembers != null ) && ( moduleMembers.Count > 0 ) ) )
					{
						if ( moduleMembers != null )
						{
							if ( members != null )
							{
								// When the list returned by GetMembers is read-only, the module
								// members are dropped rather than merged. A slot then holds only
								// the type's own members.
								if ( !members.IsReadOnly )
								{
									foreach ( var member in moduleMembers )
									{
										members.Add( member );
									}
								}
							}
							else
							{
								// With no own members, the module list is used directly. It is not
								// copied.
								members = moduleMembers;
							}
						}

						this.scratchEntries[ i ] = new CandidateGroup( members );
						result = true;
					}
					else
					{
						this.scratchEntries[ i ] = null;
					}
				}
				else
				{
					this.scratchEntries[ i ] = null;
				}
			}

			if ( result )
			{
				var t = this.entries;
				this.entries = this.scratchEntries;
				this.scratchEntries = t;
				this.IsRooted = true;
			}

			return result;
		}

		#endregion

		#region MatchUnqualifiedType

		/// <summary>
		/// Tries to match a type parameter.
		/// </summary>
		/// <param name="typeParameterName">The name of the type parameter to match.</param>
		/// <returns><c>true</c> if the match succeeded; otherwise, <c>false</c>.</returns>
		public bool TryResolveTypeParameter( string typeParameterName )
		{
			bool result = false;
			bool caseSensitive = this.resolverData.Resolver.IsCaseSensitive;
			for ( int i = 0; i < this.entries.Length; i++ )
			{
				var typeTarget = this.entries[ i ] as ObjectCreationCandidate;
				if ( typeTarget != null )
				{
					var typeDef = typeTarget.Type;
					if ( typeDef != null )
					{
						// Check the type parameter list
						var typeParameter = typeDef.TypeParameters[ typeParameterName, caseSensitive ];
						if ( typeParameter != null )
						{
							this.scratchEntries[ i ] = new ObjectCreationCandidate( typeParameter, false );
							result = true;
						}
						else
						{
							this.scratchEntries[ i ] = null;
						}
					}
					else
					{
						this.scratchEntries[ i ] = null;
					}
				}
				else
				{
					var memberTarget = this.entries[ i ] as CandidateGroup;
					if ( memberTarget != null )
					{
						// Only the first member in the group is consulted. Overloads with
						// different type parameter lists are not examined.
						var member = memberTarget.BestMember;
						if ( member != null )
						{
							// Check the type parameter list
							var typeParameter = member.TypeParameters[ typeParameterName, caseSensitive ];
							if ( typeParameter != null )
							{
								this.scratchEntries[ i ] = new ObjectCreationCandidate( typeParameter, false );
								result = true;
							}
							else
							{
								this.scratchEntries[ i ] = null;
							}
						}
						else
						{
							this.scratchEntries[ i ] = null;
						}
					}
					else
					{
						this.scratchEntries[ i ] = null;
					}
				}
			}

			if ( result )
			{
				var t = this.entries;
				this.entries = this.scratchEntries;
				this.scratchEntries = t;
				this.IsRooted = true;
			}

			return result;
		}

		#endregion

		#region MatchGenericType

		/// <summary>
		/// Tries to match the stated root type against the specified unbound type, taking the inheritance chains within the current context into account.
		/// </summary>
		/// <param name="rootTypeDef">The type definition to check.</param>
		/// <param name="unboundType">The unbound type.</param>
		/// <returns>
		///   The matching type definition; or <see langword="null"/> if there is no match.
		/// </returns>
		public QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeDefinition FindMatchingType( QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeDefinition rootTypeDef, QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeDefinition unboundType )
		{
			// Returns `rootTypeDef` itself or one of its base types. It never returns a type taken
			// from `unboundType`'s chain. Either argument being null gives null.
			if ( ( rootTypeDef != null ) && ( unboundType != null ) )
			{
				var isDirectMatch = this.MatchesType( rootTypeDef, unboundType );
				if ( ( isDirectMatch.GetValueOrDefault() ) && ( isDirectMatch.HasValue ) )
				{
					return rootTypeDef;
				}
				else
				{
					// We will determine if the stated type definition is valid (e.g. there is a way that it can be resolved against our base types relative to our stated unbound type. 

					// 1 - Can the stated type arguments apply to our current context?
					var resolverContext = this.GetContainingType();
					// Step 1: does `rootTypeDef` match any type in the inheritance chain of
					// `unboundType`, as seen from the containing type?
					var typeDefs = this.resolverData.Resolver.GetInheritanceChain( this, resolverContext, unboundType );

					if ( typeDefs != null )
					{
						foreach ( var typeDef in typeDefs )
						{
							var isMatch = this.MatchesType( rootTypeDef, typeDef );
							if ( ( isMatch.GetValueOrDefault() ) && ( isMatch.HasValue ) )
								return rootTypeDef;
						}

						// 2 - Can the stated unbound type apply if instead the reverse relationship was true?
						var baseTypeDefs = this.resolverData.Resolver.GetInheritanceChain( this, resolverContext, rootTypeDef );
						if ( baseTypeDefs != null )
						{
							foreach ( var baseTypeDef in baseTypeDefs )
							{
								foreach ( var typeDef in typeDefs )
								{
									var isMatch = this.MatchesType( baseTypeDef, typeDef );
									if ( ( isMatch.GetValueOrDefault() ) && ( isMatch.HasValue ) )
										return baseTypeDef;
								}
							}
						}
					}
				}
			}

			return null;
		}

		#endregion

		#region ResolverContext

		/// <summary>
		/// Null when there is no scope context. Otherwise the scope resolves the type that encloses
		/// the current position.
		/// </summary>
		public QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeDefinition GetContainingType()
		{
			if ( this.context == null )
				return null;

			var currentResolverContext = this;
			var resolverContext = this.context;
			var result = resolverContext.ResolveContainingType( currentResolverContext );
			return result;
		}

		#endregion

		#region Rooted

		/// <summary>
		/// Puts every slot back at its assembly's global namespace scope. This relies on
		/// `Assemblies` still having at least as many items as the array has slots.
		/// </summary>
		public void ResetAssemblies()
		{
			var assemblies = this.resolverData.Assemblies;
			for ( int i = 0; i < this.entries.Length; i++ )
			{
				this.entries[ i ] = assemblies[ i ].GlobalNamespaceScope;
			}

			this.IsRooted = true;
		}

		#endregion

		#region RootedAtNamespace

		/// <summary>
		/// Roots at the unnamed child namespace of the first assembly whose name is `System`
		/// (compared case-insensitively). Every other slot becomes null. The name is then resolved
		/// as a type there. Unlike the Try* methods, the slots are overwritten in place and
		/// IsRooted is set even when the call returns false.
		/// </summary>
		public bool TryResolveRootNamespace( string namespaceName, bool isFinalSiblingSegment )
		{
			bool caseSensitive = this.resolverData.Resolver.IsCaseSensitive;
			var tempResult = false;
			var assemblies = this.resolverData.Assemblies;
			for ( int i = 0; i < this.entries.Length; i++ )
			{
				var assemblyName = assemblies[ i ].Assembly.GetAssemblyName();
				// `tempResult` stops the search after the first assembly named `System`, so a
				// second one never gets a slot.
				if ( ( !tempResult ) && ( assemblyName != null ) && ( String.Compare( assemblyName.Name, @"System", StringComparison.OrdinalIgnoreCase ) == 0 ) )
				{
					var globalNamespace = assemblies[ i ].Assembly.GlobalNamespace.Children[ @"", caseSensitive ];
					if ( globalNamespace != null )
					{
						this.entries[ i ] = new ResolutionContext.NamespaceEntry( globalNamespace );
						tempResult = true;
						continue;
					}
				}

				this.entries[ i ] = null;
			}

			this.IsRooted = true;

			// An empty type argument array makes this a non-generic lookup of `namespaceName`.
			if ( ( tempResult ) && ( this.TryResolveType( new QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.SimpleName( namespaceName, new IQualifiedName[ 0 ] ) ) ) )
			{
				if ( isFinalSiblingSegment )
					this.SetFinalSegment( true );

				return true;
			}

			return false;
		}

		#endregion

		#region RootedAtParameterDefinition

		/// <summary>
		/// Roots the context at the stated parameter definition.
		/// </summary>
		/// <param name="parameterDefinition">The parameter definition with which the context should root. Valid values include <see langword="null"/>.</param>
		public void SetParameters( QuaneniaSoftware.Text.Languages.DotNet.Reflection.IParameterDefinition parameterDefinition )
		{
			// Every slot gets an entry for the same parameter; a null parameter clears all slots.
			// Either way the context counts as rooted.
			for ( int i = 0; i < this.entries.Length; i++ )
			{
				if ( parameterDefinition != null )
				{
					this.entries[ i ] = new ResolutionContext.ParameterEntry( parameterDefinition );
				}
				else
				{
					this.entries[ i ] = null;
				}
			}

			this.IsRooted = true;
		}

		#endregion

		#region RootedAtType

		/// <summary>
		/// Roots the context at the stated type definition.
		/// </summary>
		/// <param name="typeDefinition">The type definition with which the context should root. Valid values include <see langword="null"/>.</param>
		public void SetDeclaringType( QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeDefinition typeDefinition )
		{
			// With a known assembly name, the type goes only into the slots of assemblies with an
			// equal name. It may land in none of them, which leaves every slot null.
			if ( typeDefinition != null )
			{
				var assemblyName = typeDefinition.AssemblyName;

				if ( assemblyName != null )
				{
					var assemblies = this.resolverData.Assemblies;
					for ( int i = 0; i < this.entries.Length; i++ )
					{
						if ( assemblyName.Equals( assemblies[ i ].Assembly.GetAssemblyName() ) )
						{
							this.entries[ i ] = new ResolutionContext.ObjectCreationCandidate( typeDefinition, false );
						}
						else
						{
							this.entries[ i ] = null;
						}
					}

					this.IsRooted = true;
					return;
				}
			}

			// Fallback when the type or its assembly name is null: the type goes into slot 0 only,
			// and a null type clears every slot.
			for ( int i = 0; i < this.entries.Length; i++ )
			{
				if ( ( i == 0 ) && ( typeDefinition != null ) )
				{
					this.entries[ i ] = new ResolutionContext.ObjectCreationCandidate( typeDefinition, false );
				}
				else
				{
					this.entries[ i ] = null;
				}
			}

			this.IsRooted = true;
		}


		/// <summary>
		/// Roots the context at the stated type member definition.
		/// </summary>
		/// <param name="memberDefinition">The type member definition with which the context should root. Valid values include <see langword="null"/>.</param>
		public void SetMember( QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition memberDefinition )
		{
			// Same slot rule as SetDeclaringType, keyed on the assembly of the member's declaring
			// type. The member is wrapped as a one-item group.
			var declaringType = ( memberDefinition != null ) ? memberDefinition.DeclaringType : null;
			if ( declaringType != null )
			{
				var assemblyName = declaringType.AssemblyName;
				if ( assemblyName != null )
				{
					var assemblies = this.resolverData.Assemblies;
					if ( assemblies != null )
					{
						for ( int i = 0; i < this.entries.Length; i++ )
						{
							if ( declaringType.AssemblyName.Equals( assemblies[ i ].Assembly.GetAssemblyName() ) )
							{
								this.entries[ i ] = new ResolutionContext.CandidateGroup( new[] { memberDefinition } );
							}
							else
							{
								this.entries[ i ] = null;
							}
						}

						this.IsRooted = true;
						return;
					}
				}
			}

			// Fallback: slot 0 holds the member, or every slot is null when there is no member.
			for ( int i = 0; i < this.entries.Length; i++ )
			{
				if ( ( i == 0 ) && ( memberDefinition != null ) )
				{
					this.entries[ i ] = new ResolutionContext.CandidateGroup( new[] { memberDefinition } );
				}
				else
				{
					this.entries[ i ] = null;
				}
			}

			this.IsRooted = true;
		}


		/// <summary>
		/// For a parameter list, each slot that resolves to a type becomes a variable of that type
		/// named `name`. Otherwise a single untyped variable goes into slot 0. Both branches
		/// overwrite the slots in place.
		/// </summary>
		public void SetVariables( string name, bool isParameterList, QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition scopedMemberDefinition, bool scopedMemberIsFullyQualified )
		{
			if ( isParameterList )
			{
				for ( int i = 0; i < this.entries.Length; i++ )
				{
					QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeDefinition typeDefinition = null;
					if ( this.entries[ i ] != null )
						typeDefinition = this.entries[ i ].ResolveType( this );

					if ( typeDefinition != null )
					{
						this.entries[ i ] = new ResolutionContext.VariableEntry( new ReflectionModel.VariableDefinition( typeDefinition, name, scopedMemberDefinition, scopedMemberIsFullyQualified ) );
					}
					else
					{
						this.entries[ i ] = null;
					}
				}

				this.IsRooted = true;
				return;
			}

			for ( int i = 0; i < this.entries.Length; i++ )
			{
				if ( i == 0 )
					this.entries[ i ] = new ResolutionContext.VariableEntry( new ReflectionModel.VariableDefinition( null, name, scopedMemberDefinition, scopedMemberIsFullyQualified ) );
				else
					this.entries[ i ] = null;
			}

			this.IsRooted = true;
		}

		#endregion

		#endregion

		#region IsInObjectCreationExpression
		/// <summary>
		/// Gets or sets a value indicating whether the current container is a New expression.
		/// </summary>
		/// <value>
		///   <see langword="true"/> if the current container is a New expression; otherwise, <see langword="false"/>.
		/// </value>
		public bool IsInObjectCreationExpression
		{
			get { return this.flags.HasFlag( ScopeFlag.InObjectCreationExpression ); }
			set { this.flags.SetFlag( ScopeFlag.InObjectCreationExpression, value ); }
		}
		#endregion

		#region Level

		/// <summary>
		/// How many Clone steps separate this context from the one it started from. Each clone adds
		/// 1.
		/// </summary>
		public int Level
		{
			get { return this.level; }
		}

		#endregion

		#endregion

		#region ResolverContextFlags

		/// <summary>
		/// Bit flags combined in ScopeFlagSet; each value must stay a distinct power of two.
		/// </summary>
		[Flags]
		private enum ScopeFlag
		{
			None = 0,

			InTypeMember = 1,

			InStatement = 2,

			InObjectCreationExpression = 4,
		}
		#endregion

		#region ResolverTargetData

		private partial class ScopeFlagSet
		{
			#region Fields

			private ScopeFlag flagValue;

			#endregion

			#region Methods

			internal bool HasFlag( ScopeFlag flags )
			{
				// True only when every bit in `flags` is set. Passing `None` (0) is therefore
				// always true.
				return ( this.flagValue & flags ) == flags;
			}

			#endregion
		}

		#endregion

		#region ResolverContextData

		/// <summary>
		/// Provides detail that can help determine context for the resolvers.
		/// </summary>
		public partial class ScopeContext
		{
			#region Fields

			private QuaneniaSoftware.Text.Parsing.IAstNode containingAstNode;
			private QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.TypeDeclaration typeDeclaration;
			private QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.TypeMemberDeclaration astMemberDeclaration;
			private QuaneniaSoftware.Text.Languages.DotNet.Reflection.INamespaceDeclaration namespaceDeclaration;
			private QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeDefinition typeDefinition;
			private QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition memberDefinition;
			private QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeDefinition declaringType;

			#endregion

			#region Construction

			/// <summary>
			/// Initializes a new instance of <see cref="ResolutionContext.ScopeContext"/>.
			/// </summary>
			/// <param name="containingAstNode">The AST node containing the resolver.</param>
			public ScopeContext( QuaneniaSoftware.Text.Parsing.IAstNode containingAstNode )
			{
				this.containingAstNode = containingAstNode;
			}

			/// <summary>
			/// Initializes a new instance of <see cref="ResolutionContext.ScopeContext"/>.
			/// </summary>
			/// <param name="containingTypeMemberDefinition">The type member containing the resolver.</param>
			public ScopeContext( QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition containingTypeMemberDefinition )
			{
				// `declaringType` follows from the member, and is null when the member is null.
				this.memberDefinition = containingTypeMemberDefinition;

				this.declaringType = ( containingTypeMemberDefinition != null ) ? containingTypeMemberDefinition.DeclaringType : null;
			}

			/// <param name="containingTypeDefinition">The type definition containing the resolver.</param>
			public ScopeContext( QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeDefinition containingTypeDefinition )
			{
				// A type scope is its own declaring type.
				this.typeDefinition = containingTypeDefinition;
				this.declaringType = containingTypeDefinition;
			}

			/// <summary>
			/// Initializes a new instance of <see cref="ResolutionContext.ScopeContext"/>.
			/// </summary>
			/// <param name="containingNamespaceDeclaration">The namespace declaration containing the resolver.</param>
			public ScopeContext( QuaneniaSoftware.Text.Languages.DotNet.Reflection.INamespaceDeclaration containingNamespaceDeclaration )
			{
				this.namespaceDeclaration = containingNamespaceDeclaration;
			}

			/// <summary>
			/// Initializes a new instance of <see cref="ResolutionContext.ScopeContext"/>.
			/// </summary>
			private ScopeContext()
			{ }

			#endregion

			#region Methods

			/// <summary>
			/// Clones this <see cref="ResolutionContext.ScopeContext"/> instance.
			/// </summary>
			/// <returns>A new <see cref="ResolutionContext.ScopeContext"/> instance.</returns>
			public ResolutionContext.ScopeContext Clone()
			{
				// A shallow copy: the nodes and definitions are shared, and the lazily cached
				// declarations are carried over.
				var result = new ResolutionContext.ScopeContext() { containingAstNode = this.containingAstNode, typeDeclaration = this.typeDeclaration, astMemberDeclaration = this.astMemberDeclaration, namespaceDeclaration = this.namespaceDeclaration, typeDefinition = this.typeDefinition, memberDefinition = this.memberDefinition, declaringType = this.declaringType };

				return result;
			}

			#endregion

			#region Properties

			/// <summary>
			/// Gets the AST node containing this context, if available.
			/// </summary>
			/// <value>An <see cref="QuaneniaSoftware.Text.Parsing.IAstNode"/> representing the containing AST node; or <see langword="null"/> if not available.</value>
			public QuaneniaSoftware.Text.Parsing.IAstNode ContainingAstNode
			{
				get { return this.containingAstNode; }
			}

			/// <summary>
			/// Gets the AST type declaration containing this context, if available.
			/// </summary>
			/// <value>An <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.TypeDeclaration"/> representing the AST type declaration; or <see langword="null"/> if not available.</value>
			public QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.TypeDeclaration ContainingAstTypeDeclaration
			{
				get
				{
					// The result is computed once and cached, but only when a type declaration is
					// found. With none among the ancestors, the walk repeats on every get and
					// returns null.
					if ( this.typeDeclaration == null )
					{
						var parent = this.ContainingAstNode;
						while ( parent != null )
						{
							// Records the nearest enclosing member declaration met on the way up,
							// and never overwrites it once set. The field is filled only as a side
							// effect of this getter.
							if ( this.astMemberDeclaration == null )
								this.astMemberDeclaration = parent as QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.TypeMemberDeclaration;

							// Stops at the nearest enclosing type, so for nested types the
							// innermost declaration is returned.
							this.typeDeclaration = parent as QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.TypeDeclaration;
							if ( this.typeDeclaration != null )
								break;

							parent = parent.Parent;
						}
					}

					return this.typeDeclaration;
				}
			}
			#endregion
		}

		#endregion

		#region ResolverTarget

		/// <summary>
		/// Represents in interface for a target used to determine context during resolution.
		/// </summary>
		public interface Candidate
		{
			/// <summary>
			/// Gets the resolver results if applicable.
			/// </summary>
			/// <returns>The <see cref="IResolverResult"/> instances representing the resolver results; otherwise, <see langword="null"/>.</returns>
			System.Collections.Generic.IEnumerable<QuaneniaSoftware.Text.Languages.DotNet.Resolution.IResolverResult> GetChildResults( QuaneniaSoftware.Text.Languages.DotNet.Resolution.INamespaceResolverResult bestTypeResult );

			QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeDefinition ResolveType( ResolutionContext resolverContext );

            /// <summary>
            /// Indicates whether we know if the current context is an instance member.
            /// </summary>
            /// <remarks>A null result does not mean that the member is not an instance member (instead it is unknown).</remarks>
            System.Nullable<bool> IsInstance { get; }
		}
		#endregion

		#region ResolverTarget

		/// <summary>
		/// The resolver target which represents a <see cref="QuaneniaSoftware.Text.Languages.DotNet.Reflection.INamespaceDefinition"/>.
		/// </summary>
		public partial class NamespaceEntry : ResolutionContext.Candidate
		{
			#region Fields

			private QuaneniaSoftware.Text.Languages.DotNet.Reflection.INamespaceDefinition namespaceDefinition;

			#endregion

			#region Construction

			/// <summary>
			/// Initializes a new instance of <see cref="ResolutionContext.NamespaceEntry"/>.
			/// </summary>
			/// <param name="definition">The namespace definition represented by this target.</param>
			public NamespaceEntry( QuaneniaSoftware.Text.Languages.DotNet.Reflection.INamespaceDefinition definition )
			{
				// Null is rejected here, so code that reads `Definition` on a NamespaceEntry does
				// not need to check it.
				if ( definition == null )
					throw new ArgumentNullException( @"definition" );

				this.Definition = definition;
			}
			#endregion

			#region Methods

			#region ToString

			/// <summary>
			/// Returns a <see cref="System.String"/> that represents this instance.
			/// </summary>
			/// <returns>A <see cref="System.String"/> that represents this instance.</returns>
			public override string ToString()
			{
				var result = @"NamespaceTarget: { Def = " + ( ( this.Definition == null ) ? @"<NULL>" : this.Definition.ToString() ) + " }";
				return result;
			}
			#endregion

			#endregion
		}

		private partial class ParameterEntry : ResolutionContext.Candidate
		{
			#region Fields

			private QuaneniaSoftware.Text.Languages.DotNet.Reflection.IParameterDefinition parameterDefinition;

			#endregion

			#region Construction
			/// <summary>
			/// Initializes a new instance of <see cref="ParameterEntry"/>.
			/// </summary>
			/// <param name="definition">The parameter definition represented by this target.</param>
			public ParameterEntry( QuaneniaSoftware.Text.Languages.DotNet.Reflection.IParameterDefinition definition )
			{
				if ( definition == null )
					throw new ArgumentNullException( @"definition" );

				this.Definition = definition;
			}
			#endregion
		}

		/// <summary>
		/// The resolver target which represents a collection of <see cref="QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMember"/> instances.
		/// </summary>
		private partial class CandidateGroup : ResolutionContext.Candidate
		{
			#region Fields

			private bool isInvocation;
			private IList<QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition> members;

			#endregion

			#region Static

			private static Func<QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition, QuaneniaSoftware.Text.Languages.DotNet.Resolution.IResolverResult> bestMemberSelector;

			#endregion

			#region Construction

			/// <summary>
			/// Initializes a new instance of <see cref="ResolutionContext.CandidateGroup"/>.
			/// </summary>
			/// <param name="members">The type members represented by this target.</param>
			public CandidateGroup( IList<QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition> members )
			{
				if ( members == null )
					throw new ArgumentNullException( @"members" );

				this.Members = members;
			}
			#endregion

			#region Properties
			/// <summary>
			/// The first member in the list, or null for an empty list. A group is never built with
			/// a null list.
			/// </summary>
			public QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition BestMember
			{
				get
				{
					var members = this.Members;
					var result = members.FirstOrDefault();
					return result;
				}
			}

			/// <summary>
			/// Gets or sets a value indicating whether this instance is the target of an invocation expression.
			/// </summary>
			/// <value>
			///   <see langword="true"/> if this instance is the target of an invocation expression; otherwise, <see langword="false"/>.
			/// </value>
			public bool IsInvocation
			{
				get { return this.isInvocation; }
				set { this.isInvocation = value; }
			}

			/// <summary>
			/// Gets or sets the members represented by this target.
			/// </summary>
			/// <value>The members represented by this target.</value>
			public IList<QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition> Members
			{
				get { return this.members; }
				set { this.members = value; }
			}
			#endregion

			#region GetMemberScore

			private int GetMatchRank( QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition matchingMember )
			{
				var bestMember = this.BestMember;
				// Rank 1 for the best member (the first in the list, compared by reference) and 2
				// for any other, so a lower rank is the better one.
				return ( !object.ReferenceEquals( matchingMember, bestMember ) ) ? 2 : 1;
			}
			#endregion

			#region ToResolverResult

			private static QuaneniaSoftware.Text.Languages.DotNet.Resolution.IResolverResult ToResolverResult( QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition memberDefinition )
			{
				var result = new MemberResolverResult( memberDefinition );
				return result;
			}
			#endregion
		}

		/// <summary>
		/// The resolver target which represents a <see cref="QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeDefinition"/>.
		/// </summary>
		private partial class ObjectCreationCandidate : ResolutionContext.Candidate
		{
			#region Fields

			private System.Nullable<bool> isInstance;
			private QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeDefinition type;

			#endregion

			#region Construction

			/// <summary>
			/// Initializes a new instance of <see cref="ResolutionContext.ObjectCreationCandidate"/>.
			/// </summary>
			/// <param name="type">The type definition represented by this target.</param>
			public ObjectCreationCandidate( QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeDefinition type, bool isInstance )
			{
				// A type slot always holds a type; null is rejected here instead of leaving an
				// empty slot.
				if ( type == null )
					throw new ArgumentNullException( @"type" );

				this.Type = type;

				// The bool widens to a nullable value, so an ObjectCreationCandidate never reports
				// an unknown instance flag.
				this.IsInstance = isInstance;
			}
			#endregion

			#region Methods

			#region ToString

			/// <summary>
			/// Returns a <see cref="System.String"/> that represents this instance.
			/// </summary>
			/// <returns>A <see cref="System.String"/> that represents this instance.</returns>
			public override string ToString()
			{
				var result = @"TypeTarget: { Type = " + ( ( this.Type == null ) ? @"<NULL>" : this.Type.ToString() ) + @", IsInstance = " + this.IsInstance + @" }";
				return result;
			}
			#endregion

			#endregion

			#region Properties

			/// <summary>
			/// Gets or sets the type definition represented by this target.
			/// </summary>
			/// <value>The type definition represented by this target.</value>
			public QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeDefinition Type
			{
				get { return this.type; }
				set { this.type = value; }
			}
			#endregion
		}
		#endregion

		#region ResolverTarget

		/// <summary>
		/// The resolver target which represents a <see cref="QuaneniaSoftware.Text.Languages.DotNet.Reflection.IVariableDefinition"/>.
		/// </summary>
		private partial class VariableEntry : ResolutionContext.Candidate
		{
			#region Fields

			private QuaneniaSoftware.Text.Languages.DotNet.Reflection.IVariableDefinition variableDefinition;

			#endregion

			#region Construction

			/// <summary>
			/// Initializes a new instance of <see cref="VariableEntry"/>.
			/// </summary>
			/// <param name="definition">Definition for this target.</param>
			public VariableEntry( QuaneniaSoftware.Text.Languages.DotNet.Reflection.IVariableDefinition definition )
			{
				// Null is rejected; SetVariables always builds a definition, even with a null
				// type.
				if ( definition == null )
					throw new ArgumentNullException( @"definition" );

				this.Definition = definition;
			}
			#endregion
		}
		#endregion

	}

}
