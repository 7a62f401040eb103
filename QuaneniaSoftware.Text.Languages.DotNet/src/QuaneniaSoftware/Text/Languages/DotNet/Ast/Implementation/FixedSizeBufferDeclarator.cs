namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation
{
	using System;
	using System.Collections;
	using System.Collections.Generic;

	using QuaneniaSoftware.Text.Parsing;
	using QuaneniaSoftware.Text.Parsing.Implementation;

	/// <summary>
	/// Represents a fixed size buffer declarator.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class FixedSizeBufferDeclarator : AstNodeBase
	{
		private SimpleName identifier;
		private Expression sizeExpression;
		private QualifiedName type;
		
		/// <summary>
		/// Gets the ID of the node.
		/// </summary>
		public override int Id { get { return 10048; } }
		
		/// <summary>
		/// Gets or sets the <see cref="SimpleName"/> for the node's <c>Name</c> member.
		/// </summary>
		public SimpleName Name { get { return identifier; } set { this.identifier = value; } }
		
		/// <summary>
		/// Gets or sets the <see cref="Expression"/> for the node's <c>SizeExpression</c> member.
		/// </summary>
		public Expression SizeExpression { get { return sizeExpression; } set { this.sizeExpression = value; } }
		
		/// <summary>
		/// Gets or sets the <see cref="QualifiedName"/> for the node's <c>Type</c> member.
		/// </summary>
		public QualifiedName Type { get { return type; } set { this.type = value; } }
		
		/// <summary>
		/// Returns an enumerator that can iterate through the node's children.
		/// </summary>
		/// <returns>An enumerator that can iterate through the node's children.</returns>
		protected override IEnumerator<IAstNode> GetChildrenEnumerator() {
			if (this.identifier != null)
				yield return this.identifier;
			if (this.sizeExpression != null)
				yield return this.sizeExpression;
			if (this.type != null)
				yield return this.type;
			
			using (IEnumerator<IAstNode> baseChildren = base.GetChildrenEnumerator()) {
				while (baseChildren.MoveNext()) {
					yield return baseChildren.Current;
				}
			}
		}
	}
}
