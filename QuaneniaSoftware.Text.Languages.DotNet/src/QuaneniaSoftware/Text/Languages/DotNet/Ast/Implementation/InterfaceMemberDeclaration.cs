namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Languages.DotNet.Ast;

	/// <summary>
	/// Represents the base class for all C# interface members.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
	public abstract class InterfaceMemberDeclaration : TypeMemberDeclaration {
	
		/// <summary>
		/// Gets the unique identifier of the node.
		/// </summary>
		public override int Id {
			get {
				return 10062;
			}
		}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.InterfaceMemberDeclaration"></see> class.
		/// </summary>
		protected InterfaceMemberDeclaration() {
		}
	}
}
