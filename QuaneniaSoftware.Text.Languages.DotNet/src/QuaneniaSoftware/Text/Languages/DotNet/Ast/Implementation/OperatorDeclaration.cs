namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Languages.DotNet.Ast;
	using QuaneniaSoftware.Text.Parsing;
	using System.Collections.Generic;

	/// <summary>
	/// Represents a declaration of a user-defined operator.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
	public class OperatorDeclaration : TypeMemberDeclaration {
	
		private OperatorBody zq;
	
		private OperatorKind zr;
	
		private System.Collections.Generic.IList<QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.ParameterDeclaration> zs;
	
		private QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.ReturnTypeDeclaration zt;
	
		/// <summary>
		/// Gets the kind of type member declaration.
		/// </summary>
		public override sealed QuaneniaSoftware.Text.Languages.DotNet.Ast.TypeMemberDeclarationKind Kind {
			get {
				return QuaneniaSoftware.Text.Languages.DotNet.Ast.TypeMemberDeclarationKind.Operator;
			}
		}
	
		/// <summary>
		/// Gets the unique identifier of the node.
		/// </summary>
		public override int Id {
			get {
				return 10081;
			}
		}
	
		/// <summary>
		/// Gets or sets the body of the operator.
		/// </summary>
		/// <value>The body of the operator.</value>
		public OperatorBody Body {
			get {
				return this.zq;
			}
			set {
				this.zq = value;
			}
		}
	
		/// <summary>
		/// Gets or sets the C# operator.
		/// </summary>
		/// <value>A <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.OperatorKind"></see> value.</value>
		public OperatorKind Operator {
			get {
				return this.zr;
			}
			set {
				this.zr = value;
			}
		}
	
		/// <summary>
		/// Gets a list of parameters.
		/// </summary>
		/// <value>A list of <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.ParameterDeclaration"></see> objects.</value>
		/// <remarks>The <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.ParameterDeclaration"></see> class represents a parameter 
		/// declared as part of a <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.OperatorDeclaration"></see>.</remarks>
		public System.Collections.Generic.IList<ParameterDeclaration> Parameters {
			get {
				if (this.zs == null) this.zs = new System.Collections.Generic.List<ParameterDeclaration >();
				return this.zs;
			}
		}
	
		/// <summary>
		/// Gets whether there are any <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.ParameterDeclaration"></see> objects in the <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.OperatorDeclaration.Parameters"></see> collection.
		/// </summary>
		/// <value><b>True</b> if there are <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.ParameterDeclaration"></see> objects; otherwise, <b>false</b>.</value>
		public bool HasParameters {
			get {
				return ((this.zs != null) && (this.zs.Count > 0));
			}
		}
	
		/// <summary>
		/// Gets or sets the type of the return value.
		/// </summary>
		/// <value>A <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.ReturnTypeDeclaration"></see>. The default value is <b>null</b>.</value>
		/// <remarks>The <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.ReturnTypeDeclaration"></see> class represents the return type of a method.</remarks>
		public ReturnTypeDeclaration ReturnType {
			get {
				return this.zt;
			}
			set {
				this.zt = value;
			}
		}
	
		protected override System.Collections.Generic.IEnumerator<QuaneniaSoftware.Text.Parsing.IAstNode > GetChildrenEnumerator() {
			foreach (QuaneniaSoftware.Text.Parsing.IAstNode a in base.GetChildrenEnumerator()) {
				yield return a;
			}
			if (this.zt != null) {
				yield return this.zt;
			}
			if (this.zs != null) {
				foreach (QuaneniaSoftware.Text.Parsing.IAstNode b in this.zs) {
					yield return b;
				}
			}
			if (this.zq != null) {
				yield return this.zq;
			}
		}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.OperatorDeclaration"></see> class.
		/// </summary>
		public OperatorDeclaration() {
		}
	}
}
