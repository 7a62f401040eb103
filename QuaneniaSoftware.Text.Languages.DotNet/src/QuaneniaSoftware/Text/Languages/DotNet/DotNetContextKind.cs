namespace QuaneniaSoftware.Text.Languages.DotNet {
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Languages.DotNet.Ast;
	using QuaneniaSoftware.Text.Parsing;
	using QuaneniaSoftware.Text.Parsing.LLParser;

	/// <summary>
	/// Represents a context classification used to characterize a text location.
	/// </summary>
	public enum DotNetContextKind {
		/// <summary>
		/// Matches the supplied location.
		/// </summary>
		Self = 0,
		/// <summary>
		/// Matches the supplied context or siblings adjacent to it.
		/// </summary>
		SelfAndSiblings = 1,
		/// <summary>
		/// Matches the invocation surrounding the supplied context.
		/// </summary>
		ContainingInvocation = 2
	}
}
