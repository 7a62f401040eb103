namespace QuaneniaSoftware.Text.Parsing.LLParser.Debugging {
	/// <summary>
	/// Defines operations for a debugger breakpoint.
	/// </summary>
	public interface IBreakpoint {

		/// <summary>
		/// Gets the symbol the breakpoint applies to.
		/// </summary>
		IDebuggableSymbol Symbol { get; }
	}
}
