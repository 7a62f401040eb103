using System;
using System.Collections.Generic;
using System.Linq;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation;
using Resources2;

namespace ReflectionModel
{
	internal class ConstructedTypeDefinition : ReflectionTypeDefinitionWrapper
	{
		private TypeReferenceCache baseTypes;
		private ITypeDefinition declaringType;
		private bool isCaseSensitive;
		private TypeMemberCollection members;
		private TypeDefinitionCollection nestedTypes;
		private IQualifiedName qualifiedName;
		private TypeReferenceCache typeArguments;

		/// <summary>
		/// Wraps one type definition and lets its type parameters be replaced with type arguments
		/// taken from the declaring type chain. Construction alone specializes only when a
		/// declaring type exists, the wrapped type has type parameters and no type arguments were
		/// passed; explicit arguments are kept as given.
		/// </summary>
		public ConstructedTypeDefinition(ITypeDefinition wrappedTypeDef, TypeReferenceCache typeArguments, ITypeDefinition declaringType, bool isCaseSensitive)
			: base(wrappedTypeDef)
		{
			this.typeArguments = typeArguments;
			this.declaringType = declaringType;
			this.isCaseSensitive = isCaseSensitive;

			// Specialize type arguments
			if ((declaringType != null) &&
				(wrappedTypeDef.TypeParameters.Count > 0))
					if ((typeArguments == null) ||
						(typeArguments.Count == 0))
						SpecializeTypeArguments();
		}

		/// <summary>
		/// Copies and transforms an <see cref="ITypeReference" />.
		/// </summary>
		/// <param name="typeReference">An <see cref="ITypeReference" />.</param>
		/// <returns>The copied and transformed <see cref="ITypeReference" />.</returns>
		private ITypeReference CopyAndTransformTypeReference(ITypeReference typeReference)
		{
			if ((typeReference != null) &&
				(typeReference.QualifiedName != null))
			{
				IQualifiedName thisTypeArgQualifiedName = typeReference.QualifiedName;

				Dictionary<string, TypeArgumentInfo> resolveResults = new Dictionary<string, TypeArgumentInfo>();
				// The map is rebuilt on every call from this type and all its declaring types, so
				// results follow the current type arguments of the whole chain.
				CollectTypeArguments(this, resolveResults, isCaseSensitive);

				TypeArgumentInfo resolvedResult = QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.QualifiedName.FindFirstMapping(thisTypeArgQualifiedName, resolveResults, isCaseSensitive);
				// Short-circuit type argument classes
				if ((resolvedResult != null) &&
					(resolvedResult.TypeDefinition != null))
					typeReference = TypeReferenceBuilder.Create(resolvedResult.TypeDefinition, thisTypeArgQualifiedName.PointerLevel, thisTypeArgQualifiedName.HasArrayRankSpecifiers ? thisTypeArgQualifiedName.ArrayRankSpecifiers : null);
				else
				{
					IQualifiedName newQualifiedName = QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.QualifiedName.MapQualifiedName(thisTypeArgQualifiedName, resolveResults, isCaseSensitive);
					// Reference comparison: a new reference is created only when mapping returned
					// a different name object; otherwise the original reference is returned
					// unchanged.
					if ((object)thisTypeArgQualifiedName != (object)newQualifiedName)
						typeReference = TypeReference.Create(newQualifiedName);
				}
			}

			// Otherwise, short-circuit to return the same type reference
			return typeReference;
		}

