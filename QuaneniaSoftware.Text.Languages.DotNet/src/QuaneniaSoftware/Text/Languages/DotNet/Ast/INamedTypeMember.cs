namespace QuaneniaSoftware.Text.Languages.DotNet.Ast {
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
	using QuaneniaSoftware.Text.Parsing;
	
	/// <summary>
	/// Represents a parser tree type member declaration that can return a name.
	/// </summary>
	public interface INamedTypeMember : IAstNode {
		/// <summary>
		/// Gets or sets the name of the type member declaration.
		/// </summary>
		/// <value>A <see cref="SimpleName"/>.</value>
		SimpleName Name { get; set; }
	}
}
