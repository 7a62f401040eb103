/*
 * Builds a lexer by filling the base DynamicLexer's state collection in the constructor. The state
 * configured first gets numbered pattern groups for keywords, identifiers, operators and numbers,
 * and lists four child states. Each child state opens a scope on a start group, closes it on an
 * end group, and gives a default token to text that no group matches. Every token id the
 * constructor assigns is a plain integer from 1 to 52, and the explicit IGenericTokenClassifier
 * methods sort such ids into seven kinds by asking VBTokenId, adding a few delimiter ids by hand.
 * All names, keys and patterns come from StringResolver calls, and the states must be added before
 * they are looked up by name.
 */
using System;
using QuaneniaSoftware.Text.Lexing.Implementation;
using QuaneniaSoftware.Text.Utility;
using Support;
namespace QuaneniaSoftware.Text.Languages.VB
{
	/// <summary>Represents a lexer that performs lexical analysis for the VB language.</summary>
	public class VBLexer : DynamicLexer, IGenericTokenClassifier
	{
		/// <summary>
		/// Kind one rests wholly on VBTokenId's identifier test. The constructor attaches the
		/// identifier classification type only to token 31, the regex group that follows all
		/// keyword groups in the first state.
		/// </summary>
		bool IGenericTokenClassifier.IsKindOne(int tokenId)
		{
			return VBTokenId.IsIdentifierClassificationType(tokenId);
		}
		/// <summary>
		/// Kind two rests wholly on VBTokenId's keyword test. The constructor attaches the keyword
		/// classification type to tokens 5 through 23 and 25 through 30; token 24 sits among them
		/// but is built with a null classification type.
		/// </summary>
		bool IGenericTokenClassifier.IsKindTwo(int tokenId)
		{
			return VBTokenId.IsKeywordClassificationType(tokenId);
		}
		/// <summary>
		/// Kind three combines VBTokenId's string test with three ids named directly. These are the
		/// string state's scope start (37), its scope end (38) and its explicit group (39), all
		/// built with a null classification type. Listing them here puts the delimiters in the same
		/// kind as the string body, whatever VBTokenId's own test accepts.
		/// </summary>
		bool IGenericTokenClassifier.IsKindThree(int tokenId)
		{
			// The || chain short-circuits, so the literal comparisons run only when the VBTokenId
			// test returns false. IsKindThree(38) returns true whatever that test says.
			// IsKindThree(36), the string state's default token, depends only on the test, because
			// 36 is not one of the listed ids.
			return VBTokenId.IsStringClassificationType(tokenId) || tokenId == 37 || tokenId == 38 || tokenId == 39;
		}
		/// <summary>
		/// Kind four covers ordinary comments and XML documentation comments together. The listed
		/// ids are the comment scope start and end (41, 42), the XML documentation scope start and
		/// end (44, 45), and the regex group 48 in the XML documentation state. All five are built
		/// with a null classification type.
		/// </summary>
		bool IGenericTokenClassifier.IsKindFour(int tokenId)
		{
			// Three VBTokenId tests are ORed with the listed ids, so any one of them can make the
			// result true. For example, IsKindFour(43), the XML documentation state's default
			// token, depends only on those three tests, because 43 is not listed. IsKindFour(44)
			// returns true without consulting the XML documentation tests at all.
			return VBTokenId.IsCommentClassificationType(tokenId) || tokenId == 41 || tokenId == 42 || tokenId == 44 || tokenId == 45 || tokenId == 48
				|| VBTokenId.IsXmlDocumentationCommentClassificationType(tokenId) || VBTokenId.IsXmlDocumentationTagClassificationType(tokenId);
		}
		/// <summary>
		/// Kind five rests wholly on VBTokenId's number test. The constructor attaches the number
		/// classification type to tokens 33, 34 and 35, the three regex groups at the end of the
		/// first state.
		/// </summary>
		bool IGenericTokenClassifier.IsKindFive(int tokenId)
		{
			return VBTokenId.IsNumberClassificationType(tokenId);
		}
		/// <summary>
		/// Kind six rests wholly on VBTokenId's operator test. The constructor attaches the
		/// operator classification type only to token 32, the explicit group with twenty patterns.
		/// </summary>
		bool IGenericTokenClassifier.IsKindSix(int tokenId)
		{
			return VBTokenId.IsOperatorClassificationType(tokenId);
		}
		/// <summary>
		/// Kind seven rests wholly on VBTokenId's preprocessor keyword test. The constructor
		/// attaches the preprocessor keyword classification type only to tokens 50 and 52, the
		/// scope starts of the fifth state.
		/// </summary>
		bool IGenericTokenClassifier.IsKindSeven(int tokenId)
		{
			return VBTokenId.IsPreprocessorKeywordClassificationType(tokenId);
		}
		/// <summary>Initializes a new instance of the <see cref="VBLexer"/> class.</summary>
		/// <param name="classificationTypeProvider"><see cref="IVBClassificationTypeProvider" /> object used to retrieve the classification types for each token.</param>
		/// <exception cref="ArgumentNullException"><paramref name="classificationTypeProvider"/> is <see langword="null"/>.</exception>
		public VBLexer(IVBClassificationTypeProvider classificationTypeProvider)
		{
			// The check runs before the provider is read. Every classified group below reads a
			// property from it, such as Keyword, Identifier, String, Comment or
			// PreprocessorKeyword.
			if (classificationTypeProvider == null)
			{
				// The exception message argument is supplied by the resolver like every other
				// string here.
				throw new ArgumentNullException(StringResolver.ResolveString(26282));
			}
			// Keeps a local reference to the base class collection; every state add and every
			// lookup by name below goes through it.
			IKeyedObservableCollection<DynamicLexicalState> states = LexicalStates;
			// The default state takes id 1, and the four states added next take ids 2 to 5, so the
			// state ids never repeat.
			base.DefaultLexicalState.Id = 1;
			// Each added state gets an id and a name from the resolver, and these names are the
			// keys used to index states below. State 2 is set up later with the String default
			// classification and token 36.
			states.Add(new DynamicLexicalState(2, StringResolver.ResolveString(23861)));
			// State 3 is set up later with the Comment default classification and token 40.
			states.Add(new DynamicLexicalState(3, StringResolver.ResolveString(25707)));
			// State 4 is set up later with the XmlDocumentationComment default classification and
			// token 43.
			states.Add(new DynamicLexicalState(4, StringResolver.ResolveString(3355)));
			// State 5 is set up later with default token 49 and two preprocessor scopes, but with
			// no default classification type.
			states.Add(new DynamicLexicalState(5, StringResolver.ResolveString(34350)));
			// The next three variables are working slots reused throughout. Reassigning one only
			// changes which object the following setters touch; groups, scopes and states already
			// added stay in their collections.
			DynamicLexicalState lexicalState_ = null;
			DynamicLexicalScope lexicalScope_ = null;
			DynamicLexicalPatternGroup lexicalPatternGroup_ = null;
			// The lookup key here is none of the four resolver ids used as names above, so this
			// resolves a state other than those four. That state receives token groups 1 through
			// 35 and lists the four as children.
			lexicalState_ = states[StringResolver.ResolveString(26386)];
			// Sets AutoCorrect as this state's default case sensitivity. The two preprocessor
			// start groups in state 5 set the same value on themselves directly.
			lexicalState_.DefaultCaseSensitivity = CaseSensitivity.AutoCorrect;
			// Each child lookup passes the same resolver id used as a name when the states were
			// added, so each one finds one of those four states. The order here is ids 2, 4, 3, 5,
			// not the order in which they were added.
			lexicalState_.ChildLexicalStates.Add(states[StringResolver.ResolveString(23861)]);
			lexicalState_.ChildLexicalStates.Add(states[StringResolver.ResolveString(3355)]);
			lexicalState_.ChildLexicalStates.Add(states[StringResolver.ResolveString(25707)]);
			lexicalState_.ChildLexicalStates.Add(states[StringResolver.ResolveString(34350)]);
			// Group 1 is a regex group built with a null classification type, unlike the keyword,
			// identifier, operator and number groups further down.
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(26399), null);
			lexicalPatternGroup_.TokenId = 1;
			// Each group gets its token id before being added, and the classifier methods above
			// test these same integers.
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26416)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			// Group 2's pattern uses resolver id 26458, which is reused as the end pattern of both
			// comment scopes, the XML documentation scope and both preprocessor scopes.
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(26437), null);
			lexicalPatternGroup_.TokenId = 2;
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26458)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			// Groups 3 and 4 are explicit groups with a null classification type and a single
			// pattern each.
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(26483), null);
			lexicalPatternGroup_.TokenId = 3;
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(23001)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(26504), null);
			lexicalPatternGroup_.TokenId = 4;
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(23024)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			// Group 5 is the first keyword group and carries four patterns. It sets the
			// look-behind 38937 and look-ahead 26585 pair, which is reused on every keyword group
			// and on the second comment scope start. The number groups reuse only the look-ahead.
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(88560), classificationTypeProvider.Keyword);
			lexicalPatternGroup_.TokenId = 5;
			// The look-around patterns are set on the group as a whole, so they apply to every
			// pattern later added to it.
			lexicalPatternGroup_.LookBehindPattern = StringResolver.ResolveString(38937);
			lexicalPatternGroup_.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88577)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88590)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88611)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87271)));
			// A group is added to the state only after its token id, look-arounds and patterns are
			// set; the variable is then free for the next group.
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			// Groups 6 through 23 repeat one shape: explicit, keyword classification, the shared
			// look-around pair and a single pattern. Only the key, the token id and the pattern's
			// resolver id change from one group to the next.
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(88632), classificationTypeProvider.Keyword);
			lexicalPatternGroup_.TokenId = 6;
			lexicalPatternGroup_.LookBehindPattern = StringResolver.ResolveString(38937);
			lexicalPatternGroup_.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88084)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			// Token 7 follows the same shape, so IsKindTwo depends only on VBTokenId's keyword
			// test for it, as it does for every keyword id.
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(88649), classificationTypeProvider.Keyword);
			lexicalPatternGroup_.TokenId = 7;
			lexicalPatternGroup_.LookBehindPattern = StringResolver.ResolveString(38937);
			lexicalPatternGroup_.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(43922)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(88670), classificationTypeProvider.Keyword);
			lexicalPatternGroup_.TokenId = 8;
			lexicalPatternGroup_.LookBehindPattern = StringResolver.ResolveString(38937);
			lexicalPatternGroup_.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(39958)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(88691), classificationTypeProvider.Keyword);
			lexicalPatternGroup_.TokenId = 9;
			lexicalPatternGroup_.LookBehindPattern = StringResolver.ResolveString(38937);
			lexicalPatternGroup_.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87032)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			// Group 10 starts a run where each key and pattern use separate resolver ids, as in
			// every keyword group except group 27.
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(88708), classificationTypeProvider.Keyword);
			lexicalPatternGroup_.TokenId = 10;
			lexicalPatternGroup_.LookBehindPattern = StringResolver.ResolveString(38937);
			lexicalPatternGroup_.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88733)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(88746), classificationTypeProvider.Keyword);
			lexicalPatternGroup_.TokenId = 11;
			lexicalPatternGroup_.LookBehindPattern = StringResolver.ResolveString(38937);
			lexicalPatternGroup_.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88763)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(88772), classificationTypeProvider.Keyword);
			lexicalPatternGroup_.TokenId = 12;
			lexicalPatternGroup_.LookBehindPattern = StringResolver.ResolveString(38937);
			lexicalPatternGroup_.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88797)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			// Group 13 follows the shared shape. Adding a keyword here means adding a pattern to
			// an existing group or creating a group with a fresh token id; an existing id must not
			// be reused, because the classifier methods test ids.
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(88810), classificationTypeProvider.Keyword);
			lexicalPatternGroup_.TokenId = 13;
			lexicalPatternGroup_.LookBehindPattern = StringResolver.ResolveString(38937);
			lexicalPatternGroup_.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88831)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(88840), classificationTypeProvider.Keyword);
			lexicalPatternGroup_.TokenId = 14;
			lexicalPatternGroup_.LookBehindPattern = StringResolver.ResolveString(38937);
			lexicalPatternGroup_.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88865)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(88878), classificationTypeProvider.Keyword);
			lexicalPatternGroup_.TokenId = 15;
			lexicalPatternGroup_.LookBehindPattern = StringResolver.ResolveString(38937);
			lexicalPatternGroup_.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86229)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(88899), classificationTypeProvider.Keyword);
			lexicalPatternGroup_.TokenId = 16;
			lexicalPatternGroup_.LookBehindPattern = StringResolver.ResolveString(38937);
			lexicalPatternGroup_.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86275)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(88924), classificationTypeProvider.Keyword);
			lexicalPatternGroup_.TokenId = 17;
			lexicalPatternGroup_.LookBehindPattern = StringResolver.ResolveString(38937);
			lexicalPatternGroup_.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86325)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(88949), classificationTypeProvider.Keyword);
			lexicalPatternGroup_.TokenId = 18;
			lexicalPatternGroup_.LookBehindPattern = StringResolver.ResolveString(38937);
			lexicalPatternGroup_.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88970)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			// Group 19 follows the shared shape with one pattern.
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(88983), classificationTypeProvider.Keyword);
			lexicalPatternGroup_.TokenId = 19;
			lexicalPatternGroup_.LookBehindPattern = StringResolver.ResolveString(38937);
			lexicalPatternGroup_.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89012)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(89033), classificationTypeProvider.Keyword);
			lexicalPatternGroup_.TokenId = 20;
			lexicalPatternGroup_.LookBehindPattern = StringResolver.ResolveString(38937);
			lexicalPatternGroup_.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89054)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(89067), classificationTypeProvider.Keyword);
			lexicalPatternGroup_.TokenId = 21;
			lexicalPatternGroup_.LookBehindPattern = StringResolver.ResolveString(38937);
			lexicalPatternGroup_.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89096)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(89117), classificationTypeProvider.Keyword);
			lexicalPatternGroup_.TokenId = 22;
			lexicalPatternGroup_.LookBehindPattern = StringResolver.ResolveString(38937);
			lexicalPatternGroup_.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89142)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			// Group 23 is the last single-pattern keyword group before the break at token 24.
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(89159), classificationTypeProvider.Keyword);
			lexicalPatternGroup_.TokenId = 23;
			lexicalPatternGroup_.LookBehindPattern = StringResolver.ResolveString(38937);
			lexicalPatternGroup_.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89188)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			// Group 24 breaks the keyword run. It is explicit with a null classification type and
			// no look-arounds, and carries two patterns. IsKindTwo depends only on VBTokenId for
			// id 24.
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(30152), null);
			lexicalPatternGroup_.TokenId = 24;
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(1691)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30184)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			// Group 25 carries sixteen patterns under the shared look-around pair. Its first
			// pattern uses resolver id 23593, the same id that supplies group 26's key.
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(34526), classificationTypeProvider.Keyword);
			lexicalPatternGroup_.TokenId = 25;
			lexicalPatternGroup_.LookBehindPattern = StringResolver.ResolveString(38937);
			lexicalPatternGroup_.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(23593)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(23615)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(23651)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86887)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(23669)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(23695)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(23731)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(23771)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(23807)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(23633)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(23825)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(23713)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(23861)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(23843)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(23749)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(23789)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			// Group 26's key uses resolver id 23593, which also appears as a pattern in group 25.
			// Its two patterns are its own.
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(23593), classificationTypeProvider.Keyword);
			lexicalPatternGroup_.TokenId = 26;
			lexicalPatternGroup_.LookBehindPattern = StringResolver.ResolveString(38937);
			lexicalPatternGroup_.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86483)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86492)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			// Group 27 is the one keyword group whose key and single pattern use the same resolver
			// id, 89209.
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(89209), classificationTypeProvider.Keyword);
			lexicalPatternGroup_.TokenId = 27;
			lexicalPatternGroup_.LookBehindPattern = StringResolver.ResolveString(38937);
			lexicalPatternGroup_.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89209)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			// Group 28 carries eleven patterns under the shared look-around pair.
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(86905), classificationTypeProvider.Keyword);
			lexicalPatternGroup_.TokenId = 28;
			lexicalPatternGroup_.LookBehindPattern = StringResolver.ResolveString(38937);
			lexicalPatternGroup_.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89214)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86501)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89227)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89240)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86516)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89253)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86521)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86526)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86531)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89262)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86536)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			// Group 29 is the largest group: 258 explicit patterns added one by one, all with
			// token id 29, keyword classification and the shared look-around pair. A keyword
			// matched by any of them produces the same token id.
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(25746), classificationTypeProvider.Keyword);
			lexicalPatternGroup_.TokenId = 29;
			lexicalPatternGroup_.LookBehindPattern = StringResolver.ResolveString(38937);
			lexicalPatternGroup_.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89271)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89280)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86945)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(780)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89289)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89298)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89307)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89316)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86955)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86964)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89333)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89342)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87050)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86926)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89355)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86940)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86950)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89372)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89381)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86973)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86982)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89398)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87000)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87009)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89407)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89416)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89425)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89438)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87018)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89447)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87023)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87041)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89456)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89465)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89478)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89491)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87059)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87064)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89508)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87081)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87090)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89517)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89526)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89535)));
			// This pattern uses resolver id 26386, the same id passed as the key when the state
			// holding these groups was looked up.
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26386)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89544)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89561)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89574)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87173)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87178)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87183)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87201)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87192)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(79340)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87219)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87228)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89587)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87280)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87099)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87112)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87125)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87138)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87155)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87168)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89596)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89601)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89622)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89627)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89640)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89645)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87293)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89666)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89675)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89688)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87392)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87432)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87437)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89701)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89714)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89727)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89740)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89757)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89770)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89791)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89804)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89817)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89830)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89851)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87298)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87307)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89864)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87312)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87333)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87354)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87371)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89873)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89886)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89891)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89912)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89925)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89938)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87410)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89955)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87446)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87451)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87460)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89972)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(89989)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90002)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90007)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90020)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90025)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87465)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90034)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87491)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87478)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87500)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90051)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90060)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87505)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87518)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90065)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90078)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90091)));
			// All patterns in this group, whatever their text, produce token 29 and feed the same
			// IsKindTwo result.
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87549)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90104)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87575)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90121)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87584)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87593)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87602)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87611)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90130)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90135)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90148)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90153)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90162)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87647)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87652)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90167)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87661)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87670)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87675)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90176)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90185)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87697)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87684)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87706)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90194)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90211)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90228)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90237)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87715)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87729)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90250)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90271)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90292)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87752)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90297)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90310)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90323)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90340)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90353)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90370)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87766)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90383)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87779)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90396)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87823)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87720)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90409)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87752)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87757)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90414)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87788)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87801)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90431)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87823)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90452)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90461)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90470)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87747)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90475)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90488)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90501)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90506)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90515)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90524)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90537)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90542)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90555)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90564)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87810)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90573)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87832)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87837)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90582)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87846)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87851)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90591)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87860)));
			// The list continues under the same group; there is no per-pattern token id or
			// classification.
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87994)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88016)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90600)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90609)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90618)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90631)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87985)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90648)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90657)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88021)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90670)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90683)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90692)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88026)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90701)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88031)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90706)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88040)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88049)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90711)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90720)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90729)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88054)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90734)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90747)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88067)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90756)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90761)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90782)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90791)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90804)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90821)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88094)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90834)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88142)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90843)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90848)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90857)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88239)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88248)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90866)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88089)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88112)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88129)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88147)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88156)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88169)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88178)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90871)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90880)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88187)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90885)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88217)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88200)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90902)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90911)));
			// This is the last pattern of group 29; the group is added to the state on the next
			// line with all 258 patterns.
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(88257)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			// Group 30 carries fourteen patterns with the same keyword classification and
			// look-around pair, but its own token id.
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(90924), classificationTypeProvider.Keyword);
			lexicalPatternGroup_.TokenId = 30;
			lexicalPatternGroup_.LookBehindPattern = StringResolver.ResolveString(38937);
			lexicalPatternGroup_.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90949)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90962)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90975)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90980)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(90997)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(41375)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(91010)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(91019)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(91028)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(87575)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(91037)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(91046)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(91055)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(91064)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			// Group 31 is the single regex group classified as identifier. It has no look-arounds
			// and comes after every keyword group in this state's list.
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(25729), classificationTypeProvider.Identifier);
			lexicalPatternGroup_.TokenId = 31;
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(33039)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			// Group 32 holds twenty explicit operator patterns with the operator classification
			// and no look-behind or look-ahead.
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(33342), classificationTypeProvider.Operator);
			lexicalPatternGroup_.TokenId = 32;
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30204)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(50696)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35277)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35282)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35287)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35292)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(91073)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35337)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35327)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(22754)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(3975)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30179)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30189)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(3746)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35352)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35342)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35367)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(15454)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35372)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30209)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			// Group 33 is a regex number group with two patterns. It sets only the shared
			// look-ahead 26585 and no look-behind, unlike the keyword groups.
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(33095), classificationTypeProvider.Number);
			lexicalPatternGroup_.TokenId = 33;
			lexicalPatternGroup_.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(33112)));
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(33173)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			// Group 34 has the same number classification and look-ahead as group 33 but a single
			// pattern and its own id.
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(33214), classificationTypeProvider.Number);
			lexicalPatternGroup_.TokenId = 34;
			lexicalPatternGroup_.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(33235)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			// Group 35 is the last group of the first state, with the same number shape and a
			// single pattern.
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35569), classificationTypeProvider.Number);
			lexicalPatternGroup_.TokenId = 35;
			lexicalPatternGroup_.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86615)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			// Switches to state 2 by the same resolver id used to name it, 23861; from here on the
			// setters configure the string state.
			lexicalState_ = states[StringResolver.ResolveString(23861)];
			// Text in this state that no group matches gets the String classification, token id 36
			// and key 35883.
			lexicalState_.DefaultClassificationType = classificationTypeProvider.String;
			lexicalState_.DefaultTokenId = 36;
			lexicalState_.DefaultTokenKey = StringResolver.ResolveString(35883);
			// The scope is added to the state before its groups are assigned. This works because
			// the state holds the scope object itself, which the following lines fill in.
			lexicalScope_ = new DynamicLexicalScope();
			lexicalState_.LexicalScopes.Add(lexicalScope_);
			// Token 37 opens the string scope. It is explicit with a null classification type,
			// which is why IsKindThree lists 37 directly.
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(35900), null);
			lexicalPatternGroup_.TokenId = 37;
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30433)));
			// Start and end groups are attached to the scope, not added to LexicalPatternGroups.
			lexicalScope_.StartLexicalPatternGroup = lexicalPatternGroup_;
			// Token 38 closes the string scope. It is a regex group with a null classification
			// type and is listed directly in IsKindThree.
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35929), null);
			lexicalPatternGroup_.TokenId = 38;
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30475)));
			lexicalScope_.EndLexicalPatternGroup = lexicalPatternGroup_;
			// Group 39 is an ordinary explicit group inside the string state. It is built with a
			// null classification type and is listed directly in IsKindThree.
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(35954), null);
			lexicalPatternGroup_.TokenId = 39;
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30525)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			// This regex group reuses the state's default token id 36 and default key 35883, so
			// text it matches gets the same id and key as text no group matches.
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35883), null);
			lexicalPatternGroup_.TokenId = 36;
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30530)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			// Switches to state 3 by the resolver id used to name it; the comment state's
			// unmatched text gets the Comment classification, token 40 and key 35987.
			lexicalState_ = states[StringResolver.ResolveString(25707)];
			lexicalState_.DefaultClassificationType = classificationTypeProvider.Comment;
			lexicalState_.DefaultTokenId = 40;
			lexicalState_.DefaultTokenKey = StringResolver.ResolveString(35987);
			// The first comment scope opens on token 41 with pattern 30613 and no look-arounds.
			lexicalScope_ = new DynamicLexicalScope();
			lexicalState_.LexicalScopes.Add(lexicalScope_);
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(36004), null);
			lexicalPatternGroup_.TokenId = 41;
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30613)));
			lexicalScope_.StartLexicalPatternGroup = lexicalPatternGroup_;
			// Token 42 closes the scope with the shared resolver pattern 26458, the same one used
			// by group 2 in the first state.
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(36033), null);
			lexicalPatternGroup_.TokenId = 42;
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26458)));
			lexicalScope_.EndLexicalPatternGroup = lexicalPatternGroup_;
			// The second comment scope reuses token ids 41 and 42 and the same keys. So IsKindFour
			// treats both scopes alike even though their start patterns differ.
			lexicalScope_ = new DynamicLexicalScope();
			lexicalState_.LexicalScopes.Add(lexicalScope_);
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(36004), null);
			lexicalPatternGroup_.TokenId = 41;
			// Only this start group carries the keyword look-around pair. Its single pattern 86699
			// is therefore bounded on both sides like the keyword groups, while pattern 30613 in
			// the first scope is not.
			lexicalPatternGroup_.LookBehindPattern = StringResolver.ResolveString(38937);
			lexicalPatternGroup_.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86699)));
			lexicalScope_.StartLexicalPatternGroup = lexicalPatternGroup_;
			// The end group repeats the first scope's closing group field for field, as a separate
			// object.
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(36033), null);
			lexicalPatternGroup_.TokenId = 42;
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26458)));
			lexicalScope_.EndLexicalPatternGroup = lexicalPatternGroup_;
			// This regex group reuses the default token id 40 and key 35987. Its pattern 37047 is
			// also the one used for the preprocessor state's default group 49.
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35987), null);
			lexicalPatternGroup_.TokenId = 40;
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(37047)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			// Switches to state 4. Unmatched text gets the XmlDocumentationComment classification,
			// token 43 and key 39276, which IsKindFour accepts through VBTokenId's XML
			// documentation comment test.
			lexicalState_ = states[StringResolver.ResolveString(3355)];
			lexicalState_.DefaultClassificationType = classificationTypeProvider.XmlDocumentationComment;
			lexicalState_.DefaultTokenId = 43;
			lexicalState_.DefaultTokenKey = StringResolver.ResolveString(39276);
			lexicalScope_ = new DynamicLexicalScope();
			lexicalState_.LexicalScopes.Add(lexicalScope_);
			// Token 44 opens the XML documentation scope with one explicit pattern and a null
			// classification type, so IsKindFour lists 44 directly.
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(91078), null);
			lexicalPatternGroup_.TokenId = 44;
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(78146)));
			lexicalScope_.StartLexicalPatternGroup = lexicalPatternGroup_;
			// Token 45 closes the scope with the shared pattern 26458 and is listed directly in
			// IsKindFour.
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(91111), null);
			lexicalPatternGroup_.TokenId = 45;
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26458)));
			lexicalScope_.EndLexicalPatternGroup = lexicalPatternGroup_;
			// Groups 46 and 47 are the two groups in this state that carry the XmlDocumentationTag
			// classification, each a regex with one pattern.
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(39368), classificationTypeProvider.XmlDocumentationTag);
			lexicalPatternGroup_.TokenId = 46;
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(39393)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(39410), classificationTypeProvider.XmlDocumentationTag);
			lexicalPatternGroup_.TokenId = 47;
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(39435)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			// Group 48 is a regex with a null classification type, so IsKindFour lists 48 directly
			// to keep it with the other XML documentation tokens.
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(39456), null);
			lexicalPatternGroup_.TokenId = 48;
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(91144)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			// This regex group reuses the default token id 43 and key 39276, so its matches look
			// the same as unmatched documentation text.
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(39276), null);
			lexicalPatternGroup_.TokenId = 43;
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(39554)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
			// Switches to state 5. Unlike the other three child states, it sets a default token id
			// 49 and key 36319 but no DefaultClassificationType.
			lexicalState_ = states[StringResolver.ResolveString(34350)];
			lexicalState_.DefaultTokenId = 49;
			lexicalState_.DefaultTokenKey = StringResolver.ResolveString(36319);
			// The first preprocessor scope opens on token 50, which has the PreprocessorKeyword
			// classification.
			lexicalScope_ = new DynamicLexicalScope();
			lexicalState_.LexicalScopes.Add(lexicalScope_);
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(24347), classificationTypeProvider.PreprocessorKeyword);
			lexicalPatternGroup_.TokenId = 50;
			// AutoCorrect is set on the group directly, and the group carries only the shared
			// look-ahead, with no look-behind.
			lexicalPatternGroup_.CaseSensitivity = CaseSensitivity.AutoCorrect;
			lexicalPatternGroup_.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86749)));
			lexicalScope_.StartLexicalPatternGroup = lexicalPatternGroup_;
			// Token 51 closes the scope with the shared pattern 26458 and a null classification
			// type.
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(36406), null);
			lexicalPatternGroup_.TokenId = 51;
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26458)));
			lexicalScope_.EndLexicalPatternGroup = lexicalPatternGroup_;
			// The second preprocessor scope opens on token 52, also classified as a preprocessor
			// keyword and set up like token 50 apart from its key and pattern.
			lexicalScope_ = new DynamicLexicalScope();
			lexicalState_.LexicalScopes.Add(lexicalScope_);
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(39567), classificationTypeProvider.PreprocessorKeyword);
			lexicalPatternGroup_.TokenId = 52;
			lexicalPatternGroup_.CaseSensitivity = CaseSensitivity.AutoCorrect;
			lexicalPatternGroup_.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86844)));
			lexicalScope_.StartLexicalPatternGroup = lexicalPatternGroup_;
			// This scope closes on a second group with the same token id 51 and key 36406, so both
			// preprocessor scopes end with identical tokens.
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(36406), null);
			lexicalPatternGroup_.TokenId = 51;
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26458)));
			lexicalScope_.EndLexicalPatternGroup = lexicalPatternGroup_;
			// This regex group reuses the default token id 49 and key 36319, with the same pattern
			// 37047 as the comment state's default group.
			lexicalPatternGroup_ = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(36319), null);
			lexicalPatternGroup_.TokenId = 49;
			lexicalPatternGroup_.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(37047)));
			lexicalState_.LexicalPatternGroups.Add(lexicalPatternGroup_);
		}
	}
}
