using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
///<summary>
/// Represents a switch section labeled <c>switch</c> statement.
///</summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
public class SwitchSection : AstNodeBase {

	private IList<Expression> labels;
	private IList<Statement> statements;

	/// <summary>
	/// Gets the unique ID of the <see cref="AstNodeBase"/> type.
	/// </summary>
	/// <value>The unique ID of the <see cref="AstNodeBase"/> type.</value>
	public override int Id {
		get { return 10108; }
	}

	/// <summary>
	/// Gets the collection of labels.
	/// </summary>
	/// <value>The collection of labels.</value>
	public IList<Expression> Labels {
		get {
			if (this.labels == null) this.labels = new List<Expression>();
			return this.labels;
		}
	}

	/// <summary>
	/// Gets whether the node has Labels child collection values.
	/// </summary>
	/// <value>
	/// <see langword="true"/> if the node has values; otherwise, <see langword="false"/>.
	/// </value>
	public bool HasLabels {
		get { return ((this.labels != null) && (this.labels.Count > 0)); }
	}

	/// <summary>
	/// Gets the collection of statements.
	/// </summary>
	/// <value>The collection of statements.</value>
	public IList<Statement> Statements {
		get {
			if (this.statements == null) this.statements = new List<Statement>();
			return this.statements;
		}
	}

	/// <summary>
	/// Gets whether the node has Statements child collection values.
	/// </summary>
	/// <value>
	/// <see langword="true"/> if the node has values; otherwise, <see langword="false"/>.
	/// </value>
	public bool HasStatements {
		get { return ((this.statements != null) && (this.statements.Count > 0)); }
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="SwitchSection"/> class.
	/// </summary>
	public SwitchSection() : base() {
	}

	/// <summary>
	/// Returns an enumerator that enumerates the direct <see cref="IAstNode"/> children.
	/// </summary>
	/// <returns>An <see cref="IEnumerator{T}"/> implementation.</returns>
	protected override IEnumerator<IAstNode> GetChildrenEnumerator() {
		IEnumerator<IAstNode> baseEnumerator = base.GetChildrenEnumerator();
		while (baseEnumerator.MoveNext()) yield return baseEnumerator.Current;
		if (this.HasLabels) {
			foreach (IAstNode item in this.Labels) yield return item;
		}
		if (this.HasStatements) {
			foreach (IAstNode item in this.Statements) yield return item;
		}
	}

}
}
