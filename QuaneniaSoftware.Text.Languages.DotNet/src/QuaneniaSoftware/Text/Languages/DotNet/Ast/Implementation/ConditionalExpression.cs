using System.Collections.Generic;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
	/// <summary>
	/// Represents a conditional expression node.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class ConditionalExpression : Expression
	{

		private Expression ivar_ConditionExpression;
		private Expression ivar_FalseExpression;
		private Expression ivar_TrueExpression;

		/// <summary>
		/// Returns the identifier that identifies the type of node.
		/// </summary>
		/// <returns>The identifier that identifies the type of node.</returns>
		public override int Id { get { return 10025; } }

		/// <summary>
		/// Gets or sets the condition expression.
		/// </summary>
		/// <value>The condition expression.</value>
		public Expression ConditionExpression { 
			get { return ivar_ConditionExpression; }
			set { ivar_ConditionExpression = value; }
		}

		/// <summary>
		/// Gets or sets the false expression.
		/// </summary>
		/// <value>The false expression.</value>
		public Expression FalseExpression { 
			get { return ivar_FalseExpression; }
			set { ivar_FalseExpression = value; }
		}

		/// <summary>
		/// Gets or sets the true expression.
		/// </summary>
		/// <value>The true expression.</value>
		public Expression TrueExpression { 
			get { return ivar_TrueExpression; }
			set { ivar_TrueExpression = value; }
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
			if (ivar_ConditionExpression != null)
				yield return ivar_ConditionExpression;
			if (ivar_TrueExpression != null)
				yield return ivar_TrueExpression;
			if (ivar_FalseExpression != null)
				yield return ivar_FalseExpression;
		}

	}

}
