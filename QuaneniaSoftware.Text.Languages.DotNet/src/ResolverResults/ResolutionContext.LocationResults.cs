/*
 * Builds symbol result sets for resolving a name at a location and after a member-access dot,
 * narrows candidate entries to invocation groups, and scores how well one type matches another.
 * ResolveIdentifier collects everything visible from the context: resolver scope results, child
 * namespaces and aliases, types and standard-module members of imported namespaces, and members of
 * the enclosing types. ResolveMemberAccess expands only the first current result, into child
 * namespaces and types, or into members and extension methods. TryResolveInvocation and
 * FilterInvocationMembers write converted candidates into scratchEntries, swap it with entries
 * when one converts, and then set IsRooted. GetTypeMatchScore ranks a candidate type by its
 * position in an inheritance chain, comparing anonymous delegates parameter by parameter.
 */
#pragma warning disable 1591
#pragma warning disable 0108
#pragma warning disable 1573

#define CODE_ANALYSIS

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Analysis;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;

namespace ResolverResults
{
  using System.Collections.Generic;
  using QuaneniaSoftware.Text;
  using System;
  using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
  using QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation;
  using QuaneniaSoftware.Text.Languages.DotNet.Resolution;
  using QuaneniaSoftware.Text.Languages.DotNet.Resolution.Implementation;
  using QuaneniaSoftware.Text.Utility;

