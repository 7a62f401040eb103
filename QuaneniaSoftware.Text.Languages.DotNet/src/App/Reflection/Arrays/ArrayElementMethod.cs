/*
 * Builds the description of an array type's method that takes one System.Int32 parameter per
 * dimension of the declaring type. The constructor records the declaring type, the static fetch
 * kind and the element type as the resolved type. It then fills a parameter collection and seals
 * it.
 */
namespace App.Reflection.Arrays {
	using System;
	using System.Diagnostics.CodeAnalysis;
	using QuaneniaSoftware.Text.Languages.DotNet;
	using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
	using QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation;

	#region ArrayElementMethod

	/// <summary>
	/// Represents a method of an array type that takes one <c>Int32</c> parameter per array dimension.
	/// </summary>
	internal class ArrayElementMethod : ArrayMethodBase {

		/// <summary>
		/// Initializes a new instance of the <see cref="ArrayElementMethod" /> class.
		/// </summary>
		[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Text.Languages.DotNet.Reflection.Implementation.SimpleName.#ctor(System.String,QuaneniaSoftware.Text.Languages.DotNet.Reflection.IQualifiedName[])")]
		public ArrayElementMethod(ITypeDefinition declaringType) {
			// The check runs before any field is assigned, so a null type leaves nothing half set
			// up.
			if (declaringType == null) {
				throw new ArgumentNullException("declaringType");
			}

			this.declaringType = declaringType;
			this.fetchTypeCore = TypeMemberDefinitionBase.FetchType.Static;
			this.languageName = CSharpClassificationTags.Array;
			// For a declaring type such as int[,], this takes int.
			this.resolved = declaringType.ElementType;

			parameterDefinitionArray = new ParameterCollection();

			// Setup the parameters
			var qualifiedName = new QualifiedName(null, true,
					new SimpleName("System"),
					new SimpleName("Int32")
				);
			// A rank of 2 yields two parameters.
			for (int i = 0; i < declaringType.ArrayRank; i++) {
				// Every parameter reuses one qualified name, but each gets its own type reference
				// created from it and points back to this method.
				var parameterDefinition = new ArrayParameterDefinition {
					name = "lenth",
					parameterType = TypeReferenceFactory.Create(qualifiedName),
					declaringMember = this,
				};
				parameterDefinitionArray.Add(parameterDefinition);
			}

			// Set only after the loop has added every parameter.
			parameterDefinitionArray.IsReadOnlyCore = true;
		}
	}

	#endregion // ArrayElementMethod

}
