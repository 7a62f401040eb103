namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
	using System.Collections.Generic;

	[System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
	public class ArrayReallocateStatement : Statement
	{
		private IList<ArrayReallocateClause> clauses;
	
		private bool preserveData;

		public override int Id
		{
			get
			{
				return 10008;
			}
		}

		public IList<ArrayReallocateClause> Clauses
		{
			get
			{
				if (this.clauses == null) { this.clauses = new List<ArrayReallocateClause>(); }
				return this.clauses;
			}
		}

	
		public bool HasClauses
		{
			get
			{
				return ((this.clauses != null) && (this.clauses.Count > 0));
			}
		}

	
		public bool PreserveData
		{
			get
			{
				return this.preserveData;
			}
			set
			{
				this.preserveData = value;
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

			if (this.clauses != null)
			{
				foreach (Text.Parsing.IAstNode childNode in this.clauses)
				{
					yield return childNode;
				}
			}
		}
	}
}
