namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
	using System.Collections;
	using System.Collections.Generic;

	using QuaneniaSoftware.Text.Parsing;
	using QuaneniaSoftware.Text.Parsing.Implementation;

	/// <summary>
	/// Represents an external alias directive section.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class ExternalAliasDirectiveSection : AstNodeBase
	{
		private IList<ExternalAliasDirective> directives;
		
		/// <summary>
		/// Gets the ID of the node.
		/// </summary>
		public override int Id { get { return 10045; } }
		
		/// <summary>
		/// Gets the list of <see cref="ExternalAliasDirective"/> instances for this <see cref="ExternalAliasDirectiveSection"/>.
		/// </summary>
		public IList<ExternalAliasDirective> Directives { get { if (directives == null) directives = new List<ExternalAliasDirective>(); return directives; } }
		
		/// <summary>
		/// Gets whether the <see cref="Directives"/> property has a value set (i.e. > 0).
		/// </summary>
		public bool HasDirectives { get { return ((directives != null) ? directives.Count : 0) > 0; } }
		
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
			
			if (directives != null) {
				foreach (IAstNode child in directives) {
					yield return child;
				}
			}
		}
	}
}
