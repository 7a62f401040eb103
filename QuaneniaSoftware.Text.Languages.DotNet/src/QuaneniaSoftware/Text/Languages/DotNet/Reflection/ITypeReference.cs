using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection {
	/// <summary>
	/// Represents a reference to a type.
	/// </summary>
	public interface ITypeReference {
		
		/// <summary>
		/// Gets the assembly name.
		/// </summary>
		IAssemblyName AssemblyName { get; }

		/// <summary>
		/// Gets a value indicating whether this instance represents a generic type.
		/// </summary>
		bool IsGenericType { get; }

		/// <summary>
		/// Gets a value indicating whether this instance represents a type definition.
		/// </summary>
		bool IsTypeDefinition { get; }

		/// <summary>
		/// Gets a value indicating whether this instance represents a type parameter.
		/// </summary>
		bool IsTypeParameter { get; }

		/// <summary>
		/// Gets the qualified name.
		/// </summary>
		IQualifiedName QualifiedName { get; }

		/// <summary>
		/// Gets the type arguments.
		/// </summary>
		ITypeReferenceCollection TypeArguments { get; }

	}

}
