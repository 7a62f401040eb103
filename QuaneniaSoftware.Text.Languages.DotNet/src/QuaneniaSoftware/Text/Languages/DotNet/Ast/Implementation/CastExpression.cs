#define VB
using System;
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
	#region CastExpression
	/// <summary>Represents a cast expression AST node.</summary>
	[GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class CastExpression : Expression {
		private Expression childExpression;
		private QualifiedName typeField;
		/// <summary>Gets an identifying number unique for each different AST node type.</summary>
		public override int Id {
			get {
				return 10017;
			}
		}
		/// <summary>
		/// Gets or sets the child expression.
		/// </summary>
		public Expression ChildExpression {
			get {
return this.childExpression;
			}
			set {
this.childExpression = value;
			}
		}
		/// <summary>
		/// Gets or sets the Type child node.
		/// </summary>
		public QualifiedName Type {
			get {
return this.typeField;
			}
			set {
this.typeField = value;
			}
		}
		/// <summary>Retrieves an enumerator that iterates through all child nodes.</summary>
		/// <returns>An <see cref="IEnumerator{T}"/> providing access to all child nodes.</returns>
		protected override IEnumerator<IAstNode> GetChildrenEnumerator() {
			foreach (IAstNode child in base.GetChildrenEnumerator())
				yield return child;
			if (this.ChildExpression != null)
				yield return this.ChildExpression;
			if (this.Type != null)
				yield return this.Type;
			yield break;
		}
	}
	#endregion
}
