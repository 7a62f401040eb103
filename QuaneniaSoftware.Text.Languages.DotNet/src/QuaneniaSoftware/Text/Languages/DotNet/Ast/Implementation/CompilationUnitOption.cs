namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
	public class CompilationUnitOption : Text.Parsing.Implementation.AstNodeBase
	{
		private string name;
	
		private string value;
	
		public override int Id
		{
			get
			{
				return 10024;
			}
		}

	
		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}

	
		public string Value
		{
			get
			{
				return this.value;
			}
			set
			{
				this.value = value;
			}
		}
	}
}
