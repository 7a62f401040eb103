using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation;
using QuaneniaSoftware.Text.Utility;

using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Diagnostics;
using global::System.Diagnostics.CodeAnalysis;
using global::QuaneniaSoftware.Text.Languages.DotNet;
using global::QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using global::QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation;
using global::QuaneniaSoftware.Text.Languages.DotNet.Resolution;
using global::QuaneniaSoftware.Text.Resources;

namespace ReflectionModel
{
	/// <summary>
	/// Keeps a list of type references plus two name-to-reference maps, one per case mode, that are
	/// built on first lookup and dropped whenever an item is added or removed, so a later lookup
	/// sees the current contents.
	/// </summary>
	internal class TypeReferenceCache:SimpleSynchronizedCollection<ITypeReference>, ITypeReferenceCollection
	{
		private IDictionary<string, ITypeReference> caseInsensitiveMap;
		private IDictionary<string, ITypeReference> caseSensitiveMap;
		private static TypeReferenceCache multicastDelegateOnly;
		private static TypeReferenceCache objectOnly;
		private static TypeReferenceCache valueTypeOnly;

		/// <summary>
		/// Gets a read-only empty ITypeReferenceCollection instance.
		/// </summary>
		public static readonly ITypeReferenceCollection EmptyCollection;
		
		/// <summary>
		/// Gets a read-only collection instance that contains the MulticastDelegate type.
		/// </summary>
		[SuppressMessage("Microsoft.Naming","CA2204:Literals should be spelled correctly",MessageId="MulticastDelegate")]
		[SuppressMessage("Microsoft.Globalization","CA1303:Do not pass literals as localized parameters",MessageId="QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.SimpleName.#ctor(System.String,QuaneniaSoftware.Text.Languages.DotNet.Reflection.IQualifiedName[])")]
		public static ITypeReferenceCollection MulticastDelegateOnly {
			get {
				// The first call builds and seals the instance; this check is not locked, so
				// concurrent first calls may each build one, and only the last is kept.
				if (multicastDelegateOnly == null) {
					multicastDelegateOnly = new TypeReferenceCache();
					TypeReferenceCache typeReferenceCollection = multicastDelegateOnly;
					string referenceAssemblyName = null;
					bool isHidden = true;
					ISimpleName[] simpleName = new ISimpleName[2]
					{
						new SimpleName(Resources2.ResourceStrings.GetStringAt(5065), new IQualifiedName[0]),
						new SimpleName(Resources2.ResourceStrings.GetStringAt(23369), new IQualifiedName[0])
					};
					// The name is built from two resource-string parts with no assembly name,
					// marked hidden.
					typeReferenceCollection.Add(TypeReference.Create(new QualifiedName(referenceAssemblyName, isHidden, simpleName)));
					// Set only after the single entry is added, since adding to a read-only
					// collection is not expected to succeed.
					multicastDelegateOnly.IsReadOnlyCore = true;
				}
				return multicastDelegateOnly;
			}
		}

		/// <summary>
		/// Gets a read-only ITypeReferenceCollection instance that contains the System.Object type.
		/// </summary>
		public static ITypeReferenceCollection ObjectOnly {
			get {
				if (objectOnly == null) {
					objectOnly = new TypeReferenceCache();
					TypeReferenceCache typeReferenceCollection = objectOnly;
					ITypeReference systemObject = TypeReference.SystemObject;
					typeReferenceCollection.Add(systemObject);
					// Sealed after the add so callers share one fixed instance.
					objectOnly.IsReadOnlyCore = true;
				}
				return objectOnly;
			}
		}
		
		/// <summary>
		/// Gets whether the collection is read-only.
		/// </summary>
		/// <returns>Whether the collection is read-only.</returns>
		public override bool IsReadOnly {
			get {
				return IsReadOnlyCore;
			}
		}
		
		/// <summary>
		/// Gets whether the core collection is read-only.
		/// </summary>
		internal bool IsReadOnlyCore {
			get;
			set;
		}

