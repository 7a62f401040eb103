#pragma warning disable 1591

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
	using System.Collections;
	using System.Collections.Generic;
	using QuaneniaSoftware.Text.Parsing;

	/// <summary>
	/// <p>Represents enumeration members.</p>
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
	public class EnumerationMemberDeclaration : Implementation.TypeMemberDeclaration, Parsing.IAstNode, INamedTypeMember
	{
    
		#region Fields

		private Expression initializer;
		private SimpleName name;
    
		#endregion
    
		#region EnumerationMemberDeclaration (Constructor)

		/// <summary>
		/// Initializes a new instance of EnumerationMemberDeclaration.
		/// </summary>
		public EnumerationMemberDeclaration()
		{
			this.Modifiers = (Ast.Modifiers.ReadOnly | Ast.Modifiers.Static);
		}
		#endregion
    
		#region Kind

		/// <summary>
		/// Gets the kind of declaration represented by the node.
		/// </summary>
		public sealed override Ast.TypeMemberDeclarationKind Kind
		{
			get
			{
				return Ast.TypeMemberDeclarationKind.EnumerationMember;
			}
		}
    
		#endregion

		#region Id
        
		/// <summary>
		///  Gets the identifier of the node type.
		/// </summary>
		public override int Id
		{
			get
			{
				return 0x2736;
			}
		}
		#endregion
    
		#region Initializer
    
		/// <summary>
		/// <p>Gets or sets the Initializer property.</p>
		/// </summary>
		public Expression Initializer
		{
			get
			{
				return this.initializer;
			}
			set
			{
				this.initializer = value;
			}
		}
		#endregion
    
		#region Name
    
		/// <summary>
		/// <p>Gets or sets the Name property.</p>
		/// </summary>
		public SimpleName Name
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
		#endregion
    
		#region GetChildrenEnumerator
        
		/// <summary>
		/// Returns an enumerator for iterating over child nodes.
		/// </summary>
		/// <returns>An enumerator for iterating over child nodes.</returns>
		protected override IEnumerator<Parsing.IAstNode> GetChildrenEnumerator()
		{
			{
				IEnumerator<Parsing.IAstNode> baseEnumerator =  base.GetChildrenEnumerator();
				while (baseEnumerator.MoveNext())
				{
					yield return baseEnumerator.Current;
				}
			}
			if (this.Name != null)
				yield return this.Name;
			if (this.Initializer != null)
				yield return this.Initializer;
		}
        
		#endregion

	}
}
#pragma warning restore 1591
