using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {
	/// <summary>
	/// Represents a region preprocessor directive.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "12.2.572.0")]
	public class RegionPreprocessorDirective : PreprocessorDirective {
		/// <summary>
		/// Gets the ID of the node.
		/// </summary>
		/// <value>The ID of the node.</value>
		public override int Id {
			get {
				// Overrides the base directive ID 10086 so region directives can be told apart
				// from other directives by Id alone.
				return 10094;
			}
		}
	}
}
