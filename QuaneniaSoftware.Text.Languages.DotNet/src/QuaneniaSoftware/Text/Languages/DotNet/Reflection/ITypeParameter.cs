namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection {
	/// <summary>
	/// Represents a type parameter.
	/// </summary>
	public interface ITypeParameter : IReflectionDefinition, ITypeReference, ITypeDefinition {
		
		/// <summary>
		/// Gets the declaring member.
		/// </summary>
		/// <value>The declaring member.</value>
		ITypeMemberDefinition DeclaringMember { get; }

		/// <summary>
		/// Gets a value indicating whether this instance has a default constructor constraint.
		/// </summary>
		/// <value><c>true</c> if this instance has a default constructor constraint; otherwise, <c>false</c>.</value>
		bool HasDefaultConstructorConstraint { get; }

		/// <summary>
		/// Gets a value indicating whether this instance has a "not nullable" value type constraint.
		/// </summary>
		/// <value><c>true</c> if this instance has a "not nullable" value type constraint; otherwise, <c>false</c>.</value>
		bool HasNotNullableValueTypeConstraint { get; }

		/// <summary>
		/// Gets a value indicating whether this instance has a reference type constraint.
		/// </summary>
		/// <value><c>true</c> if this instance has a reference type constraint; otherwise, <c>false</c>.</value>
		bool HasReferenceTypeConstraint { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is a contravariant type parameter.
		/// </summary>
		/// <value><c>true</c> if this instance is a contravariant type parameter; otherwise, <c>false</c>.</value>
		bool IsContravariant { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is a covariant type parameter.
		/// </summary>
		/// <value><c>true</c> if this instance is a covariant type parameter; otherwise, <c>false</c>.</value>
		bool IsCovariant { get; }

		/// <summary>
		/// Gets the position.
		/// </summary>
		/// <value>The position.</value>
		int TypeParameterPosition { get; }

	}

}
