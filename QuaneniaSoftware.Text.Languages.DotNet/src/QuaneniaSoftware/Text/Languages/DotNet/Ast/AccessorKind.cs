namespace QuaneniaSoftware.Text.Languages.DotNet.Ast {
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Parsing;
	
	/// <summary>
	/// Represents the various parser tree accessor kinds.
	/// </summary>
	public enum AccessorKind {
		/// <summary>
		/// A get accessor.
		/// </summary>
		Get = 0,
		/// <summary>
		/// A set accessor.
		/// </summary>
		Set = 1,
		/// <summary>
		/// An add accessor.
		/// </summary>
		Add = 2,
		/// <summary>
		/// A remove accessor.
		/// </summary>
		Remove = 3,
		/// <summary>
		/// A raise accessor.
		/// </summary>
		Raise = 4
	}
}
