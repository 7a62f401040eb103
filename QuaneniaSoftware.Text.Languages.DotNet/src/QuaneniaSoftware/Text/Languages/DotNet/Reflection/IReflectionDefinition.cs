using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Languages.DotNet.Reflection {
	/// <summary>
	/// Represents a code entity that is defined within the context of reflecting code.
	/// </summary>
	public interface IReflectionDefinition {
		
		/// <summary>
		/// Gets the name of the definition.
		/// </summary>
		string Name { get; }

	}
}
