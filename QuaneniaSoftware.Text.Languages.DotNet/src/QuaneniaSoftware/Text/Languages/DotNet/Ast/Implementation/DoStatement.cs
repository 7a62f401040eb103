using System.Collections.Generic;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
	/// <summary>
	/// Represents a do statement node.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class DoStatement : Statement
	{

		private Statement ivar_ChildStatement;
		private Expression ivar_ConditionExpression;

		/// <summary>
		/// Returns the identifier that identifies the type of node.
		/// </summary>
		/// <returns>The identifier that identifies the type of node.</returns>
		public override int Id { get { return 10033; } }

		/// <summary>
		/// Gets or sets the child statement.
		/// </summary>
		/// <value>The child statement.</value>
		public Statement ChildStatement { 
			get { return ivar_ChildStatement; }
			set { ivar_ChildStatement = value; }
		}

		/// <summary>
		/// Gets or sets the condition expression.
		/// </summary>
		/// <value>The condition expression.</value>
		public Expression ConditionExpression { 
			get { return ivar_ConditionExpression; }
			set { ivar_ConditionExpression = value; }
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
			if (ivar_ConditionExpression != null)
				yield return ivar_ConditionExpression;
		}

	}

}
