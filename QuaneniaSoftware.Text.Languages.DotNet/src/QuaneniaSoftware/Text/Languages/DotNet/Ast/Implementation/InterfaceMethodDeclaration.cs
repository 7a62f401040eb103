#pragma warning disable 1591

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using QuaneniaSoftware.Text.Parsing;

	/// <summary>
	/// <p>Represents interface methods.</p>
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
	public class InterfaceMethodDeclaration : Implementation.InterfaceMemberDeclaration, Parsing.IAstNode, INamedTypeMember
	{
    
		#region Fields

		private SimpleName name;
		private IList<ParameterDeclaration> parameters;
		private ReturnTypeDeclaration returnType;
		private IList<TypeParameter> typeParameters;
    
		#endregion
    
		#region InterfaceMethodDeclaration (Constructor)

		/// <summary>
		/// Initializes a new instance of InterfaceMethodDeclaration.
		/// </summary>
		public InterfaceMethodDeclaration()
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
				return Ast.TypeMemberDeclarationKind.InterfaceMethod;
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
				return 0x274F;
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
    
		#region Parameters
    
		/// <summary>
		/// <p>Gets the Parameters property.</p>
		/// </summary>
		public IList<ParameterDeclaration> Parameters
		{
			get
			{
				if (this.parameters is null)
				{
					this.parameters = new List<ParameterDeclaration>();
				}
				return this.parameters;
			}
		}
        
		/// <summary>
		/// <p>Gets whether the Parameters property has data in it.</p>
		/// </summary>
		public bool HasParameters
		{
			get
			{
				if (this.parameters != null)
				{
					return ((this.parameters.Count) > 0);
				}
				else
				{
					return false;
				}
			}
		}
		#endregion
    
		#region ReturnType
    
		/// <summary>
		/// <p>Gets or sets the ReturnType property.</p>
		/// </summary>
		public ReturnTypeDeclaration ReturnType
		{
			get
			{
				return this.returnType;
			}
			set
			{
				this.returnType = value;
			}
		}
		#endregion
    
		#region TypeParameters
    
		/// <summary>
		/// <p>Gets the TypeParameters property.</p>
		/// </summary>
		public IList<TypeParameter> TypeParameters
		{
			get
			{
				if (this.typeParameters is null)
				{
					this.typeParameters = new List<TypeParameter>();
				}
				return this.typeParameters;
			}
		}
        
		/// <summary>
		/// <p>Gets whether the TypeParameters property has data in it.</p>
		/// </summary>
		public bool HasTypeParameters
		{
			get
			{
				if (this.typeParameters != null)
				{
					return ((this.typeParameters.Count) > 0);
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
			if (this.typeParameters != null)
			{
				foreach (Parsing.IAstNode child in this.typeParameters)
				{
					yield return child;
				}
			}
			if (this.parameters != null)
			{
				foreach (Parsing.IAstNode child in this.parameters)
				{
					yield return child;
				}
			}
        
		}
        
		#endregion

	}
}
#pragma warning restore 1591
