namespace QuaneniaSoftware.Text.Languages.DotNet.Ast {
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Parsing;
	
	/// <summary>
	/// Represents the various parser tree continue kinds.
	/// </summary>
	public enum ContinueKind {
		/// <summary>
		/// The default continue kind.
		/// </summary>
		Default = 0,
		/// <summary>
		/// A "Do" continue kind.
		/// </summary>
		Do = 1,
		/// <summary>
		/// A "For" continue kind.
		/// </summary>
		For = 2,
		/// <summary>
		/// A "While" continue kind.
		/// </summary>
		While = 3
	}
}
