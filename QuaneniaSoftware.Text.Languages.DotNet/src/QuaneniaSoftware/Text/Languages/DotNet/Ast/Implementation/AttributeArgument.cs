#define VB
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
	#region AttributeArgument
	/// <summary>Represents a attribute argument AST node.</summary>
	[GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class AttributeArgument : AstNodeBase {
		private Expression expressionField;
		private string nameField;
		/// <summary>Gets an identifying number unique for each different AST node type.</summary>
		public override int Id {
			get {
				return 10011;
			}
		}
		/// <summary>
		/// Gets or sets the Expression child node.
		/// </summary>
		public Expression Expression {
			get {
return this.expressionField;
			}
			set {
this.expressionField = value;
			}
		}
		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		public string Name {
			get {
return this.nameField;
			}
			set {
this.nameField = value;
			}
		}
		/// <summary>Retrieves an enumerator that iterates through all child nodes.</summary>
		/// <returns>An <see cref="IEnumerator{T}"/> providing access to all child nodes.</returns>
		protected override IEnumerator<IAstNode> GetChildrenEnumerator() {
			foreach (IAstNode child in base.GetChildrenEnumerator())
				yield return child;

if (this.expressionField != null)
  yield return this.expressionField;
		}
	}
	#endregion
}
