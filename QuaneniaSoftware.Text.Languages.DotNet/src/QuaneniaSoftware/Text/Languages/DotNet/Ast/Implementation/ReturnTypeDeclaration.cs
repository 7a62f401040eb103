using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
	/// <summary>
	/// Represents a return type declaration AST node.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class ReturnTypeDeclaration : AstNodeBase
	{

		#region Fields

		private IList<AttributeSection> _attributeSections;

		private QualifiedName _type;

		#endregion

		#region Properties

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
				return 10096;
			}
		}

		/// <summary>
		/// Gets the attributes for the declaration.
		/// </summary>
		/// <value>The attributes for the declaration.</value>
		public IList<AttributeSection> AttributeSections
		{
			get{
				if (this._attributeSections == null)
					this._attributeSections = new List<AttributeSection>();
				return this._attributeSections;
			}
		}

		/// <summary>
		/// Gets a value indicating whether child <b>AttributeSection</b> nodes exist.
		/// </summary>
		/// <value><c>true</c> if child <b>AttributeSection</b> nodes exist; otherwise, <c>false</c>.</value>
		public bool HasAttributeSections
		{
			get{
				return ((this._attributeSections != null) && (this._attributeSections.Count > 0));
			}
		}

		/// <summary>
		/// Gets or sets the return type for the method.
		/// </summary>
		/// <value>The return type for the method.</value>
		public QualifiedName Type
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
			if (this._attributeSections != null)
				foreach (IAstNode _node in this._attributeSections)
					yield return _node;
			if (this._type != null)
				yield return this._type;
		}

		#endregion

	}

}
