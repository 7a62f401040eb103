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
	#region Attribute
	/// <summary>Represents a attribute AST node.</summary>
	[GeneratedCode("LanguageDesigner", "12.2.572.0")]
	public class Attribute : AstNodeBase {
		private IList<AttributeArgument> arguments;
		private AttributeTargetKind targetField;
		private QualifiedName typeField;
		/// <summary>Gets an identifying number unique for each different AST node type.</summary>
		public override int Id {
			get {
				return 10010;
			}
		}
		/// <summary>
		/// Gets a list of Argument child nodes.
		/// </summary>
		public IList<AttributeArgument> Arguments {
			get {
if (this.arguments == null)
  this.arguments = new List<AttributeArgument>();
return this.arguments;
			}
		}
		/// <summary>
		/// Gets whether there are Argument child nodes.
		/// </summary>
		public bool HasArguments {
			get {
				int count = 0;

if (this.arguments != null)
  count = this.arguments.Count;

return (count > 0);
			}
		}
		/// <summary>
		/// Gets or sets the target.
		/// </summary>
		public AttributeTargetKind Target {
			get {
return this.targetField;
			}
			set {
this.targetField = value;
			}
		}
		/// <summary>
		/// Gets or sets the Type child node.
		/// </summary>
		public QualifiedName Type {
			get {
return this.typeField;
			}
			set {
this.typeField = value;
			}
		}
		/// <summary>Retrieves an enumerator that iterates through all child nodes.</summary>
		/// <returns>An <see cref="IEnumerator{T}"/> providing access to all child nodes.</returns>
		protected override IEnumerator<IAstNode> GetChildrenEnumerator() {
			foreach (IAstNode child in base.GetChildrenEnumerator())
				yield return child;

if (this.arguments != null) {
  foreach (AttributeArgument child in this.arguments) {
    if (child != null)
      yield return child;
  }
}

if (this.typeField != null)
  yield return this.typeField;
		}
	}
	#endregion
}
