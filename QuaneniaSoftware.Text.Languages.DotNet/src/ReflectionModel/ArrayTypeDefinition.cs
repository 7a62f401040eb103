/*
 * Lazily builds and caches the base-type list for an array type definition. Four qualified type
 * references are each assembled from simple-name segments looked up by index in the resource
 * string table. In the last three, the final segment takes the array's element type name as its
 * only type argument. The list is then sealed as read-only and the same instance is returned on
 * every later read.
 */
using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation;

namespace ReflectionModel {

	/// <summary>Represents the type definition of an array.</summary>
	internal partial class ArrayTypeDefinition : ReflectionTypeDefinitionWrapper {
		/// <summary>
		/// Null until BaseTypes is first read; from then on it holds the sealed cache.
		/// </summary>
		private TypeReferenceCache baseTypes;

		/// <summary>
		/// Gets the base types of the array, which are created on first access.
		/// </summary>
		/// <returns>The read-only collection of base types.</returns>
		[SuppressMessage("Microsoft.Naming", "CA2204:Literals should be spelled correctly", MessageId = "IList")]
		[SuppressMessage("Microsoft.Naming", "CA2204:Literals should be spelled correctly", MessageId = "IEnumerable")]
		[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.SimpleName.#ctor(System.String,QuaneniaSoftware.Text.Languages.DotNet.Reflection.IQualifiedName[])")]
		[SuppressMessage("Microsoft.Naming", "CA2204:Literals should be spelled correctly", MessageId = "ICollection")]
		public override ITypeReferenceCollection BaseTypes {
			get {
				// Building happens only once, so ElementType must already be set by the first
				// read.
				if (baseTypes == null) {
					baseTypes = new TypeReferenceCache();

					// First reference: two segments, neither with type arguments.
					var arrayNames = new ISimpleName[2];
					arrayNames[0] = new SimpleName(Resources2.ResourceStrings.GetStringAt(5065), new IQualifiedName[0]);
					arrayNames[1] = new SimpleName(Resources2.ResourceStrings.GetStringAt(21285), new IQualifiedName[0]);
					// All four references are built with the same null string and true flag; only
					// the segment arrays differ.
					baseTypes.Add(TypeReference.Create(new QualifiedName((string)null, true, arrayNames)));

					// The first three segments here are shared with the next two references; only
					// the last segment's resource index differs among them.
					var listNames = new ISimpleName[4];
					listNames[0] = new SimpleName(Resources2.ResourceStrings.GetStringAt(5065), new IQualifiedName[0]);
					listNames[1] = new SimpleName(Resources2.ResourceStrings.GetStringAt(21294), new IQualifiedName[0]);
					listNames[2] = new SimpleName(Resources2.ResourceStrings.GetStringAt(21311), new IQualifiedName[0]);
					// For an element type X, this segment gets X's qualified name as its single
					// argument.
					listNames[3] = new SimpleName(Resources2.ResourceStrings.GetStringAt(21324), new IQualifiedName[] { ElementType.QualifiedName });
					baseTypes.Add(TypeReference.Create(new QualifiedName((string)null, true, listNames)));

					var collectionNames = new ISimpleName[4];
					collectionNames[0] = new SimpleName(Resources2.ResourceStrings.GetStringAt(5065), new IQualifiedName[0]);
					collectionNames[1] = new SimpleName(Resources2.ResourceStrings.GetStringAt(21294), new IQualifiedName[0]);
					collectionNames[2] = new SimpleName(Resources2.ResourceStrings.GetStringAt(21311), new IQualifiedName[0]);
					collectionNames[3] = new SimpleName(Resources2.ResourceStrings.GetStringAt(21333), new IQualifiedName[] { ElementType.QualifiedName });
					baseTypes.Add(TypeReference.Create(new QualifiedName((string)null, true, collectionNames)));

					var enumerableNames = new ISimpleName[4];
					enumerableNames[0] = new SimpleName(Resources2.ResourceStrings.GetStringAt(5065), new IQualifiedName[0]);
					enumerableNames[1] = new SimpleName(Resources2.ResourceStrings.GetStringAt(21294), new IQualifiedName[0]);
					enumerableNames[2] = new SimpleName(Resources2.ResourceStrings.GetStringAt(21311), new IQualifiedName[0]);
					enumerableNames[3] = new SimpleName(Resources2.ResourceStrings.GetStringAt(21350), new IQualifiedName[] { ElementType.QualifiedName });
					baseTypes.Add(TypeReference.Create(new QualifiedName((string)null, true, enumerableNames)));

					// Sealed only after all four Add calls, because those calls must run before
					// the cache becomes read-only.
					baseTypes.IsReadOnlyCore = true;
				}

				return baseTypes;
			}
		}

	}

}
