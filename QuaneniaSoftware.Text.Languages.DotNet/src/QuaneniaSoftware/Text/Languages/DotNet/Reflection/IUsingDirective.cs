using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection {
	/// <summary>
	/// Represents a using directive.
	/// </summary>
	public interface IUsingDirective {
		
		/// <summary>
		/// Gets the qualified name.
		/// </summary>
		IQualifiedName Name { get; }

	}

}
