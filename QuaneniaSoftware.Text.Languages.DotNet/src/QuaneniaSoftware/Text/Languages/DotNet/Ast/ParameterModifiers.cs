namespace QuaneniaSoftware.Text.Languages.DotNet.Ast {

	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Parsing;
	using System;
	
	/// <summary>
	/// Represents the various parameter modifier kinds.
	/// </summary>
	[Flags]
	public enum ParameterModifiers {
		/// <summary>
		/// No parameters.
		/// </summary>
		None = 0x0,
		/// <summary>
		/// A parameter that references an argument by reference. 
		/// </summary>
		ByReference = 0x1,
		/// <summary>
		/// A parameter that references the argument as output.
		/// </summary>
		Output = 0x2,
		/// <summary>
		/// A parameter that references a parameter array.
		/// </summary>
		ParameterArray = 0x4,
		/// <summary>
		/// A parameter that references an optional argument.
		/// </summary>
		Optional = 0x8,
		/// <summary>
		/// An extension modifier.
		/// </summary>
		Extension = 0x10,
		Input = 0x20
	}
}
