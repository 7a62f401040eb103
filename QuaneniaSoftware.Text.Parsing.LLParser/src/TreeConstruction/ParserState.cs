namespace TreeConstruction
{
	using System;
	using System.Collections.Generic;
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Lexing;
	using QuaneniaSoftware.Text.Parsing;
	using QuaneniaSoftware.Text.Parsing.LLParser;
	using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
	using QuaneniaSoftware.Text.Parsing.Implementation;
	using QuaneniaSoftware.Products.Text.LLParser;

	internal partial class ParserState : IParserState
	{
		private IAstNodeBuilder astNodeBuilder;
		private List<IParseError> parseErrors = new List<IParseError>();
		private ITextSnapshot snapshot;
		private ITokenReader tokenReader;
		private System.Object customData;
		private ILLParser parser;

		public ParserState(ILLParser parser, ITokenReader tokenReader, IAstNodeBuilder astNodeBuilder, ITextSnapshot snapshot)
		{
			if (parser == null)
			{
				// Parser, token reader and AST node builder are required; each null argument
				// raises ArgumentNullException.
				throw new ArgumentNullException(Localization.ResourceStore.LoadString(2221));
			}
			if (tokenReader == null)
			{
				throw new ArgumentNullException(Localization.ResourceStore.LoadString(2195));
			}
			if (astNodeBuilder == null)
			{
				throw new ArgumentNullException(Localization.ResourceStore.LoadString(2889));
			}
			// The snapshot is stored without a null check, unlike the other three arguments, so
			// Snapshot may return null.
			this.Parser = parser;
            this.tokenReader = tokenReader;
            this.astNodeBuilder = astNodeBuilder;
            this.snapshot = snapshot;
		}
		/// <summary>
		/// Gets the AST node builder being used by the current parse operation.
		/// </summary>
		public IAstNodeBuilder AstNodeBuilder
		{
			get
			{
				return this.astNodeBuilder;
			}
		}
		/// <summary>
		/// Gets or sets custom data assigned from the last pop (which is used primarily internally).
		/// </summary>
		public object CustomData
		{
			get
			{
				return this.customData;
			}
			set
			{
				// This value is not cleared by this class; it keeps whatever was last assigned.
				this.customData = value;
			}
		}
		/// <summary>
		/// Gets the collection of parsed errors.
		/// </summary>
		public IEnumerable<IParseError> ParseErrors
		{
			get
			{
				// The live list is returned, so callers see errors added later, in position order.
				return this.parseErrors;
			}
		}
		/// <summary>
		/// Gets the parser that is parsing.
		/// </summary>
		public ILLParser Parser
		{
			get
			{
				return this.parser;
			}
			private set
			{
				this.parser = value;
			}
		}
		/// <summary>
		/// Reports an error.
		/// </summary>
		/// <param name="level">The <see cref="ParseErrorLevel"/> of the error.</param>
		/// <param name="message">The error message.</param>
		/// <returns>An <see cref="IParseError"/>.</returns>
		public IParseError ReportError(ParseErrorLevel level, string message)
		{
			return this.ReportError(level, message, (IToken)null);
		}
		/// <summary>
		/// Reports an error.
		/// </summary>
		/// <param name="level">The <see cref="ParseErrorLevel"/> of the error.</param>
		/// <param name="message">The error message.</param>
		/// <param name="currentToken">The <see cref="IToken"/> that is the last known position in the source document.</param>
		/// <returns>An <see cref="IParseError"/>.</returns>
		public IParseError ReportError(ParseErrorLevel level, string message, IToken currentToken)
		{
			// The range comes from the given token, or from the token reader when the token is
			// null, so the overloads that pass null report at the reader's position.
			ParseError parseError = new ParseError(level, message, this.GetPositionRange(this.tokenReader, currentToken));
			this.ReportError(parseError);
			return parseError;
		}
		/// <summary>
		/// Reports the specified error.
		/// </summary>
		/// <param name="error">An <see cref="IParseError"/>.</param>
		public virtual void ReportError(IParseError error)
		{
			// A null error is rejected here, so the list never holds null entries and the position
			// checks below can read PositionRange safely.
			if (error == null)
			{
				throw new ArgumentNullException(Localization.ResourceStore.LoadString(2910));
			}
			// Errors are kept sorted by start position, so a new error normally goes at the end;
			// index starts as the append position.
			int index = this.parseErrors.Count;
			if (index > 0)
			{
				TextPosition startPosition = error.PositionRange.StartPosition;
				TextPosition lastStartPosition = this.parseErrors[index - 1].PositionRange.StartPosition;
				// Only the first error reported at a start position is kept; a later error at the
				// same position is dropped, even if its level or message differs.
				if (startPosition == lastStartPosition)
				{
					return;
				}
				// An error earlier than the last one is placed by a search of the sorted list
				// rather than appended, so the list stays in position order. For example, with
				// errors at offsets 5 and 20, an error at 10 is inserted between them.
				if (startPosition < lastStartPosition)
				{
					int foundIndex = this.FindErrorIndex(startPosition);
					if (foundIndex >= 0)
					{
						// A non-negative result means an error already exists at this start
						// position, so this one is discarded too.
						return;
					}
					// A negative result is taken as the bitwise complement of the insertion point,
					// as with List.BinarySearch; ~(-2) gives index 1.
					index = ~foundIndex;
				}
			}
			this.parseErrors.Insert(index, error);
		}
		/// <summary>
		/// Reports an expected error for a <see cref="NonTerminal"/>.
		/// </summary>
		/// <param name="nonTerminal">The <see cref="NonTerminal"/> that wasn't found.</param>
		/// <returns>An <see cref="IParseError"/>.</returns>
		public IParseError ReportNonTerminalExpectedError(NonTerminal nonTerminal)
		{
			return this.ReportNonTerminalExpectedError(nonTerminal, (IToken)null);
		}
		/// <summary>
		/// Reports an expected error for a <see cref="NonTerminal"/>.
		/// </summary>
		/// <param name="nonTerminal">The <see cref="NonTerminal"/> that wasn't found.</param>
		/// <param name="currentToken">The <see cref="IToken"/> that is the last known parsed token.</param>
		/// <returns>An <see cref="IParseError"/>.</returns>
		public IParseError ReportNonTerminalExpectedError(NonTerminal nonTerminal, IToken currentToken)
		{
			return this.ReportNonTerminalExpectedError(nonTerminal, this.GetPositionRange(this.tokenReader, currentToken));
		}
		/// <summary>
		/// Reports an expected error for a <see cref="NonTerminal"/>.
		/// </summary>
		/// <param name="nonTerminal">The <see cref="NonTerminal"/> that wasn't found.</param>
		/// <param name="positionRange">The <see cref="TextPositionRange"/> that is the last known position in the source document.</param>
		/// <returns>An <see cref="IParseError"/>.</returns>
		public IParseError ReportNonTerminalExpectedError(NonTerminal nonTerminal, TextPositionRange positionRange)
		{
			if (nonTerminal == null)
			{
				throw new ArgumentNullException(Localization.ResourceStore.LoadString(2138));
			}
			object[] array = new object[1];
			// The error alias, when set, is shown in the message in place of the non-terminal's
			// key.
			if (nonTerminal.ErrorAlias != null)
			{
				array[0] = nonTerminal.ErrorAlias;
			}
			else
			{
				array[0] = nonTerminal.Key;
			}
			// The error is always added at Error level, and the same instance is returned even
			// when ReportError drops it as a duplicate position.
			ParseError parseError = new ParseError(ParseErrorLevel.Error, SR.GetString(SRName.ParseErrorNonTerminalExpected, array), positionRange);
			this.ReportError(parseError);
			return parseError;
		}
		/// <summary>
		/// Reports an expected error for a <see cref="Terminal"/>.
		/// </summary>
		/// <param name="terminal">The <see cref="Terminal"/> that wasn't found.</param>
		/// <returns>An <see cref="IParseError"/>.</returns>
		public IParseError ReportTerminalExpectedError(Terminal terminal)
		{
			return this.ReportTerminalExpectedError(terminal, (IToken)null);
		}
		/// <summary>
		/// Reports an expected error for a <see cref="Terminal"/>.
		/// </summary>
		/// <param name="terminal">The <see cref="Terminal"/> that wasn't found.</param>
		/// <param name="currentToken">The <see cref="IToken"/> that is the last known parsed token.</param>
		/// <returns>An <see cref="IParseError"/>.</returns>
		public IParseError ReportTerminalExpectedError(Terminal terminal, IToken currentToken)
		{
			return this.ReportTerminalExpectedError(terminal, this.GetPositionRange(this.tokenReader, currentToken));
		}
		/// <summary>
		/// Reports an expected error for a <see cref="Terminal"/>.
		/// </summary>
		/// <param name="terminal">The <see cref="Terminal"/> that wasn't found.</param>
		/// <param name="positionRange">The <see cref="TextPositionRange"/> that is the last known position in the source document.</param>
		/// <returns>An <see cref="IParseError"/>.</returns>
		public IParseError ReportTerminalExpectedError(Terminal terminal, TextPositionRange positionRange)
		{
			if (terminal == null)
			{
				throw new ArgumentNullException(Localization.ResourceStore.LoadString(2155));
			}
			object[] array = new object[1];
			// The error alias, when set, is shown in the message in place of the terminal's key.
			if (terminal.ErrorAlias != null)
			{
				array[0] = terminal.ErrorAlias;
			}
			else
			{
				array[0] = terminal.Key;
			}
			// As with non-terminals, the returned error may not be in ParseErrors if another error
			// already exists at its start position.
			ParseError parseError = new ParseError(ParseErrorLevel.Error, SR.GetString(SRName.ParseErrorTerminalExpected, array), positionRange);
			this.ReportError(parseError);
			return parseError;
		}
		/// <summary>
		/// Gets the snapshot being parsed.
		/// </summary>
		public ITextSnapshot Snapshot
		{
			get
			{
				return this.snapshot;
			}
		}
		/// <summary>
		/// Gets the <see cref="ITokenReader"/> currently being used.
		/// </summary>
		public ITokenReader TokenReader
		{
			get
			{
				return this.tokenReader;
			}
		}
	}
}
