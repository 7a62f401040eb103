/*
 * Builds, in its constructor, a five-state, table-driven lexer for MSIL text, and answers
 * questions about the token IDs that table hands out. The constructor checks its classification
 * type provider and registers four more lexical states next to the main one. It makes those four
 * children of the main state, then fills every state with pattern groups that carry fixed token
 * IDs from 1 to 32 and, for some groups, a classification type taken from the provider. The
 * explicit IGenericTokenClassifier members are used after construction and depend on the same
 * numbers: two of them test fixed ID ranges that line up exactly with the IDs given inside the
 * string-classified and comment-classified states. Any change to a TokenId below therefore means
 * checking those ranges as well.
 */
namespace QuaneniaSoftware.Text.Languages.Msil {
    
    
    /// <summary>
    /// Represents the MSIL lexer.
    /// </summary>
    public class MsilLexer : QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexer, IGenericTokenClassifier {
        
		/// <summary>
		/// Returns a value indicating if the specified token ID is an identifier.
		/// </summary>
		/// <param name="tokenId">A token ID.</param>
		/// <returns><c>true</c> if the token ID is an identifier; otherwise, <c>false</c>.</returns>
		bool IGenericTokenClassifier.IsKindOne(int tokenId) {

			// This is an explicit interface implementation, so it can only be called through an
			// IGenericTokenClassifier reference, never through a MsilLexer variable; the same
			// holds for all seven IsKind members. The answer comes entirely from MsilTokenId, and
			// this class adds no check of its own. Whether token ID 13, the only group the
			// constructor gives the Identifier classification, counts here is therefore decided by
			// that helper, not by anything in this file.
			return MsilTokenId.IsIdentifierClassificationType(tokenId);

		}
        
		/// <summary>
		/// Returns a value indicating if the specified token ID is a keyword.
		/// </summary>
		/// <param name="tokenId">A token ID.</param>
		/// <returns><c>true</c> if the token ID is a keyword; otherwise, <c>false</c>.</returns>
		bool IGenericTokenClassifier.IsKindTwo(int tokenId) {

			// The answer comes entirely from MsilTokenId, and the pattern groups are never
			// consulted. The constructor gives the Keyword classification to exactly three groups,
			// with token IDs 9, 10 and 11. If those IDs are renumbered, or keyword patterns move
			// to another group, this method keeps answering by the helper's rule until the helper
			// is changed to match.
			return MsilTokenId.IsKeywordClassificationType(tokenId);

		}
        
		/// <summary>
		/// Returns a value indicating if the specified token ID belongs to one of the literal states.
		/// </summary>
		/// <param name="tokenId">A token ID.</param>
		/// <returns><c>true</c> if the token ID lies between 18 and 25; otherwise, <c>false</c>.</returns>
		bool IGenericTokenClassifier.IsKindThree(int tokenId) {

			// Both bounds are inclusive and cover exactly the IDs used inside the second and third
			// states, which both default to the String classification: 18 to 21 in the first and
			// 22 to 25 in the second. Worked cases: 17, the last number group of the main state,
			// gives false; 18, the first string state's default token, gives true; 25 gives true;
			// 26, the first comment state's default, gives false. A new token added to either
			// string state has to fall inside this span, or it will not be counted here.
			return ((tokenId >= 18) && 
					(tokenId <= 25));

		}
        
		/// <summary>
		/// Returns a value indicating if the specified token ID belongs to one of the comment states.
		/// </summary>
		/// <param name="tokenId">A token ID to check.</param>
		/// <returns><c>true</c> if the token ID lies between 26 and 32; otherwise, <c>false</c>.</returns>
		bool IGenericTokenClassifier.IsKindFour(int tokenId) {

			// Both bounds are inclusive and cover exactly the IDs used inside the fourth and fifth
			// states, which both default to the Comment classification: 26 to 28 in one and 29 to
			// 32 in the other. Worked cases: 25 gives false, 26 and 32 give true, and 33 gives
			// false. 32 is the highest token ID the constructor assigns, so a new comment token
			// numbered 33 or above would not be counted here unless the upper bound grows with it.
			return ((tokenId >= 26) && 
					(tokenId <= 32));

		}
        
