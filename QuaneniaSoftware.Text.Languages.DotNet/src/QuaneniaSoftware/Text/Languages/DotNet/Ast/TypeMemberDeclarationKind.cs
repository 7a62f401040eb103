namespace QuaneniaSoftware.Text.Languages.DotNet.Ast {
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Parsing;
	
	/// <summary>
	/// Represents the various parser tree type member declaration kinds.
	/// </summary>
	public enum TypeMemberDeclarationKind {
		/// <summary>
		/// A constructor type member declaration.
		/// </summary>
		Constructor = 0,
		/// <summary>
		/// A enumeration member type member declaration.
		/// </summary>
		EnumerationMember = 1,
		/// <summary>
		/// A events type member declaration.
		/// </summary>
		Event = 2,
		/// <summary>
		/// A fields type member declaration.
		/// </summary>
		Field = 3,
		/// <summary>
		/// A fixed size buffer type member declaration.
		/// </summary>
		FixedSizeBuffer = 4,
		/// <summary>
		/// A interface event type member declaration.
		/// </summary>
		InterfaceEvent = 5,
		/// <summary>
		/// A interface method type member declaration.
		/// </summary>
		InterfaceMethod = 6,
		/// <summary>
		/// A interface property type member declaration.
		/// </summary>
		InterfaceProperty = 7,
		/// <summary>
		/// A method type member declaration.
		/// </summary>
		Method = 8,
		/// <summary>
		/// A operator type member declaration.
		/// </summary>
		Operator = 9,
		/// <summary>
		/// A property type member declaration.
		/// </summary>
		Property = 10
	}
}
