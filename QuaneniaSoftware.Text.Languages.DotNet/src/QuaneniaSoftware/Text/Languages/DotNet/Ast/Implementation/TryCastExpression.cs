using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using System;
using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
///<summary>
/// Represents an <c>as</c> cast expression to reference a value as a specified type.
///</summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
public class TryCastExpression : Expression {

	private Expression expression;
	private QualifiedName type;

	/// <summary>
	/// Gets the unique ID of the <see cref="AstNodeBase"/> type.
	/// </summary>
	/// <value>The unique ID of the <see cref="AstNodeBase"/> type.</value>
	public override int Id {
		get { return 10113; }
	}

	/// <summary>
	/// Gets or sets the child expression.
	/// </summary>
	/// <value>The child expression.</value>
	public Expression ChildExpression {
		get { return this.expression; }
		set { this.expression = value; }
	}

	/// <summary>
	/// Gets or sets the type.
	/// </summary>
	/// <value>The type.</value>
	public QualifiedName Type {
		get { return this.type; }
		set { this.type = value; }
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="TryCastExpression"/> class.
	/// </summary>
	public TryCastExpression() : base() {
	}

	/// <summary>
	/// Returns an enumerator that enumerates the direct <see cref="IAstNode"/> children.
	/// </summary>
	/// <returns>An <see cref="IEnumerator{T}"/> implementation.</returns>
	protected override IEnumerator<IAstNode> GetChildrenEnumerator() {
		IEnumerator<IAstNode> baseEnumerator = base.GetChildrenEnumerator();
		while (baseEnumerator.MoveNext()) yield return baseEnumerator.Current;
		if (this.expression != null) yield return this.expression;
		if (this.type != null) yield return this.type;
	}

}
}
