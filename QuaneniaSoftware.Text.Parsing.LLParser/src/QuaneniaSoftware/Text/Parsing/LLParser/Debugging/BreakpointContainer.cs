using System.Collections.Generic;
using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Debugging {
	/// <summary>
	/// Defines operations for a symbol to be represented as an AST node.
	/// </summary>
	public interface IDebuggableAstNode {

		/// <summary>
		/// Gets the end offset of the node.
		/// </summary>
		int? EndOffset { get; }

		/// <summary>
		/// Gets the start offset of the node.
		/// </summary>
		int? StartOffset { get; }

		/// <summary>
		/// Gets an alias to represent the node as a string.
		/// </summary>
		string TreeString { get; }

		/// <summary>
		/// Gets the value of the node.
		/// </summary>
		string Value { get; }
	}

	/// <summary>
	/// Defines operations for a symbol to be represented as an AST node match.
	/// </summary>
	public interface IDebuggableAstNodeMatch {

		/// <summary>
		/// Gets the label of the node match.
		/// </summary>
		string Label { get; }

		/// <summary>
		/// Gets the node being matched.
		/// </summary>
		IDebuggableAstNode Node { get; }
	}

	/// <summary>
	/// Defines operations for an EBNF term to be represented as a debuggable AST node.
	/// </summary>
	public interface IDebuggableEbnfTerm {

		/// <summary>
		/// Gets the EBNF position range of the term.
		/// </summary>
		TextPositionRange EbnfPositionRange { get; }

		/// <summary>
		/// Gets the match condition that applies to the term.
		/// </summary>
		IDebuggableMatchCondition MatchCondition { get; }
	}

	/// <summary>
	/// Defines operations for a match condition to be represented as a debuggable AST node.
	/// </summary>
	public interface IDebuggableMatchCondition {

		/// <summary>
		/// Gets the callback count of the match condition.
		/// </summary>
		int CallbackCount { get; }

		/// <summary>
		/// Gets the FirstSet of the match condition.
		/// </summary>
		IEnumerable<IDebuggableTerminal> FirstSet { get; }
	}

	/// <summary>
	/// Defines operations for a symbol to be debuggable.
	/// </summary>
	public interface IDebuggableSymbol {

		/// <summary>
		/// Gets the <see cref="TextPositionRange"/> from the EBNF pattern expression that defines this symbol.
		/// </summary>
		TextPositionRange EbnfPositionRange { get; }

		/// <summary>
		/// Gets the error alias of the symbol.
		/// </summary>
		string ErrorAlias { get; }

		/// <summary>
		/// Gets the key of the symbol.
		/// </summary>
		string Key { get; }
	}

	/// <summary>
	/// Defines operations for a terminal to be represented as a debuggable AST node.
	/// </summary>
	public interface IDebuggableTerminal : IDebuggableSymbol {

		/// <summary>
		/// Gets the ID of the token represented by the terminal.
		/// </summary>
		int? Id { get; }
	}
}

namespace QuaneniaSoftware.Text.Parsing.LLParser.Debugging {
	public interface IDebuggableNonTerminal : IDebuggableSymbol {
	}
}
