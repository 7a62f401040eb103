/*
 * Supplies an abstract base that makes any `ITypeDefinition` usable as a decorator: each property
 * reads straight through to the wrapped definition, and subclasses override only the virtual
 * properties whose answers they change. `IsAnonymous` and `WrappedTypeDefinition` are not virtual,
 * so every subclass reports exactly what the wrapped definition says for those. `TypeArgumentInfo`
 * is a small holder that records a type argument's qualified name together with its definition. It
 * keeps the definition only when the argument object itself implements `ITypeDefinition`.
 */
using System;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;

namespace ReflectionModel
{
    /// <summary>
    /// Represents a wrapper for an <see cref="ITypeDefinition"/> which forwards all members to the wrapped type definition.
    /// </summary>
    internal abstract class ReflectionTypeDefinitionWrapper : IReflectionDefinition, ITypeReference, ITypeDefinition
    {
        /// <summary>
        /// Assigned only in the constructor and never null afterwards, so the forwarding getters
        /// below need no null checks.
        /// </summary>
        private ITypeDefinition wrappedTypeDef;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReflectionTypeDefinitionWrapper"/> class.
        /// </summary>
        /// <param name="wrappedTypeDef">The wrapped type definition.</param>
        /// <exception cref="System.ArgumentNullException">wrappedTypeDef is null.</exception>
        protected ReflectionTypeDefinitionWrapper(ITypeDefinition wrappedTypeDef)
        {
            // Validate
            if (wrappedTypeDef == null)
                throw new ArgumentNullException("wrappedTypeDef");

            // Stored as given; later changes to the wrapped definition show through every
            // forwarded property.
            this.wrappedTypeDef = wrappedTypeDef;
        }

        /// <summary>
        /// Each virtual property here returns the wrapped value unchanged unless a subclass
        /// overrides it.
        /// </summary>
        public virtual TypeAccess Access
        {
            get { return wrappedTypeDef.Access; }
        }

        public virtual int ArrayRank
        {
            get { return wrappedTypeDef.ArrayRank; }
        }

        public virtual IAssemblyName AssemblyName
        {
            get { return wrappedTypeDef.AssemblyName; }
        }

        public virtual ITypeReferenceCollection BaseTypes
        {
            get { return wrappedTypeDef.BaseTypes; }
        }

        public virtual ITypeDefinition DeclaringType
        {
            get { return wrappedTypeDef.DeclaringType; }
        }

        public virtual string DocumentationComment
        {
            get { return wrappedTypeDef.DocumentationComment; }
        }

        public virtual ITypeDefinition ElementType
        {
            get { return wrappedTypeDef.ElementType; }
        }

        public virtual string FullName
        {
            get { return wrappedTypeDef.FullName; }
        }

        public virtual bool IsAbstract
        {
            get { return wrappedTypeDef.IsAbstract; }
        }

        public virtual bool IsAdvanced
        {
            get { return wrappedTypeDef.IsAdvanced; }
        }

        /// <summary>
        /// Not virtual, unlike its neighbours, so no subclass can change whether the wrapper
        /// reports itself as anonymous.
        /// </summary>
        public bool IsAnonymous
        {
            get { return wrappedTypeDef.IsAnonymous; }
        }

        public virtual bool IsArray
        {
            get { return wrappedTypeDef.IsArray; }
        }

        public virtual bool IsByReference
        {
            get { return wrappedTypeDef.IsByReference; }
        }

        public virtual bool IsExtension
        {
            get { return wrappedTypeDef.IsExtension; }
        }

        public virtual bool IsGenericType
        {
            get { return wrappedTypeDef.IsGenericType; }
        }

        public virtual bool IsGenericTypeDefinition
        {
            get { return wrappedTypeDef.IsGenericTypeDefinition; }
        }

        public virtual bool IsHidden
        {
            get { return wrappedTypeDef.IsHidden; }
        }

        public virtual bool IsNested
        {
            get { return wrappedTypeDef.IsNested; }
        }

        public virtual bool IsObsolete
        {
            get { return wrappedTypeDef.IsObsolete; }
        }

        public virtual bool IsPointer
        {
            get { return wrappedTypeDef.IsPointer; }
        }

        public virtual bool IsSealed
        {
            get { return wrappedTypeDef.IsSealed; }
        }

        public virtual bool IsStandardModule
        {
            get { return wrappedTypeDef.IsStandardModule; }
        }

        public virtual bool IsTypeDefinition
        {
            get { return wrappedTypeDef.IsTypeDefinition; }
        }

        public virtual bool IsTypeParameter
        {
            get { return wrappedTypeDef.IsTypeParameter; }
        }

        public virtual TypeDefinitionKind Kind
        {
            get { return wrappedTypeDef.Kind; }
        }

        /// <summary>
        /// `TargetTypeDefinitionWrapper` overrides this to expose its synthesized method instead of
        /// the wrapped members.
        /// </summary>
        public virtual ITypeMemberDefinitionCollection Members
        {
            get { return wrappedTypeDef.Members; }
        }

        public virtual string Name
        {
            get { return wrappedTypeDef.Name; }
        }

        public virtual string Namespace
        {
            get { return wrappedTypeDef.Namespace; }
        }

        public virtual INamespaceDeclaration NamespaceDeclaration
        {
            get { return wrappedTypeDef.NamespaceDeclaration; }
        }

        public virtual ITypeDefinitionCollection NestedTypes
        {
            get { return wrappedTypeDef.NestedTypes; }
        }

        public virtual IQualifiedName QualifiedName
        {
            get { return wrappedTypeDef.QualifiedName; }
        }

        /// <summary>
        /// Returns the wrapped definition's arguments; a subclass that substitutes arguments
        /// internally still reports these unless it overrides this property.
        /// </summary>
        public virtual ITypeReferenceCollection TypeArguments
        {
            get { return wrappedTypeDef.TypeArguments; }
        }

        public virtual ITypeParameterCollection TypeParameters
        {
            get { return wrappedTypeDef.TypeParameters; }
        }

        /// <summary>
        /// Gets the wrapped type definition.
        /// </summary>
        /// <value>The wrapped type definition.</value>
        public ITypeDefinition WrappedTypeDefinition
        {
            // Gives callers the underlying definition itself, bypassing any overrides a subclass
            // applies.
            get { return wrappedTypeDef; }
        }
    }

    /// <summary>
    /// Immutable snapshot of one type argument, taken at construction.
    /// </summary>
    internal class TypeArgumentInfo
    {
        public TypeArgumentInfo(ITypeReference typeArgument)
        {
            if (typeArgument == null) throw new ArgumentNullException("typeArgument");

            this.QualifiedName = typeArgument.QualifiedName;
            // A reference that is not also a definition leaves this null, so callers must handle a
            // missing definition even when a name is present.
            this.TypeDefinition = typeArgument as ITypeDefinition;
        }

        /// <summary>
        /// Captured at construction, so it reflects the argument's name at that moment.
        /// </summary>
        public IQualifiedName QualifiedName { get; private set; }

        public ITypeDefinition TypeDefinition { get; private set; }
    }
}
