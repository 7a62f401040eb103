namespace QuaneniaSoftware.Text.Parsing.LLParser.Debugging {
	/// <summary>
	/// Represents the mode of a debugger.
	/// </summary>
	public enum DebuggerMode {

		/// <summary>
		/// Debugging is stopped.
		/// </summary>
		Stopped,

		/// <summary>
		/// Debugging is in progress.
		/// </summary>
		Running,

		/// <summary>
		/// Debugging is paused.
		/// </summary>
		Paused,
	}
}
