namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection {

	using QuaneniaSoftware.Text;
	using System;

	/// <summary>
	/// Represents a definition for a parameter.
	/// </summary>
	public interface IParameterDefinition : IReflectionDefinition {
		
		/// <summary>
		/// Gets the member that declares the parameter.
		/// </summary>
		/// <value>A <see cref="ITypeMemberDefinition"/> that declares the parameter.</value>
		ITypeMemberDefinition DeclaringMember { get; }

		/// <summary>
		/// Gets a value indicating whether the argument is passed by reference.
		/// </summary>
		/// <value><b>True</b> if the argument is passed by reference (ByRef); otherwise, <b>false</b>.</value>
		bool IsByReference { get; }

		/// <summary>
		/// Gets a value indicating whether the method is extended (Extension).
		/// </summary>
		/// <value><b>True</b> if the method is extended (Extension); otherwise, <b>false</b>.</value>
		bool IsExtension { get; }
		
		/// <summary>
		/// Gets a value indicating whether the argument is optional.
		/// </summary>
		/// <value><b>True</b> if the argument is optional; otherwise, <b>false</b>.</value>
		bool IsOptional { get; }

		/// <summary>
		/// Gets a value indicating whether the argument is for output (Out) only.
		/// </summary>
		/// <value><b>True</b> if the argument is for output (Out) only; otherwise, <b>false</b>.</value>
		bool IsOutput { get; }
		
		/// <summary>
		/// Gets a value indicating whether the argument has an ParamArray property.
		/// </summary>
		/// <value><b>True</b> if the argument has an ParamArray property; otherwise, <b>false</b>.</value>
		bool IsParameterArray { get; }
		
		/// <summary>
		/// Gets the <see cref="ITypeReference"/> of the parameter.
		/// </summary>
		/// <value>The <see cref="ITypeReference"/> of the parameter.</value>
		ITypeReference Type { get; }
		
	}

}
