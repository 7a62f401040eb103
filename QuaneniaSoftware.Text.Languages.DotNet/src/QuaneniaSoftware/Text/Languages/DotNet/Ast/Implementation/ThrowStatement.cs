using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
///<summary>
/// Represents a <c>throw</c> statement.
///</summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
public class ThrowStatement : Statement {

	private Expression expression;

	/// <summary>
	/// Gets the unique ID of the <see cref="AstNodeBase"/> type.
	/// </summary>
	/// <value>The unique ID of the <see cref="AstNodeBase"/> type.</value>
	public override int Id {
		get { return 10112; }
	}

	/// <summary>
	/// Gets or sets the expression.
	/// </summary>
	/// <value>The expression.</value>
	public Expression Expression {
		get { return this.expression; }
		set { this.expression = value; }
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="ThrowStatement"/> class.
	/// </summary>
	public ThrowStatement() : base() {
	}

	/// <summary>
	/// Returns an enumerator that enumerates the direct <see cref="IAstNode"/> children.
	/// </summary>
	/// <returns>An <see cref="IEnumerator{T}"/> implementation.</returns>
	protected override IEnumerator<IAstNode> GetChildrenEnumerator() {
		IEnumerator<IAstNode> baseEnumerator = base.GetChildrenEnumerator();
		while (baseEnumerator.MoveNext()) yield return baseEnumerator.Current;
		if (this.expression != null) yield return this.expression;
	}

}
}
