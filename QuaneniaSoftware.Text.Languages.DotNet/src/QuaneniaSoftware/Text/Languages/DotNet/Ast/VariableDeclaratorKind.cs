namespace QuaneniaSoftware.Text.Languages.DotNet.Ast {
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Parsing;
	
	/// <summary>
	/// Represents the various parser tree variable declarator kinds.
	/// </summary>
	public enum VariableDeclaratorKind {
		/// <summary>
		/// The default variable declarator.
		/// </summary>
		Default = 0,
		/// <summary>
		/// A constant variable declarator.
		/// </summary>
		Constant = 1,
		/// <summary>
		/// A static variable declarator.
		/// </summary>
		Static = 2
	}
}
