namespace QuaneniaSoftware.Text.Languages.DotNet.Ast {

	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Parsing;
	using System;
	
	/// <summary>
	/// Represents the various type declaration kinds.
	/// </summary>
	public enum TypeDeclarationKind {
		/// <summary>
		/// A class.
		/// </summary>
		Class = 0,
		/// <summary>
		/// A delegate.
		/// </summary>
		Delegate = 1,
		/// <summary>
		/// An enumeration.
		/// </summary>
		Enumeration = 2,
		/// <summary>
		/// An interface.
		/// </summary>
		Interface = 3,
		/// <summary>
		/// A structure.
		/// </summary>
		Structure = 4,
	}
}
