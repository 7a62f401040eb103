/*
 * Error recovery and default modifiers for a VB grammar. The recovery handlers move the shared
 * token reader forward through SkipToExpectedToken until an expected closing keyword sequence or a
 * listed rule can match, then tell the parser to continue. That skip keeps a stack of expected
 * sequences, so inner blocks opened while skipping must close before the outer target counts. The
 * Apply*Defaults actions each call ApplyDefaultAccessModifiers with a container kind and a static
 * flag. It fills in missing access and static modifiers on the node of the builder's most recent
 * match.
 */
#define CODE_ANALYSIS

namespace QuaneniaSoftware.Text.Languages.VB.Implementation {
using System;
using System.Collections.Generic;
using System.Linq;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
using System.Diagnostics.CodeAnalysis;

/// <summary>
/// Provides the grammar rules for the VB language.
/// </summary>
[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
public partial class VBGrammar : DotNetGrammarBase {
	private NonTerminal DeclaratorSymbol;
	private NonTerminal TypeNameSymbol;
	private NonTerminal nonTerminalK;
	private NonTerminal modifierRule;
	private NonTerminal AttributeSymbol;

	/// <summary>
	/// These delegates are static, so every VBGrammar instance shares them.
	/// </summary>
	private static Func<IAstNodeMatch, Boolean> firstMatchPredicate;
	private static Func<IAstNodeMatch, Boolean> lastMatchPredicate;
	private static ParserCanMatchCallback canMatchCallbackOne;
	private static ParserCanMatchCallback canMatchCallbackTwo;
	private static ParserCanMatchCallback canMatchCallbackThree;
	private static ParserCanMatchCallback canMatchCallbackFour;
	private static ParserCanMatchCallback canMatchCallbackFive;
	private static ParserCanMatchCallback canMatchCallbackSix;
	private static ParserCanMatchCallback canMatchCallbackSeven;
	private static ParserCanMatchCallback canMatchCallbackEight;
	private static ParserCanMatchCallback canMatchCallbackNine;
	private static ParserCanMatchCallback canMatchCallbackTen;
	private static ParserCanMatchCallback canMatchCallbackEleven;
	private static ParserCanMatchCallback canMatchCallbackTwelve;
	private static ParserCanMatchCallback canMatchCallbackThirteen;
	private static ParserCanMatchCallback canMatchCallbackFourteen;
	private static ParserCanMatchCallback canMatchCallbackFifteen;
	private static ParserCanMatchCallback canMatchCallbackSixteen;

	/// <summary>
	/// These comparers are also static and shared by all instances.
	/// </summary>
	private static Func<BinaryOperatorExpression, BinaryOperatorExpression, Boolean> binaryOperatorComparerOne;
	private static Func<BinaryOperatorExpression, BinaryOperatorExpression, Boolean> binaryOperatorComparerTwo;
	private static Func<BinaryOperatorExpression, BinaryOperatorExpression, Boolean> binaryOperatorComparerThree;
	private static Func<BinaryOperatorExpression, BinaryOperatorExpression, Boolean> binaryOperatorComparerFour;
	private static Func<BinaryOperatorExpression, BinaryOperatorExpression, Boolean> binaryOperatorComparerFive;
	private static Func<BinaryOperatorExpression, BinaryOperatorExpression, Boolean> binaryOperatorComparerSix;
	private static Func<BinaryOperatorExpression, BinaryOperatorExpression, Boolean> binaryOperatorComparerSeven;
	private static Func<BinaryOperatorExpression, BinaryOperatorExpression, Boolean> binaryOperatorComparerEight;
	private static Func<BinaryOperatorExpression, BinaryOperatorExpression, Boolean> binaryOperatorComparerNine;
	private static Func<BinaryOperatorExpression, BinaryOperatorExpression, Boolean> binaryOperatorComparerTen;
	private static Func<BinaryOperatorExpression, BinaryOperatorExpression, Boolean> binaryOperatorComparerEleven;

	/// <summary>
	/// Moves the reader forward one token at a time. It returns true at the first position where
	/// the innermost expected sequence is complete or a listed rule can match, and returns false at
	/// end of input. On true the stopping tokens are not consumed and stay ahead for the parser.
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
	private static Boolean SkipToExpectedToken(IParserState state, Int32? firstTokenId, Int32? secondTokenId, Boolean skipNonTerminals, params String[] nonTerminalKeys) {
		// A null list means no token target: only a rule match or end of input ends the skip.
		List<Int32[]> expectedSequences = null;
		if (firstTokenId.HasValue) {
			expectedSequences = new List<Int32[]>();
			// Index 0 is always the innermost expectation, because nested openers are inserted in
			// front.
			if (secondTokenId.HasValue) expectedSequences.Insert(0, new Int32[] { firstTokenId.Value, secondTokenId.Value });
			else expectedSequences.Insert(0, new Int32[] { firstTokenId.Value });
		}
		NonTerminal[] nonTerminals = GetNonTerminals(state, nonTerminalKeys);
		while (!state.TokenReader.IsAtEnd) {
			if (expectedSequences != null) {
				if (state.TokenReader.LookAheadToken.Id == expectedSequences[0][0]) {
					// Single-token targets match on the lookahead alone. Two-token targets also
					// need the token after it.
					if (expectedSequences[0].Length == 1 || state.TokenReader.GetLookAheadToken(2).Id == expectedSequences[0][1]) {
						expectedSequences.RemoveAt(0);
						// Returns before advancing, so the matched closing tokens are still at the
						// lookahead for the resumed parse.
						if (expectedSequences.Count == 0) return true;
						// The closed nested pair is stepped past whole, so its second token is not
						// taken for a new opener.
						state.TokenReader.Advance();
						state.TokenReader.Advance();
						continue;
					}
					else if (state.TokenReader.LookAheadToken.Id == VBTokenId.KeywordEnd) {
						// Steps past the unmatched lookahead and the token after it, so that pair is
						// not checked again; the token after the pair is checked from the top.
						state.TokenReader.Advance();
						state.TokenReader.Advance();
						continue;
					}
				}
				else {
					// Reached only when the lookahead differs from the first token of the
					// innermost sequence.
					switch (state.TokenReader.LookAheadToken.Id) {
						case VBTokenId.LineTerminator:
						case VBTokenId.Colon:
							// This overwrites the parameter for the rest of the call. After the
							// first line terminator or colon, rule checks run at that token and at
							// every token after it. For example, ContinueAfterSingleToken skipping
							// "x = 1 : y" starts testing the rule at the colon.
							skipNonTerminals = false;
							break;
						case VBTokenId.KeywordAddHandler:
						case VBTokenId.KeywordClass:
						case VBTokenId.KeywordEnum:
						case VBTokenId.KeywordEvent:
						case VBTokenId.KeywordFunction:
						case VBTokenId.KeywordGet:
						case VBTokenId.KeywordIf:
						case VBTokenId.KeywordInterface:
						case VBTokenId.KeywordModule:
						case VBTokenId.KeywordNamespace:
						case VBTokenId.KeywordOperator:
						case VBTokenId.KeywordProperty:
						case VBTokenId.KeywordRaiseEvent:
						case VBTokenId.KeywordRemoveHandler:
						case VBTokenId.KeywordSelect:
						case VBTokenId.KeywordSet:
						case VBTokenId.KeywordStructure:
						case VBTokenId.KeywordSub:
						case VBTokenId.KeywordSyncLock:
						case VBTokenId.KeywordTry:
						case VBTokenId.KeywordUsing:
						case VBTokenId.KeywordWhile:
						case VBTokenId.KeywordWith: {
							// Opens a nested sequence that must close before the outer one can
							// match. For example, with {KeywordEnd, KeywordAddHandler} expected, a KeywordAddHandler in the
							// input pushes another {KeywordEnd, KeywordAddHandler}. The first closing pair then
							// pops only that inner entry, and a second closing pair returns true.
							expectedSequences.Insert(0, new Int32[] { VBTokenId.KeywordEnd, state.TokenReader.LookAheadToken.Id });
							break;
						}
						case VBTokenId.KeywordEnd: {
							// A bare KeywordEnd ends the skip only when the requested sequence itself
							// starts with KeywordEnd.
							if (firstTokenId.HasValue && firstTokenId.Value == VBTokenId.KeywordEnd) return true;
							break;
						}
					}
				}
			}
			// The rule test runs at the current position before any advance, so on true the token
			// that begins the rule is left unconsumed.
			if (!skipNonTerminals) {
				foreach (var nonTerminal in nonTerminals) {
					if (nonTerminal.CanMatch(state)) return true;
				}
			}
			// Every pass that does not return or continue advances exactly one token, so the loop
			// reaches the end of input.
			state.TokenReader.Advance();
		}
		return false;
	}

	/// <summary>
	/// With no container kind, an unmodified type gets Assembly access, and a field gets Private.
	/// </summary>
	private static void ApplyDefaultTypeAccess(IParserState state) {
		TypeDeclarationKind? typeKind = null;
		Boolean isStatic = false;
		ApplyDefaultAccessModifiers(state, typeKind, isStatic);
	}
	/// <summary>
	/// Only the last match in the builder is examined, and only its node changes. With no match or
	/// a null node nothing happens.
	/// </summary>
	private static void ApplyDefaultAccessModifiers(IParserState state, TypeDeclarationKind? typeKind, Boolean isStatic) {
		IAstNodeBuilder builder = state.AstNodeBuilder;
		IAstNodeMatchCollection matches = builder.Matches;
		IAstNodeMatch match = matches.LastOrDefault();
		if (match != null) {
			IAstNode node = match.Node;
			if (node == null) return;
			TypeDeclaration typeDeclaration = node as TypeDeclaration;
			if (typeDeclaration != null) {
				if ((typeDeclaration.Modifiers & Modifiers.AccessMask) == Modifiers.None) {
					// For example, a type matched under ApplyClassDefaults gets Public, and one
					// under ApplyDefaultTypeAccess gets Assembly. An explicit access modifier is
					// kept as it is.
					if (typeKind.HasValue) typeDeclaration.Modifiers |= Modifiers.Public;
					else typeDeclaration.Modifiers |= Modifiers.Assembly;
					return;
				}
			}
			else {
				TypeMemberDeclaration memberDeclaration = match.Node as TypeMemberDeclaration;
				if (memberDeclaration != null) {
					// Enumeration and interface members are left with no access modifier added.
					switch (memberDeclaration.Kind) { 
						case TypeMemberDeclarationKind.EnumerationMember:
						case TypeMemberDeclarationKind.InterfaceEvent:
						case TypeMemberDeclarationKind.InterfaceMethod:
						case TypeMemberDeclarationKind.InterfaceProperty:  
							return;
						case TypeMemberDeclarationKind.Constructor: {
							// A Static constructor keeps no added access. Any other constructor
							// falls through and gets Public because it is not a field. It is never
							// marked Static, even in a module.
							if ((memberDeclaration.Modifiers & Modifiers.Static) == Modifiers.Static) return;
							break;
						}
						default: {
							// Under ApplyModuleDefaults, every member kind not handled above is
							// marked Static.
							if (isStatic) memberDeclaration.Modifiers |= Modifiers.Static;
							break;
						}
					}
					if ((memberDeclaration.Modifiers & Modifiers.AccessMask) == Modifiers.None) {
						// For example, an unmodified field in a Structure gets Public, but in a
						// Class, Interface or no container it gets Private. Every other member
						// kind gets Public.
						if ((memberDeclaration.Kind == TypeMemberDeclarationKind.Field) && (!typeKind.HasValue || typeKind.Value != TypeDeclarationKind.Structure)) memberDeclaration.Modifiers |= Modifiers.Private;
						else memberDeclaration.Modifiers |= Modifiers.Public;
					}
				}
			}
		}
	}

	private static void ApplyClassDefaults(IParserState state) {
		TypeDeclarationKind? typeKind = TypeDeclarationKind.Class;
		Boolean isStatic = false;
		ApplyDefaultAccessModifiers(state, typeKind, isStatic);
	}
	private static void ApplyStructureDefaults(IParserState state) {
		TypeDeclarationKind? typeKind = TypeDeclarationKind.Structure;
		Boolean isStatic = false;
		ApplyDefaultAccessModifiers(state, typeKind, isStatic);
	}
	/// <summary>
	/// A module reuses the Class kind, so its types and access defaults match a class; only the
	/// Static flag differs.
	/// </summary>
	private static void ApplyModuleDefaults(IParserState state) {
		TypeDeclarationKind? typeKind = TypeDeclarationKind.Class;
		Boolean isStatic = true;
		ApplyDefaultAccessModifiers(state, typeKind, isStatic);
	}
	private static void ApplyInterfaceDefaults(IParserState state) {
		TypeDeclarationKind? typeKind = TypeDeclarationKind.Interface;
		Boolean isStatic = false;
		ApplyDefaultAccessModifiers(state, typeKind, isStatic);
	}

	private static void ExtractDocumentationComment(IParserState state) {
		VBTokenReader tokenReader = state.TokenReader as VBTokenReader;
		// Only a VBTokenReader can build the comment, so any other reader returns with no effect.
		if (tokenReader == null) return;
		DocumentationComment comment = tokenReader.BuildDocumentationComment();
	}

	/// <summary>
	/// Each Continue* handler ignores the skip's boolean result and always returns Continue. The
	/// parse resumes wherever the reader stopped, even at end of input.
	/// </summary>
	private IParserErrorResult ContinueWithDefaultRecovery(IParserState state) {
		Int32? firstTokenId = null;
		Int32? secondTokenId = null;
		// With no expected tokens, the skip stops where the listed rule can match, so the parse
		// resumes there.
		Boolean skipNonTerminals = false;
		String[] nonTerminalKeys = new String[] { Resources2.ResourceStrings.GetStringAt(5378) };
		SkipToExpectedToken(state, firstTokenId, secondTokenId, skipNonTerminals, nonTerminalKeys);
		return ParserErrorResults.Continue;
	}
	private IParserErrorResult ContinueAfterTokenPair(IParserState state) {
		Int32? firstTokenId = VBTokenId.KeywordEnd;
		Int32? secondTokenId = VBTokenId.KeywordAddHandler;
		// True means the rule is not tried until a line terminator or colon has been passed.
		// Tokens on the failing line cannot stop the skip early, but a later "End AddHandler"
		// still can.
		Boolean skipNonTerminals = true;
		String[] nonTerminalKeys = new String[] { Resources2.ResourceStrings.GetStringAt(5378) };
		SkipToExpectedToken(state, firstTokenId, secondTokenId, skipNonTerminals, nonTerminalKeys);
		return ParserErrorResults.Continue;
	}
	private IParserErrorResult ContinueAfterSingleToken(IParserState state) {
		Int32? firstTokenId = VBTokenId.KeywordLoop;
		Int32? secondTokenId = null;
		// The target is the single token KeywordLoop. Block keywords met on the way push their own
		// End pairs, which must close first.
		Boolean skipNonTerminals = true;
		String[] nonTerminalKeys = new String[] { Resources2.ResourceStrings.GetStringAt(5378) };
		SkipToExpectedToken(state, firstTokenId, secondTokenId, skipNonTerminals, nonTerminalKeys);
		return ParserErrorResults.Continue;
	}
	private IParserErrorResult ContinueAfterOptionalToken(IParserState state) {
		Int32? firstTokenId = VBTokenId.KeywordEnd;
		Int32? secondTokenId = VBTokenId.KeywordClass;
		// False means the rule is tried from the very first skipped token, alongside the search
		// for "End Class".
		Boolean skipNonTerminals = false;
		String[] nonTerminalKeys = new String[] { Resources2.ResourceStrings.GetStringAt(7626) };
		SkipToExpectedToken(state, firstTokenId, secondTokenId, skipNonTerminals, nonTerminalKeys);
		return ParserErrorResults.Continue;
	}
	private IParserErrorResult ContinueAfterAlternateToken(IParserState state) {
		Int32? firstTokenId = VBTokenId.KeywordEnd;
		Int32? secondTokenId = VBTokenId.KeywordEnum;
		// Works like ContinueAfterOptionalToken, but targets "End Enum" and tests a different rule
		// key.
		Boolean skipNonTerminals = false;
		String[] nonTerminalKeys = new String[] { Resources2.ResourceStrings.GetStringAt(8495) };
		SkipToExpectedToken(state, firstTokenId, secondTokenId, skipNonTerminals, nonTerminalKeys);
		return ParserErrorResults.Continue;
	}
}
}
