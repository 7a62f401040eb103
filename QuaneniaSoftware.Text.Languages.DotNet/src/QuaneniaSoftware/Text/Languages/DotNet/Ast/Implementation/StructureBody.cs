using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
	/// <summary>Represents a structure body.</summary>
	[GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class StructureBody : AstNodeBase
	{

		/// <inheritdoc/>
		public override int Id
		{
			get
			{
				return 10106;
			}
		}
		/// <summary>Gets the members.</summary>
		public IList<IAstNode> Members
		{
			get
			{
				if (this.members == null)
					this.members = new List<IAstNode>();
				return this.members;
			}
		}
		/// <summary>Gets a value indicating whether the collection has any children.</summary>
		public bool HasMembers
		{
			get
			{
				if (this.members != null && this.members.Count > 0)
					return true;
				return 0 != 0;
			}
		}

private IList<IAstNode> members;
}
}
