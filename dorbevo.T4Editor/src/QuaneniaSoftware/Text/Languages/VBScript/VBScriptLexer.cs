/*
 * Builds a table-driven VBScript lexer entirely in the constructor. Four lexical states are keyed
 * by strings from StringResolver.ResolveString and filled with explicit and regex pattern groups,
 * scopes and token ids 1 through 25. The code state holds the keyword, identifier, operator and
 * number groups, and lists the other three states as its children. Each child state has its own
 * scopes, default token and fallback group. The explicit IGenericTokenClassifier members answer
 * queries by token id: two check hard-coded ranges that must match the ids assigned here, and the
 * rest delegate to VBScriptTokenId.
 */
#pragma warning disable 1591

namespace QuaneniaSoftware.Text.Languages.VBScript {

	using System;
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Lexing;
	using QuaneniaSoftware.Text.Lexing.Implementation;
	using Support;

	/// <summary>Represents a <see cref="DynamicLexer"/> for the VBScript language.</summary>
	public class VBScriptLexer : DynamicLexer, IGenericTokenClassifier {

		/// <summary>
		/// Delegates to VBScriptTokenId; the identifier group below is the one given token id 10 in
		/// this lexer.
		/// </summary>
		bool IGenericTokenClassifier.IsKindOne(int id) {
			return QuaneniaSoftware.Text.Languages.VBScript.VBScriptTokenId.IsIdentifierClassificationType(id);
		}
		/// <summary>
		/// Delegates to VBScriptTokenId; the keyword groups below use token ids 6 through 9.
		/// </summary>
		bool IGenericTokenClassifier.IsKindTwo(int id) {
			return QuaneniaSoftware.Text.Languages.VBScript.VBScriptTokenId.IsKeywordClassificationType(id);
		}
		/// <summary>
		/// Ids 15 through 18 inclusive are exactly the ids set on the state with id 2: its default
		/// id and fallback group use 15, its scope start uses 16, its scope end uses 17 and its
		/// inner group uses 18. For example, 17 returns true, while 14 (the last number group) and
		/// 19 return false. Renumbering any group of that state means moving this range with it.
		/// </summary>
		bool IGenericTokenClassifier.IsKindThree(int id) {
			return (id >= 15) && (id <= 18);
		}
		/// <summary>
		/// Ids 19 through 21 cover the state with id 3: 19 for its default and fallback group, 20
		/// for both scope starts and 21 for both scope ends. Id 22, the default of the state with
		/// id 4, falls outside, so 18 and 22 both return false.
		/// </summary>
		bool IGenericTokenClassifier.IsKindFour(int id) {
			return (id >= 19) && (id <= 21);
		}
		/// <summary>
		/// Delegates to VBScriptTokenId; the three number groups below use token ids 12, 13 and 14,
		/// each with the same Number classification.
		/// </summary>
		bool IGenericTokenClassifier.IsKindFive(int id) {
			return QuaneniaSoftware.Text.Languages.VBScript.VBScriptTokenId.IsNumberClassificationType(id);
		}
		/// <summary>
		/// Delegates to VBScriptTokenId; the single operator group below uses token id 11.
		/// </summary>
		bool IGenericTokenClassifier.IsKindSix(int id) {
			return QuaneniaSoftware.Text.Languages.VBScript.VBScriptTokenId.IsOperatorClassificationType(id);
		}
		/// <summary>
		/// Delegates to VBScriptTokenId; in this lexer the groups carrying the PreprocessorKeyword
		/// classification are the scope starts with token ids 23 and 25.
		/// </summary>
		bool IGenericTokenClassifier.IsKindSeven(int id) {
			return QuaneniaSoftware.Text.Languages.VBScript.VBScriptTokenId.IsPreprocessorKeywordClassificationType(id);
		}
		/// <summary>Initializes a new instance of the <b>VBScriptLexer</b> class.</summary>
		/// <param name="classificationTypeProvider">The <see cref="IVBScriptClassificationTypeProvider"/> that provides classifications for lexical analysis.</param>
		/// <exception cref="ArgumentNullException"><i>classificationTypeProvider</i> is <see langword="null"/>.</exception>
		public VBScriptLexer(IVBScriptClassificationTypeProvider classificationTypeProvider) {
			// Validate parameters
			if (classificationTypeProvider == null) throw new ArgumentNullException(StringResolver.ResolveString(26282));
			
			// Initialize
			var newLexicalStates = this.LexicalStates;
			// Giving the default state id 1 leaves ids 2, 3 and 4 for the states added next, so
			// each state has its own id.
			this.DefaultLexicalState.Id = 1;
			// Each state is registered under a resolved string key, and the same keys are used
			// later to fetch the states back from the collection. The key and the id must
			// therefore stay paired in both places.
			newLexicalStates.Add(new DynamicLexicalState(2, StringResolver.ResolveString(23861)));
			// The state with id 3 is fetched later by this same key, 25707, and set up with two
			// scopes.
			newLexicalStates.Add(new DynamicLexicalState(3, StringResolver.ResolveString(25707)));
			// The state with id 4 is fetched later by this same key, 34350, and has no default
			// classification of its own.
			newLexicalStates.Add(new DynamicLexicalState(4, StringResolver.ResolveString(34350)));
			
			// State: Code
			DynamicLexicalState state0 = null;
			// This single variable is reused for every group in state0. Each group is added to
			// LexicalPatternGroups before the variable is reassigned, so moving an Add past the
			// next assignment would lose that group.
			DynamicLexicalPatternGroup state0PatternGroup = null;
			// Key 26386 is not one of the three keys added just above, so this lookup depends on a
			// state already present in LexicalStates.
			state0 = newLexicalStates[StringResolver.ResolveString(26386)];
			// AutoCorrect is set as the default for this state's groups. The token-23 and token-25
			// groups in the state with id 4 set the same value on themselves.
			state0.DefaultCaseSensitivity = CaseSensitivity.AutoCorrect;
			// The three states added above become children of state0. Their scope start groups are
			// what switch lexing from code into them.
			state0.ChildLexicalStates.Add(newLexicalStates[StringResolver.ResolveString(23861)]);
			state0.ChildLexicalStates.Add(newLexicalStates[StringResolver.ResolveString(25707)]);
			state0.ChildLexicalStates.Add(newLexicalStates[StringResolver.ResolveString(34350)]);
			
			// Token 1 is a regex group with a null classification, so matched text gets an id but
			// no classification type.
			state0PatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(26399), null);
			state0PatternGroup.TokenId = 1;
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26416)));
			state0.LexicalPatternGroups.Add(state0PatternGroup);
			// Token 2 uses pattern key 26458. The end groups of every comment scope and
			// preprocessor scope use this same key.
			state0PatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(26437), null);
			state0PatternGroup.TokenId = 2;
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26458)));
			state0.LexicalPatternGroups.Add(state0PatternGroup);
			// Tokens 3, 4 and 5 are explicit groups with no classification. Each gets a distinct
			// id that the classifier ranges do not include.
			state0PatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(26483), null);
			state0PatternGroup.TokenId = 3;
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(23001)));
			state0.LexicalPatternGroups.Add(state0PatternGroup);
			state0PatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(26504), null);
			state0PatternGroup.TokenId = 4;
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(23024)));
			state0.LexicalPatternGroups.Add(state0PatternGroup);
			// Token 5 holds two explicit patterns, and either one yields the same id.
			state0PatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(30152), null);
			state0PatternGroup.TokenId = 5;
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(1691)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30184)));
			state0.LexicalPatternGroups.Add(state0PatternGroup);
			// Keywords
			state0PatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(34526), classificationTypeProvider.Keyword);
			// Token 6 is the first keyword group. Look-behind key 38937 and look-ahead key 26585
			// are shared by all four keyword groups and by the second comment scope start, so
			// changing what either key resolves to changes word boundaries in all of them.
			state0PatternGroup.TokenId = 6;
			state0PatternGroup.LookBehindPattern = StringResolver.ResolveString(38937);
			state0PatternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
			// Pattern key 23593 is also the group key of the token-7 group below.
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(23593)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(23615)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86874)));
			// Key 86887 is listed again in the token-9 group, so the same text appears under two
			// keyword token ids with the same classification.
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86887)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(23695)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(23731)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(23771)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(23807)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(23713)));
			// Key 23861 is also the key of the state with id 2, and it is listed again in the
			// token-9 group.
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(23861)));
			// Key 86896 is listed again in the token-9 group as well.
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86896)));
			state0.LexicalPatternGroups.Add(state0PatternGroup);
			// Token 7 is a keyword group with two patterns and the same look-around keys as token
			// 6.
			state0PatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(23593), classificationTypeProvider.Keyword);
			state0PatternGroup.TokenId = 7;
			state0PatternGroup.LookBehindPattern = StringResolver.ResolveString(38937);
			state0PatternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86483)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86492)));
			state0.LexicalPatternGroups.Add(state0PatternGroup);
			// Token 8 is a keyword group with eight patterns, keyed consecutively from 86501 in
			// steps of five.
			state0PatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(86905), classificationTypeProvider.Keyword);
			state0PatternGroup.TokenId = 8;
			state0PatternGroup.LookBehindPattern = StringResolver.ResolveString(38937);
			state0PatternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86501)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86506)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86511)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86516)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86521)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86526)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86531)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86536)));
			state0.LexicalPatternGroups.Add(state0PatternGroup);
			// Token 9 is the largest keyword group. Its patterns are kept in the order they are
			// added, and several keys repeat entries already given to token 6.
			state0PatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(25746), classificationTypeProvider.Keyword);
			state0PatternGroup.TokenId = 9;
			state0PatternGroup.LookBehindPattern = StringResolver.ResolveString(38937);
			state0PatternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86926)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86931)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86940)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86945)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86950)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86955)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86964)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86973)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86982)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86991)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87000)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87009)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87018)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87023)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87032)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87041)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87050)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87059)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87064)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87081)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87090)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87099)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87112)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87125)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87138)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87155)));
			// Repeats key 86887 from the token-6 group.
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86887)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87168)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87173)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87178)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87183)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87192)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87201)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87210)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(79340)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87219)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87228)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(5901)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87237)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87258)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87271)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87280)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87293)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87298)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87307)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87312)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87333)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87354)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87371)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87392)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(43922)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87397)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87410)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87423)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87432)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87437)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87446)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87451)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87460)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87465)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87478)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87491)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87500)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87505)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87518)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87527)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87540)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87549)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87562)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87575)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87584)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87593)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87602)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87611)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87616)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87621)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87638)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87647)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87652)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87661)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87670)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87675)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87684)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87697)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87706)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87715)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87720)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87729)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87742)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(34508)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87747)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87752)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87757)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87766)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(39958)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87779)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87788)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87801)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87810)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87823)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87832)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87837)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87846)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87851)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87860)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87869)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87902)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87935)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87968)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87985)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87994)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88003)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88016)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88021)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88026)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88031)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88040)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88049)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88054)));
			// Repeats key 23861 from the token-6 group.
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(23861)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88067)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88084)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88089)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88094)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88103)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88112)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88129)));
			// Repeats key 86896 from the token-6 group.
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86896)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88142)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88147)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88156)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88169)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88178)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88187)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88200)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88217)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88230)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88239)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88248)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88257)));
			// The token-9 group is added after all its patterns are in place, just as the smaller
			// keyword groups were.
			state0.LexicalPatternGroups.Add(state0PatternGroup);
			// Identifier
			state0PatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(25729), classificationTypeProvider.Identifier);
			// Token 10 is a regex group with no look-around. It is added after every keyword
			// group, so it follows them in LexicalPatternGroups.
			state0PatternGroup.TokenId = 10;
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(33039)));
			state0.LexicalPatternGroups.Add(state0PatternGroup);
			// Operators
			state0PatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(33342), classificationTypeProvider.Operator);
			// Token 11 holds thirteen explicit operator patterns. Unlike the keyword groups, it
			// has no look-behind or look-ahead.
			state0PatternGroup.TokenId = 11;
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35342)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30179)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(22754)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(3975)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30189)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35367)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(50696)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(15454)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30204)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35372)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30209)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(3746)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35352)));
			state0.LexicalPatternGroups.Add(state0PatternGroup);
			// Numbers
			state0PatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(33095), classificationTypeProvider.Number);
			// Token 12 has two regex patterns. It sets only the shared look-ahead key 26585 and no
			// look-behind.
			state0PatternGroup.TokenId = 12;
			state0PatternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(33112)));
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(33173)));
			state0.LexicalPatternGroups.Add(state0PatternGroup);
			// Token 13 is a single-pattern number group with the same look-ahead as token 12.
			state0PatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(33214), classificationTypeProvider.Number);
			state0PatternGroup.TokenId = 13;
			state0PatternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(33235)));
			state0.LexicalPatternGroups.Add(state0PatternGroup);
			// Token 14 is the last group in state0. It is another single-pattern number group with
			// the same look-ahead.
			state0PatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35569), classificationTypeProvider.Number);
			state0PatternGroup.TokenId = 14;
			state0PatternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
			state0PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86615)));
			state0.LexicalPatternGroups.Add(state0PatternGroup);
			
			// State: String
			DynamicLexicalState state1 = null;
			// State1 uses one scope; its start and end groups are built into state1PatternGroup
			// before they are assigned.
			DynamicLexicalScope state1Scope0 = null;
			DynamicLexicalPatternGroup state1PatternGroup = null;
			// The same key that registered the state with id 2 fetches it back here.
			state1 = newLexicalStates[StringResolver.ResolveString(23861)];
			// Text in this state that no group matches takes the String classification, token id
			// 15 and the key set next.
			state1.DefaultClassificationType = classificationTypeProvider.String;
			state1.DefaultTokenId = 15;
			// This default key and id equal the key 35883 and token 15 of the fallback group at
			// the end of this state. Matched and unmatched text therefore carry the same id, and
			// IsKindThree treats both alike.
			state1.DefaultTokenKey = StringResolver.ResolveString(35883);
			// A single scope is added, so this state has one start group and one end group.
			state1Scope0 = new DynamicLexicalScope();
			state1.LexicalScopes.Add(state1Scope0);
			
			state1PatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(35900), null);
			state1PatternGroup.TokenId = 16;
			state1PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30433)));
			// The start group is attached to the scope rather than added to LexicalPatternGroups,
			// so it is not one of the state's inner groups.
			state1Scope0.StartLexicalPatternGroup = state1PatternGroup;
			// The end group is a regex with token 17; inside this state, reaching it closes the
			// scope.
			state1PatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35929), null);
			state1PatternGroup.TokenId = 17;
			state1PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30475)));
			state1Scope0.EndLexicalPatternGroup = state1PatternGroup;
			// Token 18 is the first inner group, an explicit pattern tried within the state.
			state1PatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(35954), null);
			state1PatternGroup.TokenId = 18;
			state1PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30525)));
			state1.LexicalPatternGroups.Add(state1PatternGroup);
			// The inner regex group reuses token 15 and key 35883, matching the state's defaults.
			state1PatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35883), null);
			state1PatternGroup.TokenId = 15;
			state1PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30530)));
			state1.LexicalPatternGroups.Add(state1PatternGroup);
			
			// State: Comment
			DynamicLexicalState state2 = null;
			// State2 has two scopes, each with its own start and end group.
			DynamicLexicalScope state2Scope0 = null;
			DynamicLexicalScope state2Scope1 = null;
			DynamicLexicalPatternGroup state2PatternGroup = null;
			state2 = newLexicalStates[StringResolver.ResolveString(25707)];
			// Unmatched text in this state takes the Comment classification and default token 19.
			state2.DefaultClassificationType = classificationTypeProvider.Comment;
			state2.DefaultTokenId = 19;
			// Key 35987 and id 19 equal those of the fallback group added last in this state.
			state2.DefaultTokenKey = StringResolver.ResolveString(35987);
			state2Scope0 = new DynamicLexicalScope();
			state2.LexicalScopes.Add(state2Scope0);
			
			// The first scope start is token 20, an explicit pattern with no look-around.
			state2PatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(36004), null);
			state2PatternGroup.TokenId = 20;
			state2PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30613)));
			state2Scope0.StartLexicalPatternGroup = state2PatternGroup;
			// Token 21 ends the scope with pattern key 26458, the same pattern as the token-2
			// group in state0.
			state2PatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(36033), null);
			state2PatternGroup.TokenId = 21;
			state2PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26458)));
			state2Scope0.EndLexicalPatternGroup = state2PatternGroup;
			// The second scope reuses group key 36004 and token ids 20 and 21, so IsKindFour
			// cannot tell which scope produced a token.
			state2Scope1 = new DynamicLexicalScope();
			state2.LexicalScopes.Add(state2Scope1);
			state2PatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(36004), null);
			state2PatternGroup.TokenId = 20;
			// This start group uses the same look-behind and look-ahead keys as the keyword groups
			// in state0. It differs from the first start by these and by pattern 86699.
			state2PatternGroup.LookBehindPattern = StringResolver.ResolveString(38937);
			state2PatternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
			state2PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86699)));
			state2Scope1.StartLexicalPatternGroup = state2PatternGroup;
			// The end group is identical to the first scope's, with token 21 and pattern 26458.
			state2PatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(36033), null);
			state2PatternGroup.TokenId = 21;
			state2PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26458)));
			state2Scope1.EndLexicalPatternGroup = state2PatternGroup;
			// The regex fallback uses token 19 and key 35987, the same as the state's defaults.
			state2PatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35987), null);
			state2PatternGroup.TokenId = 19;
			state2PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(37047)));
			state2.LexicalPatternGroups.Add(state2PatternGroup);
			
			// State: PreprocessorDeclaration
			DynamicLexicalState state3 = null;
			// State3 mirrors state2 with two scopes, but each scope has its own start key and
			// token id.
			DynamicLexicalScope state3Scope0 = null;
			DynamicLexicalScope state3Scope1 = null;
			DynamicLexicalPatternGroup state3PatternGroup = null;
			// The state with id 4 is fetched by the key it was registered under.
			state3 = newLexicalStates[StringResolver.ResolveString(34350)];
			// No DefaultClassificationType is set here, unlike the other two child states. Default
			// id 22 lies outside both hard-coded classifier ranges.
			state3.DefaultTokenId = 22;
			state3.DefaultTokenKey = StringResolver.ResolveString(36319);
			state3Scope0 = new DynamicLexicalScope();
			state3.LexicalScopes.Add(state3Scope0);
			
			// Token 23 opens the first scope. It is the only kind of group here, together with
			// token 25, that carries a classification (PreprocessorKeyword). It sets AutoCorrect
			// case itself and uses only a look-ahead.
			state3PatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(24347), classificationTypeProvider.PreprocessorKeyword);
			state3PatternGroup.TokenId = 23;
			state3PatternGroup.CaseSensitivity = CaseSensitivity.AutoCorrect;
			state3PatternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
			state3PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86749)));
			state3Scope0.StartLexicalPatternGroup = state3PatternGroup;
			// Token 24 ends the scope with the shared end pattern 26458.
			state3PatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(36406), null);
			state3PatternGroup.TokenId = 24;
			state3PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26458)));
			state3Scope0.EndLexicalPatternGroup = state3PatternGroup;
			// The second scope is built the same way as the first, with a different start.
			state3Scope1 = new DynamicLexicalScope();
			state3.LexicalScopes.Add(state3Scope1);
			// Token 25 uses group key 39567 and pattern 86844. Otherwise it matches the token-23
			// start, including AutoCorrect case and the look-ahead.
			state3PatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(39567), classificationTypeProvider.PreprocessorKeyword);
			state3PatternGroup.TokenId = 25;
			state3PatternGroup.CaseSensitivity = CaseSensitivity.AutoCorrect;
			state3PatternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
			state3PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86844)));
			state3Scope1.StartLexicalPatternGroup = state3PatternGroup;
			// Both scopes end with token 24, so the end token does not show which scope was open.
			state3PatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(36406), null);
			state3PatternGroup.TokenId = 24;
			state3PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26458)));
			state3Scope1.EndLexicalPatternGroup = state3PatternGroup;
			// The fallback group's token 22 and key 36319 match the state's defaults, so matched
			// and unmatched text share one id.
			state3PatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(36319), null);
			state3PatternGroup.TokenId = 22;
			state3PatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(37047)));
			state3.LexicalPatternGroups.Add(state3PatternGroup);
		}
	}
}

#pragma warning restore 1591
