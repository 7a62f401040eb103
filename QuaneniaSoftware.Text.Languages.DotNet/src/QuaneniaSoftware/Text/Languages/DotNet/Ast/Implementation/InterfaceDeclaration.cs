namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Languages.DotNet.Ast;
	using QuaneniaSoftware.Text.Parsing;
	using System.Collections.Generic;

	/// <summary>
	/// Represents an <see cref="InterfaceDeclaration"></see> declared as part of a namespace
	/// or type.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
	public class InterfaceDeclaration : TypeDeclaration {
	
		private System.Collections.Generic.IList<QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.QualifiedName> abg;
	
		private QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.InterfaceBody abh;
	
		private System.Collections.Generic.IList<QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.TypeParameter> abi;
	
		/// <summary>
		/// Gets the kind of declaration.
		/// </summary>
		public override sealed QuaneniaSoftware.Text.Languages.DotNet.Ast.TypeDeclarationKind Kind {
			get {
				return QuaneniaSoftware.Text.Languages.DotNet.Ast.TypeDeclarationKind.Interface;
			}
		}
	
		/// <summary>
		/// Gets the unique identifier of the node.
		/// </summary>
		public override int Id {
			get {
				return 10060;
			}
		}
	
		/// <summary>
		/// Gets a list of base types.
		/// </summary>
		/// <value>A list of <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.QualifiedName"></see> objects.</value>
		/// <remarks>The <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.QualifiedName"></see> class represents the name of 
		/// a type.</remarks>
		public System.Collections.Generic.IList<QualifiedName> BaseTypes {
			get {
				if (this.abg == null) this.abg = new System.Collections.Generic.List<QualifiedName >();
				return this.abg;
			}
		}
	
		/// <summary>
		/// Gets whether there are any <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.QualifiedName"></see> objects in the <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.InterfaceDeclaration.BaseTypes"></see> collection.
		/// </summary>
		/// <value><b>True</b> if there are <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.QualifiedName"></see> objects; otherwise, <b>false</b>.</value>
		public bool HasBaseTypes {
			get {
				return ((this.abg != null) && (this.abg.Count > 0));
			}
		}
	
		/// <summary>
		/// Gets or sets the body of the interface.
		/// </summary>
		/// <value>An <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.InterfaceBody"></see> object.</value>
		public InterfaceBody Body {
			get {
				return this.abh;
			}
			set {
				this.abh = value;
			}
		}
	
		/// <summary>
		/// Gets a list of type parameters; or <c lang = "VB" >C#</c><c > null</c><c lang = "VB" > Nothing</c>, if the type is not generic.
		/// </summary>
		/// <value>A list of <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.TypeParameter"></see> objects.</value>
		/// <remarks>The <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.TypeParameter"></see> class represents type
		/// parameter declared as part of a <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.NamespaceDeclaration"></see> 
		/// or type member declaration.</remarks>
		public System.Collections.Generic.IList<TypeParameter> TypeParameters {
			get {
				if (this.abi == null) this.abi = new System.Collections.Generic.List<TypeParameter >();
				return this.abi;
			}
		}
	
		/// <summary>
		/// Gets whether there are any <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.TypeParameter"></see> objects in the <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.InterfaceDeclaration.TypeParameters"></see> collection.
		/// </summary>
		/// <value><b>True</b> if there are <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.TypeParameter"></see> objects; otherwise, <b>false</b>.</value>
		public bool HasTypeParameters {
			get {
				return ((this.abi != null) && (this.abi.Count > 0));
			}
		}
	
		protected override System.Collections.Generic.IEnumerator<QuaneniaSoftware.Text.Parsing.IAstNode > GetChildrenEnumerator() {
			foreach (QuaneniaSoftware.Text.Parsing.IAstNode a in base.GetChildrenEnumerator()) {
				yield return a;
			}
			if (this.abi != null) {
				foreach (QuaneniaSoftware.Text.Parsing.IAstNode b in this.abi) {
					yield return b;
				}
			}
			if (this.abg != null) {
				foreach (QuaneniaSoftware.Text.Parsing.IAstNode c in this.abg) {
					yield return c;
				}
			}
			if (this.abh != null) {
				yield return this.abh;
			}
		}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="InterfaceDeclaration"></see> class.
		/// </summary>
		public InterfaceDeclaration() {
		}
	}
}
