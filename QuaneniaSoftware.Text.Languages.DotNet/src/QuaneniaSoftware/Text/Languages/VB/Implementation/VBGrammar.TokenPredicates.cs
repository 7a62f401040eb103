/*
 * Supplies the yes/no predicates that the VB grammar's LL parser uses to choose between
 * alternatives. Most of them read the upcoming token ids from the parser state's token reader, and
 * two test the label of an AST node match. The instance predicates rely on grammar members
 * (DeclaratorSymbol, TypeNameSymbol and IsNextTokenInSet), while the static ones query the token
 * reader directly or go through IsNextAfterToken. None of them keeps state of its own, so their
 * result depends only on the state passed in.
 */
namespace QuaneniaSoftware.Text.Languages.VB.Implementation
{
	using QuaneniaSoftware.Text.Parsing.LLParser;
	using QuaneniaSoftware.Text.Languages.DotNet.Implementation;

	public partial class VBGrammar : DotNetGrammarBase
	{
		/// <summary>
		/// Uses C# string equality, which is ordinal and case-sensitive, against a label fetched
		/// from the resource table by index.
		/// </summary>
		private static bool MatchesLabelKeywordA(IAstNodeMatch match)
		{
			return (match.Label == Resources2.ResourceStrings.GetStringAt(5985));
		}

		private static bool MatchesLabelKeywordB(IAstNodeMatch match)
		{
			return (match.Label == Resources2.ResourceStrings.GetStringAt(13583));
		}

		/// <summary>
		/// Tests the classification of the first upcoming token's id, not one particular keyword.
		/// </summary>
		private static bool IsLookAheadKeywordClassification(IParserState state)
		{
			return VBTokenId.IsKeywordClassificationType(state.TokenReader.LookAheadToken.Id);
		}

		private bool CanMatchLeadingSymbolThenTokenA(IParserState state)
		{
			// The && runs the token check only when DeclaratorSymbol can match.
			// GetLookAheadToken(2) is the token after LookAheadToken, so this needs
			// OperatorEquality in the second position.
			return (this.DeclaratorSymbol.CanMatch(state) && ((VBTokenId.OperatorEquality == state.TokenReader.GetLookAheadToken(2).Id)));
		}

		/// <summary>
		/// Same shape as the check above, but uses TypeNameSymbol and ColonEquals.
		/// </summary>
		private bool CanMatchTrailingSymbolThenTokenB(IParserState state)
		{
			return (this.TypeNameSymbol.CanMatch(state) && ((VBTokenId.ColonEquals == state.TokenReader.GetLookAheadToken(2).Id)));
		}

		private bool IsNextTokenSetA(IParserState state)
		{
			int[] tokenIds = default(int[]);
			// Several checks here use the same single id, KeywordEnd. They differ only in the boolean
			// passed to IsNextTokenInSet, so keep that flag when merging or reordering them.
			return this.IsNextTokenInSet(state, true, tokenIds = new int[] {
						VBTokenId.KeywordEnd
				});
		}

		private bool IsNextTokenSetB(IParserState state)
		{
			int[] tokenIds = default(int[]);
			// Any one of the three ids satisfies the check. The flag is true, as in
			// IsNextTokenSetA.
			return this.IsNextTokenInSet(state, true, tokenIds = new int[] {
						VBTokenId.KeywordEnd,
						VBTokenId.KeywordElseIf,
						VBTokenId.KeywordElse
				});
		}

		private static bool IsSecondTokenNotMatchingA(IParserState state)
		{
			// Passes only when the first token is KeywordCase and the token after it is anything but
			// KeywordElse.
			return (((VBTokenId.KeywordCase == state.TokenReader.LookAheadToken.Id) && (VBTokenId.KeywordElse != state.TokenReader.GetLookAheadToken(2).Id)));
		}

		/// <summary>
		/// The flag is again true here, and either KeywordEnd or KeywordCase satisfies the check.
		/// </summary>
		private bool IsNextTokenSetC(IParserState state)
		{
			int[] tokenIds = default(int[]);
			return this.IsNextTokenInSet(state, true, tokenIds = new int[] {
						VBTokenId.KeywordEnd,
						VBTokenId.KeywordCase
				});
		}

		/// <summary>
		/// Unlike the sets above, this passes false to IsNextTokenInSet.
		/// </summary>
		private bool IsNextTokenSetD(IParserState state)
		{
			int[] tokenIds = default(int[]);
			return this.IsNextTokenInSet(state, false, tokenIds = new int[] {
						VBTokenId.KeywordEnd
				});
		}

		/// <summary>
		/// AreNext tests a sequence, so this needs KeywordSub immediately followed by KeywordNew.
		/// Sub followed by anything else is false.
		/// </summary>
		private static bool AreNextTokensSetA(IParserState state)
		{
			int[] tokenIds = default(int[]);
			return state.TokenReader.AreNext(tokenIds = new int[] {
						VBTokenId.KeywordSub,
						VBTokenId.KeywordNew
				});
		}

		/// <summary>
		/// Needs ContextualKeywordCustom immediately followed by KeywordEvent.
		/// </summary>
		private static bool AreNextTokensSetB(IParserState state)
		{
			int[] tokenIds = default(int[]);
			return state.TokenReader.AreNext(tokenIds = new int[] {
						VBTokenId.ContextualKeywordCustom,
						VBTokenId.KeywordEvent
				});
		}

		private bool IsNextTokenSetE(IParserState state)
		{
			int[] tokenIds = default(int[]);
			return this.IsNextTokenInSet(state, false, tokenIds = new int[] {
						VBTokenId.KeywordEnd
				});
		}

