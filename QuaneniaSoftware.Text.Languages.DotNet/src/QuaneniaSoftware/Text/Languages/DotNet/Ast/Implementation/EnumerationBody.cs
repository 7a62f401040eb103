namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
	using System.Collections;
	using System.Collections.Generic;

	using QuaneniaSoftware.Text.Parsing;
	using QuaneniaSoftware.Text.Parsing.Implementation;

	/// <summary>
	/// Represents an enumeration body.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class EnumerationBody : AstNodeBase
	{
		private IList<EnumerationMemberDeclaration> members;
		
		/// <summary>
		/// Gets the ID of the node.
		/// </summary>
		public override int Id { get { return 10036; } }
		
		/// <summary>
		/// Gets the list of <see cref="EnumerationMemberDeclaration"/> instances for this <see cref="EnumerationBody"/>.
		/// </summary>
		public IList<EnumerationMemberDeclaration> Members { get { if (members == null) members = new List<EnumerationMemberDeclaration>(); return members; } }
		
		/// <summary>
		/// Gets whether the <see cref="Members"/> property has a value set (i.e. > 0).
		/// </summary>
		public bool HasMembers { get { return ((members != null) ? members.Count : 0) > 0; } }
		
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
			
			if (members != null) {
				foreach (IAstNode child in members) {
					yield return child;
				}
			}
		}
	}
}
