using System.CodeDom.Compiler;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
	/// <summary>Represents an unsafe statement.</summary>
	[GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class UnsafeStatement : Statement
	{

		/// <inheritdoc/>
		public override int Id
		{
			get
			{
				return 10122;
			}
		}
		/// <summary>Gets the child statement.</summary>
		public Statement ChildStatement
		{
			get
			{
				return this.childStatement;
			}
			set
			{
				this.childStatement = value;
			}
		}

private Statement childStatement;
}
}
