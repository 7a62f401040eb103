/*
 * Builds a method signature for an array type whose return type is the array's element type and
 * which takes one parameter per array dimension. The parameter list is marked read-only once it is
 * filled.
 */
using System;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation;
namespace ReflectionModel {
	internal class ArrayMethodDefinition : MethodSignatureDefinition {
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.SimpleName.#ctor(System.String,QuaneniaSoftware.Text.Languages.DotNet.Reflection.IQualifiedName[])")]
		public ArrayMethodDefinition(ITypeDefinition declaringType) {
			if (declaringType == null) {
				throw new System.ArgumentNullException(Resources2.ResourceStrings.GetStringAt(19943));
			}
			base.OwningType = declaringType;
			base.MemberFlags = (TypeMemberDefinitionBase.TypeMemberFlags)8651296;
			base.MemberName = Resources2.ResourceStrings.GetStringAt(14547);
			base.returnType = declaringType.ElementType;
			base.parameters = new ParameterCollection();
			bool flag = true;
			// Built once before the loop so every parameter's type reference comes from the same
			// two-part name.
			QualifiedName indexTypeName = new QualifiedName(null, flag, new ISimpleName[] {
				new SimpleName(Resources2.ResourceStrings.GetStringAt(5065), new IQualifiedName[0]),
				new SimpleName(Resources2.ResourceStrings.GetStringAt(13471), new IQualifiedName[0])
			});
			// ArrayRank sets the count: a rank-2 array gets two parameters, and a rank of zero
			// leaves the list empty.
			for (int index = 0; index < declaringType.ArrayRank; index++) {
				ParameterDefinition parameter = new ParameterDefinition {
					declaringMember = this,
					parameterName = Resources2.ResourceStrings.GetStringAt(19964),
					parameterType = TypeReference.Create(indexTypeName)
				};
				this.parameters.Add(parameter);
			}
			// Set only after the loop, once every parameter has been added.
			base.parameters.IsReadOnlyCore = true;
		}
	}
}
