namespace QuaneniaSoftware.Text.Languages.DotNet.Ast {
	using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
	using QuaneniaSoftware.Text.Parsing;
	using System.Collections.Generic;
	
	/// <summary>
	/// Represents a parser tree node that is parent to annotated, modified member declarations.
	/// </summary>
	public interface IDecoratedMember : IAstNode {
		/// <summary>
		/// Gets the attribute sections contained by the node.
		/// </summary>
		/// <value>A <see cref="AttributeSection"/> list.</value>
		IList<AttributeSection> AttributeSections { get; }
		/// <summary>
		/// Gets or sets the declaration modifiers contained by the node.
		/// </summary>
		/// <value>A <see cref="Modifiers"/> instance.</value>
		Modifiers Modifiers { get; set; }
	}
}
