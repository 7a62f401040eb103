using QuaneniaSoftware.Text.Parsing;

namespace QuaneniaSoftware.Text.Parsing.LLParser {
	/// <summary>
	/// Defines the parse data produced by an LL(k) parser.
	/// </summary>
	public interface ILLParseData : IParseData, IParseErrorProvider {

		/// <summary>
		/// Gets the root node of the AST.
		/// </summary>
		IAstNode Ast { get; }
	}
}
