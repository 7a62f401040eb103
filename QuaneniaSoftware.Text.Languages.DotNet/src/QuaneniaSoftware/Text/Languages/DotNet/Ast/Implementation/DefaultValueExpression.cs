using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
	/// <summary>
	/// Represents a default value expression node.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class DefaultValueExpression : Expression
	{

		private QualifiedName ivar_Type;

		/// <summary>
		/// Returns the identifier that identifies the type of node.
		/// </summary>
		/// <returns>The identifier that identifies the type of node.</returns>
		public override int Id { get { return 10029; } }

		/// <summary>
		/// Gets or sets the type.
		/// </summary>
		/// <value>The type.</value>
		public QualifiedName Type { 
			get { return ivar_Type; }
			set { ivar_Type = value; }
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
			if (ivar_Type != null)
				yield return ivar_Type;
		}

	}

}
