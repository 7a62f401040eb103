#pragma warning disable 1591

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
	using System.Collections;
	using System.Collections.Generic;
	using QuaneniaSoftware.Text.Parsing;

	/// <summary>
	/// <p>Represents interface event declarations.</p>
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
	public class InterfaceEventDeclaration : Implementation.InterfaceMemberDeclaration, Parsing.IAstNode, INamedTypeMember
	{
    
		#region Fields

		private DelegateDeclaration delegateDeclaration;
		private QualifiedName delegateType;
		private SimpleName name;
    
		#endregion
    
		#region InterfaceEventDeclaration (Constructor)

		/// <summary>
		/// Initializes a new instance of InterfaceEventDeclaration.
		/// </summary>
		public InterfaceEventDeclaration()
		{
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
				return Ast.TypeMemberDeclarationKind.InterfaceEvent;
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
				return 0x274D;
			}
		}
		#endregion
    
		#region DelegateDeclaration
    
		/// <summary>
		/// <p>Gets or sets the DelegateDeclaration property.</p>
		/// </summary>
		public DelegateDeclaration DelegateDeclaration
		{
			get
			{
				return this.delegateDeclaration;
			}
			set
			{
				this.delegateDeclaration = value;
			}
		}
		#endregion
    
		#region DelegateType
    
		/// <summary>
		/// <p>Gets or sets the DelegateType property.</p>
		/// </summary>
		public QualifiedName DelegateType
		{
			get
			{
				return this.delegateType;
			}
			set
			{
				this.delegateType = value;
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
		}
        
		#endregion

	}
}
#pragma warning restore 1591
