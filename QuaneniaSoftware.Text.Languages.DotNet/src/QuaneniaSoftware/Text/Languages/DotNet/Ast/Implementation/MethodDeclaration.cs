namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
	using System.Collections.Generic;

	[System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
	public class MethodDeclaration : TypeMemberDeclaration, Text.Parsing.IAstNode, INamedTypeMember
	{
		private MethodBody body;
	
		private IList<QualifiedName> handles;
	
		private IList<QualifiedName> implements;
	
		private SimpleName name;
	
		private IList<ParameterDeclaration> parameters;

		private ReturnTypeDeclaration returnType;

		private IList<TypeParameter> typeParameters;

		public sealed override TypeMemberDeclarationKind Kind
		{
			get
			{
				return TypeMemberDeclarationKind.Method;
			}
		}

	
		public override int Id
		{
			get
			{
				return 10076;
			}
		}

	
		public MethodBody Body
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

		public IList<QualifiedName> Handles
		{
			get
			{
				if (this.handles == null) { this.handles = new List<QualifiedName>(); }
				return this.handles;
			}
		}

	
		public bool HasHandles
		{
			get
			{
				return ((this.handles != null) && (this.handles.Count > 0));
			}
		}

		public IList<QualifiedName> Implements
		{
			get
			{
				if (this.implements == null) { this.implements = new List<QualifiedName>(); }
				return this.implements;
			}
		}

	
		public bool HasImplements
		{
			get
			{
				return ((this.implements != null) && (this.implements.Count > 0));
			}
		}

	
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

		public IList<ParameterDeclaration> Parameters
		{
			get
			{
				if (this.parameters == null) { this.parameters = new List<ParameterDeclaration>(); }
				return this.parameters;
			}
		}

	
		public bool HasParameters
		{
			get
			{
				return ((this.parameters != null) && (this.parameters.Count > 0));
			}
		}

	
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

		public IList<TypeParameter> TypeParameters
		{
			get
			{
				if (this.typeParameters == null) { this.typeParameters = new List<TypeParameter>(); }
				return this.typeParameters;
			}
		}

	
		public bool HasTypeParameters
		{
			get
			{
				return ((this.typeParameters != null) && (this.typeParameters.Count > 0));
			}
		}

	
		protected override IEnumerator<Text.Parsing.IAstNode> GetChildrenEnumerator()
		{
			IEnumerator<Text.Parsing.IAstNode> baseChildren = base.GetChildrenEnumerator();
			if (baseChildren != null)
			{
				while (baseChildren.MoveNext())
				{
					yield return baseChildren.Current;
				}
			}

			Text.Parsing.IAstNode bodyNode = this.body;
			if (bodyNode != null) { yield return bodyNode; }

			Text.Parsing.IAstNode returnTypeNode = this.returnType;
			if (returnTypeNode != null) { yield return returnTypeNode; }

			Text.Parsing.IAstNode nameNode = this.name;
			if (nameNode != null) { yield return nameNode; }

			if (this.typeParameters != null)
			{
				foreach (Text.Parsing.IAstNode childNode in this.typeParameters)
				{
					yield return childNode;
				}
			}

			if (this.parameters != null)
			{
				foreach (Text.Parsing.IAstNode childNode in this.parameters)
				{
					yield return childNode;
				}
			}

			if (this.handles != null)
			{
				foreach (Text.Parsing.IAstNode childNode in this.handles)
				{
					yield return childNode;
				}
			}

			if (this.implements != null)
			{
				foreach (Text.Parsing.IAstNode childNode in this.implements)
				{
					yield return childNode;
				}
			}
		}
	}
}
