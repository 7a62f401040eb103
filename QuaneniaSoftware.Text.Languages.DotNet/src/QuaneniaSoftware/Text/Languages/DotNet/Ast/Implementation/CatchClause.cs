using System.Collections.Generic;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
	/// <summary>
	/// Represents a catch clause node.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class CatchClause : AstNodeBase
	{

		private BlockStatement ivar_CatchBlock;
		private Expression ivar_ConditionExpression;
		private VariableDeclarator ivar_VariableDeclarator;

		/// <summary>
		/// Returns the identifier that identifies the type of node.
		/// </summary>
		/// <returns>The identifier that identifies the type of node.</returns>
		public override int Id { get { return 10018; } }

		/// <summary>
		/// Gets or sets the catch block.
		/// </summary>
		/// <value>The catch block.</value>
		public BlockStatement CatchBlock { 
			get { return ivar_CatchBlock; }
			set { ivar_CatchBlock = value; }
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
		/// Gets or sets the variable declarator.
		/// </summary>
		/// <value>The variable declarator.</value>
		public VariableDeclarator VariableDeclarator { 
			get { return ivar_VariableDeclarator; }
			set { ivar_VariableDeclarator = value; }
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
			if (ivar_VariableDeclarator != null)
				yield return ivar_VariableDeclarator;
			if (ivar_ConditionExpression != null)
				yield return ivar_ConditionExpression;
			if (ivar_CatchBlock != null)
				yield return ivar_CatchBlock;
		}

	}

}
