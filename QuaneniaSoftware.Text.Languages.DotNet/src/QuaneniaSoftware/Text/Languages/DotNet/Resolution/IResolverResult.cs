using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Languages.DotNet.Resolution {
	/// <summary>
	/// Represents a result of a Resolver.
	/// </summary>
	public interface IResolverResult {
		
		/// <summary>
		/// Gets the name.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Gets the type.
		/// </summary>
		ITypeReference Type { get; }

		/// <summary>
		/// Gets a value indicating whether the type represents an actual instance of a type.
		/// </summary>
		bool TypeIsInstance { get; }

	}

}
