using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
	/// <summary>
	/// Represents an external alias directive node.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class ExternalAliasDirective : AstNodeBase
	{

		private string ivar_Alias;

		/// <summary>
		/// Returns the identifier that identifies the type of node.
		/// </summary>
		/// <returns>The identifier that identifies the type of node.</returns>
		public override int Id { get { return 10044; } }

		/// <summary>
		/// Gets or sets alias.
		/// </summary>
		/// <value>Alias.</value>
		public string Alias { 
			get { return ivar_Alias; }
			set { ivar_Alias = value; }
		}

	}

}
