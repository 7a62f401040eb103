using System.Collections.Generic;
using QuaneniaSoftware.Text.Parsing;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
	/// <summary>
	/// Represents a structure declaration AST node.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class StructureDeclaration : TypeDeclaration
	{

		#region Fields

		private IList<QualifiedName> _baseTypes;

		private StructureBody _body;

		private IList<TypeParameter> _typeParameters;

		#endregion

		#region Properties

		/// <summary>
		/// Gets the kind of type declaration.
		/// </summary>
		/// <value>The kind of type declaration.</value>
		public sealed override TypeDeclarationKind Kind
		{
			get
			{
				return TypeDeclarationKind.Structure;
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
				return 10107;
			}
		}

		/// <summary>
		/// Gets the base types of a type declaration.
		/// </summary>
		/// <value>The base types of a type declaration.</value>
		public IList<QualifiedName> BaseTypes
		{
			get{
				if (this._baseTypes == null)
					this._baseTypes = new List<QualifiedName>();
				return this._baseTypes;
			}
		}

		/// <summary>
		/// Gets a value indicating whether child <b>BaseType</b> nodes exist.
		/// </summary>
		/// <value><c>true</c> if child <b>BaseType</b> nodes exist; otherwise, <c>false</c>.</value>
		public bool HasBaseTypes
		{
			get{
				return ((this._baseTypes != null) && (this._baseTypes.Count > 0));
			}
		}

		/// <summary>
		/// Gets or sets the body block of a structure.
		/// </summary>
		/// <value>The body block of a structure.</value>
		public StructureBody Body
		{
			get{
				return this._body;
			}
			set{
				this._body = value;
			}
		}

		/// <summary>
		/// Gets the ordered type parameters of a generic structure declaration.
		/// </summary>
		/// <value>The ordered type parameters of a generic structure declaration.</value>
		public IList<TypeParameter> TypeParameters
		{
			get{
				if (this._typeParameters == null)
					this._typeParameters = new List<TypeParameter>();
				return this._typeParameters;
			}
		}

		/// <summary>
		/// Gets a value indicating whether child <b>TypeParameter</b> nodes exist.
		/// </summary>
		/// <value><c>true</c> if child <b>TypeParameter</b> nodes exist; otherwise, <c>false</c>.</value>
		public bool HasTypeParameters
		{
			get{
				return ((this._typeParameters != null) && (this._typeParameters.Count > 0));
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
			if (this._typeParameters != null)
				foreach (IAstNode _node in this._typeParameters)
					yield return _node;
			if (this._body != null)
				yield return this._body;
			if (this._baseTypes != null)
				foreach (IAstNode _node in this._baseTypes)
					yield return _node;
		}

		#endregion

	}

}
