using QuaneniaSoftware.Text.Languages.DotNet.Reflection;

namespace ReflectionModel
{

	/// <summary>
	/// Represents a declaration for a parameterizable type member with type parameters.
	/// </summary>
	internal class GenericMethodMember : MethodMember
	{

		internal TypeParameterCollection	typeParameters;

		/// <summary>
		/// Returns the collection of type parameter declarations.
		/// </summary>
		public override ITypeParameterCollection TypeParameters
		{
			get
			{
				// A null field is reported as the shared empty collection, so callers always get a
				// collection to enumerate.
				if (this.typeParameters == null)
					return TypeParameterCollection.Empty;

				return this.typeParameters;
			}
		}

	}

}
