using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Parsing.LLParser {
	/// <summary>
	/// Defines an LL(k) parser.
	/// </summary>
	public interface ILLParser : IParser, IKeyedObject {

		/// <summary>
		/// Creates a token reader for the specified text buffer reader.
		/// </summary>
		/// <param name="reader">The text buffer reader.</param>
		/// <returns>The token reader.</returns>
		ITokenReader CreateTokenReader(ITextBufferReader reader);

		/// <summary>
		/// Gets the grammar used by the parser.
		/// </summary>
		Grammar Grammar { get; }
	}
}
