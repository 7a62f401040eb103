using System.Collections.Generic;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

namespace QuaneniaSoftware.Text.Parsing.LLParser {
	/// <summary>
	/// Defines a condition that determines whether a match can occur.
	/// </summary>
	public interface IMatchCondition {

		/// <summary>
		/// Gets the callback count of the match condition.
		/// </summary>
		int CallbackCount { get; }

		/// <summary>
		/// Returns the terminals in the first set of the match condition.
		/// </summary>
		/// <param name="grammar">The grammar.</param>
		/// <returns>The terminals in the first set.</returns>
		IEnumerable<Terminal> GetFirstSet(Grammar grammar);
	}
}
