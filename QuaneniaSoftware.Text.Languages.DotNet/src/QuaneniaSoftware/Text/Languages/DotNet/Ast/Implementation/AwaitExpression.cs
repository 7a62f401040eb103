using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
	/// <summary>
	/// Represents an await expression.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
	public class AwaitExpression : Expression {
		private Expression childExpression;
		/// <summary>
		/// Gets the ID of the node.
		/// </summary>
		/// <value>The ID of the node.</value>
		public override int Id {
			get {
				// Unique node ID for await expressions; distinct from the base Expression ID
				// 10042.
				return 10013;
			}
		}
		/// <summary>
		/// The <see cref="Expression"/> child of the <see cref="AwaitExpression"/> node.
		/// </summary>
		/// <value>The <see cref="Expression"/> child of the <see cref="AwaitExpression"/> node.</value>
		public Expression ChildExpression {
			get {
				return childExpression;
			}
			set {
				childExpression = value;
			}
		}
		/// <summary>
		/// Returns child nodes via an enumerator.
		/// </summary>
		/// <returns>An enumerator that will provide access to the child nodes.</returns>
		protected override global::System.Collections.Generic.IEnumerator<IAstNode> GetChildrenEnumerator() {
			// Base children are yielded first so the operand follows anything the base class
			// contributes, keeping source order.
			global::System.Collections.Generic.IEnumerator<IAstNode> baseEnumerator = base.GetChildrenEnumerator();
			while (baseEnumerator.MoveNext())
				yield return baseEnumerator.Current;

			// A null operand is left out rather than yielded, so walkers never see null children.
			if (this.ChildExpression != null)
				yield return this.ChildExpression;
		}
	}
}