  internal partial class ResolutionContext
  {
      /// <summary>
      /// Resolves the identifiers that are accessible at the specified location.
      /// </summary>
      /// <param name="location">The location to resolve from.</param>
      /// <returns>The symbol result set.</returns>
      [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
      [SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")]
      [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
      public IResolverResultSet ResolveIdentifier(IDotNetContextLocation location)
      {
          // Results are appended by category, in this order: resolver scope results, child
          // namespaces, aliases, imported types and module members, then members of the containing
          // types. The optional location filter runs last.
          ResolverResultSet result = new ResolverResultSet();

          // The resolver adds its own scope results first, so they come before everything gathered
          // below.
          this.resolverData.Resolver.AddScopeResults(this, result);

          // containingType is null when the context is outside any type. Module members and the
          // containing-type section below are then skipped entirely.
          ITypeDefinition containingType = this.GetContainingType();
          INamespaceDeclaration declaration = this.GetTypeDeclaration(containingType);
          // The first pass uses the resolver's own CanResolveImportedChildNamespaces flag. The
          // names are recomputed with the flag forced to true before the types pass if that flag
          // is false.
          IEnumerable<string> namespaceNames = this.GetImportedNamespaceNames(declaration, this.resolverData.Resolver.CanResolveImportedChildNamespaces);
          // Merges namespaces that share a name across assemblies into a single result. For
          // example, a namespace found in two assemblies yields one NamespaceResolverResult2
          // holding both definitions.
          Dictionary<string, NamespaceResolverResult2> childNamespaceResults = new Dictionary<string, NamespaceResolverResult2>();
          bool isCaseSensitive = this.resolverData.Resolver.IsCaseSensitive;
          // The loops below index this list by positions in this.entries, so it must hold at least
          // entries.Length items.
          IList<AssemblyContext> assemblies = this.resolverData.Assemblies;

          // Child namespaces of imported namespaces
          for (int assemblyIndex = 0; assemblyIndex < this.entries.Length; assemblyIndex++)
          {
              foreach (string namespaceName in namespaceNames)
              {
                  // Looks the imported namespace up in this assembly. A null result means the
                  // assembly does not define it, and the name is skipped.
                  INamespaceDefinition namespaceDefinition = assemblies[assemblyIndex].Assembly.Namespaces[namespaceName, isCaseSensitive];
                  if (namespaceDefinition == null)
                      continue;

                  INamespaceDefinitionCollection children = namespaceDefinition.Children;
                  if (children == null)
                      continue;

                  foreach (INamespaceDefinition childDefinition in children)
                  {
                      if (childDefinition == null)
                          continue;

                      // When lookup is case-insensitive, names are folded with ToUpperInvariant,
                      // so "Text" and "TEXT" share one key and one result.
                      string key = childDefinition.Name;
                      if ((key != null) && (isCaseSensitive == false))
                          key = key.ToUpperInvariant();

                      NamespaceResolverResult2 childResult;
                      // A repeat name only adds its definition to the existing result. The first
                      // occurrence is the only one added to result.Results, which fixes its
                      // position in the list.
                      if (childNamespaceResults.TryGetValue(key, out childResult))
                      {
                          childResult.Definitions.Add(childDefinition);
                      }
                      else
                      {
                          childResult = new NamespaceResolverResult2(childDefinition);
                          childNamespaceResults[key] = childResult;
                          result.Results.Add(childResult);
                      }
                  }
              }
          }

          // Aliases
          for (INamespaceDeclaration aliasDeclaration = declaration; aliasDeclaration != null; aliasDeclaration = aliasDeclaration.Parent)
          {
              // The walk runs from the innermost declaration out through Parent, so aliases of
              // inner declarations are added before those of outer ones.
              IList<IAliasedUsingDirective> directives = aliasDeclaration.AliasedUsingDirectives;
              if (directives == null)
                  continue;

              foreach (IAliasedUsingDirective directive in directives)
              {
                  if ((directive == null) || string.IsNullOrEmpty(directive.Alias))
                      continue;

                  // The aliased name is resolved in a context built from the declaration enclosing
                  // the directive. A directive whose name fails to resolve is skipped.
                  ResolutionContext aliasContext = this.Clone(aliasDeclaration.Parent);
                  if (!this.resolverData.Resolver.TryResolveQualifiedName(aliasContext, directive.Name))
                      continue;

                  IResolverResultSet aliasResultSet = aliasContext.GetResults();
                  if ((aliasResultSet == null) || (aliasResultSet.Results == null))
                      continue;

                  // Each namespace or type the alias resolves to is rewrapped under the alias
                  // name. Results of any other kind are dropped.
                  foreach (IResolverResult aliasResult in aliasResultSet.Results)
                  {
                      INamespaceResolverResult namespaceResult = aliasResult as INamespaceResolverResult;
                      if (namespaceResult != null)
                      {
                          result.Results.Add(new NamespaceResolverResult(directive.Alias, namespaceResult));
                      }
                      else
                      {
                          ITypeResolverResult typeResult = aliasResult as ITypeResolverResult;
                          if (typeResult != null)
                              result.Results.Add(new TypeResolverResult(directive.Alias, typeResult));
                      }
                  }
              }
          }

          // The types and standard-module lookup below always uses the names gathered with the
          // child-namespace flag set to true.
          if (!this.resolverData.Resolver.CanResolveImportedChildNamespaces)
              namespaceNames = this.GetImportedNamespaceNames(declaration, true);

          // Types and standard modules of imported namespaces
          for (int assemblyIndex = 0; assemblyIndex < this.entries.Length; assemblyIndex++)
          {
              foreach (string namespaceName in namespaceNames)
              {
                  INamespaceDefinition namespaceDefinition = assemblies[assemblyIndex].Assembly.Namespaces[namespaceName, isCaseSensitive];
                  if (namespaceDefinition == null)
                      continue;

                  // Types
                  ITypeDefinitionCollection childTypes = namespaceDefinition.Types;
                  if (childTypes != null)
                  {
                      foreach (ITypeDefinition childDefinition in childTypes)
                      {
                          // Top-level types are checked with a null context type. Hidden types are
                          // omitted, with no shadowing.
                          if ((childDefinition != null) && (childDefinition.IsHidden == false) && IsAccessible(null, childDefinition))
                              result.Results.Add(new TypeResolverResult2(childDefinition, false));
                      }
                  }

                  // Standard modules
                  if (this.resolverData.Resolver.CanResolveStandardModules)
                  {
                      ITypeDefinitionCollection standardModules = namespaceDefinition.StandardModules;
                      if ((standardModules != null) && (standardModules.Count > 0))
                      {
                          foreach (ITypeDefinition standardModule in standardModules)
                          {
                              if (standardModule == null)
                                  continue;

                              ITypeMemberDefinitionCollection moduleMembers = standardModule.Members;
                              if (moduleMembers == null)
                                  continue;

                              foreach (ITypeMemberDefinition member in moduleMembers)
                              {
                                  // Module members are also gated on containingType being
                                  // non-null, so none are offered outside a type.
                                  if ((member != null) && (member.IsHidden == false) && (containingType != null) && IsAccessible(containingType, member))
                                      result.Results.Add(new MemberResolverResult(member));
                              }
                          }
                      }
                  }
              }
          }

          // Members of the containing types
          if (containingType != null)
          {
              // Instance members are offered only when a context exists and it is not inside a
              // static member. From a static method, only static members pass the check below.
              bool includeInstanceMembers = ((this.context != null) && !this.context.IsInStaticTypeMember);

              // Visits the containing type, then each declaring type outward. Each level has its
              // own deduplication dictionaries, so an inner and an outer member with the same key
              // are both offered.
              for (ITypeDefinition scopeType = containingType; scopeType != null; scopeType = scopeType.DeclaringType)
              {
                  // The chain for scopeType is obtained as seen from containingType. Within one
                  // level, the first chain type to supply a key wins.
                  IEnumerable<ITypeDefinition> searchTypeEnumerable = this.resolverData.Resolver.GetInheritanceChain(this, containingType, scopeType);
                  if (searchTypeEnumerable == null)
                      continue;

                  Dictionary<string, ITypeDefinition> nestedTypeResults = new Dictionary<string, ITypeDefinition>();
                  Dictionary<string, ITypeMemberDefinition> memberResults = new Dictionary<string, ITypeMemberDefinition>();

                  // Interface or unknown-kind scopes keep interface types found in the chain.
                  // Class-like scopes skip them, so their members come only from non-interface
                  // types.
                  bool isInterface = ((scopeType.Kind == TypeDefinitionKind.Interface) || (scopeType.Kind == TypeDefinitionKind.Unknown));

                  foreach (ITypeDefinition searchType in searchTypeEnumerable)
                  {
                      if (searchType == null)
                          continue;

                      if ((isInterface == false) && (searchType.Kind == TypeDefinitionKind.Interface))
                          continue;

                      // Nested types
                      ITypeDefinitionCollection searchTypeNestedTypes = searchType.NestedTypes;
                      if (searchTypeNestedTypes != null)
                      {
                          foreach (ITypeDefinition nestedType in searchTypeNestedTypes)
                          {
                              if ((nestedType == null) || (nestedType.IsHidden) || (!IsAccessible(scopeType, nestedType)))
                                  continue;

                              // Nested types are keyed by their raw Name, without the case folding
                              // used for member keys.
                              string key = nestedType.Name;
                              if ((key != null) && (!nestedTypeResults.ContainsKey(key)))
                                  nestedTypeResults[key] = nestedType;
                          }
                      }

                      // Members
                      ITypeMemberDefinitionCollection members = searchType.Members;
                      if (members != null)
                      {
                          foreach (ITypeMemberDefinition member in members)
                          {
                              if ((member == null) || (!includeInstanceMembers && !member.IsStatic) || (!IsAccessible(scopeType, member)))
                                  continue;

                              // Members are keyed by their documentation key, which is upper-cased
                              // when lookup is case-insensitive.
                              string key = DocumentationProvider.GetDocumentationKey(member, false);
                              if (isCaseSensitive == false)
                                  key = key.ToUpperInvariant();

                              // A hidden member still claims its key, stored as null. It shadows
                              // same-key members later in the chain, but is never emitted, because
                              // null is skipped below.
                              if ((key != null) && (!memberResults.ContainsKey(key)))
                                  memberResults[key] = member.IsHidden ? null : member;
                          }
                      }
                  }

                  // Nested types
                  foreach (ITypeDefinition nestedType in nestedTypeResults.Values)
                  {
                      // For each scope level, nested types are emitted first, then members, then
                      // type parameters.
                      result.Results.Add(new TypeResolverResult2(nestedType, false));
                  }

                  // Members
                  foreach (ITypeMemberDefinition member in memberResults.Values)
                  {
                      if (member != null)
                          result.Results.Add(new MemberResolverResult(member));
                  }

                  // Type parameters
                  if (scopeType.IsGenericTypeDefinition)
                  {
                      // A generic scope type contributes its type parameters after its members,
                      // with no accessibility or deduplication check.
                      ITypeParameterCollection typeParameters = scopeType.TypeParameters;
                      if (typeParameters != null)
                      {
                          foreach (ITypeParameter typeParameter in typeParameters)
                          {
                              result.Results.Add(new TypeResolverResult2(typeParameter, false));
                          }
                      }
                  }
              }
          }

          // Filter?
          if (location != null)
          {
              // Iterating backwards keeps RemoveAt from shifting entries that have not been tested
              // yet.
              for (int index = result.Results.Count - 1; index >= 0; index--)
              {
                  if (!location.IsAllowed(result.Results[index]))
                      result.Results.RemoveAt(index);
              }
          }

          return result;
      }

      /// <summary>
      /// Resolves symbols using the specified location.
      /// </summary>
      /// <param name="location">The location to resolve from.</param>
      /// <returns>The symbol result set.</returns>
      [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
      [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
      public IResolverResultSet ResolveMemberAccess(IDotNetContextLocation location)
      {
          // Only the first result of the current resolution is expanded. If there is none, the set
          // stays empty apart from filtering.
          ResolverResultSet result = new ResolverResultSet();

          IResolverResultSet parentResultSet = this.GetResults();
          IResolverResult parentResult = ((parentResultSet != null) ? parentResultSet.Results.FirstOrDefault() : null);
          if (parentResult != null)
          {
              bool isCaseSensitive = this.resolverData.Resolver.IsCaseSensitive;

              // Namespaces
              INamespaceResolverResult parentNamespaceResult = parentResult as INamespaceResolverResult;
              if (parentNamespaceResult != null)
              {
                  Dictionary<string, NamespaceResolverResult2> childNamespaceResults = new Dictionary<string, NamespaceResolverResult2>();

                  // A namespace result may carry several definitions, one per assembly. Children
                  // and types are gathered from each, and children are merged by name as in
                  // ResolveIdentifier.
                  foreach (INamespaceDefinition definition in parentNamespaceResult.Definitions)
                  {
                      if (definition == null)
                          continue;

                      // Namespaces
                      INamespaceDefinitionCollection children = definition.Children;
                      if (children != null)
                      {
                          foreach (INamespaceDefinition childDefinition in children)
                          {
                              if (childDefinition == null)
                                  continue;

                              string key = childDefinition.Name;
                              if ((key != null) && (isCaseSensitive == false))
                                  key = key.ToUpperInvariant();

                              NamespaceResolverResult2 childResult;
                              if (childNamespaceResults.TryGetValue(key, out childResult))
                              {
                                  childResult.Definitions.Add(childDefinition);
                              }
                              else
                              {
                                  childResult = new NamespaceResolverResult2(childDefinition);
                                  childNamespaceResults[key] = childResult;
                                  result.Results.Add(childResult);
                              }
                          }
                      }

                      // Types
                      ITypeDefinitionCollection childTypes = definition.Types;
                      if (childTypes != null)
                      {
                          foreach (ITypeDefinition childDefinition in childTypes)
                          {
                              // Types directly in the namespace are added per definition with no
                              // name merging, and hidden or inaccessible types are left out.
                              if ((childDefinition != null) && (childDefinition.IsHidden == false) && IsAccessible(null, childDefinition))
                                  result.Results.Add(new TypeResolverResult2(childDefinition, false));
                          }
                      }
                  }
              }

              // Types and Members
              else
              {
                  // Determine whether the parent is a type
                  ITypeDefinition parentType = this.GetContainingType();
                  // When the parent's type is a reference rather than a definition, the resolver
                  // resolves it relative to the containing type.
                  ITypeDefinition parentResultType = parentResult.Type as ITypeDefinition;
                  if ((parentResultType == null) && (parentResult.Type != null))
                      parentResultType = this.resolverData.Resolver.ResolveTypeReference(this, parentType, parentResult.Type);
                  // A parent of type System.Object is treated as having no type, so it yields no
                  // members.
                  if (ReflectionExtensions.IsSystemObjectType(parentResultType))
                      parentResultType = null;
  
                  if (parentResultType != null)
                  {
                      // The parent counts as static only when it is a type result not used as an
                      // instance. Only then are nested types offered.
                      bool typeIsStatic = ((parentResult.TypeIsInstance == false) && (parentResult is ITypeResolverResult));
   
                      // The chain is built for the parent's type, as seen from the containing
                      // type, and drives the nested-type, member and extension-method gathering
                      // below.
                      IEnumerable<ITypeDefinition> searchTypeEnumerable = this.resolverData.Resolver.GetInheritanceChain(this, parentType, parentResultType);
                      if (searchTypeEnumerable != null)
                      {
                          Dictionary<string, ITypeDefinition> nestedTypeResults = new Dictionary<string, ITypeDefinition>();
                          Dictionary<string, ITypeMemberDefinition> memberResults = new Dictionary<string, ITypeMemberDefinition>();

                          INamespaceDeclaration declaration = this.GetTypeDeclaration(parentType);

                          // Imported namespace names, with child namespaces requested, are the
                          // places where extension methods are searched.
                          IEnumerable<string> namespaceNames = this.GetImportedNamespaceNames(declaration, true);
  
                          // As in ResolveIdentifier, interface types in the chain are skipped
                          // unless the parent type is itself an interface or unknown.
                          bool isInterface = ((parentResultType.Kind == TypeDefinitionKind.Interface) || (parentResultType.Kind == TypeDefinitionKind.Unknown));
  
                          foreach (ITypeDefinition searchType in searchTypeEnumerable)
                          {
                              if (searchType == null)
                                  continue;
                                  
                              if ((isInterface == false) && (searchType.Kind == TypeDefinitionKind.Interface))
                                  continue;

                              // Nested types
                              if (typeIsStatic)
                              {
                                  ITypeDefinitionCollection searchTypeNestedTypes = searchType.NestedTypes;
                                  if (searchTypeNestedTypes != null)
                                  {
                                      foreach (ITypeDefinition nestedType in searchTypeNestedTypes)
                                      {
                                          if ((nestedType == null) || (nestedType.IsHidden) || (!IsAccessible(parentResultType, nestedType)))
                                              continue;

                                          string key = nestedType.Name;
                                          if ((key != null) && (!nestedTypeResults.ContainsKey(key)))
                                              nestedTypeResults[key] = nestedType;
                                      }
                                  }
                              }
   
                              // Members
                              ITypeMemberDefinitionCollection members = searchType.Members;
                              if (members != null)
                              {
                                  foreach (ITypeMemberDefinition member in members)
                                  {
                                      // The IsStatic test splits members by how the parent is
                                      // used. An instance parent offers only non-static members,
                                      // and a type or non-instance parent offers only static ones.
                                      if ((member == null) || (member.IsStatic == parentResult.TypeIsInstance) || (!IsAccessible(parentResultType, member)))
                                          continue;
                                      
                                      bool useMember;
                                      // Default properties are only offered when they can be resolved by name
                                      if (member.IsDefault && member.Kind == TypeMemberDefinitionKind.Property)
                                          useMember = this.resolverData.Resolver.CanResolveDefaultPropertyNames;
                                      else
                                          useMember = true;

                                      if (useMember == false)
                                          continue;
                                      
                                      string key = DocumentationProvider.GetDocumentationKey(member, false);
                                      if (isCaseSensitive == false)
                                          key = key.ToUpperInvariant();

                                      // Hidden members claim their key as null, so they shadow
                                      // same-key members further along the chain without being
                                      // shown.
                                      if ((key != null) && (!memberResults.ContainsKey(key)))
                                          memberResults[key] = member.IsHidden ? null : member;
                                  }
                              }
                              
                              // Extension methods
                              if (parentResult.TypeIsInstance)
                              {
                                  // Extension methods are gathered only for instance parents.
                                  // Every imported namespace in every assembly is scanned again
                                  // for each type in the chain.
                                  IList<AssemblyContext> assemblies = this.resolverData.Assemblies;
                                  for (int assemblyIndex = 0; assemblyIndex < this.entries.Length; assemblyIndex++)
                                  {
                                      foreach (string namespaceName in namespaceNames)
                                      {
                                          INamespaceDefinition namespaceDefinition = assemblies[assemblyIndex].Assembly.Namespaces[namespaceName, isCaseSensitive];
                                          if (namespaceDefinition == null)
                                              continue;
                                          
                                          // Members
                                          ITypeMemberDefinitionCollection extensionMethods = namespaceDefinition.ExtensionMethods;
                                          if (extensionMethods != null)
                                          {
                                              foreach (ITypeMemberDefinition member in extensionMethods)
                                              {
                                                  // An extension method must be visible and must also
                                                  // pass IsExtensionMethodAccessible for the current
                                                  // chain type. Hidden ones are skipped outright and
                                                  // claim no key.
                                                  if ((member == null) || member.IsHidden || !IsAccessible(parentResultType, member) || !IsExtensionMethodAccessible(searchType, member))
                                                      continue;

                                                  string key = DocumentationProvider.GetDocumentationKey(member, false);
                                                  if (isCaseSensitive == false)
                                                      key = key.ToUpperInvariant();

                                                  // Regular members of a chain type are recorded
                                                  // before its extension methods, and the first entry
                                                  // for a key is kept.
                                                  if ((key != null) && (!memberResults.ContainsKey(key)))
                                                      memberResults[key] = member;
                                              }
                                          }
                                      }
                                  }
                              }
                          }
  
                          // Nested types
                          foreach (ITypeDefinition nestedType in nestedTypeResults.Values)
                          {
                              // Nested types are emitted before members. Null entries left by
                              // hidden members are dropped at this point.
                              result.Results.Add(new TypeResolverResult2(nestedType, false));
                          }
  
                          // Members
                          foreach (ITypeMemberDefinition member in memberResults.Values)
                          {
                              if (member != null)
                                  result.Results.Add(new MemberResolverResult(member));
                          }
                      }
                  }
              }
          }

          // Filter?
          if (location != null)
          {
              for (int index = result.Results.Count - 1; index >= 0; index--)
              {
                  if (!location.IsAllowed(result.Results[index]))
                      result.Results.RemoveAt(index);
              }
          }

          return result;
    }

    /// <summary>
    /// Checks whether the path is invokeable or not.
    /// </summary>
    /// <returns>Whether or not the path is invokeable.</returns>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    public bool TryResolveInvocation()
    {
        // As soon as one entry converts, every later entry is cleared in scratchEntries. At most
        // one candidate survives the swap.
        bool result = false;

        for (int index = 0; index < this.entries.Length; index++)
        {
            Candidate entry = this.entries[index];
            if ((entry == null) || result)
            {
                this.scratchEntries[index] = null;
                continue;
            }

            CandidateGroup entryAsList = entry as CandidateGroup;
            if (entryAsList != null)
            {
                // An entry that is already an invocation group returns true at once, without
                // swapping and without setting IsRooted.
                if (entryAsList.IsInvocation == true)
                    return true;
            }
            else
            {
                // Any other candidate is resolved to a type. Its methods and properties, as
                // filtered by the lambda, become a new invocation group.
                ITypeDefinition type = entry.ResolveType(this);
                if (type != null)
                {
                    var list = this.GetMembers(type, entry.IsInstance, null, true, m => m.Kind == TypeMemberDefinitionKind.Method || m.Kind == TypeMemberDefinitionKind.Property);
                    if ((list != null) && (list.Count > 0))
                    {
                        this.scratchEntries[index] = new CandidateGroup(list) { IsInvocation = true };
                        result = true;
                        continue;
                    }
                }
            }

            // Entries that cannot be converted are cleared in the scratch array.
            this.scratchEntries[index] = null;
        }

        if (result == true)
        {
            // Swap arrays
            Candidate[] temp = this.entries;
            // The swap makes the scratch array current and keeps the old array as the next scratch
            // buffer. Both arrays must be at least entries.Length long.
            this.entries = this.scratchEntries;
            this.scratchEntries = temp;

            // New result precludes future attempts to resolve
            this.IsRooted = true;
        }
        return result;
    }

    /// <summary>
    /// Checks whether the path is invokeable or not.
    /// </summary>
    /// <param name="func">The function to call in order to filter members.</param>
    /// <returns>Whether or not the path is invokeable.</returns>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    public bool FilterInvocationMembers(Func<IEnumerable<ITypeMemberDefinition>, IList<ITypeMemberDefinition>> func)
    {
        // Follows the same one-winner pattern as TryResolveInvocation: after the first conversion,
        // later entries are cleared.
        bool result = false;
        for (int index = 0; index < this.entries.Length; index++)
        {
            Candidate entry = this.entries[index];
            if ((entry == null) || result)
            {
                this.scratchEntries[index] = null;
                continue;
            }

            CandidateGroup entryAsList = entry as CandidateGroup;
            bool isValueMember = false;
            if ((entryAsList != null) && !entryAsList.IsInvocation && (entryAsList.Members != null) && (entryAsList.Members.Count > 0))
            {
                // The first member decides for the whole group. A field, or a property with no
                // parameters, is a value, while a method or a property with parameters is callable
                // and gets squashed.
                isValueMember =
                    entryAsList.Members[0].Kind == TypeMemberDefinitionKind.Field ||
                    (entryAsList.Members[0].Kind == TypeMemberDefinitionKind.Property && entryAsList.Members[0].Parameters.Count == 0);

                if (!isValueMember)
                {
                    // Squash it into a Method Group or Constructor!
                    if (func != null)
                        entryAsList.Members = func(entryAsList.Members);
                    entryAsList.IsInvocation = true;
                    this.scratchEntries[index] = entryAsList;
    
                    result = true;
                    continue;
                }
            }
                
            // Inside an object creation expression, only an instance ObjectCreationCandidate with
            // a known type is turned into its constructor group. Every other entry is cleared.
            if (!isValueMember && this.IsInObjectCreationExpression)
            {
                ObjectCreationCandidate entryAsCreation = entry as ObjectCreationCandidate;
                if ((entryAsCreation != null) && (entryAsCreation.IsInstance == true) && (entryAsCreation.Type != null))
                {
                    // Constructors
                    var searchList = this.GetMembers(entryAsCreation.Type, true, null, false, m => m.Kind == TypeMemberDefinitionKind.Constructor);
                    if (func != null)
                        searchList = func(searchList);
    
                    if ((searchList != null) && (searchList.Count > 0))
                    {
                        this.scratchEntries[index] = new CandidateGroup(searchList) { IsInvocation = true };
                        result = true;
                    }
                    else
                        this.scratchEntries[index] = null;
                    // The object-creation flag is cleared once a creation candidate is handled,
                    // whether or not constructors were found.
                    this.IsInObjectCreationExpression = false;
                    continue;
                }
    
                this.scratchEntries[index] = null;
                continue;
            }

            // A value member or non-group entry falls back to the members of its resolved type.
            ITypeDefinition type = entry.ResolveType(this);
            if (type != null)
            {
                // A member is kept unless its name both contains one resource string and ends with
                // another.
                var list = this.GetMembers(type, entry.IsInstance, null, true, m =>
                    (!m.Name.Contains(Resources2.ResourceStrings.GetStringAt(22902)) || !m.Name.EndsWith(Resources2.ResourceStrings.GetStringAt(20334)))
                );
                // func may narrow the list. A null or empty outcome leaves the entry cleared
                // below.
                if (func != null)
                    list = func(list);

                if ((list != null) && (list.Count > 0))
                {
                    this.scratchEntries[index] = new CandidateGroup(list) { IsInvocation = true };
                    result = true;
                    continue;
                }
            }

            this.scratchEntries[index] = null;
        }

        if (result == true)
        {
            // Swap arrays
            Candidate[] temp = this.entries;
            this.entries = this.scratchEntries;
            this.scratchEntries = temp;

            // New result precludes future attempts to resolve
            this.IsRooted = true;
        }
        return result;
    }

    /// <summary>
    /// Gets the suitability index for the test type, where 0 = perfect, negative = unsuitable, positive = suitable.
    /// </summary>
    /// <param name="type">The base type to test against.</param>
    /// <param name="testType">The potential type to test for suitability.</param>
    /// <returns>The suitability index for the test type, where 0 = perfect, negative = unsuitable, positive = suitable.</returns>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    public int? GetTypeMatchScore(ITypeDefinition type, ITypeDefinition testType)
    {
        // The result is set from the first equivalence check. A definite mismatch leaves it null,
        // an undetermined check sets it to -1, and a definite match returns 0 at once.
        int? result = null;

        bool? typeEquivalenceResult = CheckTypeEquivalence(type, testType);
        if (typeEquivalenceResult.HasValue)
        {
            // If perfect, return immediately
            if (typeEquivalenceResult.Value)
                return 0;
        }
        else
            result = -1;

        if ((type != null) && (testType != null))
        {
            // An anonymous delegate compared with a delegate is scored by matching their members
            // named by the same resource string, rather than by inheritance.
            if ((type.Kind == TypeDefinitionKind.Delegate) && type.IsAnonymous && (testType.Kind == TypeDefinitionKind.Delegate))
            {
                // Special case for delegates

                ITypeMemberDefinitionCollection members = type.Members;
                ITypeMemberDefinitionCollection testMembers = testType.Members;

                if ((members != null) && (testMembers != null))
                {
                    IEnumerable<ITypeMemberDefinition> invokeMethodEnumerable = members[Resources2.ResourceStrings.GetStringAt(19689), this.resolverData.Resolver.IsCaseSensitive];
                    IEnumerable<ITypeMemberDefinition> testInvokeMethodEnumerable = testMembers[Resources2.ResourceStrings.GetStringAt(19689), this.resolverData.Resolver.IsCaseSensitive];

                    if ((invokeMethodEnumerable != null) && (testInvokeMethodEnumerable != null))
                    {
                        ITypeMemberDefinition invokeMethod = invokeMethodEnumerable.FirstOrDefault();
                        ITypeMemberDefinition testInvokeMethod = testInvokeMethodEnumerable.FirstOrDefault();

                        if ((invokeMethod != null) && (testInvokeMethod != null))
                        {
                            int parameterCount = ((invokeMethod.Parameters != null) ? invokeMethod.Parameters.Count : 0);
                            int testParameterCount = ((testInvokeMethod.Parameters != null) ? testInvokeMethod.Parameters.Count : 0);

                            // With equal parameter counts, the score starts at 1 and adds each
                            // parameter's recursive score. For example, parameter scores of 0 and
                            // 2 give 1 + 0 + 2 = 3. With unequal counts, the score stays at the
                            // value set by the first equivalence check.
                            if (parameterCount == testParameterCount)
                            {
                                result = 1;
                                for (int index = 0; index < parameterCount; index++)
                                {
                                    IParameterDefinition parameter = invokeMethod.Parameters[index];
                                    IParameterDefinition testParameter = testInvokeMethod.Parameters[index];

                                    if ((parameter != null) && (testParameter != null) && (testParameter.Type != null))
                                    {
                                        // A parameter with no type on the anonymous side adds
                                        // nothing and does not fail the match.
                                        if (parameter.Type == null)
                                            continue;

                                        int? suitabilityIndex = GetTypeMatchScore(parameter.Type as ITypeDefinition, testParameter.Type as ITypeDefinition);
                                        if (suitabilityIndex.HasValue)
                                        {
                                            result += suitabilityIndex.Value;
                                            continue;
                                        }
                                    }

                                    // A missing parameter, a test parameter without a type, or a
                                    // parameter that scores null makes the whole delegate score
                                    // null.
                                    result = null;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Count the buckets
                IEnumerable<ITypeDefinition> enumerable = this.resolverData.Resolver.GetInheritanceChain(this, this.GetContainingType(), type);
                // Each type in the chain of type, as seen from the containing type, is one bucket.
                // The first bucket equivalent to testType is returned, so a match at position 2
                // returns 2.
                if (enumerable != null)
                {
                    int bucket = 0;
                    foreach (ITypeDefinition searchType in enumerable)
                    {
                        bool? equivalenceResult = CheckTypeEquivalence(searchType, testType);
                        if (equivalenceResult.HasValue)
                        {
                            // If perfect, return immediately
                            if (equivalenceResult.Value)
                                return bucket;
                        }
                        else if (result == null)
                            result = ~bucket;

                        bucket++;
                    }
                }
            }
        }
        // The result is null when nothing matched and no check was undetermined. Otherwise it is a
        // negative encoded position, or a delegate score.
        return result;
    }
  }
}
