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
	#region BinaryOperatorExpression
	/// <summary>Represents a binary operator expression AST node.</summary>
	[GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class BinaryOperatorExpression : Expression {
		private Expression leftExpression;
		private OperatorKind operatorField;
		private Expression rightExpression;
		/// <summary>Gets an identifying number unique for each different AST node type.</summary>
		public override int Id {
			get {
				return 10014;
			}
		}
		/// <summary>
		/// Gets or sets the LeftExpression child node.
		/// </summary>
		public Expression LeftExpression {
			get {
return this.leftExpression;
			}
			set {
this.leftExpression = value;
			}
		}
		/// <summary>
		/// Gets or sets the operator.
		/// </summary>
		public OperatorKind Operator {
			get {
return this.operatorField;
			}
			set {
this.operatorField = value;
			}
		}
		/// <summary>
		/// Gets or sets the RightExpression child node.
		/// </summary>
		public Expression RightExpression {
			get {
return this.rightExpression;
			}
			set {
this.rightExpression = value;
			}
		}
		/// <summary>Retrieves an enumerator that iterates through all child nodes.</summary>
		/// <returns>An <see cref="IEnumerator{T}"/> providing access to all child nodes.</returns>
		protected override IEnumerator<IAstNode> GetChildrenEnumerator() {
			foreach (IAstNode child in base.GetChildrenEnumerator())
				yield return child;
			if (this.leftExpression != null)
				yield return this.leftExpression;
			if (this.rightExpression != null)
				yield return this.rightExpression;
			yield break;
		}
	}
	#endregion
}
