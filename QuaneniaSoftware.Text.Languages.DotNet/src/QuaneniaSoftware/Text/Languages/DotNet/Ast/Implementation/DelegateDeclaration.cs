namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Languages.DotNet.Ast;
	using QuaneniaSoftware.Text.Parsing;
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Represents a delegate declared as part of a namespace or type.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
	public class DelegateDeclaration : TypeDeclaration {
	
		private System.Collections.Generic.IList<QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.ParameterDeclaration> aal;
	
		private QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.ReturnTypeDeclaration aam;
	
		private System.Collections.Generic.IList<QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.TypeParameter> aan;
	
		/// <summary>
		/// Gets the kind of declaration.
		/// </summary>
		public override sealed QuaneniaSoftware.Text.Languages.DotNet.Ast.TypeDeclarationKind Kind {
			get {
				return QuaneniaSoftware.Text.Languages.DotNet.Ast.TypeDeclarationKind.Delegate;
			}
		}
	
		/// <summary>
		/// Gets the unique identifier of the node.
		/// </summary>
		public override int Id {
			get {
				return 10030;
			}
		}
	
		/// <summary>
		/// Gets a list of parameters.
		/// </summary>
		/// <value>A list of <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.ParameterDeclaration"></see> objects.</value>
		/// <remarks>The <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.ParameterDeclaration"></see> class represents a parameter 
		/// declared as part of a <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.DelegateDeclaration"></see>.</remarks>
		public System.Collections.Generic.IList<ParameterDeclaration> Parameters {
			get {
				if (this.aal == null) this.aal = new System.Collections.Generic.List<ParameterDeclaration >();
				return this.aal;
			}
		}
	
		/// <summary>
		/// Gets whether there are any <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.ParameterDeclaration"></see> objects in the <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.DelegateDeclaration.Parameters"></see> collection.
		/// </summary>
		/// <value><b>True</b> if there are <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.ParameterDeclaration"></see> objects; otherwise, <b>false</b>.</value>
		public bool HasParameters {
			get {
				return ((this.aal != null) && (this.aal.Count > 0));
			}
		}
	
		/// <summary>
		/// Gets or sets the type of the return value.
		/// </summary>
		/// <value>A <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.ReturnTypeDeclaration"></see>. The default value is <b>null</b>.</value>
		/// <remarks>The <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.ReturnTypeDeclaration"></see> class represents the return type of a method.</remarks>
		public ReturnTypeDeclaration ReturnType {
			get {
				return this.aam;
			}
			set {
				this.aam = value;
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
				if (this.aan == null) this.aan = new System.Collections.Generic.List<TypeParameter >();
				return this.aan;
			}
		}
	
		/// <summary>
		/// Gets whether there are any <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.TypeParameter"></see> objects in the <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.DelegateDeclaration.TypeParameters"></see> collection.
		/// </summary>
		/// <value><b>True</b> if there are <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.TypeParameter"></see> objects; otherwise, <b>false</b>.</value>
		public bool HasTypeParameters {
			get {
				return ((this.aan != null) && (this.aan.Count > 0));
			}
		}
	
		protected override System.Collections.Generic.IEnumerator<QuaneniaSoftware.Text.Parsing.IAstNode > GetChildrenEnumerator() {
			foreach (QuaneniaSoftware.Text.Parsing.IAstNode a in base.GetChildrenEnumerator()) {
				yield return a;
			}
			if (this.aam != null) {
				yield return this.aam;
			}
			if (this.aan != null) {
				foreach (QuaneniaSoftware.Text.Parsing.IAstNode b in this.aan) {
					yield return b;
				}
			}
			if (this.aal != null) {
				foreach (QuaneniaSoftware.Text.Parsing.IAstNode c in this.aal) {
					yield return c;
				}
			}
		}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.DelegateDeclaration"></see> class.
		/// </summary>
		public DelegateDeclaration() {
		}
	}
}
