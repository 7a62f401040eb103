using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Languages.DotNet.Resolution {
	/// <summary>
	/// Defines the request to a resolver.
	/// </summary>
	public interface IResolverRequest {
		
		/// <summary>
		/// Gets the context.
		/// </summary>
		IDotNetContext Context { get; }

		/// <summary>
		/// Gets the expression.
		/// </summary>
		Expression Expression { get; }
	}

}
