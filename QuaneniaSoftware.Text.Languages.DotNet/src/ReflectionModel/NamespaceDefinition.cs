/*
 * Describes a namespace by full name, short name, child namespaces and contained types, and
 * derives two lazily built views from its types: extension methods and standard modules. Each view
 * is filled on first read by scanning Types, then marked read-only, or set to the collection's
 * shared Empty instance when nothing matches. The Add and Remove methods keep a view in step with
 * a changed type, but only once that view exists; before that they do nothing, and the later scan
 * of Types picks up the change instead. ToString and ToTreeString render a one-line summary and an
 * indented tree of the hierarchy.
 */
using System;
using System.Linq;
using System.Text;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;

namespace ReflectionModel
{
    internal class NamespaceDefinition : IReflectionDefinition, INamespaceDefinition
    {
        /// <summary>
        /// Null until ExtensionMethods is first read; this null state is what makes
        /// AddExtensionMethods and RemoveExtensionMethods skip their work.
        /// </summary>
        private TypeMemberCollection _extensionMethodDefinitions;
        /// <summary>
        /// Null until StandardModules is first read; the same null check gates AddStandardModule
        /// and RemoveStandardModule.
        /// </summary>
        private TypeDefinitionCollection _standardModuleDefinitions;
        private INamespaceDefinitionCollection _children;
        private string _fullName;
        private string _name;
        private ITypeDefinitionCollection _types;

        /// <summary>
        /// All four arguments are required; a null one throws ArgumentNullException with a message
        /// taken from the resource strings.
        /// </summary>
        public NamespaceDefinition(string fullName, string name, INamespaceDefinitionCollection children, ITypeDefinitionCollection types)
        {
            if (fullName == null)
                throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(20046));

            if (name == null)
                throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(13256));

