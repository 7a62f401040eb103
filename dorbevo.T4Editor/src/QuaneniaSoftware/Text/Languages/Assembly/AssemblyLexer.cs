/*
 * Builds, in one constructor, a whole token table on top of DynamicLexer and answers
 * IGenericTokenClassifier queries from the ids that table assigns. A parent state, fetched by key,
 * gets fourteen pattern groups: six unclassified groups, one keyword group of literals, label and
 * identifier Regex groups, one operator group of literals and four number Regex groups. Three
 * child states are each reached through a single scope with a start group and an end group: two
 * string forms and one comment form. The classification provider is read only while the table is
 * built. The IsKind members later turn a token id back into a kind, either by a fixed numeric
 * range or by asking AssemblyTokenId.
 */
#pragma warning disable 0219 // variable assigned but its value is never used

// ReSharper disable CheckNamespace
// ReSharper disable InconsistentNaming
namespace QuaneniaSoftware.Text.Languages.Assembly
{
	using QuaneniaSoftware.Text.Lexing.Implementation;
	using QuaneniaSoftware.Text.Utility;
	using StringResolver = global::Support.StringResolver;

	/// <summary>
	/// Represents a lexer for the Assembly language.
	/// </summary>
	public class AssemblyLexer : global::QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexer, global::QuaneniaSoftware.Text.Languages.IGenericTokenClassifier
	{
		/// <summary>
		/// Builds the whole lexer table once: four lexical states, their pattern groups and the
		/// token ids that the IsKind members below test by number, so every id set here must stay
		/// in step with those range checks.
		/// </summary>
		public AssemblyLexer(global::QuaneniaSoftware.Text.Languages.Assembly.IAssemblyClassificationTypeProvider classificationTypeProvider)
		{
			// A null provider is rejected before any state is built, because every classified
			// group below reads a classification type from it.
			if (classificationTypeProvider == null)
				throw new global::System.ArgumentNullException(StringResolver.ResolveString(26282));

			// Alias for the base collection. States are added to it and later fetched back from it
			// by key, so the keys passed here and the keys used for lookup must resolve to the
			// same strings.
			IKeyedObservableCollection<DynamicLexicalState> lexicalStates = base.LexicalStates;
			// The default state gets id 1; the three added states take 2, 3 and 4, so state ids
			// stay distinct.
			this.DefaultLexicalState.Id = 1;
			// The first child state. It is later configured with the String classification and
			// token ids 15 to 18.
			lexicalStates.Add(new DynamicLexicalState(2, StringResolver.ResolveString(26319)));
			// The second child state, also classified as String, using token ids 19 to 22.
			lexicalStates.Add(new DynamicLexicalState(3, StringResolver.ResolveString(26340)));
			// The third child state, classified as Comment, using token ids 23 to 25.
			lexicalStates.Add(new DynamicLexicalState(4, StringResolver.ResolveString(26361)));

			// These locals are reused for each state, scope and group in turn. Each group must be
			// added to its owner before the variable is reassigned.
			DynamicLexicalState state = null;
			// Stays null while the parent state is filled, because only the three child states own
			// scopes. Each child state then gets its own new DynamicLexicalScope, so no scope
			// object is shared between two states and changing one scope's groups cannot affect
			// another state.
			DynamicLexicalScope scope = null;
			// Holds whichever group is being filled at the moment. A group is finished once it is
			// added to a state's LexicalPatternGroups or stored as a scope's start or end group.
			// After that the local points at a new group, and the finished one is reachable only
			// through its owner.
			DynamicLexicalPatternGroup patternGroup = null;

			// The state fetched here receives the top-level groups and is the parent of the three
			// child states.
			state = lexicalStates[StringResolver.ResolveString(26386)];
			// Registering the three states as children lets a scope start pattern inside them
			// switch out of this state. A state left off this list cannot be entered from here.
			state.ChildLexicalStates.Add(lexicalStates[StringResolver.ResolveString(26319)]);
			// The second child, with id 3, is fetched with resource 26340, the same resource that
			// named it when it was created. Creation and lookup stay matched only while both
			// literals are edited together.
			state.ChildLexicalStates.Add(lexicalStates[StringResolver.ResolveString(26340)]);
			// The comment state, with id 4, is linked last. All three Add calls use keys 26319,
			// 26340 and 26361, which the configuration blocks further down look up again. So the
			// objects linked as children here are the same objects that are given scopes and
			// defaults below.
			state.ChildLexicalStates.Add(lexicalStates[StringResolver.ResolveString(26361)]);

			// Groups with a null classification type still produce tokens with ids, but they get
			// no colouring from the provider. Ids 1 to 6 fall outside every IsKind range, so none
			// of them is reported as a token kind.
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(26399), null);
			// Ids 1 and 2 are the two Regex groups among the six unclassified ones, and ids 3 to 6
			// are Explicit. Each group gets its id, then its pattern, and only then joins the
			// state, so a group enters the state's list already complete.
			patternGroup.TokenId = 1;
			// One Regex pattern per group. The group key (26399) and the pattern text (26416) are
			// separate resources, so the name a token carries and the text it matches can be
			// changed independently.
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26416)));
			// Groups join the parent state in the same order as their ids, 1 through 14, so a
			// group's place in the state's list and its token id rise together across the whole
			// parent state.
			state.LexicalPatternGroups.Add(patternGroup);

			// Built the same way as id 1: a key resource, one Regex pattern resource and no
			// classification type. Tokens from it can be found by id 2 but get no colouring from
			// the provider.
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(26437), null);
			// Id 2 is not tested by any IsKind member, whether directly or through the range
			// checks, so tokens with this id are reported as none of the seven kinds.
			patternGroup.TokenId = 2;
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26458)));
			state.LexicalPatternGroups.Add(patternGroup);

			// Explicit groups match their resolved text literally, while Regex groups treat it as
			// a pattern.
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(26483), null);
			// Ids 3 and 4 read their literal text from resources 23001 and 23024. These lie
			// outside the ascending run of resource ids used by the groups around them, so the two
			// literals are edited at those resources and not alongside their neighbours.
			patternGroup.TokenId = 3;
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(23001)));
			state.LexicalPatternGroups.Add(patternGroup);

			// Id 4 is an Explicit group with a single literal, just like id 3. Because each of
			// these groups holds one pattern, its id identifies the exact literal that matched,
			// unlike the keyword and operator groups where many literals share one id.
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(26504), null);
			patternGroup.TokenId = 4;
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(23024)));
			state.LexicalPatternGroups.Add(patternGroup);

			// Ids 5 and 6 complete the unclassified set. None of ids 1 to 6 is used again in this
			// constructor: none is a scope delimiter, a look-ahead holder or a state default.
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(26529), null);
			patternGroup.TokenId = 5;
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26550)));
			state.LexicalPatternGroups.Add(patternGroup);

			// Id 6 is the last Explicit group before the keywords. Like ids 3 to 5, it has no
			// look-ahead pattern, which is set in this state only on the keyword group and on the
			// four number groups.
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(26555), null);
			patternGroup.TokenId = 6;
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26580)));
			state.LexicalPatternGroups.Add(patternGroup);

			// Create the 'Keyword' token
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(25746), classificationTypeProvider.Keyword);
			// Keywords take id 7. This is the only Explicit group in the parent state that is
			// given a classification type. IsKindTwo passes the id to
			// AssemblyTokenId.IsKeywordClassificationType, so that helper has to accept 7 for
			// keywords to be reported as that kind.
			patternGroup.TokenId = 7;
			// This look-ahead string is also set on the four number groups below. Changing it here
			// alone would make keywords and numbers stop at different boundaries.
			patternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
			// Each keyword is added as its own literal pattern in one group. Adding or removing a
			// word changes only this list and leaves the token id unchanged.
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26602)));
			// The group holds 396 keyword literals in all, from resource 26602 to 30017, in
			// ascending resource-id order. So no resource id appears twice in the list, and a new
			// entry can be placed by its resource id without disturbing the others.
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26607)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26612)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26617)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26622)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26627)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26632)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26637)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26646)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26655)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26660)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26665)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26674)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26679)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26684)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26689)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26694)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26703)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26708)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26713)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26718)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26723)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26736)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26741)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26750)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26755)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26764)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26773)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26782)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26791)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26800)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26809)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26818)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26827)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26840)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26849)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26862)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26871)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26880)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26889)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26902)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26911)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26924)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26933)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26942)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26951)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26960)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26969)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26978)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26987)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26996)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27005)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27014)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27023)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27032)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27041)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27050)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27067)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27080)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27093)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27098)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27107)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27116)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27121)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27126)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27131)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27136)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27141)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27150)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27155)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27164)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27173)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27182)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27191)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27200)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27209)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27218)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27227)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27240)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27249)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27258)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27271)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27284)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27297)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27310)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27319)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27328)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27337)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27346)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27355)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27364)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27373)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27386)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27395)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27404)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27413)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27422)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27431)));
			// All entries share id 7 and the Keyword classification. Once lexed, the id alone
			// cannot tell one keyword from another, and IsKindTwo answers the same for each of
			// them.
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27440)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27449)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27458)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27467)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27476)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27485)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27494)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27503)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27512)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27525)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27534)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27543)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27552)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27561)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27570)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27579)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27588)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27597)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27610)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27623)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27632)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27641)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27650)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27659)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27668)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27677)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27686)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27691)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27700)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27709)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27718)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27727)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27736)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27745)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27754)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27767)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27780)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27789)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27798)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27811)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27824)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27837)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27846)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27855)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27864)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27873)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27882)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27895)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27908)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27921)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27930)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27939)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27948)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27957)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27966)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27975)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27988)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(27997)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28006)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28015)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28028)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28041)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28050)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28059)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28068)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28073)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28082)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28091)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28100)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28109)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28118)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28131)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28140)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28153)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28162)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28171)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28180)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28189)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28198)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28211)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28220)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28233)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28246)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28255)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28260)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28269)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28278)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28283)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28292)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28301)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28310)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28319)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28324)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28333)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28342)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28347)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28356)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28365)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28374)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28383)));
			// Each entry is its own DynamicLexicalPattern object, so removing one line removes
			// exactly one literal and leaves the other entries and the group's look-ahead as they
			// are.
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28388)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28393)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28398)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28403)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28412)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28417)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28426)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28431)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28436)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28441)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28446)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28451)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28456)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28465)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28470)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28479)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28484)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28489)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28494)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28503)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28508)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28517)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28522)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28527)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28532)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28537)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28542)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28547)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28552)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28557)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28562)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28567)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28572)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28581)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28586)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28591)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28600)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28605)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28610)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28619)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28624)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28633)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28638)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28647)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28656)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28665)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28678)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28687)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28696)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28705)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28714)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28723)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28732)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28741)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28754)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28763)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28776)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28785)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28794)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28803)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28808)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28813)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28818)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28835)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28848)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28857)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28870)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28883)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28892)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28905)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28918)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28927)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28936)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28945)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28954)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28963)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28972)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28977)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28982)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28991)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(28996)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29001)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29006)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29011)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29020)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29029)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29038)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29043)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29052)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29061)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29070)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29079)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29088)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29093)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29106)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29119)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29132)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29149)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29158)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29167)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29176)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29185)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29194)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29203)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29212)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29217)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29222)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29231)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29240)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29249)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29258)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29267)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29276)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29285)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29290)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29299)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29308)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29313)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29318)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29323)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29328)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29337)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29342)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29347)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29352)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29361)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29370)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29379)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29388)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29397)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29406)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29415)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29424)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29433)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29442)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29451)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29460)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29469)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29478)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29487)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29496)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29505)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29514)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29523)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29532)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29541)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29550)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29559)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29568)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29577)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29586)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29595)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29604)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29613)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29622)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29631)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29640)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29649)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29658)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29667)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29676)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29681)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29690)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29695)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29704)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29713)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29722)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29727)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29732)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29737)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29746)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29755)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29764)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29769)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29774)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29787)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29800)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29813)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29822)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29831)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29840)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29849)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29858)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29871)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29884)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29897)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29910)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29919)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29932)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29945)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29954)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29963)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29972)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29981)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29990)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(29999)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30008)));
			// Final keyword literal. The group is handed to the state right after it, so every
			// keyword pattern above is already in place when the group joins the parent state's
			// list.
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30017)));
			// The keyword group is added before the label and identifier groups, so it sits ahead
			// of them in the state's group list.
			state.LexicalPatternGroups.Add(patternGroup);

			// Create the 'Label' token
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(25720), classificationTypeProvider.Label);
			// Labels use id 8. IsKindSeven relies on AssemblyTokenId.IsLabelClassificationType to
			// recognise this id.
			patternGroup.TokenId = 8;
			// A label is defined only by Regex resource 30022. Its classification comes from
			// classificationTypeProvider.Label, read at this point and passed to the group
			// constructor two lines up, so label colouring is fixed when the lexer is built.
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30022)));
			// The label group sits between the keyword group (id 7) and the identifier group (id
			// 9) in the parent state's list, keeping list order and id order aligned.
			state.LexicalPatternGroups.Add(patternGroup);

			// Create the 'Identifier' token
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(25729), classificationTypeProvider.Identifier);
			// Identifiers use id 9. IsKindOne relies on
			// AssemblyTokenId.IsIdentifierClassificationType to recognise this id.
			patternGroup.TokenId = 9;
			// Identifier text is defined by the single Regex resource 30083. Keywords, labels and
			// identifiers are three groups with three distinct ids, which is what lets IsKindTwo,
			// IsKindSeven and IsKindOne tell them apart by id alone.
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30083)));
			// The identifier group joins the state after labels. Only the operator group and the
			// four number groups are added to the parent state after it.
			state.LexicalPatternGroups.Add(patternGroup);

			// Every literal in this group shares id 10, which is the one value IsKindSix tests
			// for, so all of them are reported as operators. This group has no classification
			// type, so the operator kind comes only from the id.
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(30152), null);
			// Fourteen literals share this id. Twelve come before the pair of entries at the end
			// of the group: resource 30209 and resource 30214.
			patternGroup.TokenId = 10;
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30169)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30174)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30179)));
			// Resources 22754, 3975, 1691 and 15454 fall outside this group's otherwise ascending
			// run from 30169 to 30214. They are read the same way as the other entries, and their
			// place in the list is fixed only by where they are written.
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(22754)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30184)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(3975)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(1691)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30189)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30194)));
			// Resource 30199 is the literal that the comment scope's start group also uses.
			// Editing this resource therefore changes both an operator literal here and how a
			// comment is opened in the comment state.
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30199)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(15454)));
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30204)));
			// The same resolved string is also the start pattern of the comment scope in the
			// fourth state. It therefore appears both as an operator literal here and as the
			// opener of a comment.
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30209)));
			// Last operator literal. Whichever of the fourteen matches, the token gets id 10 and
			// no classification type, so only IsKindSix can report it.
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30214)));
			// The operator group joins the parent state after identifiers and before the four
			// number groups.
			state.LexicalPatternGroups.Add(patternGroup);

			// Create the number tokens
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(30219), classificationTypeProvider.Number);
			// IsKindFive defers to AssemblyTokenId.IsNumberClassificationType, so ids 11 to 14
			// must all be accepted there for every number width to be reported.
			patternGroup.TokenId = 11;
			// Each number group has its own key (30219, 30265, 30295, 30333) and one Regex
			// pattern. All four take classificationTypeProvider.Number, so the only effective
			// differences among them are the pattern text and the id.
			patternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
			// The first number form is defined by Regex resource 30232. Its id, 11, is the lowest
			// of the four number ids.
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30232)));
			state.LexicalPatternGroups.Add(patternGroup);

			// Second number form, id 12. It is built the same way as id 11 but with a different
			// key and pattern.
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(30265), classificationTypeProvider.Number);
			patternGroup.TokenId = 12;
			patternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
			// Pattern resource 30282 is what separates this form from the other three. The
			// look-ahead and the classification type are shared.
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30282)));
			state.LexicalPatternGroups.Add(patternGroup);

			// Third number form, id 13, with Regex pattern resource 30312 and the shared
			// look-ahead resource 26585.
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(30295), classificationTypeProvider.Number);
			patternGroup.TokenId = 13;
			patternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30312)));
			state.LexicalPatternGroups.Add(patternGroup);

			// Id 14 is the highest id in the parent state. The child states continue from 15, so
			// no id is used both in the parent state and in a child state.
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(30333), classificationTypeProvider.Number);
			patternGroup.TokenId = 14;
			patternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
			// The fourth number form is defined by Regex resource 30354. It is the last group
			// added to the parent state.
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30354)));
			state.LexicalPatternGroups.Add(patternGroup);

			// Configures the first string state. Text that matches no group inside it falls back
			// to id 15 and the String classification.
			state = lexicalStates[StringResolver.ResolveString(26319)];
			// The string states and the comment state classify their text only through the state
			// default. Every group inside them passes null, so for example text given id 18 or 16
			// carries no classification type of its own.
			state.DefaultClassificationType = classificationTypeProvider.String;
			// Id 15 is the fallback for text in this state. The same number is given to the Regex
			// group at the end of the state, so a body token has id 15 whether that pattern
			// matched it or not.
			state.DefaultTokenId = 15;
			// The default token key is the same key as the Regex group added at the end of this
			// state, so unmatched text and matched text get the same key and id.
			state.DefaultTokenKey = StringResolver.ResolveString(30371);

			// Each child state has exactly one scope. Its start group enters the state from the
			// parent and its end group leaves it.
			scope = new DynamicLexicalScope();
			// The scope is added to the state while still empty, and its start and end groups are
			// set afterwards through its properties. The state keeps this same scope object, so
			// those later assignments are what the state sees.
			state.LexicalScopes.Add(scope);

			// Create the start pattern group
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(30396), null);
			// Ids 16 and 17 mark the opening and closing delimiters. They lie inside 15 to 22, so
			// IsKindThree counts them as string tokens too.
			patternGroup.TokenId = 16;
			// The opening delimiter is an Explicit literal (resource 30433), while the closing
			// delimiter at id 17 is a Regex (resource 30475). The two ends of a string are
			// therefore defined in different ways and can be edited separately.
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30433)));
			// Unlike ids 18 and 15 below, this group goes on the scope rather than into the
			// state's own LexicalPatternGroups, and it is the only group of this state that
			// belongs to the scope's start.
			scope.StartLexicalPatternGroup = patternGroup;

			// Create the end pattern group
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(30438), null);
			// Closing delimiter, id 17, matched by Regex resource 30475 and stored on the scope's
			// end below.
			patternGroup.TokenId = 17;
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30475)));
			scope.EndLexicalPatternGroup = patternGroup;

			// Id 18 is added as an ordinary group inside the string state, not as the scope's end.
			// A match on this literal is consumed within the string and does not close it.
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(30484), null);
			// Id 18's literal (resource 30525) is one of this state's ordinary groups, next to the
			// scope end. Which of the two is applied at a given position is decided by the lexer
			// at run time, not by this constructor.
			patternGroup.TokenId = 18;
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30525)));
			state.LexicalPatternGroups.Add(patternGroup);

			// Id 15 here equals the state default, so text matched by this pattern and text that
			// falls through are indistinguishable by id.
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(30371), null);
			patternGroup.TokenId = 15;
			// Pattern resource 30530 is a Regex, so it can cover runs of body text. Text it does
			// not match still becomes id 15 through the state default, so string body text is
			// always id 15 in this state.
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30530)));
			state.LexicalPatternGroups.Add(patternGroup);

			// The second string state mirrors the first with ids 19 to 22, which keeps both string
			// forms inside the 15 to 22 range checked by IsKindThree.
			state = lexicalStates[StringResolver.ResolveString(26340)];
			// The String classification type is read from the provider once more, for the second
			// string state, so both string forms share one classification.
			state.DefaultClassificationType = classificationTypeProvider.String;
			// Default id 19 matches the id of this state's final Regex group, just as 15 does in
			// the first string state. For example, body text here that no group matches becomes
			// 19, which still lies between 15 and 22.
			state.DefaultTokenId = 19;
			// Key resource 30543 is reused by the Regex group at the end of this state, so default
			// text and matched body text share both key and id.
			state.DefaultTokenKey = StringResolver.ResolveString(30543);

			// A fresh scope, separate from the first string state's, so the two string forms have
			// independent start and end groups.
			scope = new DynamicLexicalScope();
			state.LexicalScopes.Add(scope);

			// Create the start pattern group
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(30572), null);
			// Ids 20 and 21 are this state's delimiters, matching the roles of 16 and 17 in the
			// first string state.
			patternGroup.TokenId = 20;
			// The opener comes from resource 30613, separate from the first string state's opener
			// 30433, so each opener can be edited on its own.
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30613)));
			scope.StartLexicalPatternGroup = patternGroup;

			// Create the end pattern group
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(30618), null);
			// The closing delimiter, id 21, is matched by Regex resource 30655. Like id 17, it is
			// stored as the scope's end and not in the state's group list.
			patternGroup.TokenId = 21;
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30655)));
			scope.EndLexicalPatternGroup = patternGroup;

			// Id 22 plays the same in-string role as id 18 does in the first string state. It is
			// the upper bound of the IsKindThree range, so any new string id must be added to that
			// check.
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(30664), null);
			// The literal for id 22 (resource 30709) is an Explicit group inside the state, so
			// matching it consumes text without ending the scope.
			patternGroup.TokenId = 22;
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30709)));
			state.LexicalPatternGroups.Add(patternGroup);

			// Final group of the second string state. It reuses key 30543 and id 19 from the state
			// default, with Regex body pattern 30714.
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(30543), null);
			patternGroup.TokenId = 19;
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30714)));
			state.LexicalPatternGroups.Add(patternGroup);

			// The comment state uses ids 23 to 25, exactly the range IsKindFour tests. Unmatched
			// text inside it falls back to id 23 with the Comment classification.
			state = lexicalStates[StringResolver.ResolveString(26361)];
			// Comment text is classified as Comment only through this state default. The start,
			// end and body groups of the comment state all pass null.
			state.DefaultClassificationType = classificationTypeProvider.Comment;
			state.DefaultTokenId = 23;
			// Key resource 30727 is also the key of the Regex body group at the end of this state,
			// so fallback text and matched body text share one key.
			state.DefaultTokenKey = StringResolver.ResolveString(30727);

			// One scope, as with each string state. Its start group enters the comment from the
			// parent state and its end group returns to it.
			scope = new DynamicLexicalScope();
			state.LexicalScopes.Add(scope);

			// Create the start pattern group
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(30756), null);
			// The opener gets id 24 here, while the same literal lexed by the operator group gets
			// id 10. Which id a given occurrence receives depends on which group the lexer applies
			// at that point.
			patternGroup.TokenId = 24;
			// The start literal is the same resolved string that the operator group uses for id
			// 10.
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30199)));
			scope.StartLexicalPatternGroup = patternGroup;

			// Create the end pattern group
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(30801), null);
			// The end group is a Regex. Whatever it matches closes the comment scope and returns
			// lexing to the parent state.
			patternGroup.TokenId = 25;
			// The comment is closed by whatever Regex resource 30842 matches. That closing text is
			// given id 25, the highest token id set anywhere in this constructor.
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30842)));
			scope.EndLexicalPatternGroup = patternGroup;

			// This group shares its key and id 23 with the state default, so comment body text
			// carries one id whether or not this pattern matches it.
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(30727), null);
			patternGroup.TokenId = 23;
			// Body pattern resource 30847 is a Regex. Anything in the comment that it leaves
			// unmatched still falls back to id 23.
			patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30847)));
			// The last group is added here. After this the locals go out of scope, and all of the
			// configuration is reachable only through base.LexicalStates and the parent state's
			// child list.
			state.LexicalPatternGroups.Add(patternGroup);
		}

		/// <inheritdoc />
		bool global::QuaneniaSoftware.Text.Languages.IGenericTokenClassifier.IsKindOne(int tokenId) => global::QuaneniaSoftware.Text.Languages.Assembly.AssemblyTokenId.IsIdentifierClassificationType(tokenId);

		/// <inheritdoc />
		bool global::QuaneniaSoftware.Text.Languages.IGenericTokenClassifier.IsKindTwo(int tokenId) => global::QuaneniaSoftware.Text.Languages.Assembly.AssemblyTokenId.IsKeywordClassificationType(tokenId);

		/// <inheritdoc />
		bool global::QuaneniaSoftware.Text.Languages.IGenericTokenClassifier.IsKindThree(int tokenId) => ((AssemblyTokenId.PrimaryStringText <= tokenId) && (tokenId <= AssemblyTokenId.AlternateStringEscapedDelimiter));

		/// <inheritdoc />
		bool global::QuaneniaSoftware.Text.Languages.IGenericTokenClassifier.IsKindFour(int tokenId) => ((AssemblyTokenId.SingleLineCommentText <= tokenId) && (tokenId <= AssemblyTokenId.SingleLineCommentEndDelimiter));

		/// <inheritdoc />
		bool global::QuaneniaSoftware.Text.Languages.IGenericTokenClassifier.IsKindFive(int tokenId) => global::QuaneniaSoftware.Text.Languages.Assembly.AssemblyTokenId.IsNumberClassificationType(tokenId);

		/// <inheritdoc />
		bool global::QuaneniaSoftware.Text.Languages.IGenericTokenClassifier.IsKindSix(int tokenId) => (tokenId == AssemblyTokenId.Punctuation);

		/// <inheritdoc />
		bool global::QuaneniaSoftware.Text.Languages.IGenericTokenClassifier.IsKindSeven(int tokenId) => global::QuaneniaSoftware.Text.Languages.Assembly.AssemblyTokenId.IsLabelClassificationType(tokenId);
	}
}
