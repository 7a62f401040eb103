namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Languages.DotNet.Ast;
	using QuaneniaSoftware.Text.Parsing;
	using System.Collections.Generic;

	/// <summary>
	/// Represents a field declared as part of a type.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
	public class FieldDeclaration : TypeMemberDeclaration {
	
		private System.Collections.Generic.IList<QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.VariableDeclarator> aac;
	
		/// <summary>
		/// Gets the kind of type member declaration.
		/// </summary>
		public override sealed QuaneniaSoftware.Text.Languages.DotNet.Ast.TypeMemberDeclarationKind Kind {
			get {
				return QuaneniaSoftware.Text.Languages.DotNet.Ast.TypeMemberDeclarationKind.Field;
			}
		}
	
		/// <summary>
		/// Gets the unique identifier of the node.
		/// </summary>
		public override int Id {
			get {
				return 10046;
			}
		}
	
		/// <summary>
		/// Gets a list of declarators.
		/// </summary>
		/// <value>A list of <see cref="VariableDeclarator"></see> objects.</value>
		public System.Collections.Generic.IList<VariableDeclarator> Declarators {
			get {
				if (this.aac == null) this.aac = new System.Collections.Generic.List<VariableDeclarator >();
				return this.aac;
			}
		}
	
		/// <summary>
		/// Gets whether there are any <see cref="VariableDeclarator"></see> objects in the <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.FieldDeclaration.Declarators"></see> collection.
		/// </summary>
		/// <value><b>True</b> if there are <see cref="VariableDeclarator"></see> objects; otherwise, <b>false</b>.</value>
		public bool HasDeclarators {
			get {
				return ((this.aac != null) && (this.aac.Count > 0));
			}
		}
	
		protected override System.Collections.Generic.IEnumerator<QuaneniaSoftware.Text.Parsing.IAstNode > GetChildrenEnumerator() {
			foreach (QuaneniaSoftware.Text.Parsing.IAstNode a in base.GetChildrenEnumerator()) {
				yield return a;
			}
			if (this.aac != null) {
				foreach (QuaneniaSoftware.Text.Parsing.IAstNode b in this.aac) {
					yield return b;
				}
			}
		}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.FieldDeclaration"></see> class.
		/// </summary>
		public FieldDeclaration() {
		}
	}
}
