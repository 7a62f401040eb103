#pragma warning disable 1591

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using QuaneniaSoftware.Text.Parsing;

	/// <summary>
	/// <p>Represents event declarations.</p>
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
	public class EventDeclaration : Implementation.TypeMemberDeclaration
	{
    
		#region Fields

		private EventBody body;
		private IList<VariableDeclarator> declarators;
		private DelegateDeclaration delegateDeclaration;
		private QualifiedName delegateType;
		private IList<QualifiedName> implements;
    
		#endregion
    
		#region EventDeclaration (Constructor)

		/// <summary>
		/// Initializes a new instance of EventDeclaration.
		/// </summary>
		public EventDeclaration()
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
				return Ast.TypeMemberDeclarationKind.Event;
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
				return 0x2738;
			}
		}
		#endregion
    
		#region Body
    
		/// <summary>
		/// <p>Gets or sets the Body property.</p>
		/// </summary>
		public EventBody Body
		{
			get
			{
				return this.body;
			}
			set
			{
				this.body = value;
			}
		}
		#endregion
    
		#region Declarators
    
		/// <summary>
		/// <p>Gets the Declarators property.</p>
		/// </summary>
		public IList<VariableDeclarator> Declarators
		{
			get
			{
				if (this.declarators is null)
				{
					this.declarators = new List<VariableDeclarator>();
				}
				return this.declarators;
			}
		}
        
		/// <summary>
		/// <p>Gets whether the Declarators property has data in it.</p>
		/// </summary>
		public bool HasDeclarators
		{
			get
			{
				if (this.declarators != null)
				{
					return ((this.declarators.Count) > 0);
				}
				else
				{
					return false;
				}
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
    
		#region Implements
    
		/// <summary>
		/// <p>Gets the Implements property.</p>
		/// </summary>
		public IList<QualifiedName> Implements
		{
			get
			{
				if (this.implements is null)
				{
					this.implements = new List<QualifiedName>();
				}
				return this.implements;
			}
		}
        
		/// <summary>
		/// <p>Gets whether the Implements property has data in it.</p>
		/// </summary>
		public bool HasImplements
		{
			get
			{
				if (this.implements != null)
				{
					return ((this.implements.Count) > 0);
				}
				else
				{
					return false;
				}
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
			if (this.body != null)
			{
				yield return this.body;
			}
			if (this.declarators != null)
			{
				foreach (Parsing.IAstNode child in this.declarators)
				{
					yield return child;
				}
			}
			if (this.implements != null)
			{
				foreach (Parsing.IAstNode child in this.implements)
				{
					yield return child;
				}
			}
        
		}
        
		#endregion

	}
}
#pragma warning restore 1591
