namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Languages.DotNet.Ast;
	using QuaneniaSoftware.Text.Parsing;
	using System.Collections.Generic;

	/// <summary>
	/// Represents an enumeration declared as part of a namespace or type.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
	public class EnumerationDeclaration : TypeDeclaration {
	
		private QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.QualifiedName aaz;
	
		private QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.EnumerationBody aba;
	
		/// <summary>
		/// Gets the kind of declaration.
		/// </summary>
		public override sealed QuaneniaSoftware.Text.Languages.DotNet.Ast.TypeDeclarationKind Kind {
			get {
				return QuaneniaSoftware.Text.Languages.DotNet.Ast.TypeDeclarationKind.Enumeration;
			}
		}
	
		/// <summary>
		/// Gets the unique identifier of the node.
		/// </summary>
		public override int Id {
			get {
				return 10037;
			}
		}
	
		/// <summary>
		/// Gets or sets the qualified name of the base type, if specified; or <c lang = "VB" >C#</c><c > null</c><c lang = "VB" > Nothing</c>.
		/// </summary>
		/// <value>A <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.QualifiedName"></see>.</value>
		/// <remarks>The <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.QualifiedName"></see> class represents the name of
		/// a type.</remarks>
		public QualifiedName BaseType {
			get {
				return this.aaz;
			}
			set {
				this.aaz = value;
			}
		}
	
		/// <summary>
		/// Gets or sets the body of the enumeration.
		/// </summary>
		/// <value>The body of the enumeration.</value>
		public EnumerationBody Body {
			get {
				return this.aba;
			}
			set {
				this.aba = value;
			}
		}
	
		protected override System.Collections.Generic.IEnumerator<QuaneniaSoftware.Text.Parsing.IAstNode > GetChildrenEnumerator() {
			foreach (QuaneniaSoftware.Text.Parsing.IAstNode a in base.GetChildrenEnumerator()) {
				yield return a;
			}
			if (this.aba != null) {
				yield return this.aba;
			}
		}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.EnumerationDeclaration"></see> class.
		/// </summary>
		public EnumerationDeclaration() {
		}
	}
}
