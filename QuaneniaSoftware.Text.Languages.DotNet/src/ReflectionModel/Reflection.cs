/*
 * Models a type definition built from reflection data: internal fields hold the raw values and the
 * public properties expose them through the reflection interfaces. Collection properties return
 * shared empty instances when their field is null, so callers never get null collections. Names
 * are composed from namespace, declaring type and type parameters.
 */
using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;

namespace ReflectionModel {
    internal class ReflectedType: TypeReferenceBase, IReflectionDefinition, ITypeReference, ITypeDefinition {
        internal IAssemblyName AssemblyNameRef;
        internal TypeReferenceCache BaseTypeList;
        internal ITypeDefinition DeclaringTypeRef;
        internal string DocumentationText;
        internal TypeMemberCollection MemberList;
        internal string TypeName;
        internal string NamespaceName;
        internal INamespaceDeclaration NamespaceDecl;
        internal TypeDefinitionCollection NestedTypeList;
        internal IQualifiedName QualifiedTypeName;

        /// <summary>
        /// Creates the nested-type list on first use; the list is writable only while
        /// InsertAndIndex runs and is read-only again before the method returns.
        /// </summary>
        internal void AddNestedType(ITypeDefinition e) {
            if (this.NestedTypeList == null) {
                var collection = new TypeDefinitionCollection();
                collection.IsReadOnlyCore = true;
                this.NestedTypeList = collection;
            }

            this.NestedTypeList.IsReadOnlyCore = false;
            this.NestedTypeList.InsertAndIndex(e);
            this.NestedTypeList.IsReadOnlyCore = true;
        }

        public override IAssemblyName AssemblyName =>
            this.AssemblyNameRef;
        public ITypeReferenceCollection BaseTypes =>
            this.BaseTypeList ?? TypeReferenceCache.EmptyCollection;
        public ITypeDefinition DeclaringType =>
            this.DeclaringTypeRef;
        public string DocumentationComment =>
            this.DocumentationText;
        /// <summary>
        /// A null declaring type, or one that is this same instance, counts as top level, so the
        /// namespace prefixes the name when it is non-empty. Otherwise the declaring type's
        /// FullName is prepended, recursing up the nesting chain.
        /// </summary>
        public string FullName =>
            (this.DeclaringTypeRef == null || (object)this.DeclaringTypeRef == (object)this) ?
            (string.IsNullOrEmpty(this.Namespace) ? this.Name : this.Namespace + Resources2.ResourceStrings.GetStringAt(6231) + this.Name) :
            this.DeclaringTypeRef.FullName + Resources2.ResourceStrings.GetStringAt(6769) + this.Name;
        public bool IsAnonymous =>
            false;
        public bool IsNested =>
            this.DeclaringTypeRef != null;
        public override bool IsTypeDefinition =>
            true;
        public ITypeMemberDefinitionCollection Members =>
            this.MemberList ?? TypeMemberCollection.Empty;
        public override string Name =>
            this.TypeName;
        public string Namespace =>
            this.NamespaceName;
        public INamespaceDeclaration NamespaceDeclaration =>
            this.NamespaceDecl;
        public ITypeDefinitionCollection NestedTypes =>
            this.NestedTypeList ?? TypeDefinitionCollection.Empty;
        public override IQualifiedName QualifiedName =>
            this.QualifiedTypeName;
        /// <summary>
        /// Wraps FullName between two resource strings.
        /// </summary>
        public override string ToString() =>
            Resources2.ResourceStrings.GetStringAt(22472) + FullName + Resources2.ResourceStrings.GetStringAt(6026);
        public virtual ITypeParameterCollection TypeParameters =>
            TypeParameterCollection.Empty;
    }

    /// <summary>
    /// Extends ReflectedType with type parameters, and these change Name, and through it FullName.
    /// </summary>
    internal class GenericReflectedType: ReflectedType {
        internal TypeParameterCollection TypeParameterList;

        /// <summary>
        /// Appends a resource string and the parameter count, so a type with two parameters ends
        /// its Name in "2".
        /// </summary>
        public override string Name =>
            base.Name + Resources2.ResourceStrings.GetStringAt(22115) + ((ICollection<ITypeParameter>)TypeParameters).Count;
        /// <summary>
        /// A null list falls back to the shared empty collection.
        /// </summary>
        public override ITypeParameterCollection TypeParameters =>
            this.TypeParameterList ?? TypeParameterCollection.Empty;
    }
}
