namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
	using System.Collections;
	using System.Collections.Generic;

	using QuaneniaSoftware.Text.Parsing;
	using QuaneniaSoftware.Text.Parsing.Implementation;

	/// <summary>
	/// Represents an event body.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class EventBody : AstNodeBase
	{
		private IList<AccessorDeclaration> accessors;
		
		/// <summary>
		/// Gets the ID of the node.
		/// </summary>
		public override int Id { get { return 10039; } }
		
		/// <summary>
		/// Gets the list of <see cref="AccessorDeclaration"/> instances for this <see cref="EventBody"/>.
		/// </summary>
		public IList<AccessorDeclaration> Accessors { get { if (accessors == null) accessors = new List<AccessorDeclaration>(); return accessors; } }
		
		/// <summary>
		/// Gets whether the <see cref="Accessors"/> property has a value set (i.e. > 0).
		/// </summary>
		public bool HasAccessors { get { return ((accessors != null) ? accessors.Count : 0) > 0; } }
		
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
			
			if (accessors != null) {
				foreach (IAstNode child in accessors) {
					yield return child;
				}
			}
		}
	}
}
