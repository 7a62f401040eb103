namespace QuaneniaSoftware.Text.Languages.DotNet.Ast {
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Parsing;
	
	/// <summary>
	/// The various parser tree constructor initializer kinds.
	/// </summary>
	public enum ConstructorInitializerKind {
		/// <summary>
		/// No initializer.
		/// </summary>
		None = 0,
		/// <summary>
		/// Use of the "this" initializer.
		/// </summary>
		This = 1,
		/// <summary>
		/// Use of the "base" initializer.
		/// </summary>
		Base = 2
	}
}
