/*
 * Lists the grammar symbol kinds; the trailing names are aliases that share earlier members'
 * values, so Alternation equals Choice.
 */
namespace TreeConstruction {
	internal enum SymbolKind {
		Unknown,
		Terminal,
		NonTerminal,
		Epsilon,
		Choice,
		Sequence,
		Repetition,
		Optional,
		Group,
		Label,
		Reference,
		Production,
		EbnfTerminal,
		EbnfNonTerminal,
		TreeConstruction,
		Alternation = Choice,
		Concatenation = Sequence,
		Quantifier = Repetition,
		EbnfQuantifier = Repetition,
		EbnfProduction = Production,
		TreeConstructionNode = TreeConstruction,
	}
}
