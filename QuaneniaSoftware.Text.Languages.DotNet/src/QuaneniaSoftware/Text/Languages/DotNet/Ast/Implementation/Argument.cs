using System.Collections.Generic;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
	/// <summary>
	/// An argument for a function.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
	public class Argument : AstNodeBase {
		private Expression expression;
		/// <summary>
		/// Modifiers and Name are plain values, not nodes, so only Expression is enumerated as a
		/// child.
		/// </summary>
		private ParameterModifiers modifiers;
		private string name;
		/// <summary>
		/// Creates a new instance of the <see cref="Argument"/> class.
		/// </summary>
		public Argument() {
		}
		/// <summary>
		/// Creates a new instance of the <see cref="Argument"/> class.
		/// </summary>
		/// <param name="expression">The expression of the argument.</param>
		public Argument(Expression expression) : this() {
			// Assigns through the property rather than the field, so any later logic added to the
			// setter also runs here.
			this.Expression = expression;
		}
		/// <summary>
		/// Gets the ID of the node.
		/// </summary>
		/// <value>The ID of the node.</value>
		public override int Id {
			get {
				// Unique node ID for arguments; an Argument is not an Expression and sits between
				// a call and its argument expression.
				return 10005;
			}
		}
		/// <summary>
		/// The expression child of the argument.
		/// </summary>
		/// <value>The expression child of the argument.</value>
		public Expression Expression {
			get {
				return expression;
			}
			set {
				expression = value;
			}
		}
		/// <summary>
		/// The optional list of modifiers for the parameter.
		/// </summary>
		/// <value>The optional list of modifiers for the parameter.</value>
		public ParameterModifiers Modifiers {
			get {
				return modifiers;
			}
			set {
				modifiers = value;
			}
		}
		/// <summary>
		/// An optional name for the argument.
		/// </summary>
		/// <value>An optional name for the argument.</value>
		public string Name {
			get {
				return name;
			}
			set {
				name = value;
			}
		}
		/// <summary>
		/// Returns child nodes via an enumerator.
		/// </summary>
		/// <returns>An enumerator that will provide access to the child nodes.</returns>
		protected override global::System.Collections.Generic.IEnumerator<IAstNode> GetChildrenEnumerator() {
			global::System.Collections.Generic.IEnumerator<IAstNode> baseEnumerator = base.GetChildrenEnumerator();
			while (baseEnumerator.MoveNext())
				yield return baseEnumerator.Current;

			// An argument with no expression yields no children beyond those from the base class.
			if (this.Expression != null)
				yield return this.Expression;
		}
	}
}
