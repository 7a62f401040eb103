/*
 * Represents one namespace declaration in a chain of parents, holding its name, its parent and
 * three lists of directives. The constructor starts each directive list as an empty growable list,
 * and CopyDirectivesToArrays later swaps them for fixed-size arrays, so directives must be added
 * before that call. FullName is built on first read by walking up through Parent, and the result
 * is then cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;

namespace ReflectionModel
{
    internal class NamespaceDeclaration2 : INamespaceDeclaration
    {
        /// <summary>
        /// Cached result of FullName; null until the first read, and later changes further up the
        /// parent chain are not reflected in it.
        /// </summary>
        private string _fullName;
        private IList<IAliasedUsingDirective> _aliasedUsingDirectives;
        private IList<IExternalAliasDirective> _externalAliasDirectives;
        private string _name;
        private INamespaceDeclaration _parent;
        private IList<IUsingDirective> _usingDirectives;

        /// <summary>
        /// name must not be null; parent may be null, which marks the top of the chain that
        /// FullName walks.
        /// </summary>
        public NamespaceDeclaration2(string name, INamespaceDeclaration parent)
        {
            if (name == null)
                throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(13256));

            Name = name;
            Parent = parent;
            ExternalAliasDirectives = new List<IExternalAliasDirective>();
            AliasedUsingDirectives = new List<IAliasedUsingDirective>();
            UsingDirectives = new List<IUsingDirective>();
        }

        /// <summary>
        /// Arrays implement IList but are fixed size, so after this call any Add or Remove on the
        /// three directive lists throws NotSupportedException.
        /// </summary>
        internal void CopyDirectivesToArrays()
        {
            if (AliasedUsingDirectives != null)
                AliasedUsingDirectives = AliasedUsingDirectives.ToArray();

            if (ExternalAliasDirectives != null)
                ExternalAliasDirectives = ExternalAliasDirectives.ToArray();

            if (UsingDirectives != null)
                UsingDirectives = UsingDirectives.ToArray();
        }

        public IList<IAliasedUsingDirective> AliasedUsingDirectives
        {
            get { return _aliasedUsingDirectives; }
            private set { _aliasedUsingDirectives = value; }
        }

        public IList<IExternalAliasDirective> ExternalAliasDirectives
        {
            get { return _externalAliasDirectives; }
            private set { _externalAliasDirectives = value; }
        }

        public string FullName
        {
            get
            {
                if (_fullName == null)
                {
                    StringBuilder sb = new StringBuilder();
                    INamespaceDeclaration ns = this;

                    // Each step prepends the current name, and puts resource string 6231 in front
                    // of the existing text only when both the current name and the builder are
                    // non-empty, so empty names add no separator. For "B" under "A" under "", the
                    // result is "A", then the separator, then "B".
                    while (ns != null)
                    {
                        if (!string.IsNullOrEmpty(ns.Name))
                        {
                            if (sb.Length > 0)
                                sb.Insert(0, Resources2.ResourceStrings.GetStringAt(6231));
                        }

                        sb.Insert(0, ns.Name);
                        ns = ns.Parent;
                    }

                    _fullName = sb.ToString();
                }

                return _fullName;
            }
        }

        /// <summary>
        /// Hashes only Name, so declarations with the same name under different parents share a
        /// hash code; the constructor keeps Name non-null.
        /// </summary>
        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }

        public string Name
        {
            get { return _name; }
            private set { _name = value; }
        }

        public INamespaceDeclaration Parent
        {
            get { return _parent; }
            private set { _parent = value; }
        }

        public IList<IUsingDirective> UsingDirectives
        {
            get { return _usingDirectives; }
            private set { _usingDirectives = value; }
        }
    }
}
