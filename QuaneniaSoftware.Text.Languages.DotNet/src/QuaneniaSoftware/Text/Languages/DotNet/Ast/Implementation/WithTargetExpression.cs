using QuaneniaSoftware.Text.Parsing;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
	/// <summary>
	/// Represents a with target expression AST node.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class WithTargetExpression : Expression
	{

		#region Fields
		#endregion

		#region Properties

		/// <summary>
		/// Gets the unique compiler identity for the node.
		/// </summary>
		/// <value>The unique compiler identity for the node.</value>
		/// <remarks>You should never hard-code the returned positive integer, as
		/// it may not be consistent across recompilations.  The compiler normally
		/// provides some static class with a number of identity constants.</remarks>
		public override int Id
		{
			get
			{
				return 10134;
			}
		}

		#endregion

		#region Methods
		#endregion

	}

}