		/// <summary>
		/// Gets a read-only collection instance that contains the System.ValueType type.
		/// </summary>
		[SuppressMessage("Microsoft.Naming","CA2204:Literals should be spelled correctly",MessageId="ValueType")]
		[SuppressMessage("Microsoft.Globalization","CA1303:Do not pass literals as localized parameters",MessageId="QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.SimpleName.#ctor(System.String,QuaneniaSoftware.Text.Languages.DotNet.Reflection.IQualifiedName[])")]
		public static ITypeReferenceCollection ValueTypeOnly {
			get {
				if (valueTypeOnly == null) {
					valueTypeOnly = new TypeReferenceCache();
					TypeReferenceCache typeReferenceCollection = valueTypeOnly;
					string referenceAssemblyName = null;
					bool isHidden = true;
					ISimpleName[] simpleName = new ISimpleName[2]
					{
						new SimpleName(Resources2.ResourceStrings.GetStringAt(5065), new IQualifiedName[0]),
						new SimpleName(Resources2.ResourceStrings.GetStringAt(23394), new IQualifiedName[0])
					};
					typeReferenceCollection.Add(TypeReference.Create(new QualifiedName(referenceAssemblyName, isHidden, simpleName)));
					// Same order as the other singletons: fill the collection first, then make it
					// read-only.
					valueTypeOnly.IsReadOnlyCore = true;
				}
				return valueTypeOnly;
			}
		}

		/// <summary>
		/// Returns an ITypeReference based on a qualified type name.
		/// </summary>
		/// <param name="qualifiedName">The qualified name of the type.</param>
		/// <param name="ignoreCase">Whether to ignore case when finding the type.</param>
		/// <returns>An ITypeReference that matches the fully qualified type name..</returns>
		public ITypeReference this[string qualifiedName, bool ignoreCase] {
			get {
				if (qualifiedName == null)
					throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(13256));
				if (ignoreCase)
					qualifiedName = qualifiedName.ToUpperInvariant();
				// The key was upper-cased above because the case-insensitive map stores
				// upper-cased keys; a lookup with raw case would miss every entry that has
				// lower-case letters.
				IDictionary<string, ITypeReference> dictionary = this.EnsureDictionaryFor(ignoreCase);
				ITypeReference typeReference;
				if (dictionary.TryGetValue(qualifiedName, out typeReference))
					return typeReference;
				else
					return (ITypeReference)null;
			}
		}
		
		/// <summary>
		/// Initializes the <see cref="TypeReferenceCache" /> class.
		/// </summary>
		static TypeReferenceCache() {
			// Built in the static constructor, so it exists before any member is used and is
			// read-only from the start.
			TypeReferenceCache emptyCollection = new TypeReferenceCache();
			emptyCollection.IsReadOnlyCore = true;
			EmptyCollection = emptyCollection;
		}

		/// <summary>Initializes a new instance of the <see cref="TypeReferenceCache" /> class.</summary>
		public TypeReferenceCache() : base() {
		}

		#region ICollection<ITypeReference> Members

		/// <summary>
		/// The explicit interface member forwards to the override, so both views report the same
		/// read-only flag.
		/// </summary>
		bool ICollection<ITypeReference>.IsReadOnly
		{
			get { return IsReadOnly;   }
		}

		#endregion

		/// <summary>
		/// Drops both maps, which no longer match the contents.
		/// </summary>
		protected override void OnItemAdded(int index, ITypeReference item)
		{
			this.caseInsensitiveMap = this.caseSensitiveMap = null;
			base.OnItemAdded(index, item);
		}

		protected override void OnItemRemoved(int index, ITypeReference item)
		{
			this.caseInsensitiveMap = this.caseSensitiveMap = null;
			base.OnItemRemoved(index, item);
		}

		#region Helper Methods
		/// <summary>
		/// Returns the map for the requested case mode, building it from the current contents when
		/// it does not yet exist.
		/// </summary>
		private IDictionary<string, ITypeReference> EnsureDictionaryFor(bool ignoreCase)
		{
			IDictionary<string, ITypeReference> dictionary = ignoreCase ? this.caseInsensitiveMap : this.caseSensitiveMap;
			if (dictionary == null)
			{
				dictionary = new Dictionary<string, ITypeReference>();
					// When two types share the same simple name, the later one overwrites the
					// earlier in the map, so a lookup returns the last one added.
					foreach (ITypeReference type in this)
					{
						string qualifiedName = TypeReference.GetSimpleName(type);
						// Types without a simple name are left out, so they can never be found by
						// name.
						if (qualifiedName != null)
							dictionary[(ignoreCase ? qualifiedName.ToUpperInvariant() : qualifiedName)] = type;
					}
				if (ignoreCase)
					this.caseInsensitiveMap = dictionary;
				else
					this.caseSensitiveMap = dictionary;
			}
			return dictionary;
		}
		#endregion

	}
}
