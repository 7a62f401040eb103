using QuaneniaSoftware.Text.Parsing.LLParser;

namespace Configuration {
	/// <summary>
	/// Represents the result of a parser error, telling whether parsing can continue and whether the error is reported.
	/// </summary>
	internal class ParserErrorResult : IParserErrorResult {
		private bool canReportError;
		private bool canContinue;

		/// <summary>
		/// Reporting is on by default and continuation off, which is the stop-and-report outcome.
		/// </summary>
		public ParserErrorResult() {
			CanReportError = true;
		}
		
    public bool CanReportError {
        get { return this.canReportError; }
				set { this.canReportError = value; }
    }

    public bool CanContinue {
        get { return this.canContinue; }
				set { this.canContinue = value; }
    }

	}
}