		/// <summary>
		/// The flag is true with KeywordLoop as the only id.
		/// </summary>
		private bool IsNextTokenSetF(IParserState state)
		{
			int[] tokenIds = default(int[]);
			return this.IsNextTokenInSet(state, true, tokenIds = new int[] {
						VBTokenId.KeywordLoop
				});
		}

		private static bool IsNextTokenPairA(IParserState state)
		{
			int[] tokenIds = default(int[]);
			// A lone KeywordElseIf is enough. Otherwise KeywordElse must be followed directly by KeywordIf.
			if ((VBTokenId.KeywordElseIf == state.TokenReader.LookAheadToken.Id))
			{
				// Returning here skips the two-token AreNext check when a single ElseIf token
				// already settles it.
				return true;
			}
			return state.TokenReader.AreNext(tokenIds = new int[] {
						VBTokenId.KeywordElse,
						VBTokenId.KeywordIf
				});
		}

		/// <summary>
		/// These three predicates differ only in the keyword id they pass to IsNextAfterToken.
		/// </summary>
		private static bool MatchesTokenSetA(IParserState state)
		{
			return VBGrammar.IsNextAfterToken(state, VBTokenId.KeywordFunction);
		}

		private static bool MatchesTokenSetB(IParserState state)
		{
			return VBGrammar.IsNextAfterToken(state, VBTokenId.KeywordProperty);
		}

		private static bool MatchesTokenSetC(IParserState state)
		{
			return VBGrammar.IsNextAfterToken(state, VBTokenId.KeywordSub);
		}

		private bool IsNextTokenSetG(IParserState state)
		{
			int[] tokenIds = default(int[]);
			return this.IsNextTokenInSet(state, false, tokenIds = new int[] {
						VBTokenId.KeywordEnd
				});
		}

		/// <summary>
		/// The flag is true with KeywordNext as the only id.
		/// </summary>
		private bool IsNextTokenSetH(IParserState state)
		{
			int[] tokenIds = default(int[]);
			return this.IsNextTokenInSet(state, true, tokenIds = new int[] {
						VBTokenId.KeywordNext
				});
		}

		/// <summary>
		/// Passes when the first token is KeywordGlobal and the second is anything but Dot, so
		/// Global followed by Dot fails.
		/// </summary>
		private static bool IsSecondTokenNotMatchingB(IParserState state)
		{
			return (((VBTokenId.KeywordGlobal == state.TokenReader.LookAheadToken.Id) && (VBTokenId.Dot != state.TokenReader.GetLookAheadToken(2).Id)));
		}

		/// <summary>
		/// Negative test: true for every upcoming token id except ContextualKeywordBy.
		/// </summary>
		private static bool IsLookAheadTokenNotMatching(IParserState state)
		{
			return (VBTokenId.ContextualKeywordBy != state.TokenReader.LookAheadToken.Id);
		}

		/// <summary>
		/// Needs ContextualKeywordGroup immediately followed by ContextualKeywordJoin.
		/// </summary>
		private static bool AreNextTokensSetC(IParserState state)
		{
			int[] tokenIds = default(int[]);
			return state.TokenReader.AreNext(tokenIds = new int[] {
						VBTokenId.ContextualKeywordGroup,
						VBTokenId.ContextualKeywordJoin
				});
		}

		private bool IsNextTokenSetI(IParserState state)
		{
			int[] tokenIds = default(int[]);
			return this.IsNextTokenInSet(state, false, tokenIds = new int[] {
						VBTokenId.KeywordEnd
				});
		}

		/// <summary>
		/// Same symbol test as CanMatchLeadingSymbolThenTokenA, but without the second-token
		/// condition.
		/// </summary>
		private bool CanMatchLeadingSymbol(IParserState state)
		{
			return this.DeclaratorSymbol.CanMatch(state);
		}

		/// <summary>
		/// Needs ContextualKeywordMid immediately followed by OpenParenthesis.
		/// </summary>
		private static bool AreNextTokensSetD(IParserState state)
		{
			int[] tokenIds = default(int[]);
			return state.TokenReader.AreNext(tokenIds = new int[] {
						VBTokenId.ContextualKeywordMid,
						VBTokenId.OpenParenthesis
				});
		}

		private bool IsNextTokenSetJ(IParserState state)
		{
			int[] tokenIds = default(int[]);
			return this.IsNextTokenInSet(state, false, tokenIds = new int[] {
						VBTokenId.KeywordEnd
				});
		}

		private bool IsNextTokenSetK(IParserState state)
		{
			int[] tokenIds = default(int[]);
			return this.IsNextTokenInSet(state, false, tokenIds = new int[] {
						VBTokenId.KeywordEnd
				});
		}

		private static bool IsNextTokenPairB(IParserState state)
		{
			// Accepts LiteralXml directly, or LineTerminator immediately followed by LiteralXml.
			return (((VBTokenId.LiteralXml == state.TokenReader.LookAheadToken.Id) || state.TokenReader.AreNext(new int[] {
						VBTokenId.LineTerminator,
						VBTokenId.LiteralXml
					})));
		}

		/// <summary>
		/// GetTokenText runs only when the token is an Identifier, because &amp;&amp;
		/// short-circuits. The text is upper-cased with the invariant culture before the
		/// comparison, so the comparison ignores case, and any lower-case letter in the resource
		/// string would rule out a match.
		/// </summary>
		private static bool IsTokenTextUpperMatch(IParserState state)
		{
			return ((VBTokenId.Identifier == state.TokenReader.LookAheadToken.Id) && (state.TokenReader.GetTokenText(state.TokenReader.LookAheadToken).ToUpperInvariant() == Resources2.ResourceStrings.GetStringAt(34170)));
		}
	}
}
