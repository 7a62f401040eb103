#define VB
using System.CodeDom.Compiler;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
	#region BreakStatement
	/// <summary>Represents a break statement AST node.</summary>
	[GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class BreakStatement : Statement {
		/// <summary>Gets an identifying number unique for each different AST node type.</summary>
		public override int Id {
			get {
				return 10016;
			}
		}
	}
	#endregion
}
