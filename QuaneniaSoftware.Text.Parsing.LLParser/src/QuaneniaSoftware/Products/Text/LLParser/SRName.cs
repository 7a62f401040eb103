/*
 * Names the keys used to look up localized message strings; the Terminal.Id and
 * NonTerminal.Production setters pass ExGrammarNodeCannotSetPropertyWhenCompiled to SR.GetString.
 * Members take implicit values in declaration order starting at zero, so inserting or reordering a
 * member changes the number of every member after it.
 */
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
		/// SuppressMessage only silences the CA1704 spelling rule for the token Ebnf in the member
		/// name below and has no effect at run time. Each Ebnf-named member repeats it because the
		/// attribute applies to one member only.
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
		ExGrammarNodeAlreadyCompiled,
		/// <summary>
		/// This key is raised when the Id or Production setter is called while IsCompiled is true.
		/// </summary>
		ExGrammarNodeCannotSetPropertyWhenCompiled,
		ExGrammarNodeInvalid,
		ExGrammarNodeMultipleUse,
		ExGrammarNodeNoPropertyValue,
		ExGrammarNoRootNonTerminal,
		ExKeyedGrammarNodeNoPropertyValue,
		ExLabelNotFound,
		/// <summary>
		/// CA1709 is suppressed for the casing of ILL, which matches the ILLParser interface name.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId="ILL")]
		ExILLParserNoTokenReader,
		ExNonTerminalAllowsLeftRecursion,
		/// <summary>
		/// The non-terminal "{0}" has no rules.
		/// </summary>
		ExNonTerminalNoRules,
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
		/// From here to the end, members carry neither summaries nor attributes, and their values
		/// continue the implicit count; for example, ParseErrorNonTerminalExpected is one more than
		/// ParseErrorCompletedParsingBeforeEof.
		/// </summary>
		ParseErrorNonTerminalExpected,
		ParseErrorTerminalExpected,
		ArgumentException_MemberIsNotPropertyInfo,
		ArgumentException_SetMethodMissing,
		ArgumentException_TypeMismatchBetweenProperyAndValue,
		ArgumentException_UnrecognizedExpressionType,
		CannotDetermineTargetPropertyTypeFormat,
		CannotFindPropertyFormat,
		CannotFindSetPropertyMethodFormat,
		CannotModifyCompiledGrammar,
		CantEditGrammarOnceCompiled,
		ExILLParserReadOnlyLabel,
		ExPropertyExpressionInvalid,
		ExPropertyExpressionNoGetMethod,
		ExPropertyExpressionNoSetMethod,
		ExPropertyExpressionNotProperty,
		ExUnableToSetPropertyAfterCompile,
		ExceptionPatternIsCompiled,
		ExpressionBodyDoesntEvaluateToMemberExpression,
		ExpressionMustIncludeGetter,
		ExpressionMustIncludeSetter,
		ExpressionMustReturnBooleanOrSupportedNumericEnumAndMagnitudeOperators,
		GrammarNode_X_Contains_Null_Y,
		GrammarNode_X_UnrecognizedType,
		GrammarNode_X_Y_Contains_Null_Y,
		GrammarRootNonTerminalNotDefined,
		Grammar_AlreadyCompiled,
		Grammar_DuplicateLabel,
		Grammar_GotoUnknownLabel,
		Grammar_Node_Invalid_EbnfNonTerminal,
		Grammar_Node_Invalid_EbnfQuantifierMaximum,
		Grammar_Node_Invalid_EbnfQuantifierMinimum,
		Grammar_Node_Invalid_EbnfTerminal,
		Grammar_Node_Invalid_FormedAlternation,
		Grammar_Node_Invalid_FormedConcatenation,
		Grammar_Node_Invalid_NullAlternation,
		Grammar_Node_Invalid_NullConcatenation,
		Grammar_Node_List_CannotHaveRootList,
		Grammar_X_Ambiguous_Y_Alternation,
		Grammar_X_Recursion_Y,
		InvalidGrammarModification,
		NodeFactoryNodeExpressionTypeNotSupported,
		PropertyNotFoundOnType,
		UnexpectedExpressionBodyFormat,
		ParseErrorExpected,
		/// <summary>
		/// C# allows the trailing comma after the last member, and it adds no member. Appending new
		/// keys here is the only placement that leaves every existing value unchanged.
		/// </summary>
		ParseErrorMessage,
	}
}
