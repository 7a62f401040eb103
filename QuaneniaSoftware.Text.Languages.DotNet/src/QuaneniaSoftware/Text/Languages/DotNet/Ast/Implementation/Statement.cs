namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
	public class Statement : Text.Parsing.Implementation.AstNodeBase
	{
	
		public override int Id
		{
			get
			{
				return 10104;
			}
		}
	}
}
