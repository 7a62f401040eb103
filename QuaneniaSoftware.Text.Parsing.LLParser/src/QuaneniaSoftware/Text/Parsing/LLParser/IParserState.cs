using System.Collections.Generic;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

namespace QuaneniaSoftware.Text.Parsing.LLParser {
	/// <summary>
	/// Defines the state of an LL(k) parser.
	/// </summary>
	public interface IParserState {

		/// <summary>
		/// Gets the AST node builder.
		/// </summary>
		IAstNodeBuilder AstNodeBuilder { get; }

		/// <summary>
		/// Gets or sets custom data.
		/// </summary>
		object CustomData { get; set; }

		/// <summary>
		/// Gets the parse errors reported so far.
		/// </summary>
		IEnumerable<IParseError> ParseErrors { get; }

		/// <summary>
		/// Gets the parser.
		/// </summary>
		ILLParser Parser { get; }

		/// <summary>
		/// Reports a parse error.
		/// </summary>
		/// <param name="level">The error level.</param>
		/// <param name="description">The description.</param>
		/// <returns>The reported parse error.</returns>
		IParseError ReportError(ParseErrorLevel level, string description);

		/// <summary>
		/// Reports a parse error at a token.
		/// </summary>
		/// <param name="level">The error level.</param>
		/// <param name="description">The description.</param>
		/// <param name="token">The token.</param>
		/// <returns>The reported parse error.</returns>
		IParseError ReportError(ParseErrorLevel level, string description, IToken token);

		/// <summary>
		/// Reports a parse error.
		/// </summary>
		/// <param name="parseError">The parse error.</param>
		void ReportError(IParseError parseError);

		/// <summary>
		/// Reports that a non-terminal was expected.
		/// </summary>
		/// <param name="nonTerminal">The expected non-terminal.</param>
		/// <returns>The reported parse error.</returns>
		IParseError ReportNonTerminalExpectedError(NonTerminal nonTerminal);

		/// <summary>
		/// Reports that a non-terminal was expected at a token.
		/// </summary>
		/// <param name="nonTerminal">The expected non-terminal.</param>
		/// <param name="token">The token.</param>
		/// <returns>The reported parse error.</returns>
		IParseError ReportNonTerminalExpectedError(NonTerminal nonTerminal, IToken token);

		/// <summary>
		/// Reports that a non-terminal was expected within a position range.
		/// </summary>
		/// <param name="nonTerminal">The expected non-terminal.</param>
		/// <param name="positionRange">The position range.</param>
		/// <returns>The reported parse error.</returns>
		IParseError ReportNonTerminalExpectedError(NonTerminal nonTerminal, TextPositionRange positionRange);

		/// <summary>
		/// Reports that a terminal was expected.
		/// </summary>
		/// <param name="terminal">The expected terminal.</param>
		/// <returns>The reported parse error.</returns>
		IParseError ReportTerminalExpectedError(Terminal terminal);

		/// <summary>
		/// Reports that a terminal was expected at a token.
		/// </summary>
		/// <param name="terminal">The expected terminal.</param>
		/// <param name="token">The token.</param>
		/// <returns>The reported parse error.</returns>
		IParseError ReportTerminalExpectedError(Terminal terminal, IToken token);

		/// <summary>
		/// Reports that a terminal was expected within a position range.
		/// </summary>
		/// <param name="terminal">The expected terminal.</param>
		/// <param name="positionRange">The position range.</param>
		/// <returns>The reported parse error.</returns>
		IParseError ReportTerminalExpectedError(Terminal terminal, TextPositionRange positionRange);

		/// <summary>
		/// Gets the text snapshot being parsed.
		/// </summary>
		ITextSnapshot Snapshot { get; }

		/// <summary>
		/// Gets the token reader.
		/// </summary>
		ITokenReader TokenReader { get; }
	}
}
