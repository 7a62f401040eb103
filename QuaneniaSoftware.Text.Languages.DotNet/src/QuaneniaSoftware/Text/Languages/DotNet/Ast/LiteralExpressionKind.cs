namespace QuaneniaSoftware.Text.Languages.DotNet.Ast {

	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Parsing;
	using System;
	
	/// <summary>
	/// Represents the various predefined primary literal kinds.
	/// </summary>
	public enum LiteralExpressionKind {
		/// <summary>
		/// No literal.
		/// </summary>
		None = 0,
		/// <summary>
		/// A null literal.
		/// </summary>
		Null = 1,
		/// <summary>
		/// A boolean literal.
		/// </summary>
		Boolean = 2,
		/// <summary>
		/// A decimal integer literal.
		/// </summary>
		DecimalInteger = 3,
		/// <summary>
		/// A hexadecimal integer literal.
		/// </summary>
		HexadecimalInteger = 4,
		/// <summary>
		/// An octal integer literal.
		/// </summary>
		OctalInteger = 5,
		/// <summary>
		/// A real number literal.
		/// </summary>
		Real = 6,
		/// <summary>
		/// A character literal.
		/// </summary>
		Character = 7,
		/// <summary>
		/// A string literal.
		/// </summary>
		String = 8,
		/// <summary>
		/// A verbatim string literal.
		/// </summary>
		VerbatimString = 9,
		/// <summary>
		/// A date and time literal.
		/// </summary>
		DateTime = 10,
		/// <summary>
		/// An XML literal.
		/// </summary>
		Xml = 11
	}
}
