using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
	/// <summary>
	/// Represents a documentation comment.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
	public class DocumentationComment : AstNodeBase {
		/// <summary>
		/// Holds the comment text unparsed; this node exposes no child nodes for it.
		/// </summary>
		private string text;
		/// <summary>
		/// Gets the ID of the node.
		/// </summary>
		/// <value>The ID of the node.</value>
		public override int Id {
			get {
				// Unique node ID for documentation comments, which derive from AstNodeBase
				// directly rather than from Expression.
				return 10032;
			}
		}
		/// <summary>
		/// The raw text of the <see cref="DocumentationComment"/> node.
		/// </summary>
		/// <value>The raw text of the <see cref="DocumentationComment"/> node.</value>
		public string Text {
			get {
				return text;
			}
			set {
				text = value;
			}
		}
	}
}
