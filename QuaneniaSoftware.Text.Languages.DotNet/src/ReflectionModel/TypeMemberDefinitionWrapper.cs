/*
 * Presents one type member definition through another object: each property of the member
 * interface is forwarded to a wrapped definition captured at construction. The class is abstract
 * and every forwarded property is virtual, so a subclass changes only the members it overrides and
 * passes the rest through. In this document, the extension-method resolution wrapper overrides
 * only ExtensionType, so name, access, parameters and return type stay as the wrapped member
 * reports them. Nothing is cached, so each read reflects the wrapped object at that moment.
 */
using System;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;

namespace ReflectionModel {
    /// <summary> Represents a type member definition that wraps another type member definition. </summary>
    internal abstract class TypeMemberDefinitionWrapper : IReflectionDefinition, ITypeMemberReference, ITypeMemberDefinition {
        /// <summary>
        /// Assigned once in the constructor and never reassigned, so it stays non-null for the
        /// wrapper's lifetime and every getter can dereference it without checks.
        /// </summary>
        private ITypeMemberDefinition wrappedMemberDefReference;

        /// <summary> Initializes a new <see cref="TypeMemberDefinitionWrapper"/> instance. </summary>
        /// <param name="wrappedMemberDef"> The wrapped <see cref="ITypeMemberDefinition"/> instance to link to. </param>
        protected TypeMemberDefinitionWrapper(ITypeMemberDefinition wrappedMemberDef) {
            // Failing here, rather than on the first property read, keeps a null from surfacing
            // later as a NullReferenceException inside an unrelated getter.
            if (wrappedMemberDef == null) throw new ArgumentNullException("wrappedMemberDef");
            this.wrappedMemberDefReference = wrappedMemberDef;
        }

        public virtual TypeMemberAccess Access { get { return wrappedMemberDefReference.Access; } }

        public virtual ITypeDefinition DeclaringType { get { return wrappedMemberDefReference.DeclaringType; } }

        public virtual String DocumentationComment { get { return wrappedMemberDefReference.DocumentationComment; } }

        /// <summary>
        /// The extension-type wrapper overrides this to return the type it was given at
        /// construction instead of the wrapped member's value; the wrapper's other properties still
        /// forward.
        /// </summary>
        public virtual ITypeDefinition ExtensionType { get { return wrappedMemberDefReference.ExtensionType; } }

        public virtual Boolean IsAbstract { get { return wrappedMemberDefReference.IsAbstract; } }

        public virtual Boolean IsAdvanced { get { return wrappedMemberDefReference.IsAdvanced; } }

        public virtual Boolean IsAsync { get { return wrappedMemberDefReference.IsAsync; } }

        public virtual Boolean IsDefault { get { return wrappedMemberDefReference.IsDefault; } }

        public virtual Boolean IsExtension { get { return wrappedMemberDefReference.IsExtension; } }

        public virtual Boolean IsFinal { get { return wrappedMemberDefReference.IsFinal; } }

        public virtual Boolean IsGenericMethod { get { return wrappedMemberDefReference.IsGenericMethod; } }

        public virtual Boolean IsGenericMethodDefinition { get { return wrappedMemberDefReference.IsGenericMethodDefinition; } }

        public virtual Boolean IsHidden { get { return wrappedMemberDefReference.IsHidden; } }

        public virtual Boolean IsImplicitDefaultConstructor { get { return wrappedMemberDefReference.IsImplicitDefaultConstructor; } }

        public virtual Boolean IsLiteral { get { return wrappedMemberDefReference.IsLiteral; } }

        public virtual Boolean IsObsolete { get { return wrappedMemberDefReference.IsObsolete; } }

        public virtual Boolean IsReadOnly { get { return wrappedMemberDefReference.IsReadOnly; } }

        public virtual Boolean IsStatic { get { return wrappedMemberDefReference.IsStatic; } }

        public virtual Boolean IsVirtual { get { return wrappedMemberDefReference.IsVirtual; } }

        public virtual Boolean IsWriteOnly { get { return wrappedMemberDefReference.IsWriteOnly; } }

        public virtual TypeMemberDefinitionKind Kind { get { return wrappedMemberDefReference.Kind; } }

        /// <summary>
        /// Because this is virtual and the subclass ToString reads this.Name, overriding Name in a
        /// subclass would also change how that wrapper prints.
        /// </summary>
        public virtual String Name { get { return wrappedMemberDefReference.Name; } }

        public virtual IParameterDefinitionCollection Parameters { get { return wrappedMemberDefReference.Parameters; } }

        public virtual ITypeReference ReturnType { get { return wrappedMemberDefReference.ReturnType; } }

        public virtual ITypeReferenceCollection TypeArguments { get { return wrappedMemberDefReference.TypeArguments; } }

        public virtual ITypeParameterCollection TypeParameters { get { return wrappedMemberDefReference.TypeParameters; } }

        /// <summary> Gets the wrapped <see cref="ITypeMemberDefinition"/> instance. </summary>
        public ITypeMemberDefinition WrappedTypeMemberDefinition { get { return wrappedMemberDefReference; } }

    }

}
