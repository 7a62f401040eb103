/*
 * Wraps a member definition so that type parameter names in its return type and parameter types
 * are replaced by concrete type arguments. ResolveReference builds a map from type parameter name
 * to argument out of this member's own type arguments and those gathered from its declaring type,
 * then rewrites a reference through that map. ReturnType calls it directly, and each
 * SpecializedParameter created by Parameters calls it for its own type. Both results are computed
 * on first access and then cached.
 */
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation;
using System.Collections.Generic;

namespace ReflectionModel
{
	internal class SpecializedMember : TypeMemberDefinitionWrapper
	{
		/// <summary>
		/// Returned as the member's declaring type in place of the wrapped member's, and also the
		/// source of the outer type arguments used when resolving.
		/// </summary>
		private ITypeDefinition declaringType;
		/// <summary>
		/// When false, map keys are upper-cased with the invariant culture, so "T" and "t" become
		/// the same key.
		/// </summary>
		private bool isCaseSensitive;
		private ParameterCollection parameters;
		private ITypeReference returnType;
		/// <summary>
		/// May be null; TypeArguments then reports an empty collection, and AddTypeArguments uses
		/// only the declaring type's arguments.
		/// </summary>
		private TypeReferenceCache typeArguments;

		public SpecializedMember(
			ITypeMemberDefinition wrappedMemberDef, TypeReferenceCache typeArguments, ITypeDefinition declaringType, bool isCaseSensitive)
			: base(wrappedMemberDef)
		{
			this.typeArguments = typeArguments;
			this.declaringType = declaringType;
			this.isCaseSensitive = isCaseSensitive;
		}

		/// <summary>
		/// A null reference, or one without a qualified name, is returned unchanged. The map is
		/// rebuilt on every call and is not cached.
		/// </summary>
		internal ITypeReference ResolveReference(ITypeReference typeReference)
		{
			if (typeReference != null)
			{
				IQualifiedName qualifiedName = typeReference.QualifiedName;
				if (qualifiedName != null)
				{
					Dictionary<string, TypeArgumentInfo> typeArgumentMap = new Dictionary<string, TypeArgumentInfo>();
					AddTypeArguments(typeArgumentMap);
					TypeArgumentInfo mapping = QualifiedName.FindFirstMapping(qualifiedName, typeArgumentMap, this.isCaseSensitive);
					if (mapping != null && mapping.TypeDefinition != null)
					{
						// The reference is rebuilt from the mapped definition and keeps the
						// original pointer level and array rank specifiers, so a name like "T[]"
						// stays an array.
						typeReference = TypeReferenceBuilder.Create(mapping.TypeDefinition, qualifiedName.PointerLevel, qualifiedName.HasArrayRankSpecifiers ? qualifiedName.ArrayRankSpecifiers : null);
					} else
					{
						IQualifiedName mappedName = QualifiedName.MapQualifiedName(qualifiedName, typeArgumentMap, this.isCaseSensitive);
						// The references are compared as objects, so a new reference is created
						// only when mapping returned a different name object.
						if ((object)qualifiedName != (object)mappedName) {
							typeReference = TypeReference.Create(mappedName);
						}
					}
				}
			}
			return typeReference;
		}

		/// <summary>
		/// Pairs type arguments with type parameters by position. For example, parameters &lt;T,
		/// U&gt; with arguments [int, string] add T→int and U→string, under the keys "T" and "U"
		/// when matching ignores case. Null entries and unnamed parameters are skipped, and an
		/// existing key is never overwritten. If either list is missing or the counts differ, no
		/// positional pairs are added.
		/// </summary>
		private void AddTypeArguments(IDictionary<string, TypeArgumentInfo> typeArgumentMap)
		{
			ITypeParameterCollection typeParameters = this.TypeParameters;
			if ((this.typeArguments == null) || (typeParameters == null) || this.typeArguments.Count != typeParameters.Count) {
				ConstructedTypeDefinition.CollectTypeArguments(this.declaringType, typeArgumentMap, this.isCaseSensitive);
				return;
			}
			for (int index = 0; index < this.typeArguments.Count; index++)
			{
				ITypeReference typeArgument = this.typeArguments[index];
				ITypeParameter typeParameter = typeParameters[index];
				if ((typeArgument != null) && (typeParameter != null) && !string.IsNullOrEmpty(typeParameter.Name)) {
					string key = this.isCaseSensitive ? typeParameter.Name : typeParameter.Name.ToUpperInvariant();
					if (!typeArgumentMap.ContainsKey(key)) {
						typeArgumentMap[key] = new TypeArgumentInfo(typeArgument);
					}
				}
			}
			ConstructedTypeDefinition.CollectTypeArguments(this.declaringType, typeArgumentMap, this.isCaseSensitive);
		}

		public override ITypeDefinition DeclaringType {
			get {
				return this.declaringType;
			}
		}

		/// <summary>
		/// Reports false whatever the wrapped member reports.
		/// </summary>
		public override bool IsGenericMethodDefinition {
			get {
				return false;
			}
		}

		/// <summary>
		/// Built once on first read. Each SpecializedParameter holds this member, so its type
		/// resolves through ResolveReference. The collection is empty when the wrapped member has
		/// no parameters, and it is made read-only after filling.
		/// </summary>
		public override IParameterDefinitionCollection Parameters {
			get {
				if (this.parameters == null) {
					this.parameters = new ParameterCollection();
					IParameterDefinitionCollection wrappedParameters = WrappedTypeMemberDefinition.Parameters;
					if (wrappedParameters != null) {
						foreach (IParameterDefinition parameter in wrappedParameters) {
							this.parameters.Add(new SpecializedParameter(parameter, this));
						}
					}
					this.parameters.IsReadOnlyCore = true;
				}
				return this.parameters;
			}
		}

		public override ITypeReference ReturnType {
			get {
				// A null result is not cached, so a member without a return type resolves again on
				// each read.
				if (this.returnType != null) {
					return this.returnType;
				}
				ITypeReference wrappedReturnType = WrappedTypeMemberDefinition.ReturnType;
				this.returnType = ResolveReference(wrappedReturnType);
				return this.returnType;
			}
		}

		public override string ToString()
		{
			return Resources2.ResourceStrings.GetStringAt(22195) + Name + Resources2.ResourceStrings.GetStringAt(6026);
		}

		public override ITypeReferenceCollection TypeArguments
		{
			get {
				if (this.typeArguments == null) {
					return TypeReferenceCache.EmptyCollection;
				}
				return this.typeArguments;
			}
		}
	}
}
