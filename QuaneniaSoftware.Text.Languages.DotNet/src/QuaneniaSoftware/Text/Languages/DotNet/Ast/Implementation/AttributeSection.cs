#define VB
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
	#region AttributeSection
	/// <summary>Represents a attribute section AST node.</summary>
	[GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class AttributeSection : AstNodeBase {
		private IList<Attribute> attributes;
		/// <summary>Gets an identifying number unique for each different AST node type.</summary>
		public override int Id {
			get {
				return 10012;
			}
		}
		/// <summary>
		/// Gets a list of Attributes child nodes.
		/// </summary>
		public IList<Attribute> Attributes {
			get {
if (this.attributes == null)
  this.attributes = new List<Attribute>();
return this.attributes;
			}
		}
		/// <summary>
		/// Gets whether there are Attributes child nodes.
		/// </summary>
		public bool HasAttributes {
			get {
				int count = 0;

if (this.attributes != null)
  count = this.attributes.Count;

return (count > 0);
			}
		}
		/// <summary>Retrieves an enumerator that iterates through all child nodes.</summary>
		/// <returns>An <see cref="IEnumerator{T}"/> providing access to all child nodes.</returns>
		protected override IEnumerator<IAstNode> GetChildrenEnumerator() {
			foreach (IAstNode child in base.GetChildrenEnumerator())
				yield return child;

if (this.attributes != null) {
  foreach (Attribute child in this.attributes) {
    if (child != null)
      yield return child;
  }
}
		}
	}
	#endregion
}
