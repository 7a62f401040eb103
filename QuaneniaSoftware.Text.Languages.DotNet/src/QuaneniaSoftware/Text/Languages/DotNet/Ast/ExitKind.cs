namespace QuaneniaSoftware.Text.Languages.DotNet.Ast {

	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Parsing;
	using System;
	
	/// <summary>
	/// Represents the various parser tree exit kinds.
	/// </summary>
	public enum ExitKind {
		/// <summary>
		/// The default exit kind.
		/// </summary>
		Default = 0,
		/// <summary>
		/// A "Do" exit kind.
		/// </summary>
		Do = 1,
		/// <summary>
		/// A "For" exit kind.
		/// </summary>
		For = 2,
		/// <summary>
		/// A "While" exit kind.
		/// </summary>
		While = 3,
		/// <summary>
		/// A "Switch" exit kind.
		/// </summary>
		Switch = 4,
		/// <summary>
		/// A "Try" exit kind.
		/// </summary>
		Try = 5,
		/// <summary>
		/// A "Type" exit kind.
		/// </summary>
		TypeMember = 6
	}
}
