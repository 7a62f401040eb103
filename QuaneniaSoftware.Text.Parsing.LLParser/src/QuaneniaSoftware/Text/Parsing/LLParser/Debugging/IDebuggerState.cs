using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Debugging {
	/// <summary>
	/// Defines operations for the state of an ILLParser debugging session.
	/// </summary>
	public interface IDebuggerState {

		/// <summary>
		/// Adds a breakpoint for a given symbol.
		/// </summary>
		void AddBreakpoint(IDebuggableSymbol symbol);

		/// <summary>
		/// Gets the list of breakpoints.
		/// </summary>
		IList<IBreakpoint> Breakpoints { get; }

		/// <summary>
		/// Gets the EBNF string of the grammar.
		/// </summary>
		string Ebnf { get; }

		/// <summary>
		/// Gets whether the next break is for a <see cref="IMatchCondition"/> callback.
		/// </summary>
		bool IsBreakForCanMatch { get; }

		/// <summary>
		/// Gets the list of matches.
		/// </summary>
		IList<IDebuggableAstNodeMatch> Matches { get; }

		/// <summary>
		/// Gets the list of non-terminals.
		/// </summary>
		IList<IDebuggableNonTerminal> NonTerminals { get; }

		/// <summary>
		/// Gets the stack of non-terminals at the current time.
		/// </summary>
		Stack<IDebuggableNonTerminal> NonTerminalStack { get; }

		/// <summary>
		/// Gets the list of parse errors encountered.
		/// </summary>
		IEnumerable<IParseError> ParseErrors { get; }

		/// <summary>
		/// Removes an existing breakpoint for a given symbol.
		/// </summary>
		void RemoveBreakpoint(IDebuggableSymbol symbol);

		/// <summary>
		/// Gets the AST node representing the root of the AST.
		/// </summary>
		IDebuggableAstNode RootNode { get; }

		/// <summary>
		/// Gets the list of terminals.
		/// </summary>
		IList<IDebuggableTerminal> Terminals { get; }

		/// <summary>
		/// Gets the stack of terminal that must be met for the current time.
		/// </summary>
		Stack<IDebuggableEbnfTerm> TermStack { get; }

		/// <summary>
		/// Gets the token reader.
		/// </summary>
		ITokenReader TokenReader { get; }
	}
}