		/// <summary>
		/// Collects the type arguments of a type and its declaring types, keyed by type parameter name.
		/// </summary>
		internal static void CollectTypeArguments(ITypeDefinition type, IDictionary<string, TypeArgumentInfo> resolveResults, bool isCaseSensitive)
		{
			if (resolveResults == null)
				return;

			while (type != null)
			{
				if ((type.IsGenericType) &&
					(type.TypeArguments != null) &&
					(type.TypeParameters != null))
					if (type.TypeArguments.Count == type.TypeParameters.Count)
						// Map each type parameter name to its specialized type argument
						for (int i = 0; i < type.TypeArguments.Count; i++)
						{
							ITypeReference typeReference = type.TypeArguments[i];
							ITypeParameter typeParameter = type.TypeParameters[i];
							if ((typeReference != null) &&
								(typeParameter != null))
							{
								if (!String.IsNullOrEmpty(typeParameter.Name))
								{
									// When case-insensitive, names are upper-cased with the
									// invariant culture, so "t" and "T" share one key; lookups
									// through FindFirstMapping get the same isCaseSensitive flag
									// so both sides fold alike.
									string name = (isCaseSensitive ? typeParameter.Name : typeParameter.Name.ToUpperInvariant());
									// The walk starts at the innermost type, so on a duplicate
									// name the innermost mapping wins and outer types with a
									// parameter of the same name are ignored.
									if (!resolveResults.ContainsKey(name))
										resolveResults[name] = new TypeArgumentInfo(typeReference);
								}
							}
						}

				// Move up the stack
				type = type.DeclaringType;
			}
		}

		/// <summary>
		/// Specializes the type arguments based on the declaring type.
		/// </summary>
		private void SpecializeTypeArguments()
		{
			// Get the current type arguments
			ITypeParameterCollection current = WrappedTypeDefinition.TypeParameters;
			if (current == null)
				return;

			// Create the new collection
			typeArguments = new TypeReferenceCache();

			// Transform the type arguments
			foreach (ITypeParameter item in current)
				typeArguments.Add(CopyAndTransformTypeReference(item));

			// Leave the new collection writable
			typeArguments.IsReadOnlyCore = false;
		}

		/// <summary>
		/// Gets the number of dimensions in an <see cref="IsArray">Array.</see>
		/// </summary>
		/// <value>The number of dimensions in the Array.</value>
		/// <remarks>An array can be a single-dimensioned, multi-dimensioned or jagged. The return type for this method is Int32 because it returns the number of dimensions in an <see cref="IsArray">Array.</see></remarks>
		public override int ArrayRank
		{
			get { return 0; }
		}

		/// <summary>
		/// Gets the base classes.
		/// </summary>
		/// <value>
		/// A list containing the classes that this class inherits.
		/// </value>
		public override ITypeReferenceCollection BaseTypes
		{
			get
			{
				// Built on first access and cached; later changes to the wrapped type's base types
				// are not seen.
				if (baseTypes == null)
				{
					// Create the new collection
					baseTypes = new TypeReferenceCache();

					// Transform the base types
				if (WrappedTypeDefinition.BaseTypes != null)
					foreach (ITypeReference item in WrappedTypeDefinition.BaseTypes)
						baseTypes.Add(CopyAndTransformTypeReference(item));

					// Make the new collection read-only
					baseTypes.IsReadOnlyCore = true;
				}

				return baseTypes;
			}
		}

		/// <summary>
		/// Gets the type the current <c>TypeDefinition</c> object is declared within, if applicable.
		/// </summary>
		/// <value>The type that declares the current type definition, or <c>null</c> if the current type definition is not nested or is a generic parameter in a generic type or method.</value>
		public override ITypeDefinition DeclaringType
		{
			get { return this.declaringType; }
		}

		/// <summary>
		/// Gets the element type of an <see cref="Type.IsArray">Array</see>, a <see cref="Type.IsPointer">pointer</see> or a <see cref="Type.IsByRef">ref parameter</see> (<c>ByRef</c> in Visual Basic).
		/// </summary>
		/// <value>The element type of an <see cref="Type.IsArray">Array</see>, a <see cref="Type.IsPointer">pointer</see> or a <see cref="Type.IsByRef">ref parameter</see> (<c>ByRef</c> in Visual Basic), or <c>null</c> if the current <c>TypeDefinition</c> is not an <see cref="Type.IsArray">Array</see>, a <see cref="Type.IsPointer">pointer</see> or a <see cref="Type.IsByRef">ref parameter</see>.</value>
		public override ITypeDefinition ElementType
		{
			get { return null; }
		}

