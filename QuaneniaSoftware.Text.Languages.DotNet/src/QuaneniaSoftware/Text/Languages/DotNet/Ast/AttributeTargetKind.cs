namespace QuaneniaSoftware.Text.Languages.DotNet.Ast {

	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Parsing;
	using System;
	
	/// <summary>
	/// Represents the various parser tree attribute-target kinds.
	/// </summary>
	public enum AttributeTargetKind {
		/// <summary>
		/// The default attribute-target.
		/// </summary>
		Default = 0,
		/// <summary>
		/// An assembly attribute-target.
		/// </summary>
		Assembly = 1,
		/// <summary>
		/// A field attribute-target.
		/// </summary>
		Field = 3,
		/// <summary>
		/// An event attribute-target.
		/// </summary>
		Event = 4,
		/// <summary>
		/// A method attribute-target.
		/// </summary>
		Method = 5,
		/// <summary>
		/// A module attribute-target.
		/// </summary>
		Module = 2,
		/// <summary>
		/// A parameter attribute-target.
		/// </summary>
		Parameter = 6,
		/// <summary>
		/// A property attribute-target.
		/// </summary>
		Property = 7,
		/// <summary>
		/// A return attribute-target.
		/// </summary>
		Return = 8,
		/// <summary>
		/// A type attribute-target.
		/// </summary>
		Type = 9
	}
}
