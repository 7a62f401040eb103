namespace QuaneniaSoftware.Text.Languages.DotNet {
	using QuaneniaSoftware.Text.Languages.DotNet.Ast;
	using QuaneniaSoftware.Text.Languages.DotNet.Resolution;
	using QuaneniaSoftware.Text.Parsing;
	
	/// <summary>
	/// Represents a contextual location.
	/// </summary>
	public interface IDotNetContextLocation {

		/// <summary>
		/// Determines whether or not this location is allowed based on a given resolver result.
		/// </summary>
		/// <param name="result">The resolver result to evaluate.</param>
		bool IsAllowed(IResolverResult result);

	}
}
