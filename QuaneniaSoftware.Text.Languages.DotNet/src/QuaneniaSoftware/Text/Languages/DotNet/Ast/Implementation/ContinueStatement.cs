using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
	/// <summary>
	/// Represents a continue statement node.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class ContinueStatement : Statement
	{

		private ContinueKind ivar_Kind;

		/// <summary>
		/// Returns the identifier that identifies the type of node.
		/// </summary>
		/// <returns>The identifier that identifies the type of node.</returns>
		public override int Id { get { return 10028; } }

		/// <summary>
		/// Gets or sets the continue statement kind.
		/// </summary>
		/// <value>The continue statement kind.</value>
		public ContinueKind Kind { 
			get { return ivar_Kind; }
			set { ivar_Kind = value; }
		}

	}

}
