using QuaneniaSoftware.Text.Languages.DotNet.Reflection;

namespace ReflectionModel {
    /// <summary>
    /// Represents the result of an extension method resolution that leverages an extension type.
    /// </summary>
    internal class ExtensionTypeMemberWrapper : TypeMemberDefinitionWrapper {
        /// <summary>
        /// This may be null, because the constructor does not check it.
        /// </summary>
        private ITypeDefinition extensionType;

        public ExtensionTypeMemberWrapper(ITypeMemberDefinition wrappedMemberDef,ITypeDefinition extensionType)
            : base(wrappedMemberDef) {
            this.extensionType = extensionType;
        }

        /// <summary>
        /// This replaces the wrapped member's extension type. Every other member still forwards to
        /// the wrapped definition.
        /// </summary>
        public override ITypeDefinition ExtensionType { get { return extensionType; } }

        /// <summary>
        /// Name comes from the wrapped member, because only ExtensionType is overridden.
        /// </summary>
        public override string ToString() { return "Member " + this.Name + Resources2.ResourceStrings.GetStringAt(6026); }

    }

}
