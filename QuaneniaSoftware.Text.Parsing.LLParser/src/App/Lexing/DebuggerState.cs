/*
 * Tracks a debugging session over a parser. It holds the grammar's terminals and nonterminals,
 * stacks of nonterminals and EBNF terms, a breakpoint list, and the current parser state.
 * Properties that read live parse data (matches, errors, root node, token reader) wrap each item
 * in a debuggable wrapper. Before ParserState is set, these properties return null or an empty
 * list.
 */
namespace App.Lexing
{
	using System;
	using System.Collections.Generic;
	using QuaneniaSoftware.Text.Parsing;
	using QuaneniaSoftware.Text.Parsing.LLParser;
	using QuaneniaSoftware.Text.Parsing.LLParser.Debugging;
	using QuaneniaSoftware.Text.Parsing.LLParser.Debugging.Implementation;
	using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
	using DebuggingInternals;
	using Localization;
	using TreeConstruction;

	internal partial class DebuggerState : InfiniteLifetimeObjectBase, IDebuggerState, IDebuggerStateInternal
	{
		private ParserInterpreter code;
		private EbnfTextMap ebnfRepresentation;
		private bool isBreakForCanMatch;
		private IList<IDebuggableNonTerminal> nonTerminals;
		private Stack<IDebuggableNonTerminal> nonTerminalStack;
		private IParserState parserState;
		private IList<IDebuggableTerminal> terminals;
		private Stack<IDebuggableEbnfTerm> termStack;

		public DebuggerState(ILLParser parser)
		{
			// A null parser is rejected before any field is loaded, so no partly built state is
			// left behind.
			if (parser == null) { throw new ArgumentNullException(ResourceStore.LoadString(2221)); }
			Grammar grammar = parser.Grammar;
			this.LoadNonTerminals(grammar.CompiledData.NonTerminals);
			this.LoadTerminals(grammar.CompiledData.Terminals);
			this.NonTerminalStack = new Stack<IDebuggableNonTerminal>();
			this.TermStack = new Stack<IDebuggableEbnfTerm>();
			// The interpreter code comes from Clone() on the compiled grammar data rather than
			// being the grammar's own instance.
			this.Code = grammar.CompiledData.Code.Clone();
			this.EbnfRepresentation = new EbnfTextMap(grammar);
			// Stores on each grammar node the position range that the EBNF map holds for it.
			foreach (IGrammarNode node in this.EbnfRepresentation.Keys) { node.EbnfPositionRange = this.EbnfRepresentation[node]; }
		}

		private List<IBreakpoint> breakpoints = new List<IBreakpoint>();

		public void AddBreakpoint(IDebuggableSymbol symbol)
		{
			if (symbol == null) { throw new ArgumentNullException(ResourceStore.LoadString(2212)); }
			this.breakpoints.Add(new SymbolBreakpoint(symbol));
		}

		/// <summary>
		/// Returns the live list, so edits by a caller change the breakpoint set directly.
		/// </summary>
		public IList<IBreakpoint> Breakpoints
		{
			get { return this.breakpoints; }
		}

		public int BreakTermStackLevel
		{
			get { return this.breakTermStackLevel; }
			set { this.breakTermStackLevel = value; }
		}

		private int breakTermStackLevel;

		public string Ebnf
		{
			get { return this.EbnfRepresentation.ToString(); }
		}

		public bool IsBreakForCanMatch
		{
			get { return this.isBreakForCanMatch; }
			set { this.isBreakForCanMatch = value; }
		}

		/// <summary>
		/// Builds a new list on every read. It is empty, not null, when there is no parser state
		/// yet, unlike ParseErrors.
		/// </summary>
		public IList<IDebuggableAstNodeMatch> Matches
		{
			get
			{
				List<IDebuggableAstNodeMatch> matches = new List<IDebuggableAstNodeMatch>();
				if (this.ParserState != null)
				{
					foreach (IAstNodeMatch match in this.ParserState.AstNodeBuilder.Matches)
					{
						matches.Add(new DebuggableAstNodeMatch(match));
					}
				}
				return matches;
			}
		}

		public IList<IDebuggableNonTerminal> NonTerminals
		{
			get { return this.nonTerminals; }
			private set { this.nonTerminals = value; }
		}

		public Stack<IDebuggableNonTerminal> NonTerminalStack
		{
			get { return this.nonTerminalStack; }
			private set { this.nonTerminalStack = value; }
		}

		/// <summary>
		/// Returns null before a parser state exists. Otherwise it returns a fresh list wrapping
		/// each error.
		/// </summary>
		public IEnumerable<IParseError> ParseErrors
		{
			get
			{
				if (this.ParserState == null) { return null; }
				List<IParseError> errors = new List<IParseError>();
				foreach (IParseError error in this.ParserState.ParseErrors)
				{
					errors.Add(new DebuggableParseError(error));
				}
				return errors;
			}
		}

		public IParserState ParserState
		{
			get { return this.parserState; }
			set { this.parserState = value; }
		}

		public void RemoveBreakpoint(IDebuggableSymbol symbol)
		{
			if (symbol == null) { throw new ArgumentNullException(ResourceStore.LoadString(2212)); }
			// Walking backwards keeps RemoveAt from shifting entries not yet visited. Every
			// breakpoint whose Symbol is the same reference is removed, including duplicates,
			// since AddBreakpoint does not check for them.
			for (int index = this.breakpoints.Count - 1; index >= 0; index--)
			{
				if (this.breakpoints[index].Symbol == symbol)
				{
					this.breakpoints.RemoveAt(index);
				}
			}
		}

		/// <summary>
		/// Null when there is no parser state or the builder has no root yet. Otherwise a new
		/// wrapper is made on each read.
		/// </summary>
		public IDebuggableAstNode RootNode
		{
			get
			{
				if (this.ParserState == null) { return null; }
				IAstNode rootNode = this.ParserState.AstNodeBuilder.RootNode;
				if (rootNode == null) { return null; }
				return new DebuggableAstNode(rootNode);
			}
		}

		public IList<IDebuggableTerminal> Terminals
		{
			get { return this.terminals; }
			private set { this.terminals = value; }
		}

		public Stack<IDebuggableEbnfTerm> TermStack
		{
			get { return this.termStack; }
			private set { this.termStack = value; }
		}

		/// <summary>
		/// Each read makes a new wrapper around the parser state's current token reader.
		/// </summary>
		public ITokenReader TokenReader
		{
			get
			{
				if (this.ParserState == null) { return null; }
				return new DebuggableTokenReader(this.ParserState.TokenReader);
			}
		}
	}
}
