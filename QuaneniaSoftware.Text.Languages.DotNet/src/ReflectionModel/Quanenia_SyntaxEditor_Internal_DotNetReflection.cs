#define CODE_ANALYSIS

#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Linq;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation;

#region Classes

namespace ReflectionModel {

	/// <summary>
	/// Specifies a strong-type list of assemblies referenced by an assembly.
	/// </summary>
	/// <remarks><para>Each item in the list is a <see cref="IBinaryAssemblyReference"/></para></remarks>
	/// <threadsafety instance="true"/>
	internal class BinaryAssemblyReferenceCollection : QuaneniaSoftware.Text.Utility.SimpleSynchronizedCollection<IBinaryAssemblyReference>, IBinaryAssemblyReferenceCollection {

		private bool _isReadOnly;

		/// <summary>
		/// Internal code can seal or reopen the list through this; the public IsReadOnly only
		/// reports it.
		/// </summary>
		internal bool IsReadOnlyCore {
			get {
				return _isReadOnly;
			}
			set {
				_isReadOnly = value;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the collection is read-only.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if the collection is read-only; otherwise, <see langword="false"/>.
		/// </value>
		public override bool IsReadOnly { get { return IsReadOnlyCore; } }

		/// <summary>
		/// Gets a strong type based on the key.
		/// </summary>
		/// <param name="key">The key of the object to return.</param>
		/// <returns>A strong type.</returns>
		public IBinaryAssemblyReference this[string key] {
			get {
				// This is a linear scan; the first reference whose full name matches wins, so
				// later duplicates are never returned.
				foreach (IBinaryAssemblyReference value in this) {
					// Null items and items without an assembly name are passed over rather than
					// failing the search.
					if (value != null) {
						IAssemblyName assemblyName = value.AssemblyName;
						if (assemblyName != null) {
							// Matching ignores case using ordinal rules, so culture never affects
							// which reference is found.
							if (string.Compare(assemblyName.FullName, key, StringComparison.OrdinalIgnoreCase) == 0)
								return value;
						}
					}
				}
				// A missing key gives null, not an exception.
				return null;
			}
		}

	}

	/// <summary>
	/// Represents a qualified type reference.
	/// </summary>
	internal class TypeReference : TypeReferenceBase {

		internal IAssemblyName assemblyName;
		internal IQualifiedName qualifiedName;
		private ITypeReferenceCollection typeArguments;
		private static ITypeReference systemCollectionsGenericIEnumerable;
		private static ITypeReference systemObject;

		/// <summary>
		/// Creates a new <see cref="ITypeReference"/> from the specified <see cref="IQualifiedName"/>.
		/// </summary>
		/// <param name="qualifiedName">The source name.</param>
		/// <returns>A new <see cref="ITypeReference"/> from the specified <see cref="IQualifiedName"/>.</returns>
		internal static ITypeReference Create(IQualifiedName qualifiedName) {
			if (qualifiedName == null) throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(22028));

			TypeReferenceBase result = null;
			if ((qualifiedName.Identifiers != null) && (qualifiedName.Identifiers.Count > 0)) {
				ISimpleName lastSimpleName = qualifiedName.Identifiers.Last();
				if (lastSimpleName != null) {
					IList<IQualifiedName> typeArguments = lastSimpleName.TypeArguments;
					// Only a non-empty argument list on the last identifier makes this generic;
					// earlier identifiers' arguments are ignored, and an empty list yields a plain
					// TypeReference.
					if ((typeArguments != null) && (typeArguments.Count > 0)) {
						// Create type arguments
						TypeReferenceCache typeReferences = new TypeReferenceCache();
						foreach (IQualifiedName typeArgument in typeArguments) {
							// Null arguments are skipped, so the cached count can be lower than
							// the source list; each argument recurses, so nested generics become
							// nested references.
							if (typeArgument != null) typeReferences.Add(TypeReference.Create(typeArgument));
						}
						// Sealed once filled, so callers cannot change the argument list shared by
						// this reference.
						typeReferences.IsReadOnlyCore = true;
						GenericTypeReference genericType = new GenericTypeReference();
						// The generic reference keeps its arguments in its own field, so the base
						// lazy TypeArguments path is never used for it.
						genericType.Attributes = TypeReferenceBase.TypeFlags.Generic;
						genericType.qualifiedName = qualifiedName;
						genericType.genericTypeArguments = typeReferences;
						result = genericType;
					}
				}
			}

			if (result == null) {
				TypeReference reference = new TypeReference();
				reference.qualifiedName = qualifiedName;
				result = reference;
			}

			return result;
		}

		/// <summary>
		/// Gets the <see cref="IAssemblyName"/> for the assembly which contains this type reference.
		/// </summary>
		/// <value>An assembly name or <see langword="null"/> if the assembly is not known.</value>
		/// <threadsafety static="true" instance="false"/>
		public override IAssemblyName AssemblyName { get { return assemblyName; } }

		/// <summary>
		/// Determines whether the specified <see cref="T:System.Object"/> is equal to this <see cref="TypeReference"/>.
		/// </summary>
		/// <param name="obj">The <see cref="T:System.Object"/> to compare with this instance.</param>
		/// <returns><see langword="true"/> if the specified <see cref="T:System.Object"/> is equal to this
		/// <see cref="TypeReference"/>; otherwise, <see langword="false"/>.</returns>
		public override bool Equals(object obj) {
			if (ReferenceEquals(this, obj))
				return true;

			TypeReference reference = obj as TypeReference;
			if (reference == null)
				return false;

			// Two references with no qualified name are equal here only when both assembly names
			// also match or are both null.
			if (this.qualifiedName == null) {
				if (reference.qualifiedName != null)
					return false;
			}
			else if (!this.qualifiedName.Equals(reference.qualifiedName)) return false;

			// A reference whose assembly is unknown never equals one whose assembly is known, even
			// with the same qualified name.
			if (this.assemblyName != null) {
				if ((reference.assemblyName == null) || (!this.assemblyName.Equals(reference.assemblyName)))
					return false;
			}
			else if (reference.assemblyName != null)
				return false;

			return true;
		}

		/// <summary>
		/// Gets a hash code for the current instance. Together with <see cref="Equals(object)"/>, makes this type suitable for use
		/// in hashing algorithms and data structures such as a hash table.
		/// </summary>
		/// <returns>
		/// A hash code for the current instance.
		/// </returns>
		public override int GetHashCode() {
			// Without a qualified name the hash falls back to identity, so two such instances may
			// hash apart; Equals can still call them equal when their assembly names match.
			int hashCode = (this.qualifiedName != null) ? this.qualifiedName.GetHashCode() : base.GetHashCode();
			// A null assembly name adds zero, so the hash is the name's hash alone; XOR keeps the
			// result within int with no overflow.
			return hashCode ^ (this.assemblyName == null ? 0 : this.assemblyName.GetHashCode());
		}

		/// <summary>
		/// Gets the name of the type.
		/// </summary>
		public static string GetSimpleName(ITypeReference typeReference) {
			// Check for null reference
			if (typeReference == null) return null;

			// Get the qualified name of the type
			IQualifiedName qualifiedName = typeReference.QualifiedName;
			if (qualifiedName == null) return null;
			// Identifiers is read without a null check here, unlike in Create.
			int identifierCount = qualifiedName.Identifiers.Count;
			if (identifierCount <= 0) return null;

			// For a name with three identifiers, index 2 is read, the last one.
			return qualifiedName.Identifiers[identifierCount - 1].Text;
		}

		/// <summary>
		/// Gets the text of the last <see cref="ISimpleName"/> in the qualified identifier.
		/// </summary>
		/// <value>A string.</value>
		/// <threadsafety static="true" instance="false"/>
		public override string Name { get { return TypeReference.GetSimpleName(this); } }

		/// <summary>
		/// Gets the <see cref="IQualifiedName"/> for this type.
		/// </summary>
		/// <value>A qualified name.</value>
		/// <threadsafety static="true" instance="false"/>
		public override IQualifiedName QualifiedName { get { return qualifiedName; } }

		/// <summary>
		/// Gets the <see cref="ITypeReference"/> for the <c>System.Collections.Generic.IEnumerable</c> type.
		/// </summary>
		/// <value>The <see cref="ITypeReference"/> for the <c>System.Collections.Generic.IEnumerable</c> type.</value>
		/// <threadsafety static="true" instance="false"/>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.SimpleName.#ctor(System.String,QuaneniaSoftware.Text.Languages.DotNet.Reflection.IQualifiedName[])")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA2204:Literals should be spelled correctly", MessageId = "IEnumerable")]
		public static ITypeReference SystemCollectionsGenericIEnumerable {
			get {
				// The cached value is built on first read without a lock; two threads may each
				// build one, and the last write wins.
				if (TypeReference.systemCollectionsGenericIEnumerable == null)
					TypeReference.systemCollectionsGenericIEnumerable = TypeReference.Create(
						new QualifiedName(null, true,
							new ISimpleName[4] {
								new SimpleName(Resources2.ResourceStrings.GetStringAt(5065), new IQualifiedName[0]),
								new SimpleName(Resources2.ResourceStrings.GetStringAt(21294), new IQualifiedName[0]),
								new SimpleName(Resources2.ResourceStrings.GetStringAt(21311), new IQualifiedName[0]),
								new SimpleName(Resources2.ResourceStrings.GetStringAt(22053), new IQualifiedName[0])
							}
						)
					);
				return TypeReference.systemCollectionsGenericIEnumerable;
			}
		}

		/// <summary>
		/// Gets the <see cref="ITypeReference"/> for the <c>System.Object</c> type.
		/// </summary>
		/// <value>The <see cref="ITypeReference"/> for the <c>System.Object</c> type.</value>
		/// <threadsafety static="true" instance="false"/>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.SimpleName.#ctor(System.String,QuaneniaSoftware.Text.Languages.DotNet.Reflection.IQualifiedName[])")]
		public static ITypeReference SystemObject {
			get {
				// Built on first read without a lock, like the enumerable reference, so concurrent
				// first reads may build separate instances.
				if (TypeReference.systemObject == null)
					TypeReference.systemObject = TypeReference.Create(
						new QualifiedName(null, true,
							new ISimpleName[2] {
								new SimpleName(Resources2.ResourceStrings.GetStringAt(5065), new IQualifiedName[0]),
								new SimpleName(Resources2.ResourceStrings.GetStringAt(13489), new IQualifiedName[0])
							}
						)
					);
				return TypeReference.systemObject;
			}
		}

		/// <summary>
		/// Gets a <see cref="String"/> that denotes this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="String"/> that denotes this instance.
		/// </returns>
		public override string ToString() {
			return string.Concat(Resources2.ResourceStrings.GetStringAt(22074), this.QualifiedName, Resources2.ResourceStrings.GetStringAt(6026));
		}

		/// <summary>
		/// Gets the type arguments.
		/// </summary>
		/// <value>An optional list of type arguments used by generics.</value>
		/// <threadsafety static="true" instance="false"/>
		public override ITypeReferenceCollection TypeArguments {
			get {
				if (this.typeArguments == null) {
					// Set before the name is examined, so a non-generic name caches the shared
					// empty collection and later reads skip the work.
					this.typeArguments = TypeReferenceCache.EmptyCollection;

					var qualifiedName = this.qualifiedName;
					if (qualifiedName != null) {
						int count = qualifiedName.Identifiers.Count;
						if (count > 0) {
							ISimpleName lastSimpleName = qualifiedName.Identifiers[count - 1];
							if (lastSimpleName != null) {
								// HasTypeArguments gates the work here, whereas Create tests the
								// list count directly.
								if (lastSimpleName.HasTypeArguments) {
									// Create type arguments
									TypeReferenceCache typeReferences = new TypeReferenceCache();
									foreach (IQualifiedName typeArgument in lastSimpleName.TypeArguments) {
										// Nulls are skipped as in Create, so both paths give the
										// same count for the same name.
										if (typeArgument != null) typeReferences.Add(TypeReference.Create(typeArgument));
									}
									// Sealed before it is stored in the field, so no reader sees a
									// list that can still change.
									typeReferences.IsReadOnlyCore = true;
									this.typeArguments = typeReferences;
								}
							}
						}
					}
				}
				return this.typeArguments;
			}
		}
	}

	/// <summary>
	/// Represents a generic type reference.
	/// </summary>
	/// <threadsafety static="false" instance="true"/>
	internal class GenericTypeReference : TypeReference {

		internal TypeReferenceCache genericTypeArguments;

		/// <summary>
		/// Gets the user-friendly name for the item.
		/// </summary>
		/// <value>A string.</value>
		/// <threadsafety static="true" instance="false"/>
		public override string Name {
			get {
				// The name gets a separator and the argument count appended, so a reference with
				// two arguments yields the simple name, the separator, then 2; the count is that
				// of the non-null arguments kept.
				return base.Name + Resources2.ResourceStrings.GetStringAt(22115) + this.TypeArguments.Count;
			}
		}

		/// <summary>
		/// Gets the type arguments.
		/// </summary>
		/// <value>An optional list of type arguments used by generics.</value>
		/// <threadsafety static="true" instance="false"/>
		public override ITypeReferenceCollection TypeArguments {
			get {
				// Only a reference built outside Create can lack the argument list, since Create
				// always sets it.
				if (this.genericTypeArguments == null)
					return TypeReferenceCache.EmptyCollection;
				return this.genericTypeArguments;
			}
		}

	}
}

#pragma warning restore
#endregion