            if (children == null)
                throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(22630));

            if (types == null)
                throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(13659));

            FullName = fullName;
            Name = name;
            Children = children;
            Types = types;
        }

        /// <summary>
        /// Adds each non-null member that is marked IsExtension and is of kind Method, the same
        /// filter the ExtensionMethods scan uses, so the cached view matches what a fresh scan
        /// would give. A null type or one not marked IsExtension is ignored.
        /// </summary>
        internal void AddExtensionMethods(ITypeDefinition typeDefinition)
        {
            if (_extensionMethodDefinitions != null)
            {
                if (typeDefinition != null)
                {
                    if (typeDefinition.IsExtension)
                    {
                        var members = typeDefinition.Members;

                        if (members != null)
                        {
                            foreach (ITypeMemberDefinition m in members)
                            {
                                if ((m != null) && (m.IsExtension) &&
                                    (m.Kind == TypeMemberDefinitionKind.Method))
                                {
                                    _extensionMethodDefinitions.AddMember(m);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only a non-null type with IsStandardModule set is inserted; this path uses
        /// InsertAndIndex, while the first build of the view uses Add.
        /// </summary>
        internal void AddStandardModule(ITypeDefinition typeDefinition)
        {
            if (_standardModuleDefinitions != null)
            {
                if (typeDefinition != null)
                {
                    if (typeDefinition.IsStandardModule)
                        _standardModuleDefinitions.InsertAndIndex(typeDefinition);
                }
            }
        }

        /// <summary>
        /// Mirrors AddExtensionMethods with the same filter, removing each matching member instead
        /// of adding it.
        /// </summary>
        internal void RemoveExtensionMethods(ITypeDefinition typeDefinition)
        {
            if (_extensionMethodDefinitions != null)
            {
                if (typeDefinition != null)
                {
                    if (typeDefinition.IsExtension)
                    {
                        var members = typeDefinition.Members;

                        if (members != null)
                        {
                            foreach (ITypeMemberDefinition m in members)
                            {
                                if ((m != null) && (m.IsExtension) &&
                                    (m.Kind == TypeMemberDefinitionKind.Method))
                                {
                                    _extensionMethodDefinitions.RemoveMember(m);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors AddStandardModule, removing a matching type through RemoveAndUnindex.
        /// </summary>
        internal void RemoveStandardModule(ITypeDefinition typeDefinition)
        {
            if (_standardModuleDefinitions != null)
            {
                if (typeDefinition != null)
                {
                    if (typeDefinition.IsStandardModule)
                        _standardModuleDefinitions.RemoveAndUnindex(typeDefinition);
                }
            }
        }

        public INamespaceDefinitionCollection Children
        {
            get { return _children; }
            private set { _children = value; }
        }

        public ITypeMemberDefinitionCollection ExtensionMethods
        {
            get
            {
                // The collection is created only when the first matching member is found, so a
                // namespace with no extension methods allocates nothing and falls through to the
                // shared Empty instance.
                if (_extensionMethodDefinitions == null)
                {
                    foreach (ITypeDefinition t in Types)
                    {
                        if ((t != null) && (t.IsExtension))
                        {
                            var members = t.Members;

                            if (members != null)
                            {
                                foreach (ITypeMemberDefinition m in members)
                                {
                                    if ((m != null) && (m.IsExtension) &&
                                        (m.Kind == TypeMemberDefinitionKind.Method))
                                    {
                                        if (_extensionMethodDefinitions == null)
                                            _extensionMethodDefinitions = new TypeMemberCollection();

                                        _extensionMethodDefinitions.Add(m);
                                    }
                                }
                            }
                        }
                    }

                    // IsReadOnlyCore is set only after the scan has added everything; later
                    // changes from the Add and Remove methods go through AddMember and
                    // RemoveMember.
                    if (_extensionMethodDefinitions != null)
                        _extensionMethodDefinitions.IsReadOnlyCore = true;
                    else
                        _extensionMethodDefinitions = (TypeMemberCollection)TypeMemberCollection.Empty;
                }

                return _extensionMethodDefinitions;
            }
        }

        public string FullName
        {
            get { return _fullName; }
            private set { _fullName = value; }
        }

        public string Name
        {
            get { return _name; }
            private set { _name = value; }
        }

        public ITypeDefinitionCollection StandardModules
        {
            get
            {
                // Same pattern as ExtensionMethods: scan Types once, create the collection on the
                // first match, then mark it read-only or fall back to the shared Empty instance.
                if (_standardModuleDefinitions == null)
                {
                    foreach (ITypeDefinition t in Types)
                    {
                        if ((t != null) && (t.IsStandardModule))
                        {
                            if (_standardModuleDefinitions == null)
                                _standardModuleDefinitions = new TypeDefinitionCollection();

                            _standardModuleDefinitions.Add(t);
                        }
                    }

                    if (_standardModuleDefinitions != null)
                        _standardModuleDefinitions.IsReadOnlyCore = true;
                    else
                        _standardModuleDefinitions = (TypeDefinitionCollection)TypeDefinitionCollection.Empty;
                }

                return _standardModuleDefinitions;
            }
        }

        /// <summary>
        /// Joins resource strings around the full name and the type count; a null or empty FullName
        /// is replaced by resource string 22684, the same placeholder ToTreeString uses for an
        /// empty Name.
        /// </summary>
        public override string ToString()
        {
            return string.Concat(new object[]
            {
                Resources2.ResourceStrings.GetStringAt(22643),
                string.IsNullOrEmpty(FullName) ? Resources2.ResourceStrings.GetStringAt(22684) : FullName,
                Resources2.ResourceStrings.GetStringAt(4459),
                Types.Count,
                Resources2.ResourceStrings.GetStringAt(22697)
            });
        }

        /// <summary>
        /// Writes one line for this namespace, indented by indent tabs, then recurses into each
        /// child one level deeper. Math.Min caps the value before adding one, so a child's indent
        /// never exceeds 1000001 and the addition cannot overflow; with indent 2, the children get
        /// 3.
        /// </summary>
        public string ToTreeString(int indent)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(new string('\t', indent));
            sb.Append(!string.IsNullOrEmpty(Name) ? Name : Resources2.ResourceStrings.GetStringAt(22684));
            sb.Append(Resources2.ResourceStrings.GetStringAt(22722));
            sb.Append(Types.Count);
            sb.AppendLine(Resources2.ResourceStrings.GetStringAt(22727));

            if (Children.Any())
            {
                foreach (INamespaceDefinition child in Children)
                    sb.Append(child.ToTreeString(Math.Min(1000000, indent) + 1));
            }

            return sb.ToString();
        }

        public ITypeDefinitionCollection Types
        {
            get { return _types; }
            private set { _types = value; }
        }
    }
}
