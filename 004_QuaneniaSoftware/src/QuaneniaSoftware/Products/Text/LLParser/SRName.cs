using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Products.Text.LLParser {
	/// <summary>
	/// Contains key values used to retrieve resource strings from ILLParser localized satellite assemblies.
	/// </summary>
	public enum SRName {
		/// <summary>
		/// A label was specified twice within an Ebnf pattern.
		/// </summary>
		ExDuplicateLabel,
		/// <summary>
		/// These suppressions only stop the analyzer from flagging "Ebnf" as a misspelling; they do
		/// not change the member.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Ebnf")]
		ExEbnfAlternationMultipleTerminalReferences,
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Ebnf")]
		ExEbnfAlternationNoProductions,
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Ebnf")]
		ExEbnfAlternationNullProduction,
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Ebnf")]
		ExEbnfConcatenationLabelNotSupported,
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Ebnf")]
		ExEbnfConcatenationNoTerms,
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Ebnf")]
		ExEbnfConcatenationNullTerm,
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Ebnf")]
		ExEbnfNonTerminalNoNonTerminal,
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Ebnf")]
		ExEbnfProductionNoTreeConstructorList,
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Ebnf")]
		ExEbnfQuantifierInvalidMaximum,
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Ebnf")]
		ExEbnfQuantifierInvalidMinimum,
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Ebnf")]
		ExEbnfTerminalNoTerminal,
		/// <summary>
		/// Members carry no explicit values, so adding or reordering members here changes the
		/// numeric value of every member after it.
		/// </summary>
		ExGrammarNodeAlreadyCompiled,
		ExGrammarNodeCannotSetPropertyWhenCompiled,
		ExGrammarNodeInvalid,
		ExGrammarNodeMultipleUse,
		ExGrammarNodeNoPropertyValue,
		ExGrammarNoRootNonTerminal,
		ExKeyedGrammarNodeNoPropertyValue,
		ExLabelNotFound,
		/// <summary>
		/// Suppressed so the analyzer accepts "ILL" as the prefix of the interface name.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId="ILL")]
		ExILLParserNoTokenReader,
		ExNonTerminalAllowsLeftRecursion,
		/// <summary>
		/// The non-terminal "{0}" has no rules.
		/// </summary>
		ExNonTerminalNoRules,
		/// <summary>
		/// Names beginning with Ex are used for exception messages, such as the compiled-node guard
		/// in the grammar classes.
		/// </summary>
		ExParserInvalidOpCode,
		ExPropertyConstructionNodeInvalidExplicitValueType,
		ExPropertyConstructionNodeInvalidPropertyType,
		ExPropertyConstructionNodeNotMemberExpression,
		ExPropertyConstructionNodeNoPublicPropertyGetter,
		ExPropertyConstructionNodeNoPublicPropertySetter,
		ExPropertyConstructionNodeNotProperty,
		/// <summary>
		/// Parser completed parsing before encountering the EOF token.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Eof")]
		ParseErrorCompletedParsingBeforeEof,
		/// <summary>
		/// Names beginning with ParseError are used for parse errors reported while parsing.
		/// </summary>
		ParseErrorNonTerminalExpected,
		ParseErrorTerminalExpected,
	}
}
