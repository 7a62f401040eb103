/*
 * Gathers the state that one resolution request needs: the resolver, the request that started it,
 * the assemblies it may search, and several lookup caches. The constructor checks both arguments
 * and fills the assembly list, with the project's own assembly first and its references after it.
 * The caches are created empty the first time they are read, and then the same dictionary is
 * returned for the life of the context. Because of that, every caller holding this context shares
 * one set of cached results.
 */
namespace ResolverResults
{
    using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
    using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
    using QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation;
    using QuaneniaSoftware.Text.Languages.DotNet.Resolution;
    using System;
    using System.Collections.Generic;

    internal class ResolverContext
    {
        /// <summary>
        /// Entry 0 is always the project assembly. The references that passed the constructor's
        /// filter follow in the order the reference collection gave them.
        /// </summary>
        private IList<AssemblyContext> assemblies;
        private IDictionary<INamespaceDeclaration, HashSet<ISimpleName>> namespaceDeclarationExcludesSimpleNameCache;
        private IResolverRequest originalRequest;
        private IDictionary<ITypeDefinition, IDictionary<IQualifiedName, ITypeDefinition>> qualifiedNameCache;
        private IDictionary<Expression, ITypeDefinition> resolvedExpressionCache;
        private IDictionary<TypeDeclaration, ITypeDefinition> resolvedTypeDeclarationCache;
        private DotNetResolverBase resolver;
        private IDictionary<ITypeDefinition, List<ITypeDefinition>> typeInheritanceCache;

        /// <summary>
        /// Throws ArgumentNullException for a null resolver or a null request, before any field is
        /// assigned.
        /// </summary>
        public ResolverContext(DotNetResolverBase resolver, IResolverRequest originalRequest)
        {
            if (resolver == null)
            {
                throw new ArgumentNullException("resolver");
            }
            if (originalRequest == null)
            {
                throw new ArgumentNullException("originalRequest");
            }
            this.resolver = resolver;
            this.originalRequest = originalRequest;
            this.assemblies = new List<AssemblyContext>();
            // Add the root project
            this.assemblies.Add(new AssemblyContext(resolver.ProjectAssembly));
            // Add remaining assembly references
            IProjectAssemblyReferenceCollection proj = resolver.ProjectAssembly.AssemblyReferences;
            // If the reference collection is null, the list holds only the project assembly.
            if (proj != null)
            {
                foreach (IProjectAssemblyReference projectAssemblyReference in proj)
                {
                    // References that are null, or whose Assembly is null, are left out, so no
                    // AssemblyContext is built for them.
                    if ((projectAssemblyReference != null) && (projectAssemblyReference.Assembly != null))
                    {
                        this.assemblies.Add(new AssemblyContext(projectAssemblyReference));
                    }
                }
            }
        }

        /// <summary>
        /// Returns the live list rather than a copy, so anything added to it is seen by every user
        /// of this context.
        /// </summary>
        public IList<AssemblyContext> Assemblies
        {
            get
            {
                return this.assemblies;
            }
        }

        /// <summary>
        /// Created on first read. Each namespace declaration maps to its own set of simple names,
        /// and callers must create and add that set themselves.
        /// </summary>
        public IDictionary<INamespaceDeclaration, HashSet<ISimpleName>> NamespaceDeclarationExcludesSimpleNameCache
        {
            get
            {
                if (this.namespaceDeclarationExcludesSimpleNameCache == null)
                {
                    this.namespaceDeclarationExcludesSimpleNameCache = new Dictionary<INamespaceDeclaration, HashSet<ISimpleName>>();
                }
                return this.namespaceDeclarationExcludesSimpleNameCache;
            }
        }

        public IResolverRequest OriginalRequest
        {
            get
            {
                return this.originalRequest;
            }
        }

        /// <summary>
        /// Only the outer dictionary is created here. The inner map from qualified name to type
        /// definition for each type must be created by the caller before it can store entries.
        /// </summary>
        public IDictionary<ITypeDefinition, IDictionary<IQualifiedName, ITypeDefinition>> QualifiedNameCache
        {
            get
            {
                if (this.qualifiedNameCache == null)
                {
                    this.qualifiedNameCache = new Dictionary<ITypeDefinition, IDictionary<IQualifiedName, ITypeDefinition>>();
                }
                return this.qualifiedNameCache;
            }
        }

        /// <summary>
        /// Keys are expression nodes, so a result is reused only when the same node is looked up
        /// again.
        /// </summary>
        public IDictionary<Expression, ITypeDefinition> ResolvedExpressionCache
        {
            get
            {
                if (this.resolvedExpressionCache == null)
                {
                    this.resolvedExpressionCache = new Dictionary<Expression, ITypeDefinition>();
                }
                return this.resolvedExpressionCache;
            }
        }

        public IDictionary<TypeDeclaration, ITypeDefinition> ResolvedTypeDeclarationCache
        {
            get
            {
                if (this.resolvedTypeDeclarationCache == null)
                {
                    this.resolvedTypeDeclarationCache = new Dictionary<TypeDeclaration, ITypeDefinition>();
                }
                return this.resolvedTypeDeclarationCache;
            }
        }

        public DotNetResolverBase Resolver
        {
            get
            {
                return this.resolver;
            }
        }

        /// <summary>
        /// Maps each type definition to a list of type definitions. The list is created and filled
        /// by the code that stores it.
        /// </summary>
        public IDictionary<ITypeDefinition, List<ITypeDefinition>> TypeInheritanceCache
        {
            get
            {
                if (this.typeInheritanceCache == null)
                {
                    this.typeInheritanceCache = new Dictionary<ITypeDefinition, List<ITypeDefinition>>();
                }
                return this.typeInheritanceCache;
            }
        }
    }
}
