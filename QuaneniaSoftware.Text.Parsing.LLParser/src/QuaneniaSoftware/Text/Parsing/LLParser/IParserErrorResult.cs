namespace QuaneniaSoftware.Text.Parsing.LLParser {
	/// <summary>
	/// Defines a response for an error encountered by the parser.
	/// </summary>
	public interface IParserErrorResult {

		/// <summary>
		/// Gets whether the error can be reported.
		/// </summary>
		bool CanReportError { get; }

		/// <summary>
		/// Gets whether parsing can continue.
		/// </summary>
		bool CanContinue { get; }
	}
}
