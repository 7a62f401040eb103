using System.Collections.Generic;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
	/// <summary>
	/// Represents a return type expression.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
	public class ReturnTypeExpression : Expression {
		private Expression childExpression;
		/// <summary>
		/// Gets the ID of the node.
		/// </summary>
		/// <value>The ID of the node.</value>
		public override int Id {
			// Unique node ID for return type expressions; must not collide with other node IDs
			// such as AwaitExpression's 10013.
			get {
				return 10097;
			}
		}
		/// <summary>
		/// The <see cref="Expression"/> child of the <see cref="ReturnTypeExpression"/> node.
		/// </summary>
		/// <value>The <see cref="Expression"/> child of the <see cref="ReturnTypeExpression"/> node.</value>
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
			// Base children come first so the wrapped expression is enumerated after them,
			// matching source order.
			global::System.Collections.Generic.IEnumerator<IAstNode> baseEnumerator = base.GetChildrenEnumerator();
			while (baseEnumerator.MoveNext())
				yield return baseEnumerator.Current;

			// A null child is omitted so enumeration holds only real nodes.
			if (this.ChildExpression != null)
				yield return this.ChildExpression;
		}
	}
}
