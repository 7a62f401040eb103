namespace QuaneniaSoftware.Text.Languages.DotNet.Ast {
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Parsing;
	
	/// <summary>
	/// Represents the various member access expression kinds.
	/// </summary>
	public enum MemberAccessKind {
		/// <summary>
		/// The default member access kind.
		/// </summary>
		Default = 0,
		/// <summary>
		/// A "This" member access kind.
		/// </summary>
		ThisType = 1,
		/// <summary>
		/// A "MyBase" member access kind.
		/// </summary>
		BaseType = 2,
		/// <summary>
		/// A "Global" member access kind.
		/// </summary>
		Global = 3,
		/// <summary>
		/// A pointer dereference member access kind.
		/// </summary>
		PointerDereference = 4,
		/// <summary>
		/// A dictionary member access kind.
		/// </summary>
		Dictionary = 5,
		/// <summary>
		/// An XML attribute member access kind.
		/// </summary>
		XmlAttribute = 6,
		/// <summary>
		/// An XML descendent member access kind.
		/// </summary>
		XmlDescendant = 7
	}
}
