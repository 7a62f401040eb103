namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
	using System.Collections.Generic;

	[System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
	public class ArrayEraseStatement : Statement
	{
		private IList<Expression> variableNames;

		public override int Id
		{
			get
			{
				return 10006;
			}
		}

		public IList<Expression> VariableNames
		{
			get
			{
				if (this.variableNames == null) { this.variableNames = new List<Expression>(); }
				return this.variableNames;
			}
		}

	
		public bool HasVariableNames
		{
			get
			{
				return ((this.variableNames != null) && (this.variableNames.Count > 0));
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

			if (this.variableNames != null)
			{
				foreach (Text.Parsing.IAstNode childNode in this.variableNames)
				{
					yield return childNode;
				}
			}
		}
	}
}
