using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
using TreeConstruction;

namespace QuaneniaSoftware.Text.Parsing.LLParser {

	/// <summary>
	/// Represents a node within an LL(k) grammar tree.
	/// </summary>
	internal interface IGrammarNode {

		/// <summary>
		/// Returns an enumeration of the actual children (not including EBNF references).
		/// </summary>
		IEnumerable<IGrammarNode> Children { get; }

		/// <summary>
		/// Gets or sets the <see cref="TextPositionRange"/> from the EBNF pattern expression that defines this node.
		/// </summary>
		TextPositionRange EbnfPositionRange { get; set; }

		/// <summary>
		/// Gets or sets the grammar the grammar node belongs to.
		/// </summary>
		Grammar Grammar { get; set; }

		/// <summary>
		/// Gets whether the grammar node has been compiled.
		/// </summary>
		bool IsCompiled { get; }

		/// <summary>
		/// Gets whether the grammar node can be reused by the grammar.
		/// </summary>
		bool IsReusable { get; }

		/// <summary>
		/// Gets the type of the grammar node.
		/// </summary>
		SymbolKind Type { get; }
	}
}