		/// <summary>
		/// Returns a <see cref="Boolean"/> value indicating whether the specified object is equivalent to the current type definition object.
		/// </summary>
		/// <param name="obj">The object to compare.</param>
		/// <returns>
		/// <list type="table">
		/// <listheader>
		/// <term>Type</term>
		/// <description>Description</description>
		/// </listheader>
		/// <item>
		/// <term>true</term>
		/// <description>If <i>obj</i> is equivalent to the current type definition object; otherwise, the method will return false.</description>
		/// </item>
		/// <item>
		/// <term>false</term>
		/// <description>If <i>obj</i> is not equivalent to the current type definition object.</description>
		/// </item>
		/// </list>
		/// </returns>
		/// <remarks>This method compares instances of inherited classes to see whether they are equivalent.</remarks>
		public override bool Equals(object obj)
		{
			if (this == obj)
				return true;

			ConstructedTypeDefinition typeReference = obj as ConstructedTypeDefinition;
			if (typeReference == null)
				return false;

			if (!this.WrappedTypeDefinition.Equals(typeReference.WrappedTypeDefinition))
				return false;

			// Declaring types must both be null or be equal, so the same nested definition under
			// two different constructed outer types is not equal.
			if (this.declaringType != null)
			{
				if ((typeReference.declaringType == null) ||
					(!this.declaringType.Equals(typeReference.declaringType)))
						return false;
			}
			else if (typeReference.declaringType != null)
				return false;

			// A null and an empty argument collection count as the same; items are compared in
			// order and any null item makes the two unequal.
			if ((this.typeArguments != null) &&
				(this.typeArguments.Count > 0))
			{
				if ((typeReference.typeArguments == null) ||
					(this.typeArguments.Count != typeReference.typeArguments.Count))
					return false;

				for (int i = 0; i < this.typeArguments.Count; i++)
				{
					ITypeReference thisItem = this.typeArguments[i];
					ITypeReference otherItem = typeReference.typeArguments[i];
					if ((thisItem == null) ||
						(otherItem == null))
						return false;

					if (!thisItem.Equals(otherItem))
						return false;
				}
			}
			else if ((typeReference.typeArguments != null) &&
				(typeReference.typeArguments.Count > 0))
				return false;

			return true;
		}

		/// <summary>
		/// Gets a hash code for the current type definition.
		/// </summary>
		/// <returns>A hash code of the current type definition.</returns>
		public override int GetHashCode()
		{
			// Combines only the wrapped type hash and the argument count, which equal instances
			// always share, since equal instances have equal wrapped types and equal counts.
			return this.WrappedTypeDefinition.GetHashCode() ^ ((this.typeArguments == null) ? 0 : this.typeArguments.Count);
		}

		/// <summary>
		/// Gets a value indicating whether the <c>TypeDefinition</c> is an <see cref="Type.IsArray">Array</see>.
		/// </summary>
		/// <value>
		/// <c>true</c> if the <c>Type</c> is an <c>Array</c>; otherwise, <c>false</c>.
		/// </value>
		public override bool IsArray
		{
			get { return false; }
		}

		/// <summary>
		/// Gets a value indicating whether the <c>TypeDefinition</c> is passed by reference (<c>ByRef</c> in Visual Basic).
		/// </summary>
		/// <value>
		/// <c>true</c> if the <c>Type</c> is passed by reference; otherwise, <c>false</c>.
		/// </value>
		public override bool IsByReference
		{
			get { return false; }
		}

		/// <summary>
		/// Gets a value indicating whether the <c>TypeDefinition</c> is a generic type definition.
		/// </summary>
		/// <value>
		/// <c>true</c> if the <c>Type</c> is a generic type definition; otherwise, <c>false</c>.
		/// </value>
		public override bool IsGenericTypeDefinition
		{
			get { return false; }
		}

		/// <summary>
		/// Gets a value indicating whether the <c>TypeDefinition</c> is a <see cref="Type.IsPointer">pointer</see>.
		/// </summary>
		/// <value>
		/// <c>true</c> if the <c>Type</c> is a <c>pointer</c>; otherwise, <c>false</c>.
		/// </value>
		public override bool IsPointer
		{
			get { return false; }
		}

