using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text.Parsing;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
	/// <summary>
	/// Represents an interface property declaration AST node.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class InterfacePropertyDeclaration : InterfaceMemberDeclaration, IAstNode, INamedTypeMember
	{

		#region Fields

		private IList<InterfaceAccessorDeclaration> _accessors;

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
				return TypeMemberDeclarationKind.InterfaceProperty;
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
				return 10064;
			}
		}

		/// <summary>
		/// Gets the accessors for the declaration.
		/// </summary>
		/// <value>The accessors for the declaration.</value>
		public IList<InterfaceAccessorDeclaration> Accessors
		{
			get{
				if (this._accessors == null)
					this._accessors = new List<InterfaceAccessorDeclaration>();
				return this._accessors;
			}
		}

		/// <summary>
		/// Gets a value indicating whether child <b>InterfaceAccessor</b> nodes exist.
		/// </summary>
		/// <value><c>true</c> if child <b>InterfaceAccessor</b> nodes exist; otherwise, <c>false</c>.</value>
		public bool HasAccessors
		{
			get{
				return ((this._accessors != null) && (this._accessors.Count > 0));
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
		/// Gets the formal parameter list for the property.
		/// </summary>
		/// <value>The formal parameter list for the property.</value>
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
			if (this._accessors != null)
				foreach (IAstNode _node in this._accessors)
					yield return _node;
		}

		#endregion

	}

}
