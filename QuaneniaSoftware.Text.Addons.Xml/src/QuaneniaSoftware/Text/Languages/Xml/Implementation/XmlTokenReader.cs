namespace QuaneniaSoftware.Text.Languages.Xml.Implementation
{
	/// <summary>
	/// Implements a token reader for XML that skips over certain tokens.
	/// </summary>
	public class XmlTokenReader : QuaneniaSoftware.Text.Parsing.LLParser.Implementation.MergableTokenReader
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="XmlTokenReader"/> class.
		/// </summary>
		/// <param name="reader">The ITextBufferReader for reading text to parse.</param>
		/// <param name="rootLexer">The root lexer used for tokenizing the text.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Lexer")]
		public XmlTokenReader(QuaneniaSoftware.Text.ITextBufferReader reader, QuaneniaSoftware.Text.Lexing.IMergableLexer rootLexer) : base(reader, rootLexer) {
		}

		/// <summary>
		/// Gets the next token from the underlying reader, skipping tokens with the identifiers 12000 through 12004.
		/// </summary>
		/// <returns>The next token from the underlying reader.</returns>
		protected override QuaneniaSoftware.Text.Lexing.IToken GetNextToken() {
			// Reads one token before the loop, so the first token is also checked against the
			// skipped identifiers.
			QuaneniaSoftware.Text.Lexing.IToken result = base.GetNextToken();

			// Once the reader is at its end, the last token read is returned even if its
			// identifier is in the skipped range.
			while (!this.IsAtEnd) {
				switch (result.Id) {
					case XmlTokenId.Default:
					case XmlTokenId.Entity:
					case XmlTokenId.Identifier:
					case XmlTokenId.Whitespace:
					case XmlTokenId.StartTagText:
						break;
					default:
						// Any identifier outside 12000 through 12004 ends the skipping and is
						// returned at once.
						return result;
				}

				result = base.GetNextToken();
			}
			
			return result;
		}
	}
}
