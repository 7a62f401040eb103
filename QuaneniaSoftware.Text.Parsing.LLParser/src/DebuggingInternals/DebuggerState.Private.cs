using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Debugging;

namespace DebuggingInternals {
	/// <summary>
	/// Defines private operations for the state of an ILLParser debugging session.
	/// </summary>
	internal interface IDebuggerStateInternal : IDebuggerState {

		/// <summary>
		/// Gets or sets the current break term stack level.
		/// </summary>
		int BreakTermStackLevel { get; set; }

		/// <summary>
		/// Gets whether the next break is for a <see cref="IMatchCondition"/> callback.
		/// </summary>
		bool IsBreakForCanMatch { get; set; }

		/// <summary>
		/// Gets or sets the current parser state.
		/// </summary>
		IParserState ParserState { get; set; }
	}
}
