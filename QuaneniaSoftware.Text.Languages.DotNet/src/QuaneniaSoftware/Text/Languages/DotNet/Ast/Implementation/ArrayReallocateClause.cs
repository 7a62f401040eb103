namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
	using System.Collections.Generic;

	[System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
	public class ArrayReallocateClause : Text.Parsing.Implementation.AstNodeBase
	{
		private IList<Expression> arguments;

		private IList<int> arrayRankSpecifiers;
	
		private Expression variableName;
	
		public override int Id
		{
			get
			{
				return 10007;
			}
		}

		public IList<Expression> Arguments
		{
			get
			{
				if (this.arguments == null) { this.arguments = new List<Expression>(); }
				return this.arguments;
			}
		}

	
		public bool HasArguments
		{
			get
			{
				return ((this.arguments != null) && (this.arguments.Count > 0));
			}
		}

		public IList<int> ArrayRankSpecifiers
		{
			get
			{
				if (this.arrayRankSpecifiers == null) { this.arrayRankSpecifiers = new List<int>(); }
				return this.arrayRankSpecifiers;
			}
		}

	
		public bool HasArrayRankSpecifiers
		{
			get
			{
				return ((this.arrayRankSpecifiers != null) && (this.arrayRankSpecifiers.Count > 0));
			}
		}

	
		public Expression VariableName
		{
			get
			{
				return this.variableName;
			}
			set
			{
				this.variableName = value;
			}
		}

	
		protected override IEnumerator<Text.Parsing.IAstNode> GetChildrenEnumerator()
		{
			IEnumerator<Text.Parsing.IAstNode> baseChildren = base.GetChildrenEnumerator();
			if (baseChildren != null)
			{
				while (baseChildren.MoveNext())
				{
					yield return baseChildren.Current;
				}
			}

			if (this.variableName != null)
			{
				yield return this.variableName;
			}

			if (this.arguments != null)
			{
				foreach (Text.Parsing.IAstNode childNode in this.arguments)
				{
					yield return childNode;
				}
			}
		}
	}
}
