/*
 * Models a generic type parameter as a type definition, and supplies two collections that can be
 * searched by name. GenericParameterDefinition reports its constraints and variance by testing
 * bits of a stored GenericParameterAttributes value. It answers every member, nested-type and
 * type-parameter query with the shared read-only Empty collections defined below.
 * TypeParameterCollection and TypeMemberCollection each build a dictionary keyed by name the first
 * time a case-sensitive or case-insensitive lookup is requested, then keep it in a field.
 * TypeParameterCollection maps a name to one parameter, while TypeMemberCollection maps a name to
 * a list of all members with that name, and its AddMember and RemoveMember update any dictionaries
 * already built while holding the collection's SyncRoot lock.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Resources2;

namespace ReflectionModel
{
    /// <summary>
    /// Stands for a type parameter of a generic type or method; the fields are internal and set
    /// from outside, and the properties mostly return them or fixed values.
    /// </summary>
    internal class GenericParameterDefinition : TypeReferenceBase, QuaneniaSoftware.Text.Languages.DotNet.Reflection.IReflectionDefinition, QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeReference, QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeDefinition, QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeParameter
    {
        /// <summary>
        /// Bit flags for variance and special constraints; each Has/Is property below tests one
        /// flag with (value &amp; flag) == flag, so other set bits do not change its result.
        /// </summary>
        internal GenericParameterAttributes constraintAttributes;
        /// <summary>
        /// When set, BaseTypes returns it as is and the constraint flags are not consulted.
        /// </summary>
        internal TypeReferenceCache cachedBaseTypes;
        internal QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition declaringMember;
        internal QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeDefinition declaringType;
        internal string name;
        internal int typeParameterPosition;
        /// <summary>
        /// Picks the base types in three steps: the cached collection if one was assigned, else
        /// ValueTypeOnly when the not-nullable-value-type flag is set, else ObjectOnly. For
        /// example, a C# struct constraint sets NotNullableValueTypeConstraint together with
        /// DefaultConstructorConstraint; the second bit is ignored here and the result is
        /// ValueTypeOnly, while a class constraint or no constraint gives ObjectOnly.
        /// </summary>
        public QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeReferenceCollection BaseTypes
        {
            get
            {
                if (this.cachedBaseTypes != null)
                    return this.cachedBaseTypes;
                if ((this.constraintAttributes & GenericParameterAttributes.NotNullableValueTypeConstraint) == GenericParameterAttributes.NotNullableValueTypeConstraint)
                    return TypeReferenceCache.ValueTypeOnly;
                return TypeReferenceCache.ObjectOnly;
            }
        }
        public QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition DeclaringMember { get { return this.declaringMember; } }
        public QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeDefinition DeclaringType { get { return this.declaringType; } }
        /// <summary>
        /// Always null; these parameters carry no documentation text.
        /// </summary>
        public string DocumentationComment { get { return null; } }
        /// <summary>
        /// FullName and Name both return the bare parameter name with no namespace or
        /// declaring-type prefix, in line with the empty Namespace below.
        /// </summary>
        public string FullName { get { return this.name; } }
        public bool HasDefaultConstructorConstraint { get { return (this.constraintAttributes & GenericParameterAttributes.DefaultConstructorConstraint) == GenericParameterAttributes.DefaultConstructorConstraint; } }
        public bool HasNotNullableValueTypeConstraint { get { return (this.constraintAttributes & GenericParameterAttributes.NotNullableValueTypeConstraint) == GenericParameterAttributes.NotNullableValueTypeConstraint; } }
        public bool HasReferenceTypeConstraint { get { return (this.constraintAttributes & GenericParameterAttributes.ReferenceTypeConstraint) == GenericParameterAttributes.ReferenceTypeConstraint; } }
        public bool IsAnonymous { get { return false; } }
        public bool IsContravariant { get { return (this.constraintAttributes & GenericParameterAttributes.Contravariant) == GenericParameterAttributes.Contravariant; } }
        public bool IsCovariant { get { return (this.constraintAttributes & GenericParameterAttributes.Covariant) == GenericParameterAttributes.Covariant; } }
        /// <summary>
        /// Reported as nested unconditionally, whether or not a declaring member or declaring type
        /// has been set.
        /// </summary>
        public bool IsNested { get { return true; } }
        public override bool IsTypeParameter { get { return true; } }
        /// <summary>
        /// Members, NestedTypes and TypeParameters hand back shared static Empty instances marked
        /// read-only, so every parameter returns the same objects and nothing is allocated per
        /// call.
        /// </summary>
        public QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinitionCollection Members { get { return TypeMemberCollection.Empty; } }
        public override string Name { get { return this.name; } }
        public string Namespace { get { return string.Empty; } }
        public QuaneniaSoftware.Text.Languages.DotNet.Reflection.INamespaceDeclaration NamespaceDeclaration { get { return null; } }
        public QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeDefinitionCollection NestedTypes { get { return TypeDefinitionCollection.Empty; } }
        /// <summary>
        /// Builds a new qualified name on every read: one simple name holding the parameter name
        /// and an empty type-argument array, passed with a null default and false for
        /// defaultIfNoName. The loop runs exactly once because the array has length one, so a
        /// parameter named T yields a single-part name T with no arguments.
        /// </summary>
        public override QuaneniaSoftware.Text.Languages.DotNet.Reflection.IQualifiedName QualifiedName
        {
            get
            {
                string @default = null;
                bool defaultIfNoName = false;
                QuaneniaSoftware.Text.Languages.DotNet.Reflection.ISimpleName[] simpleNames = new QuaneniaSoftware.Text.Languages.DotNet.Reflection.ISimpleName[1];
                for (int index = 0; index < 1; index++)
                {
                    string name = this.name;
                    QuaneniaSoftware.Text.Languages.DotNet.Reflection.IQualifiedName[] typeArguments = new QuaneniaSoftware.Text.Languages.DotNet.Reflection.IQualifiedName[0];
                    simpleNames[index] = new QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.SimpleName(name, typeArguments);
                }
                QuaneniaSoftware.Text.Languages.DotNet.Reflection.ISimpleName[] simpleNames2 = simpleNames;
                return new QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.QualifiedName(@default, defaultIfNoName, simpleNames2);
            }
        }
        /// <summary>
        /// Wraps Name between two resource strings, so the exact text depends on those resources
        /// and suits display rather than parsing.
        /// </summary>
        public override string ToString()
        {
            return ResourceStrings.GetStringAt(23555) + this.Name + ResourceStrings.GetStringAt(6026);
        }
        /// <summary>
        /// Returns the stored position unchanged; nothing here checks it against the declaring
        /// member's or type's parameter list.
        /// </summary>
        public int TypeParameterPosition { get { return this.typeParameterPosition; } }
        public QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeParameterCollection TypeParameters { get { return TypeParameterCollection.Empty; } }
    }
    /// <summary>
    /// Synchronized list of type parameters with a name index built on demand, in which each name
    /// maps to at most one parameter.
    /// </summary>
    internal class TypeParameterCollection : QuaneniaSoftware.Text.Utility.SimpleSynchronizedCollection<QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeParameter>, QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeParameterCollection, System.Collections.Generic.IList<QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeParameter>, System.Collections.Generic.ICollection<QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeParameter>, QuaneniaSoftware.Text.Utility.IObservableCollection<QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeParameter>, System.Collections.Generic.IEnumerable<QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeParameter>, System.Collections.IEnumerable
    {
        /// <summary>
        /// Keys in this dictionary are names upper-cased with ToUpperInvariant; both dictionaries
        /// stay null until GetLookup first needs them.
        /// </summary>
        private System.Collections.Generic.IDictionary<string, QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeParameter> caseInsensitiveLookup;
        private System.Collections.Generic.IDictionary<string, QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeParameter> caseSensitiveLookup;
        public static readonly QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeParameterCollection Empty;
        private bool isReadOnly;
        /// <summary>
        /// Returns the cached dictionary for the requested case mode, building it from the current
        /// items on first use. Items with a null Name are skipped, and when two items share a key
        /// the later one in enumeration order overwrites the earlier: in case-insensitive mode,
        /// parameters named t and T both map to key T and the second wins. Once stored, the
        /// dictionary is returned as is on later calls.
        /// </summary>
        private System.Collections.Generic.IDictionary<string, QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeParameter> GetLookup(bool caseSensitive)
        {
            var lookup = caseSensitive ? this.caseSensitiveLookup : this.caseInsensitiveLookup;
            if (lookup == null)
            {
                var newLookup = new System.Collections.Generic.Dictionary<string, QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeParameter>();
                foreach (QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeParameter item in this)
                {
                    if (item.Name != null)
                        newLookup[caseSensitive ? item.Name : item.Name.ToUpperInvariant()] = item;
                }
                if (caseSensitive)
                    this.caseSensitiveLookup = newLookup;
                else
                    this.caseInsensitiveLookup = newLookup;
                return newLookup;
            }
            return lookup;
        }
        /// <summary>
        /// Backing flag for IsReadOnly; the static constructor sets it to mark Empty read-only.
        /// </summary>
        internal bool IsReadOnlyCore { get { return this.isReadOnly; } set { this.isReadOnly = value; } }
        public override bool IsReadOnly { get { return this.IsReadOnlyCore; } }
        /// <summary>
        /// Returns the single parameter whose name matches, or null when none does; a null name
        /// throws ArgumentNullException. For a case-insensitive search the query is upper-cased the
        /// same way the keys were, so searching for key finds a parameter named Key.
        /// </summary>
        public QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeParameter this[string name, bool caseSensitive]
        {
            get
            {
                if (name == null)
                    throw new System.ArgumentNullException(ResourceStrings.GetStringAt(13256));
                var collectionLookup = GetLookup(caseSensitive);
                if (!caseSensitive)
                    name = name.ToUpperInvariant();
                QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeParameter element;
                if (!collectionLookup.TryGetValue(name, out element))
                    return null;
                return element;
            }
        }
        /// <summary>
        /// The explicit ICollection&lt;T&gt;.IsReadOnly reads IsReadOnly through the
        /// SimpleObservableCollection base type.
        /// </summary>
        bool System.Collections.Generic.ICollection<QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeParameter>.IsReadOnly { get { var collection = this; return ((QuaneniaSoftware.Text.Utility.SimpleObservableCollection<QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeParameter>)collection).IsReadOnly; } }
        /// <summary>
        /// Creates the shared Empty instance once and marks it read-only before assigning it to the
        /// field.
        /// </summary>
        static TypeParameterCollection()
        {
            var collection = new TypeParameterCollection();
            collection.IsReadOnlyCore = true;
            Empty = collection;
        }
    }
    /// <summary>
    /// Synchronized list of type members whose name indexes map each name to every member bearing
    /// it, so overloads sharing a name come back together.
    /// </summary>
    internal class TypeMemberCollection : QuaneniaSoftware.Text.Utility.SimpleSynchronizedCollection<QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition>, QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinitionCollection, System.Collections.Generic.IList<QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition>, System.Collections.Generic.ICollection<QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition>, QuaneniaSoftware.Text.Utility.IObservableCollection<QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition>, System.Collections.Generic.IEnumerable<QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition>, System.Collections.IEnumerable
    {
        /// <summary>
        /// Each key holds a list of members with that name; RemoveMember drops a key once its list
        /// empties, and no path adds an empty list, so stored lists are never empty.
        /// </summary>
        private System.Collections.Generic.IDictionary<string, System.Collections.Generic.List<QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition>> caseInsensitiveLookup;
        private System.Collections.Generic.IDictionary<string, System.Collections.Generic.List<QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition>> caseSensitiveLookup;
        public static readonly QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinitionCollection Empty;
        private bool isReadOnly;
        /// <summary>
        /// Puts a member at the front of the collection and appends it to each name dictionary
        /// already built; a dictionary not yet built picks it up later when GetLookup scans the
        /// items. The read-only flag is cleared only for the insert, so the overridden IsReadOnly
        /// reads false meanwhile, then restored. Since the list insert is at index 0 but the
        /// dictionary append is at the end, order can differ: adding A then B, both named Foo,
        /// gives B, A in the collection yet A, B in an existing Foo list.
        /// </summary>
        internal void AddMember(QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition member)
        {
            if (member == null)
                throw new System.ArgumentNullException(ResourceStrings.GetStringAt(22740));
            lock (((System.Collections.ICollection)this).SyncRoot)
            {
                var wasReadOnly = IsReadOnlyCore;
                IsReadOnlyCore = false;
                this.Insert(0, member);
                // A member with a null Name is still stored in the collection but enters neither
                // dictionary, so it can't be found by name.
                if (member.Name != null)
                {
                    var insensitiveLookup = caseInsensitiveLookup;
                    if (insensitiveLookup != null)
                    {
                        var upperName = member.Name.ToUpperInvariant();
                        System.Collections.Generic.List<QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition> list;
                        if (!insensitiveLookup.TryGetValue(upperName, out list))
                        {
                            list = new System.Collections.Generic.List<QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition>();
                            insensitiveLookup[upperName] = list;
                        }
                        list.Add(member);
                    }
                    var sensitiveLookup = caseSensitiveLookup;
                    if (sensitiveLookup != null)
                    {
                        var memberName = member.Name;
                        System.Collections.Generic.List<QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition> list;
                        if (!sensitiveLookup.TryGetValue(memberName, out list))
                        {
                            list = new System.Collections.Generic.List<QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition>();
                            sensitiveLookup[memberName] = list;
                        }
                        list.Add(member);
                    }
                }
                IsReadOnlyCore = wasReadOnly;
            }
        }
        /// <summary>
        /// Same lazy build as the type-parameter version, except each item is appended to its key's
        /// list instead of replacing an earlier one: with members Foo(int), foo() and Foo(string),
        /// the case-insensitive dictionary holds FOO with all three, while the case-sensitive one
        /// holds Foo with two and foo with one. The indexer calls it while holding the SyncRoot
        /// lock.
        /// </summary>
        private System.Collections.Generic.IDictionary<string, System.Collections.Generic.List<QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition>> GetLookup(bool caseSensitive)
        {
            var lookup = caseSensitive ? this.caseSensitiveLookup : this.caseInsensitiveLookup;
            if (lookup == null)
            {
                var newLookup = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition>>();
                foreach (QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition item in this)
                {
                    if (item.Name != null)
                    {
                        string key = caseSensitive ? item.Name : item.Name.ToUpperInvariant();
                        System.Collections.Generic.List<QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition> list;
                        if (!newLookup.TryGetValue(key, out list))
                        {
                            list = new System.Collections.Generic.List<QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition>();
                            newLookup[key] = list;
                        }
                        list.Add(item);
                    }
                }
                if (caseSensitive)
                    this.caseSensitiveLookup = newLookup;
                else
                    this.caseInsensitiveLookup = newLookup;
                return newLookup;
            }
            return lookup;
        }
        internal bool IsReadOnlyCore { get { return this.isReadOnly; } set { this.isReadOnly = value; } }
        /// <summary>
        /// Removes the member under the SyncRoot lock with the read-only flag cleared for the
        /// duration. Only when the list removal succeeds does it also take the member out of any
        /// built dictionary, so a member that isn't in the collection leaves the dictionaries
        /// untouched.
        /// </summary>
        internal void RemoveMember(QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition member)
        {
            if (member == null)
                throw new System.ArgumentNullException(ResourceStrings.GetStringAt(22740));
            lock (((System.Collections.ICollection)this).SyncRoot)
            {
                var wasReadOnly = IsReadOnlyCore;
                IsReadOnlyCore = false;
                if (this.Remove(member))
                {
                    if (member.Name != null)
                    {
                        var insensitiveLookup = caseInsensitiveLookup;
                        if (insensitiveLookup != null)
                        {
                            string upperName = member.Name.ToUpperInvariant();
                            System.Collections.Generic.List<QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition> list;
                            // The && chain stops early: the key is removed only if it exists, the
                            // member was in its list, and that list is now empty.
                            if (insensitiveLookup.TryGetValue(upperName, out list) && list.Remove(member) && list.Count == 0)
                                insensitiveLookup.Remove(upperName);
                        }
                        var sensitiveLookup = caseSensitiveLookup;
                        if (sensitiveLookup != null)
                        {
                            string memberName = member.Name;
                            System.Collections.Generic.List<QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition> list;
                            if (sensitiveLookup.TryGetValue(memberName, out list) && list.Remove(member))
                            {
                                if (list.Count == 0)
                                    sensitiveLookup.Remove(memberName);
                            }
                        }
                    }
                }
                IsReadOnlyCore = wasReadOnly;
            }
        }
        public override bool IsReadOnly { get { return this.IsReadOnlyCore; } }
        /// <summary>
        /// Returns a new array copy of the matching members, so callers can't alter the indexed
        /// list and later additions don't appear in an array already handed out. An unknown name
        /// gives null rather than an empty sequence, and a null name throws ArgumentNullException;
        /// case-insensitive queries are upper-cased to match the keys.
        /// </summary>
        public System.Collections.Generic.IEnumerable<QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition> this[string name, bool caseSensitive]
        {
            get
            {
                if (name == null)
                    throw new System.ArgumentNullException(ResourceStrings.GetStringAt(13256));
                lock (((System.Collections.ICollection)this).SyncRoot)
                {
                    var collectionLookup = GetLookup(caseSensitive);
                    if (!caseSensitive)
                        name = name.ToUpperInvariant();
                    System.Collections.Generic.List<QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition> list;
                    if (collectionLookup.TryGetValue(name, out list))
                        return list.ToArray();
                    return null;
                }
            }
        }
        bool System.Collections.Generic.ICollection<QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition>.IsReadOnly { get { var collection = this; return ((QuaneniaSoftware.Text.Utility.SimpleObservableCollection<QuaneniaSoftware.Text.Languages.DotNet.Reflection.ITypeMemberDefinition>)collection).IsReadOnly; } }
        /// <summary>
        /// Builds the shared Empty member collection once and marks it read-only;
        /// GenericParameterDefinition.Members returns this instance.
        /// </summary>
        static TypeMemberCollection()
        {
            var collection = new TypeMemberCollection();
            collection.IsReadOnlyCore = true;
            Empty = collection;
        }
    }
}