		/// <summary>
		/// Gets a value indicating whether the <c>TypeDefinition</c> is declared sealed.
		/// </summary>
		/// <value>
		/// <c>true</c> if the <c>Type</c> is declared sealed; otherwise, <c>false</c>.
		/// </value>
		public override bool IsSealed
		{
			// A constructed type is always reported as sealed, a non-array, non-pointer,
			// non-generic-definition type, whatever the wrapped type says.
			get { return true; }
		}

		/// <summary>
		/// Gets a value indicating whether the <c>TypeDefinition</c> object represents a type definition, such as a class, an interface or a value type.
		/// </summary>
		/// <value>
		/// <c>true</c> if the <c>Type</c> object represents a type definition; otherwise, <c>false</c>.
		/// </value>
		public override bool IsTypeDefinition
		{
			get { return true; }
		}

		/// <summary>
		/// Gets a value indicating whether the <c>TypeDefinition</c> represents a type parameter in the definition of a generic type.
		/// </summary>
		/// <value>
		/// <c>true</c> if the <c>Type</c> represents a type parameter in the definition of a generic type; otherwise, <c>false</c>.
		/// </value>
		public override bool IsTypeParameter
		{
			get { return false; }
		}

		/// <summary>
		/// Gets the list of members.
		/// </summary>
		/// <value>
		/// A <see cref="TypeMemberCollection"/> containing the list of members.
		/// </value>
		public override ITypeMemberDefinitionCollection Members
		{
			get
			{
				if (members == null)
				{
					// Create the new collection
					members = new TypeMemberCollection();

					// Transform the members
					if (WrappedTypeDefinition.Members != null)
						foreach (ITypeMemberDefinition item in WrappedTypeDefinition.Members)
							members.Add(new SpecializedMember(item, null, this, isCaseSensitive));

					// Make the new collection read-only
					members.IsReadOnlyCore = true;
				}

				return members;
			}
		}

		/// <summary>
		/// Gets a collection of nested types.
		/// </summary>
		/// <value>A <see cref="TypeDefinitionCollection"/> of nested types.</value>
		public override ITypeDefinitionCollection NestedTypes
		{
			get
			{
				if (nestedTypes == null)
				{
					// Create the new collection
					nestedTypes = new TypeDefinitionCollection();

					// Transform the nested types
					if (WrappedTypeDefinition.NestedTypes != null)
						foreach (ITypeDefinition item in WrappedTypeDefinition.NestedTypes)
							nestedTypes.Add(new ConstructedTypeDefinition(item, null, this, isCaseSensitive));

					// Make the new collection read-only
					nestedTypes.IsReadOnlyCore = true;
				}

				return nestedTypes;
			}
		}

		/// <summary>
		/// Gets the fully qualified name.
		/// </summary>
		/// <value>
		/// The full name.
		/// </value>
		public override IQualifiedName QualifiedName
		{
			get
			{
				// Built once on first access and cached; later changes to type arguments do not
				// change the cached name.
				if (qualifiedName == null)
					qualifiedName = AssemblyNameMatcher.BuildQualifiedName(this);
				return qualifiedName;
			}
		}

		/// <summary>
		/// Returns a <see cref="String"/> that represents the current <c>TypeDefinition</c>.
		/// </summary>
		/// <returns>A <c>String</c> that represents the current <c>TypeDefinition</c>.</returns>
		public override string ToString()
		{
			// The display text wraps FullName between two resource strings.
			return ResourceStrings.GetStringAt(22146) + this.FullName + ResourceStrings.GetStringAt(6026);
		}

		/// <summary>
		/// Gets the collection of specialized type arguments.
		/// </summary>
		/// <value>
		/// The collection of specialized type arguments.
		/// </value>
		public override ITypeReferenceCollection TypeArguments
		{
			get
			{
				// Never returns null; a missing collection is reported as the shared empty
				// collection.
				if (this.typeArguments == null)
					return TypeReferenceCache.EmptyCollection;

				return this.typeArguments;
			}
		}
	}
}