		/// <summary>
		/// Returns a value indicating if the specified token ID is a number.
		/// </summary>
		/// <param name="tokenId">A token ID.</param>
		/// <returns><c>true</c> if the token ID is a number; otherwise, <c>false</c>.</returns>
		bool IGenericTokenClassifier.IsKindFive(int tokenId) {

			// The answer comes entirely from MsilTokenId, with no local range check. In the
			// constructor the Number classification goes to exactly three consecutive groups, with
			// token IDs 15, 16 and 17, all in the main state. Keep them in step with whatever the
			// helper tests if they are renumbered.
			return MsilTokenId.IsNumberClassificationType(tokenId);

		}
        
		/// <summary>
		/// This lexer reports no tokens of this kind.
		/// </summary>
		/// <param name="tokenId">A token ID.</param>
		/// <returns>Always <c>false</c>.</returns>
		bool IGenericTokenClassifier.IsKindSix(int tokenId) {
            // The argument is never read, so every value returns false without error, including
            // the IDs 1 to 32 the constructor assigns, zero and negative numbers.
            return false;
        }
		/// <summary>
		/// This lexer reports no tokens of this kind.
		/// </summary>
		/// <param name="tokenId">A token ID.</param>
		/// <returns>Always <c>false</c>.</returns>
		bool IGenericTokenClassifier.IsKindSeven(int tokenId) {
            // Like the member above, it ignores its argument and returns a constant false. No
            // token this lexer produces is counted as this kind, whatever its ID.
            return false;
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="MsilLexer"/> class.
		/// </summary>
		/// <param name="classificationTypeProvider">The classification type provider.</param>
        public MsilLexer(IMsilClassificationTypeProvider classificationTypeProvider) {

					// This check runs before any state is added. Without it, a null provider would
					// pass the first few groups, which take a null classification, and then fail
					// with a NullReferenceException at the first keyword group. That would leave
					// the lexer half configured, holding states and groups but missing the rest.
					if (classificationTypeProvider == null) {
						// The parameter name handed to the exception comes from StringResolver
						// rather than a literal, like every other string in this constructor, so
						// the exception text is whatever that key resolves to.
						throw new System.ArgumentNullException(Support.StringResolver.ResolveString(26282));
					}

			// This local alias points at the base class's keyed collection; every state below is
			// added and fetched through it. Fetches use string keys from StringResolver, not the
			// numeric IDs, so the key given when a state is built must be the same key used later
			// to look it up. The second state, for example, is built with key 26319 and fetched
			// again with 26319, both when it is made a child and when it is configured.
			QuaneniaSoftware.Text.Utility.IKeyedObservableCollection<QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState> lexicalStates = this.LexicalStates;

				// Set the main default state
				base.DefaultLexicalState.Id = 1;
    
                // Define lexical states
                lexicalStates.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState(2, Support.StringResolver.ResolveString(26319)));
                // The four extra states take the IDs 2 to 5 that follow the main state's 1. This
                // one is built with key 26340; that same key later fetches it to add it as a child
                // and again to give it token IDs 22 to 25 with the String classification.
                lexicalStates.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState(3, Support.StringResolver.ResolveString(26340)));
                // Built with key 26361; the same key later fetches it to make it a child and to
                // configure it with the Comment classification and token IDs 26 to 28.
                lexicalStates.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState(4, Support.StringResolver.ResolveString(26361)));
                // Built with key 34325, the last state added; the same key later fetches it to
                // make it a child and to configure it with the Comment classification and token
                // IDs 29 to 32, the highest range in the file.
                lexicalStates.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState(5, Support.StringResolver.ResolveString(34325)));
    
    
                // These three scratch variables are reused for every state, scope and group that
                // follows. A newly created group has to be attached, either added to a state's
                // LexicalPatternGroups or set as a scope's start or end, before the variable is
                // reassigned. Otherwise it is simply dropped and its token ID is never produced.
                QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState lexicalState = null;
                // Only used from the second state onward; the main state is given no scope at all
                // in this constructor.
                QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope lexicalScope = null;
				// Holds one group at a time: it is created, has its TokenId and patterns set, and
				// is attached, and then the next group overwrites it.
				QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup lexicalPatternGroup = null;
    
                // Default
				lexicalState = lexicalStates[Support.StringResolver.ResolveString(26386)];
                    // Create child states
                    lexicalState.ChildLexicalStates.Add(lexicalStates[Support.StringResolver.ResolveString(26319)]);
                    // The main state, looked up by key 26386 just above, now receives all four
                    // extra states as children. Each of them is the owner of one of the four
                    // scopes defined further down, each scope with a start group and an end group.
                    lexicalState.ChildLexicalStates.Add(lexicalStates[Support.StringResolver.ResolveString(26340)]);
                    // Added after the second and third states, so the children list keeps the same
                    // order in which the states were built.
                    lexicalState.ChildLexicalStates.Add(lexicalStates[Support.StringResolver.ResolveString(26361)]);
                    // After this the main state has exactly four children. No other state is given
                    // children anywhere in the constructor, so the state tree is only one level
                    // deep below the main state.
                    lexicalState.ChildLexicalStates.Add(lexicalStates[Support.StringResolver.ResolveString(34325)]);
                    
                    // Create LexicalPatternGroups
                    lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.RegularExpression, Support.StringResolver.ResolveString(26399), null);
							// Token IDs in the main state run from 1 to 17 in the order the groups
							// are added. These numbers are what callers pass to the IsKind members
							// and MsilTokenId, so renumbering one here without checking those
							// members changes how its tokens are classified. This first group is a
							// regular expression with one pattern and a null classification type,
							// so it names no classification of its own.
							lexicalPatternGroup.TokenId = 1;
							// This group's only pattern comes from key 26416; a pattern added here
							// would also be reported as token 1.
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(26416)));
						// At this point lexicalState still refers to the main state fetched by key
						// 26386, so this group and every group up to token 17 become part of it.
						lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
					lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.RegularExpression, Support.StringResolver.ResolveString(26437), null);
							// Like token 1, this group is a regular expression with a null
							// classification type and a single pattern, from key 26458.
							lexicalPatternGroup.TokenId = 2;
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(26458)));
						lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
					// Token IDs 3 through 8 use Explicit patterns with one pattern each and a null
					// classification type. Unlike the keyword and number groups further down, none
					// of these six sets a LookAheadPattern.
					lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, Support.StringResolver.ResolveString(26483), null);
							lexicalPatternGroup.TokenId = 3;
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(23001)));
						lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
					lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, Support.StringResolver.ResolveString(26504), null);
							lexicalPatternGroup.TokenId = 4;
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(23024)));
						lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
					lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, Support.StringResolver.ResolveString(34466), null);
							// Token 5 takes its group key (34466) and its pattern key (15476) from
							// ranges apart from its neighbours; each is resolved on its own, so
							// the numeric gap has no effect on how the group is built.
							lexicalPatternGroup.TokenId = 5;
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(15476)));
						lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
					lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, Support.StringResolver.ResolveString(34487), null);
							// Token 6 follows the same single-pattern Explicit layout as tokens 3
							// to 5, taking its pattern from key 5956.
							lexicalPatternGroup.TokenId = 6;
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(5956)));
						lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
					lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, Support.StringResolver.ResolveString(26529), null);
							// Tokens 7 and 8 complete the run of unclassified Explicit groups; the
							// first classified group comes next.
							lexicalPatternGroup.TokenId = 7;
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(26550)));
						lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
					lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, Support.StringResolver.ResolveString(26555), null);
							lexicalPatternGroup.TokenId = 8;
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(26580)));
						lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
					// This is the first group that takes a classification from the provider,
					// Keyword, which is why the null check at the top of the constructor has to
					// run before this point. Tokens 9, 10 and 11 all use this classification with
					// Explicit patterns and differ only in token ID, group key and pattern list.
					lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, Support.StringResolver.ResolveString(25746), classificationTypeProvider.Keyword);
							lexicalPatternGroup.TokenId = 9;
							// The lookahead key 26585 is shared by token groups 9, 10, 11, 15, 16
							// and 17. Each group resolves the key separately, so changing the key
							// here affects this group only; changing what the key resolves to
							// affects all six.
							lexicalPatternGroup.LookAheadPattern = Support.StringResolver.ResolveString(26585);
							// This first of 42 patterns for token 9 (this line through the last
							// Patterns.Add before the group is attached) is an Explicit literal
							// from the resolver, and a match on any of them is reported as token
							// 9.
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47068)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47081)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(31638)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(34673)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47094)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(23606)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47115)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(23660)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47124)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(34727)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(43036)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(34854)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47129)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47142)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47155)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47168)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47177)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47190)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47199)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47208)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47217)));
							// Pattern keys in this list are not in numeric order and some come
							// from other ranges (37656 here, 3064 below). Each is resolved on its
							// own, so the key values only choose the literal text and say nothing
							// about how groups relate.
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(37656)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47226)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47235)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47244)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(43075)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47253)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(23816)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47262)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(34979)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(34992)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(35005)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47271)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47292)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(35070)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(3064)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47309)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(37858)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(35186)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47322)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(35208)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(34591)));
						// The group is attached only after its 42 patterns are in place, and the
						// variable is reassigned on the very next line. Any further pattern meant
						// for token 9 therefore has to go above this point.
						lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
					// Token 10 shares the Keyword classification and the lookahead key 26585 with
					// token 9. Because it carries its own ID, any caller that compares token IDs
					// sees its 24 patterns as a separate set from token 9's.
					lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, Support.StringResolver.ResolveString(47335), classificationTypeProvider.Keyword);
							lexicalPatternGroup.TokenId = 10;
							lexicalPatternGroup.LookAheadPattern = Support.StringResolver.ResolveString(26585);
							// First of the 24 Explicit patterns for token 10, one per line down to
							// the line before the group is attached.
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47348)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47361)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47370)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47383)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47396)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47409)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47418)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47435)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47444)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47453)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47462)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47479)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47492)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47505)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47518)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47531)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47544)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47557)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47574)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47591)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47612)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47629)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47646)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47655)));
						// Attaches token 10's group to the main state once its 24 patterns are
						// complete.
						lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
					// Token 11 is the largest group in the file, with 207 Explicit patterns, and
					// the last of the three Keyword groups. Like tokens 9 and 10, it uses the
					// shared lookahead key 26585.
					lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, Support.StringResolver.ResolveString(47668), classificationTypeProvider.Keyword);
							lexicalPatternGroup.TokenId = 11;
							lexicalPatternGroup.LookAheadPattern = Support.StringResolver.ResolveString(26585);
							// First of the 207 patterns for token 11. Each is one Patterns.Add on
							// this same group object, so a new entry must be inserted before the
							// group is attached to the state.
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47677)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47694)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47707)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(34654)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47712)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47725)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47734)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47739)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47748)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47761)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47770)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47779)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47792)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47801)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47810)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47823)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47832)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47841)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47854)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47863)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47876)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47885)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47890)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(31718)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47899)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47912)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47925)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47938)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47947)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47952)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47961)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(31749)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47974)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47987)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(47996)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48001)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48014)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48023)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48028)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48041)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48054)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48067)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48080)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48089)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48110)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48131)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48148)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48169)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48186)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48207)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48224)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48245)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48262)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48279)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48300)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48321)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48338)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48359)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48376)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48397)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48414)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48435)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48452)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48469)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48482)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48495)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48508)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48521)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48534)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48547)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48560)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48569)));
							// The pattern list for token 11 continues; every entry here produces
							// token ID 11 with the Keyword classification, whichever resolver key
							// it uses.
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48578)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48587)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48592)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48601)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48606)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48619)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48636)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48649)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48662)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48671)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48680)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48693)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48706)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48719)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48732)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48745)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48758)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48767)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48776)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48789)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48802)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48815)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48828)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48841)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48854)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48867)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48880)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48893)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48906)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48919)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48928)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48937)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48946)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48955)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48968)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48981)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(48994)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49007)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49020)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49033)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49046)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49063)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49076)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49089)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49102)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49115)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49124)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49133)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49142)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49155)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49168)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49181)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49194)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49207)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49220)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49233)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49246)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49259)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49272)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49285)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49294)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49307)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49320)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49333)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49346)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49359)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49372)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49381)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49390)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49399)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49408)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49421)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49430)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49439)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49452)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49465)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49478)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49487)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49500)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49513)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49530)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49543)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49548)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49557)));
							// Keys from earlier ranges (34943, 31566, 43899 and so on) are mixed
							// in with the 49xxx run. They are resolved individually like the rest,
							// and their order in the list does not change which text each one
							// yields.
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(34943)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49566)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(31566)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(43899)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49571)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49576)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49593)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49606)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(33337)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49615)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49628)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49633)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49638)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(35061)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49647)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49660)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49669)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49682)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49695)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49708)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49721)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49734)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49747)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49760)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49777)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49786)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49799)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49812)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49825)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49838)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49851)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49864)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49877)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49890)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49903)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49916)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49929)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49942)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49955)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49964)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49973)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49982)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(49999)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(50012)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(35105)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(50017)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(35128)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(50026)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(50043)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(50052)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(35243)));
						// Attaches the 207-pattern keyword group to the main state; the next group
						// switches to a regular expression with a different classification.
						lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
					// Token 12 is the only group with the Label classification. It is a regular
					// expression with one pattern, from key 50078.
					lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.RegularExpression, Support.StringResolver.ResolveString(25720), classificationTypeProvider.Label);
							lexicalPatternGroup.TokenId = 12;
							// Unlike the keyword and number groups, which all share key 26585,
							// this group has its own lookahead key, 50065, so editing the shared
							// key leaves token 12 untouched.
							lexicalPatternGroup.LookAheadPattern = Support.StringResolver.ResolveString(50065);
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(50078)));
						lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
					// Token 13 is the only group with the Identifier classification: one
					// regular-expression pattern (key 33039) and no lookahead. IsKindOne does not
					// check for 13 directly but leaves the decision to MsilTokenId.
					lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.RegularExpression, Support.StringResolver.ResolveString(25729), classificationTypeProvider.Identifier);
							lexicalPatternGroup.TokenId = 13;
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(33039)));
						lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
					// Token 14 goes back to Explicit patterns with a null classification type,
					// holding twelve patterns, the last unclassified group in the main state.
					lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, Support.StringResolver.ResolveString(30152), null);
							lexicalPatternGroup.TokenId = 14;
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(30169)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(35312)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(35342)));
							// The patterns for token 14 use keys from several scattered ranges
							// (22754, 3975, 15454, 1200); each resolves on its own to one literal.
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(22754)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(3975)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(30189)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(33332)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(15454)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(30204)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(30209)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(35352)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(1200)));
						// Attaches token 14; the three groups that follow are the
						// Number-classified regular expressions that end the main state.
						lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
					// Tokens 15, 16 and 17 all take the Number classification and the shared
					// lookahead key 26585. This first one holds two regular-expression patterns,
					// keys 35382 and 50107, and both report token 15.
					lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.RegularExpression, Support.StringResolver.ResolveString(33095), classificationTypeProvider.Number);
							lexicalPatternGroup.TokenId = 15;
							lexicalPatternGroup.LookAheadPattern = Support.StringResolver.ResolveString(26585);
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(35382)));
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(50107)));
						lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
					// Token 16 has the same classification and lookahead as token 15 but a single
					// pattern, key 35512, and its own ID.
					lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.RegularExpression, Support.StringResolver.ResolveString(33214), classificationTypeProvider.Number);
							lexicalPatternGroup.TokenId = 16;
							lexicalPatternGroup.LookAheadPattern = Support.StringResolver.ResolveString(26585);
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(35512)));
						lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
					// Token 17 is the last group in the main state and the last Number group.
					lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.RegularExpression, Support.StringResolver.ResolveString(30219), classificationTypeProvider.Number);
							lexicalPatternGroup.TokenId = 17;
							// This is the only group in the constructor that sets CaseSensitivity,
							// so letters in its pattern match in either case. Every other group
							// keeps the default for its group type.
							lexicalPatternGroup.CaseSensitivity = QuaneniaSoftware.Text.CaseSensitivity.Insensitive;
							lexicalPatternGroup.LookAheadPattern = Support.StringResolver.ResolveString(26585);
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(50164)));
						// After this, the main state holds seventeen groups, with token IDs 1 to
						// 17. The assignment that follows points lexicalState at the second state,
						// so nothing later adds to the main state.
						lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
                
				// This fetch uses key 26319, the same key given when the state was built and when
				// it was added as a child. A different key here would configure another state or
				// fail to find one.
				lexicalState = lexicalStates[Support.StringResolver.ResolveString(26319)];
					// Every token ID used in this state (18 to 21) lies in the range IsKindThree
					// accepts, and this default is the only classification the state names. Its
					// groups below pass a null classification type.
					lexicalState.DefaultClassificationType = classificationTypeProvider.String;
					// Token 18 is this state's default; the ordinary regular-expression group at
					// the end of the state uses the same ID.
					lexicalState.DefaultTokenId = 18;
					// Key 30371 is reused below as the key of the group that also carries token
					// 18, so the default and that group match in both ID and key.
					lexicalState.DefaultTokenKey = Support.StringResolver.ResolveString(30371);

					// LexicalScopes
					lexicalScope = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope();
					// Each of the four extra states gets exactly one scope, created and added
					// here. The scope is then given a start group and an end group, which are set
					// on the scope and never added to the state's LexicalPatternGroups.
					lexicalState.LexicalScopes.Add(lexicalScope);
						// StartLexicalPatternGroup
						lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, Support.StringResolver.ResolveString(30396), null);
							// Token 19 is the start of this scope: an Explicit group with one
							// pattern (key 30433) and no classification type of its own.
							lexicalPatternGroup.TokenId = 19;
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(30433)));
						// Attached as the scope's start group, not as an ordinary group of the
						// state, so it is not among the groups listed under LexicalPatternGroups
						// below.
						lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
						// EndLexicalPatternGroup
						lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.RegularExpression, Support.StringResolver.ResolveString(30438), null);
							// Token 20 ends the scope. Unlike the Explicit start group, it is a
							// regular expression, with one pattern from key 30475.
							lexicalPatternGroup.TokenId = 20;
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(30475)));
						// With start and end in place, the scope for the second state is complete;
						// the groups that follow are the state's ordinary groups.
						lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;

					// LexicalPatternGroups
					lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, Support.StringResolver.ResolveString(30484), null);
							// Token 21 is an Explicit group with one pattern (key 41503) inside
							// the state. Being an ordinary group, it does not affect where the
							// scope starts or ends.
							lexicalPatternGroup.TokenId = 21;
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(41503)));
						lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
					lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.RegularExpression, Support.StringResolver.ResolveString(30371), null);
							// This reuses token ID 18, the state's DefaultTokenId, so tokens from
							// this regular-expression group (pattern key 33315) and tokens
							// carrying the default ID look the same to IsKindThree and any other
							// check on IDs.
							lexicalPatternGroup.TokenId = 18;
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(33315)));
						lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

				// The third state follows exactly the layout of the second: one scope with an
				// Explicit start and a regular-expression end, then one Explicit group and one
				// regular-expression group. Its IDs are 22 to 25, and they end the range
				// IsKindThree accepts.
				lexicalState = lexicalStates[Support.StringResolver.ResolveString(26340)];
					// This state's default is String too, the same as the second state, so both
					// string states differ only in their keys and token IDs.
					lexicalState.DefaultClassificationType = classificationTypeProvider.String;
					// Default token 22 is matched again by this state's last group.
					lexicalState.DefaultTokenId = 22;
					// Key 30543 is used again below as the key of the regular-expression group
					// with token 22, pairing the default with that group the same way the second
					// state does.
					lexicalState.DefaultTokenKey = Support.StringResolver.ResolveString(30543);

					// LexicalScopes
					lexicalScope = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope();
					// This state's single scope, which receives a start and an end group right
					// after.
					lexicalState.LexicalScopes.Add(lexicalScope);
						// StartLexicalPatternGroup
						lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, Support.StringResolver.ResolveString(30572), null);
							// Token 23 opens the scope: Explicit, one pattern from key 30613.
							lexicalPatternGroup.TokenId = 23;
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(30613)));
						// Set as the scope's start, so it is not an ordinary group of the state.
						lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
						// EndLexicalPatternGroup
						lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.RegularExpression, Support.StringResolver.ResolveString(30618), null);
							// Token 24 closes the scope with a regular-expression pattern from key
							// 30655.
							lexicalPatternGroup.TokenId = 24;
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(30655)));
						// Completes the third state's scope; the state's ordinary groups follow.
						lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;

					// LexicalPatternGroups
					lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, Support.StringResolver.ResolveString(30664), null);
							// Token 25, an Explicit group with one pattern (key 50241), is the
							// highest ID IsKindThree accepts. Giving a new string token the next
							// number, 26, would put it in IsKindFour's range instead.
							lexicalPatternGroup.TokenId = 25;
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(50241)));
						lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
					lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.RegularExpression, Support.StringResolver.ResolveString(30543), null);
							// Token 22 again, the same ID as the default, so regular-expression
							// matches from key 35870 come out as the state's default token.
							lexicalPatternGroup.TokenId = 22;
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(35870)));
						lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

				// The fourth state is the first comment state and the smallest one: a scope with
				// token IDs 27 and 28 and a single ordinary group that reuses the default token
				// 26.
				lexicalState = lexicalStates[Support.StringResolver.ResolveString(26361)];
					// From here on, states take the Comment classification, and their IDs 26 to 32
					// are the range IsKindFour accepts.
					lexicalState.DefaultClassificationType = classificationTypeProvider.Comment;
					// Token 26 is the lower bound of IsKindFour; this state's only ordinary group
					// uses it as well.
					lexicalState.DefaultTokenId = 26;
					// Key 30727 is used again as the key of the state's single ordinary group,
					// which carries the same token 26.
					lexicalState.DefaultTokenKey = Support.StringResolver.ResolveString(30727);

					// LexicalScopes
					lexicalScope = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope();
					// This state's single scope, configured with a start and an end group right
					// after.
					lexicalState.LexicalScopes.Add(lexicalScope);
						// StartLexicalPatternGroup
						lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, Support.StringResolver.ResolveString(30756), null);
							// Token 27 starts the scope: Explicit, one pattern from key 33090.
							lexicalPatternGroup.TokenId = 27;
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(33090)));
						// Set as the scope's start, not added to the state's ordinary groups.
						lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
						// EndLexicalPatternGroup
						lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.RegularExpression, Support.StringResolver.ResolveString(30801), null);
							// Token 28 ends the scope, a regular expression like the end groups of
							// the two string states.
							lexicalPatternGroup.TokenId = 28;
							// Key 30842 is used again as the pattern of token 32 in the fifth
							// state. There it is an ordinary group inside that state, not the end
							// of a scope.
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(30842)));
						// Completes the fourth state's scope; a single ordinary group follows.
						lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;

					// LexicalPatternGroups
					lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.RegularExpression, Support.StringResolver.ResolveString(30727), null);
							// The state's only ordinary group carries the default token 26, so
							// every token this state yields apart from its start and end is
							// reported with that one ID.
							lexicalPatternGroup.TokenId = 26;
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(30847)));
						lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

				// The fifth state, the last one configured, is built from the same pieces. Its end
				// group, though, is Explicit, where the three other scopes end with a regular
				// expression, and it has two ordinary groups.
				lexicalState = lexicalStates[Support.StringResolver.ResolveString(34325)];
					// Comment classification again, so tokens 29 to 32 here and 26 to 28 in the
					// fourth state are all counted by IsKindFour.
					lexicalState.DefaultClassificationType = classificationTypeProvider.Comment;
					// Default token 29, reused by this state's last group.
					lexicalState.DefaultTokenId = 29;
					// Key 36144 is used again as the key of the final group, which also carries
					// token 29.
					lexicalState.DefaultTokenKey = Support.StringResolver.ResolveString(36144);

					// LexicalScopes
					lexicalScope = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope();
					// The last scope created by the constructor, given its start and end groups
					// right after.
					lexicalState.LexicalScopes.Add(lexicalScope);
						// StartLexicalPatternGroup
						lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, Support.StringResolver.ResolveString(36173), null);
							// Token 30 starts the scope: Explicit, one pattern from key 36214.
							lexicalPatternGroup.TokenId = 30;
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(36214)));
						// Set as the scope's start, not as an ordinary group.
						lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
						// EndLexicalPatternGroup
						lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, Support.StringResolver.ResolveString(36219), null);
							// Token 31 ends the scope. It is the only end group defined with the
							// Explicit type, so its pattern (key 36260) is given as a literal, not
							// as a regular expression.
							lexicalPatternGroup.TokenId = 31;
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(36260)));
						// Completes the fifth and last scope; the state's two ordinary groups
						// follow.
						lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;

					// LexicalPatternGroups
					lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.RegularExpression, Support.StringResolver.ResolveString(36265), null);
							// Token 32, the highest ID in the file and the upper bound of
							// IsKindFour. It reuses pattern key 30842 from the fourth state's end
							// group, but here it is an ordinary group, and this scope ends only
							// through the end group with key 36260.
							lexicalPatternGroup.TokenId = 32;
							// Same pattern key as the fourth state's scope end. Changing what
							// 30842 resolves to would change both that end pattern and this token
							// at once.
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(30842)));
						lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
					lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.RegularExpression, Support.StringResolver.ResolveString(36144), null);
							// The final group carries token 29, matching the state's
							// DefaultTokenId, just as each other extra state ends with a group
							// that repeats its default ID.
							lexicalPatternGroup.TokenId = 29;
							lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(42317)));
						// This is the last group attached in the constructor. After it, the lexer
						// holds five states and token IDs 1 through 32, and nothing further is
						// configured.
						lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
        }
    }
}
