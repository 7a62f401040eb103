using System.Collections;
using System.Collections.Generic;
using QuaneniaSoftware.Text.Parsing;

namespace QuaneniaSoftware.Text.Parsing.LLParser {
	/// <summary>
	/// Defines a collection of AST node matches and their labels.
	/// </summary>
	public interface IAstNodeMatchCollection : IList<IAstNodeMatch>, ICollection<IAstNodeMatch>, IEnumerable<IAstNodeMatch>, IEnumerable {
		
		/// <summary>
		/// Gets the end offset of all AST nodes within the collection.
		/// </summary>
		int EndOffset { get; }

		/// <summary>
		/// Gets the start offset of all AST nodes within the collection.
		/// </summary>
		int StartOffset { get; }
	}
}
