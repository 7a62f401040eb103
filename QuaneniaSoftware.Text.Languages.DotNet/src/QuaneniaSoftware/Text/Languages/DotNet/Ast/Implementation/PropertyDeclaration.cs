using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text.Parsing;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
	/// <summary>
	/// Represents a property declaration AST node.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class PropertyDeclaration : TypeMemberDeclaration, IAstNode, INamedTypeMember
	{

		#region Fields

		private PropertyBody _body;

		private IList<QualifiedName> _implements;

		private Expression _initializer;

		private SimpleName _name;

		private IList<ParameterDeclaration> _parameters;

		private ReturnTypeDeclaration _type;

		#endregion

		#region Properties

		/// <summary>
		/// Gets the kind of type member declaration.
		/// </summary>
		/// <value>The kind of type member declaration.</value>
		public sealed override TypeMemberDeclarationKind Kind
		{
			get
			{
				return TypeMemberDeclarationKind.Property;
			}
		}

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
				return 10088;
			}
		}

		/// <summary>
		/// Gets or sets the body of the declaration.
		/// </summary>
		/// <value>The body of the declaration.</value>
		public PropertyBody Body
		{
			get{
				return this._body;
			}
			set{
				this._body = value;
			}
		}

		/// <summary>
		/// Gets the implements for the declaration.
		/// </summary>
		/// <value>The implements for the declaration.</value>
		public IList<QualifiedName> Implements
		{
			get{
				if (this._implements == null)
					this._implements = new List<QualifiedName>();
				return this._implements;
			}
		}

		/// <summary>
		/// Gets a value indicating whether child <b>Implement</b> nodes exist.
		/// </summary>
		/// <value><c>true</c> if child <b>Implement</b> nodes exist; otherwise, <c>false</c>.</value>
		public bool HasImplements
		{
			get{
				return ((this._implements != null) && (this._implements.Count > 0));
			}
		}

		/// <summary>
		/// Gets or sets the initializer for the property.
		/// </summary>
		/// <value>The initializer for the property.</value>
		public Expression Initializer
		{
			get{
				return this._initializer;
			}
			set{
				this._initializer = value;
			}
		}

		/// <summary>
		/// Gets or sets the name of the declaration.
		/// </summary>
		/// <value>The name of the declaration.</value>
		public SimpleName Name
		{
			get{
				return this._name;
			}
			set{
				this._name = value;
			}
		}

		/// <summary>
		/// Gets the formal parameter list for the member.
		/// </summary>
		/// <value>The formal parameter list for the member.</value>
		public IList<ParameterDeclaration> Parameters
		{
			get{
				if (this._parameters == null)
					this._parameters = new List<ParameterDeclaration>();
				return this._parameters;
			}
		}

		/// <summary>
		/// Gets a value indicating whether child <b>ParameterDeclaration</b> nodes exist.
		/// </summary>
		/// <value><c>true</c> if child <b>ParameterDeclaration</b> nodes exist; otherwise, <c>false</c>.</value>
		public bool HasParameters
		{
			get{
				return ((this._parameters != null) && (this._parameters.Count > 0));
			}
		}

		/// <summary>
		/// Gets or sets the return type for the property.
		/// </summary>
		/// <value>The return type for the property.</value>
		public ReturnTypeDeclaration Type
		{
			get{
				return this._type;
			}
			set{
				this._type = value;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Gets an enumerator for all child <see cref="IAstNode"/> instances.
		/// </summary>
		/// <returns>An enumerator for all child <see cref="IAstNode"/> instances.</returns>
		protected override IEnumerator<IAstNode> GetChildrenEnumerator()
		{
			{
				IEnumerator<IAstNode> e = base.GetChildrenEnumerator();
				while (e.MoveNext())
					yield return e.Current;
			}
			if (this._type != null)
				yield return this._type;
			if (this._parameters != null)
				foreach (IAstNode _node in this._parameters)
					yield return _node;
			if (this._name != null)
				yield return this._name;
			if (this._implements != null)
				foreach (IAstNode _node in this._implements)
					yield return _node;
			if (this._initializer != null)
				yield return this._initializer;
			if (this._body != null)
				yield return this._body;
		}

		#endregion

	}

}
