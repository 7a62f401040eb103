using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
///<summary>
/// Represents a <c>switch</c> statement.
///</summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
public class SwitchStatement : Statement {

	private Expression expression;
	private IList<SwitchSection> sections;

	/// <summary>
	/// Gets the unique ID of the <see cref="AstNodeBase"/> type.
	/// </summary>
	/// <value>The unique ID of the <see cref="AstNodeBase"/> type.</value>
	public override int Id {
		get { return 10109; }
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
	/// Gets the collection of sections.
	/// </summary>
	/// <value>The collection of sections.</value>
	public IList<SwitchSection> Sections {
		get {
			if (this.sections == null) this.sections = new List<SwitchSection>();
			return this.sections;
		}
	}

	/// <summary>
	/// Gets whether the node has Sections child collection values.
	/// </summary>
	/// <value>
	/// <see langword="true"/> if the node has values; otherwise, <see langword="false"/>.
	/// </value>
	public bool HasSections {
		get { return ((this.sections != null) && (this.sections.Count > 0)); }
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="SwitchStatement"/> class.
	/// </summary>
	public SwitchStatement() : base() {
	}

	/// <summary>
	/// Returns an enumerator that enumerates the direct <see cref="IAstNode"/> children.
	/// </summary>
	/// <returns>An <see cref="IEnumerator{T}"/> implementation.</returns>
	protected override IEnumerator<IAstNode> GetChildrenEnumerator() {
		IEnumerator<IAstNode> baseEnumerator = base.GetChildrenEnumerator();
		while (baseEnumerator.MoveNext()) yield return baseEnumerator.Current;
		if (this.expression != null) yield return this.expression;
		if (this.HasSections) {
			foreach (IAstNode item in this.Sections) yield return item;
		}
	}

}
}
