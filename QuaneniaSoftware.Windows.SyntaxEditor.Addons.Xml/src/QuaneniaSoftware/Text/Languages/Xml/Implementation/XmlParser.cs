using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
using QuaneniaSoftware.Text.Parsing.Implementation;

namespace QuaneniaSoftware.Text.Languages.Xml.Implementation {
	/// <summary>
	/// Represents the Xml Language parser.
	/// </summary>
	public class XmlParser : XmlParserBase {

		/// <summary>
		/// Initializes a new instance of the <see cref="XmlParser"/> class.
		/// </summary>
		public XmlParser()
			: this(new XmlGrammar()) {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="XmlParser"/> class.
		/// </summary>
		/// <param name="grammar">The grammar.</param>
		public XmlParser(Grammar grammar)
			: base(grammar) {
		}

		/// <summary>
		/// Returns a <see cref="ITokenReader"/> that the parser can use to read tokens from.
		/// </summary>
		/// <param name="reader">The source <see cref="ITextBufferReader"/> to base the new <see cref="ITokenReader"/> on.</param>
		/// <returns>
		/// An <see cref="ITokenReader"/> that the parser can use to read tokens from.
		/// </returns>
		/// <remarks>
		/// 	<note type="caution">Overriding this method is not recommended because it only intended to allow advanced languages
		/// to override the lexer.</note>
		/// </remarks>
		public override ITokenReader CreateTokenReader(ITextBufferReader reader) {
			// Create the lexer and the source token reader
			return new XmlTokenReader(reader, new XmlLexer(new XmlClassificationTypeProvider()));
		}
	}
}
