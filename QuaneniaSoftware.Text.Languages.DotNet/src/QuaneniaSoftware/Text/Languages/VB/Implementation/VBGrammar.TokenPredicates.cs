namespace QuaneniaSoftware.Text.Languages.VB.Implementation
{
	using QuaneniaSoftware.Text.Parsing.LLParser;
	using QuaneniaSoftware.Text.Languages.DotNet.Implementation;

	public partial class VBGrammar : DotNetGrammarBase
	{
		private static bool MatchesLabelKeywordA(IAstNodeMatch match)
		{
			// Plain string equality, so the label must match exactly, including case.
			return (match.Label == Resources2.ResourceStrings.GetStringAt(5985));
		}

		private static bool MatchesLabelKeywordB(IAstNodeMatch match)
		{
			return (match.Label == Resources2.ResourceStrings.GetStringAt(13583));
		}

		private static bool IsLookAheadKeywordClassification(IParserState state)
		{
			// This tests the keyword classification, not one token id, so any token the lexer
			// classes as a keyword passes.
			return VBTokenId.IsKeywordClassificationType(state.TokenReader.LookAheadToken.Id);
		}

		private bool CanMatchLeadingSymbolThenTokenA(IParserState state)
		{
			// The declarator check runs from the current position, but the token id is always read
			// two tokens ahead, whatever length the declarator would take.
			return (this.DeclaratorSymbol.CanMatch(state) && ((11217 == state.TokenReader.GetLookAheadToken(2).Id)));
		}

		private bool CanMatchTrailingSymbolThenTokenB(IParserState state)
		{
			// Same shape as the declarator check above: the type-name check runs from the current
			// position, and the token id is read two tokens ahead.
			return (this.TypeNameSymbol.CanMatch(state) && ((11012 == state.TokenReader.GetLookAheadToken(2).Id)));
		}

		private bool IsNextTokenSetA(IParserState state)
		{
			int[] tokenIds = default(int[]);
			// Several checks here use the same single id, 11102. They differ only in the boolean
			// passed to IsNextTokenInSet, so keep that flag when merging or reordering them.
			return this.IsNextTokenInSet(state, true, tokenIds = new int[] {
						11102
				});
		}

		private bool IsNextTokenSetB(IParserState state)
		{
			int[] tokenIds = default(int[]);
			return this.IsNextTokenInSet(state, true, tokenIds = new int[] {
						11102,
						11101,
						11100
				});
		}

		private static bool IsSecondTokenNotMatchingA(IParserState state)
		{
			// Passes only when the first token is 11067 and the token after it is anything but
			// 11100.
			return (((11067 == state.TokenReader.LookAheadToken.Id) && (11100 != state.TokenReader.GetLookAheadToken(2).Id)));
		}

		private bool IsNextTokenSetC(IParserState state)
		{
			int[] tokenIds = default(int[]);
			return this.IsNextTokenInSet(state, true, tokenIds = new int[] {
						11102,
						11067
				});
		}

		private bool IsNextTokenSetD(IParserState state)
		{
			int[] tokenIds = default(int[]);
			return this.IsNextTokenInSet(state, false, tokenIds = new int[] {
						11102
				});
		}

		private static bool AreNextTokensSetA(IParserState state)
		{
			int[] tokenIds = default(int[]);
			// AreNext needs these ids in this exact order as the next tokens, not just somewhere
			// in the set.
			return state.TokenReader.AreNext(tokenIds = new int[] {
						11186,
						11144
				});
		}

		private static bool AreNextTokensSetB(IParserState state)
		{
			int[] tokenIds = default(int[]);
			return state.TokenReader.AreNext(tokenIds = new int[] {
						11037,
						11107
				});
		}

		private bool IsNextTokenSetE(IParserState state)
		{
			int[] tokenIds = default(int[]);
			return this.IsNextTokenInSet(state, false, tokenIds = new int[] {
						11102
				});
		}

		private bool IsNextTokenSetF(IParserState state)
		{
			int[] tokenIds = default(int[]);
			return this.IsNextTokenInSet(state, true, tokenIds = new int[] {
						11134
				});
		}

		private static bool IsNextTokenPairA(IParserState state)
		{
			int[] tokenIds = default(int[]);
			// A lone 11101 is enough. Otherwise 11100 must be followed directly by 11121.
			if ((11101 == state.TokenReader.LookAheadToken.Id))
			{
				return true;
			}
			return state.TokenReader.AreNext(tokenIds = new int[] {
						11100,
						11121
				});
		}

		private static bool MatchesTokenSetA(IParserState state)
		{
			return VBGrammar.IsNextAfterToken(state, 11113);
		}

		private static bool MatchesTokenSetB(IParserState state)
		{
			return VBGrammar.IsNextAfterToken(state, 11164);
		}

		private static bool MatchesTokenSetC(IParserState state)
		{
			return VBGrammar.IsNextAfterToken(state, 11186);
		}

		private bool IsNextTokenSetG(IParserState state)
		{
			int[] tokenIds = default(int[]);
			return this.IsNextTokenInSet(state, false, tokenIds = new int[] {
						11102
				});
		}

		private bool IsNextTokenSetH(IParserState state)
		{
			int[] tokenIds = default(int[]);
			return this.IsNextTokenInSet(state, true, tokenIds = new int[] {
						11145
				});
		}

		private static bool IsSecondTokenNotMatchingB(IParserState state)
		{
			return (((11117 == state.TokenReader.LookAheadToken.Id) && (11010 != state.TokenReader.GetLookAheadToken(2).Id)));
		}

		private static bool IsLookAheadTokenNotMatching(IParserState state)
		{
			return (11036 != state.TokenReader.LookAheadToken.Id);
		}

		private static bool AreNextTokensSetC(IParserState state)
		{
			int[] tokenIds = default(int[]);
			return state.TokenReader.AreNext(tokenIds = new int[] {
						11042,
						11048
				});
		}

		private bool IsNextTokenSetI(IParserState state)
		{
			int[] tokenIds = default(int[]);
			return this.IsNextTokenInSet(state, false, tokenIds = new int[] {
						11102
				});
		}

		private bool CanMatchLeadingSymbol(IParserState state)
		{
			return this.DeclaratorSymbol.CanMatch(state);
		}

		private static bool AreNextTokensSetD(IParserState state)
		{
			int[] tokenIds = default(int[]);
			return state.TokenReader.AreNext(tokenIds = new int[] {
						11049,
						11003
				});
		}

		private bool IsNextTokenSetJ(IParserState state)
		{
			int[] tokenIds = default(int[]);
			return this.IsNextTokenInSet(state, false, tokenIds = new int[] {
						11102
				});
		}

		private bool IsNextTokenSetK(IParserState state)
		{
			int[] tokenIds = default(int[]);
			return this.IsNextTokenInSet(state, false, tokenIds = new int[] {
						11102
				});
		}

		private static bool IsNextTokenPairB(IParserState state)
		{
			// Accepts 11029 directly, or 11001 immediately followed by 11029.
			return (((11029 == state.TokenReader.LookAheadToken.Id) || state.TokenReader.AreNext(new int[] {
						11001,
						11029
					})));
		}

		private static bool IsTokenTextUpperMatch(IParserState state)
		{
			// Upper-casing with the invariant culture makes the text match regardless of the case
			// it was typed in, without depending on the current culture's casing rules. The token
			// id is checked first, so the text is only read when the id already matches.
			return ((11031 == state.TokenReader.LookAheadToken.Id) && (state.TokenReader.GetTokenText(state.TokenReader.LookAheadToken).ToUpperInvariant() == Resources2.ResourceStrings.GetStringAt(34170)));
		}
	}
}
