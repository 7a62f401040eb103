using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
	/// <summary>Represents a using directive section.</summary>
	[GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class UsingDirectiveSection : AstNodeBase
	{

		/// <inheritdoc/>
		public override int Id
		{
			get
			{
				return 10127;
			}
		}
		/// <summary>Gets the directives.</summary>
		public IList<UsingDirective> Directives
		{
			get
			{
				if (this.directives == null)
					this.directives = new List<UsingDirective>();
				return this.directives;
			}
		}
		/// <summary>Gets a value indicating whether the collection has any children.</summary>
		public bool HasDirectives
		{
			get
			{
				if (this.directives != null && this.directives.Count > 0)
					return true;
				return 0 != 0;
			}
		}

private IList<UsingDirective> directives;
}
}
