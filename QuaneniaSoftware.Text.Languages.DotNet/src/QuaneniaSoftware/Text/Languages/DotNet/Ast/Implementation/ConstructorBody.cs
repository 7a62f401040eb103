namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
	using System.Collections;
	using System.Collections.Generic;

	using QuaneniaSoftware.Text.Parsing;
	using QuaneniaSoftware.Text.Parsing.Implementation;

	/// <summary>
	/// Represents a constructor body.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class ConstructorBody : AstNodeBase
	{
		private IList<Statement> statements;
		
		/// <summary>
		/// Gets the ID of the node.
		/// </summary>
		public override int Id { get { return 10026; } }
		
		/// <summary>
		/// Gets the list of <see cref="Statement"/> instances for this <see cref="ConstructorBody"/>.
		/// </summary>
		public IList<Statement> Statements { get { if (statements == null) statements = new List<Statement>(); return statements; } }
		
		/// <summary>
		/// Gets whether the <see cref="Statements"/> property has a value set (i.e. > 0).
		/// </summary>
		public bool HasStatements { get { return ((statements != null) ? statements.Count : 0) > 0; } }
		
		/// <summary>
		/// Returns an enumerator that can iterate through the node's children.
		/// </summary>
		/// <returns>An enumerator that can iterate through the node's children.</returns>
		protected override IEnumerator<IAstNode> GetChildrenEnumerator() {
			
			using (IEnumerator<IAstNode> baseChildren = base.GetChildrenEnumerator()) {
				while (baseChildren.MoveNext()) {
					yield return baseChildren.Current;
				}
			}
			
			if (statements != null) {
				foreach (IAstNode child in statements) {
					yield return child;
				}
			}
		}
	}
}
