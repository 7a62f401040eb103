using System.Collections.Generic;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
	/// <summary>
	/// Represents a checked statement node.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class CheckedStatement : Statement
	{

		private Statement ivar_ChildStatement;

		/// <summary>
		/// Returns the identifier that identifies the type of node.
		/// </summary>
		/// <returns>The identifier that identifies the type of node.</returns>
		public override int Id { get { return 10020; } }

		/// <summary>
		/// Gets or sets the child statement.
		/// </summary>
		/// <value>The child statement.</value>
		public Statement ChildStatement { 
			get { return ivar_ChildStatement; }
			set { ivar_ChildStatement = value; }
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
			if (ivar_ChildStatement != null)
				yield return ivar_ChildStatement;
		}

	}

}
