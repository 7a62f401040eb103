using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

namespace QuaneniaSoftware.Text.Parsing.LLParser {
	/// <summary>
	/// Represents standard <see cref="IParserErrorResult"/> objects.
	/// </summary>
	public static class ParserErrorResults {
		/// <summary>
		/// Each field caches one shared instance, created on first read of its property and
		/// returned on every later read, so callers should not change the flags on what they get
		/// back.
		/// </summary>
		private static IParserErrorResult continueResult;
		private static IParserErrorResult defaultResult;
		private static IParserErrorResult ignoreResult;
		private static IParserErrorResult noReportResult;

		/// <summary>
		/// Gets the default result object which allows continuation and reports the error.
		/// </summary>
		/// <value>The default result object which allows continuation and reports the error.</value>
		public static IParserErrorResult Continue {
			// The lazy check has no lock, so two threads reading at once can each build an
			// instance, and the last write wins; the two carry the same flags.
			get {
				// If the instance has not been created...
				if (ParserErrorResults.continueResult == null) {
					// Create the instance
					Configuration.ParserErrorResult result = new Configuration.ParserErrorResult();
					// Error reporting is already on from the constructor, so only continuation
					// needs setting here.
					result.CanContinue = true;
					ParserErrorResults.continueResult = result;
				}
				return ParserErrorResults.continueResult;
			}
		}

		/// <summary>
		/// Gets the default result object which does not allow continuation and reports the error.
		/// </summary>
		/// <value>The default result object which does not allow continuation and reports the error.</value>
		public static IParserErrorResult Default {
			get {
				// If the instance has not been created...
				if (ParserErrorResults.defaultResult == null) {
					// Create the instance
					Configuration.ParserErrorResult result = new Configuration.ParserErrorResult();
					// Constructor defaults alone give this result: reporting on, continuation off.
					ParserErrorResults.defaultResult = result;
				}
				return ParserErrorResults.defaultResult;
			}
		}

		/// <summary>
		/// Gets the default result object which allows continuation and does not report the error.
		/// </summary>
		/// <value>The default result object which allows continuation and does not report the error.</value>
		public static IParserErrorResult Ignore {
			get {
				// If the instance has not been created...
				if (ParserErrorResults.ignoreResult == null) {
					// Create the instance
					Configuration.ParserErrorResult result = new Configuration.ParserErrorResult();
					// Both flags differ from the constructor defaults, so both are set.
					result.CanContinue = true;
					result.CanReportError = false;
					ParserErrorResults.ignoreResult = result;
				}
				return ParserErrorResults.ignoreResult;
			}
		}

		/// <summary>
		/// Gets the default result object which does not allow continuation or error reporting.
		/// </summary>
		/// <value>The default result object which does not allow continuation or error reporting.</value>
		public static IParserErrorResult NoReport {
			get {
				// If the instance has not been created...
				if (ParserErrorResults.noReportResult == null) {
					// Create the instance
					Configuration.ParserErrorResult result = new Configuration.ParserErrorResult();
					// Continuation stays at its default of false, so this result stops parsing
					// without reporting.
					result.CanReportError = false;
					ParserErrorResults.noReportResult = result;
				}
				return ParserErrorResults.noReportResult;
			}
		}
	}
}
