using System.Collections.Generic;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
	/// <summary>
	/// Represents a compilation unit node.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class CompilationUnit : AstNodeBase
	{

		private IList<IAstNode> ivar_Members;

		/// <summary>
		/// Returns the identifier that identifies the type of node.
		/// </summary>
		/// <returns>The identifier that identifies the type of node.</returns>
		public override int Id { get { return 10023; } }

		/// <summary>
		/// Gets the collection containing every member.
		/// </summary>
		/// <value>The collection containing every member.</value>
		public IList<IAstNode> Members { 
			get {
				if (ivar_Members == null)
					ivar_Members = new List<IAstNode>();
				return ivar_Members;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the node has members defined.
		/// </summary>
		/// <value><see langword="true"/> if the node has members defined; otherwise, <see langword="false"/>.</value>
		public bool HasMembers { 
			get {
				return (ivar_Members != null) && (ivar_Members.Count > 0);
			}
		}

		/// <summary>
		/// Gets an enumerator that iterates over all node children in order.
		/// </summary>
		/// <returns>An enumerator object that can be used to iterate over all node children.</returns>
		protected override global::System.Collections.Generic.IEnumerator<IAstNode> GetChildrenEnumerator()
		{
			IEnumerator<IAstNode> baseEnumerator = base.GetChildrenEnumerator();
			while (baseEnumerator.MoveNext())
			{
				yield return baseEnumerator.Current;
			}

			if (this.HasMembers) {
				IEnumerator<IAstNode> memberEnumerator = this.Members.GetEnumerator();
				while (memberEnumerator.MoveNext())
				{
					IAstNode member = memberEnumerator.Current;
					yield return member;
				}
			}
		}

	}

}
