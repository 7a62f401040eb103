using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Languages.DotNet.Resolution {
	/// <summary>
	/// Represents a result of a namespace resolution.
	/// </summary>
	public interface INamespaceResolverResult : IResolverResult {
		
		/// <summary>
		/// Gets the definitions.
		/// </summary>
		Reflection.INamespaceDefinitionCollection Definitions { get; }

		/// <summary>
		/// Gets the full name.
		/// </summary>
		string FullName { get; }

	}

}
