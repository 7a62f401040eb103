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
	#region BlockStatement
	/// <summary>Represents a block statement AST node.</summary>
	[GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class BlockStatement : Statement {
		private IList<Statement> childStatements;
		/// <summary>Gets an identifying number unique for each different AST node type.</summary>
		public override int Id {
			get {
				return 10015;
			}
		}
		/// <summary>
		/// Gets a list of ChildStatement child nodes.
		/// </summary>
		public IList<Statement> ChildStatements {
			get {
if (this.childStatements == null)
  this.childStatements = new List<Statement>();
return this.childStatements;
			}
		}
		/// <summary>
		/// Gets whether there are ChildStatements child nodes.
		/// </summary>
		public bool HasChildStatements {
			get {
				int count = 0;

if (this.childStatements != null)
  count = this.childStatements.Count;

return (count > 0);
			}
		}
		/// <summary>Retrieves an enumerator that iterates through all child nodes.</summary>
		/// <returns>An <see cref="IEnumerator{T}"/> providing access to all child nodes.</returns>
		protected override IEnumerator<IAstNode> GetChildrenEnumerator() {
			foreach (IAstNode child in base.GetChildrenEnumerator())
				yield return child;

if (this.childStatements != null) {
  foreach (Statement child in this.childStatements) {
    if (child != null)
      yield return child;
  }
}
		}
	}
	#endregion
}
