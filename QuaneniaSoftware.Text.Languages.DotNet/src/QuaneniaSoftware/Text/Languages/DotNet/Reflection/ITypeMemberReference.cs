using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection {
	/// <summary>
	/// Represents a reference to a type member.
	/// </summary>
	public interface ITypeMemberReference : IReflectionDefinition {
		
		/// <summary>
		/// Gets a value indicating whether this instance is a generic method.
		/// </summary>
		bool IsGenericMethod { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is a generic method definition.
		/// </summary>
		bool IsGenericMethodDefinition { get; }

		/// <summary>
		/// Gets the type arguments.
		/// </summary>
		ITypeReferenceCollection TypeArguments { get; }

	}
}
