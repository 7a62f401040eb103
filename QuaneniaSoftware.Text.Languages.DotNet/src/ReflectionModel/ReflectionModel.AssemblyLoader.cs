/*
 * Holds the state of the loader that BinaryAssembly creates, runs through LoadAssembly and then
 * reads AssemblyReferences, GlobalNamespace and Namespaces from. An instance field keeps one
 * NamespaceDefinition, while the static delegate fields are shared by every AssemblyLoader
 * instance. The nested NamespaceNode type builds a tree of namespaces, each node holding its child
 * nodes and its types.
 */
namespace ReflectionModel
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
    
    
    /// <summary>
    /// Parses an <see cref="Assembly"/> into the adapted reflection interface model.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    internal partial class AssemblyLoader
    {
        
        private NamespaceDefinition nameResolver;
        
        /// <summary>
        /// By their types, these static delegates turn assembly names into a Version or a string,
        /// pick names from nodes and types, filter types and members, and order members.
        /// </summary>
        private static Func<System.Reflection.AssemblyName, Version> versionSelector;
        
        private static Func<System.Reflection.AssemblyName, String> fullNameSelector;
        
        private static Func<IAssemblyName, Version> assemblyVersionSelector;
        
        private static Func<IAssemblyName, String> assemblyFullNameSelector;
        
        private static Func<AssemblyLoader.NamespaceNode, String> nodeNameSelector;
        
        private static Func<ITypeDefinition, String> typeNameSelector;
        
        private static Func<Type, bool> typeFilter;
        
        private static Func<ITypeMemberDefinition, bool> memberFilter;
        
        /// <summary>
        /// A Comparison returns a negative, zero or positive number to order two members.
        /// </summary>
        private static Comparison<ITypeMemberDefinition> memberComparer;

        
        /// <summary>
        /// The dictionaries use the default string comparer, so keys that differ only in case are
        /// distinct entries.
        /// </summary>
        private class NamespaceNode
        {
            
            /// <summary>
            /// Created with each node, so Children is never null and callers change the dictionary
            /// directly through the getter.
            /// </summary>
            private IDictionary<string, AssemblyLoader.NamespaceNode> childNodes = new System.Collections.Generic.Dictionary<string, AssemblyLoader.NamespaceNode>();
            
            private IDictionary<string, ITypeDefinition> typeDefinitions = new System.Collections.Generic.Dictionary<string, QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeDefinition>();

            
            private string fullNameValue;
            
            private string nameValue;
            
            public System.Collections.Generic.IDictionary<string, AssemblyLoader.NamespaceNode> Children
            {
                get
                {
                    return this.childNodes;
                }
            }
            
            
            /// <summary>
            /// FullName and Name are set separately and start as null; nothing here keeps them
            /// consistent.
            /// </summary>
            public System.String FullName
            {
                get
                {
                    return this.fullNameValue;
                }
                set
                {
                    this.fullNameValue = value;
                }
            }
            
            
            public System.String Name
            {
                get
                {
                    return this.nameValue;
                }
                set
                {
                    this.nameValue = value;
                }
            }
            
            
            public System.Collections.Generic.IDictionary<string, QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeDefinition> Types
            {
                get
                {
                    return this.typeDefinitions;
                }
            }
        }

    }
}
