/*
 * Builds a fixed lexer for Lua text out of a dynamic lexer's states, scopes and pattern groups,
 * and then reports which broad kind each token id belongs to. The constructor numbers the default
 * state 1 and adds five more states numbered 2 to 6. It links them as children of a top-level
 * state and fills every state with pattern groups whose names, patterns and look-ahead text come
 * from StringResolver by integer key. Each group gets a token id from 1 to 33. The classifier
 * methods read those ids back, some through LuaTokenId helpers and two through fixed id ranges
 * that have to match the ids assigned in the constructor. All configuration happens once, at
 * construction.
 */
namespace QuaneniaSoftware.Text.Languages.Lua {
    using QuaneniaSoftware.Text;
    using QuaneniaSoftware.Text.Lexing;
    using QuaneniaSoftware.Text.Lexing.Implementation;
    using QuaneniaSoftware.Text.Parsing;
    using QuaneniaSoftware.Text.RegularExpressions;
    using QuaneniaSoftware.Text.Utility;
    using System;
    using QuaneniaSoftware;
    using System.Runtime.CompilerServices;
    using Support;

    /// <summary>
    /// Represents a lexer for <b>Lua</b> content.
    /// </summary>
    public class LuaLexer: DynamicLexer, IGenericTokenClassifier {

        /// <summary>
        /// Initializes a new instance of the <see cref="LuaLexer"/> class.
        /// </summary>
        /// <param name="classificationTypeProvider">A classification-type provider for Lua items.</param>
        public LuaLexer(ILuaClassificationTypeProvider classificationTypeProvider) : 
                base() {
            // The provider is checked before any state is created or changed, so a null argument
            // ends construction with ArgumentNullException and leaves no partly built set of
            // states. Many of the groups below read a classification member from the provider.
            if (classificationTypeProvider == null) {
                throw new ArgumentNullException(StringResolver.ResolveString(26282));
            }
            // Local alias for the base class's keyed collection. Below, states are fetched by name
            // string rather than by position, so every lookup key must equal a name already in the
            // collection, or the indexer cannot resolve it.
            IKeyedObservableCollection<DynamicLexicalState> states = base.LexicalStates;
            // The default state takes id 1 so that the five added states can use ids 2 through 6
            // without a clash. These state ids are a separate numbering from the token ids that
            // the pattern groups assign later.
            this.DefaultLexicalState.Id = 1;
            // Each added state pairs a numeric id with a name from StringResolver. The same five
            // name keys (43801, 43826, 43851, 34325, 26361) are used again to link the states as
            // children and to fetch each one for setup. Renaming a state therefore means changing
            // every matching key.
            states.Add(new DynamicLexicalState(2, StringResolver.ResolveString(43801)));
            states.Add(new DynamicLexicalState(3, StringResolver.ResolveString(43826)));
            states.Add(new DynamicLexicalState(4, StringResolver.ResolveString(43851)));
            states.Add(new DynamicLexicalState(5, StringResolver.ResolveString(34325)));
            states.Add(new DynamicLexicalState(6, StringResolver.ResolveString(26361)));
            DynamicLexicalState state;
            DynamicLexicalScope scope;
            DynamicLexicalPatternGroup group;
            // Key 26386 is not one of the five names just added, so it has to resolve to a state
            // that was already in the collection. This state receives the five child links and the
            // top-level groups with token ids 1 through 16.
            state = states[StringResolver.ResolveString(26386)];
            // Sensitive case matching applies to the groups of this state, so the explicit
            // patterns in the keyword and function groups match only text with the same letter
            // case as the resolved pattern.
            state.DefaultCaseSensitivity = CaseSensitivity.Sensitive;
            // Linking the five states as children of this one connects them to it. Each child
            // carries its own scopes, and the scope start groups (ids 18, 22, 26, 29 and 32) are
            // what open those states.
            state.ChildLexicalStates.Add(states[StringResolver.ResolveString(43801)]);
            state.ChildLexicalStates.Add(states[StringResolver.ResolveString(43826)]);
            state.ChildLexicalStates.Add(states[StringResolver.ResolveString(43851)]);
            state.ChildLexicalStates.Add(states[StringResolver.ResolveString(34325)]);
            state.ChildLexicalStates.Add(states[StringResolver.ResolveString(26361)]);
            // Groups 1 and 2 are regex groups with a null classification. The tokens they produce
            // are told apart only by token id, and each group holds a single pattern.
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(26399), null);
            group.TokenId = 1;
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26416)));
            // A group takes part in this state's matching only once it is added to
            // LexicalPatternGroups. Groups built further down as scope start or end groups are
            // assigned to a scope instead and never join a state's group list.
            state.LexicalPatternGroups.Add(group);
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(26437), null);
            group.TokenId = 2;
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26458)));
            state.LexicalPatternGroups.Add(group);
            // Token ids 3 through 8 come from six explicit groups with one pattern each and no
            // classification type. Because they are explicit, each pattern is matched as literal
            // text, not as a regex.
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(26483), null);
            group.TokenId = 3;
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(23001)));
            state.LexicalPatternGroups.Add(group);
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(26504), null);
            group.TokenId = 4;
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(23024)));
            state.LexicalPatternGroups.Add(group);
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(34466), null);
            group.TokenId = 5;
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(15476)));
            state.LexicalPatternGroups.Add(group);
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(34487), null);
            group.TokenId = 6;
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(5956)));
            state.LexicalPatternGroups.Add(group);
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(26529), null);
            group.TokenId = 7;
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26550)));
            state.LexicalPatternGroups.Add(group);
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(26555), null);
            group.TokenId = 8;
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26580)));
            state.LexicalPatternGroups.Add(group);
            // The keyword group, id 9, is explicit, holds 21 patterns and takes the provider's
            // Keyword classification. Its look-ahead key 26585 is also set on the function group
            // and on both number groups, so changing that key changes what must follow a match in
            // all four groups.
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(34622), classificationTypeProvider.Keyword);
            group.TokenId = 9;
            // The look-ahead is tested against the text after a candidate match and is not part of
            // the token. Sharing one look-ahead across groups 9, 10, 15 and 16 keeps their
            // boundary rule the same.
            group.LookAheadPattern = StringResolver.ResolveString(26585);
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(34654)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(31718)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(31493)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(31498)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(43876)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(31507)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(34613)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(31547)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(37524)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(31561)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(38713)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(43885)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(43894)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(31566)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(43899)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(43904)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(31580)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(31603)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(25175)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(43913)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35234)));
            state.LexicalPatternGroups.Add(group);
            // Group 10 holds 131 explicit patterns classified as LuaFunction and carries the same
            // look-ahead as the keyword group. It is added after the keyword group and before the
            // identifier group. Its id, 10, lies outside both ranges tested by the string and
            // comment kind checks at the end of the class.
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(43922), classificationTypeProvider.LuaFunction);
            group.TokenId = 10;
            // Without this look-ahead, a function pattern would have no boundary test after it,
            // unlike the keyword and number groups that share key 26585.
            group.LookAheadPattern = StringResolver.ResolveString(26585);
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(43027)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(43935)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(43956)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(43965)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(43974)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(43987)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44004)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44013)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44022)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44035)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44052)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44061)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44070)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44079)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(32422)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44088)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44101)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44110)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44119)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(31594)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44132)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44145)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44162)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44175)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(6021)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(32853)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44188)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44197)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44222)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44247)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44272)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44297)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44318)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44339)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44356)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44377)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44398)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44419)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44440)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44465)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44490)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44515)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44536)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44557)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44578)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44603)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44628)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44649)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44666)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44683)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44700)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44713)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44726)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44743)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44760)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44773)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44786)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44799)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44812)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44825)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44838)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44851)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44864)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44881)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44894)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44907)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44920)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44933)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44946)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44963)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44976)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(44989)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45002)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45015)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45028)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45041)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45058)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45071)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45088)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45101)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45118)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45135)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45148)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45161)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45174)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45187)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45200)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45213)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45226)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45243)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45264)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45277)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45290)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45303)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45316)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45329)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45342)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45355)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45372)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45389)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45402)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45415)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45428)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45441)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45458)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45471)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45488)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45509)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45530)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45551)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45568)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45589)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45610)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45627)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45644)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45661)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45678)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45699)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45720)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45737)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45754)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45771)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45788)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45805)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45826)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45843)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45860)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45877)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45894)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45911)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45928)));
            state.LexicalPatternGroups.Add(group);
            // Group 11 is a single-pattern regex group (pattern key 45966) classified as
            // LuaGlobalVariable. It comes after the keyword and function groups, so those explicit
            // lists are added to the state first.
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(45945), classificationTypeProvider.LuaGlobalVariable);
            group.TokenId = 11;
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45966)));
            state.LexicalPatternGroups.Add(group);
            // Group 12 is the single-pattern regex identifier group (pattern key 33039) with the
            // Identifier classification. Whether id 12 counts as kind one is decided by
            // LuaTokenId.IsIdentifierClassificationType, not by this classification.
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(25729), classificationTypeProvider.Identifier);
            group.TokenId = 12;
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(33039)));
            state.LexicalPatternGroups.Add(group);
            // The operator group, id 13, lists 15 explicit patterns under the Operator
            // classification. Kind six is answered by LuaTokenId, so adding a pattern here changes
            // matching but not how id 13 is reported.
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(33342), classificationTypeProvider.Operator);
            group.TokenId = 13;
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(22754)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(3975)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30179)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30189)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35312)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35352)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(33085)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35257)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30204)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45979)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(45984)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35367)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(15454)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35372)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30209)));
            state.LexicalPatternGroups.Add(group);
            // Group 14 holds six explicit patterns but has a null classification. Its tokens are
            // identified only by id 14, and whether that id counts as kind six depends on
            // LuaTokenId.
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(30152), null);
            group.TokenId = 14;
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(6937)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(25096)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(1691)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30184)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30194)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30199)));
            state.LexicalPatternGroups.Add(group);
            // Two number groups share the Number classification but keep separate ids. Id 15 has
            // two regex patterns and id 16 has one, so callers can still tell them apart by id
            // even though both are classified as numbers.
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(33095), classificationTypeProvider.Number);
            group.TokenId = 15;
            // Number groups use the same look-ahead key as the keyword and function groups, so all
            // four check the following text in the same way.
            group.LookAheadPattern = StringResolver.ResolveString(26585);
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(33112)));
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(33173)));
            state.LexicalPatternGroups.Add(group);
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(33214), classificationTypeProvider.Number);
            group.TokenId = 16;
            group.LookAheadPattern = StringResolver.ResolveString(26585);
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(33235)));
            state.LexicalPatternGroups.Add(group);
            // State 2 is string-classified. Its default token id and key (17 and key 45989) are
            // also the id and key of the last group added to it, so default tokens and that
            // group's tokens share one id.
            state = states[StringResolver.ResolveString(43801)];
            state.DefaultClassificationType = classificationTypeProvider.String;
            state.DefaultTokenId = 17;
            state.DefaultTokenKey = StringResolver.ResolveString(45989);
            // A single scope delimits this state. Its start is an explicit group (id 18) and its
            // end is a regex group (id 19), so the opening text is fixed while the closing text
            // can vary by pattern.
            scope = new DynamicLexicalScope();
            state.LexicalScopes.Add(scope);
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(46018), null);
            group.TokenId = 18;
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30613)));
            scope.StartLexicalPatternGroup = group;
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(46063), null);
            group.TokenId = 19;
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30655)));
            scope.EndLexicalPatternGroup = group;
            // Group 20 uses pattern key 33310, which is also the pattern of group 24 in state 3.
            // Both string states match that text the same way but report different ids.
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(46104), null);
            group.TokenId = 20;
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(33310)));
            state.LexicalPatternGroups.Add(group);
            // This group reuses key 45989, the state's DefaultTokenKey, and id 17, the
            // DefaultTokenId. It ends state 2's token ids at 17 to 20, which lie inside the range
            // checked by IsKindThree.
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(45989), null);
            group.TokenId = 17;
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30714)));
            state.LexicalPatternGroups.Add(group);
            // State 3 copies the layout of state 2 with every token id raised by four: default and
            // last group 21, scope start 22, scope end 23, and the shared-pattern group 24. Here
            // the last group's pattern is key 46309 rather than 30714.
            state = states[StringResolver.ResolveString(43826)];
            state.DefaultClassificationType = classificationTypeProvider.String;
            state.DefaultTokenId = 21;
            state.DefaultTokenKey = StringResolver.ResolveString(46149);
            scope = new DynamicLexicalScope();
            state.LexicalScopes.Add(scope);
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(46178), null);
            group.TokenId = 22;
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30433)));
            scope.StartLexicalPatternGroup = group;
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(46223), null);
            group.TokenId = 23;
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30475)));
            scope.EndLexicalPatternGroup = group;
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(46264), null);
            group.TokenId = 24;
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(33310)));
            state.LexicalPatternGroups.Add(group);
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(46149), null);
            group.TokenId = 21;
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(46309)));
            state.LexicalPatternGroups.Add(group);
            // State 4 uses ids 25 to 27 and has four scopes instead of one. Every scope uses start
            // id 26 and end id 27, with group keys 46355 and 46405. A token's id therefore does
            // not show which of the four scopes produced it.
            state = states[StringResolver.ResolveString(43851)];
            state.DefaultClassificationType = classificationTypeProvider.String;
            state.DefaultTokenId = 25;
            state.DefaultTokenKey = StringResolver.ResolveString(46326);
            scope = new DynamicLexicalScope();
            state.LexicalScopes.Add(scope);
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(46355), null);
            group.TokenId = 26;
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(46400)));
            scope.StartLexicalPatternGroup = group;
            // Unlike states 2 and 3, this end group is explicit, so each of the four ways this
            // state can close is a literal pattern rather than a regex.
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(46405), null);
            group.TokenId = 27;
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(46446)));
            scope.EndLexicalPatternGroup = group;
            // Each scope pairs its own start pattern with its own end pattern, for example start
            // 46451 with end 46456. The four pairs are start keys 46400, 46451, 46461, 46479 and
            // end keys 46446, 46456, 46470, 46488.
            scope = new DynamicLexicalScope();
            state.LexicalScopes.Add(scope);
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(46355), null);
            group.TokenId = 26;
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(46451)));
            scope.StartLexicalPatternGroup = group;
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(46405), null);
            group.TokenId = 27;
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(46456)));
            scope.EndLexicalPatternGroup = group;
            scope = new DynamicLexicalScope();
            state.LexicalScopes.Add(scope);
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(46355), null);
            group.TokenId = 26;
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(46461)));
            scope.StartLexicalPatternGroup = group;
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(46405), null);
            group.TokenId = 27;
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(46470)));
            scope.EndLexicalPatternGroup = group;
            scope = new DynamicLexicalScope();
            state.LexicalScopes.Add(scope);
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(46355), null);
            group.TokenId = 26;
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(46479)));
            scope.StartLexicalPatternGroup = group;
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(46405), null);
            group.TokenId = 27;
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(46488)));
            scope.EndLexicalPatternGroup = group;
            // The state's only ordinary group, id 25 with pattern key 46497, matches text inside
            // whichever scope is open. State 5 reuses the same pattern key for its own last group.
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(46326), null);
            group.TokenId = 25;
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(46497)));
            state.LexicalPatternGroups.Add(group);
            // State 5 is comment-classified and built like state 4 with ids 28 to 30. Four scopes
            // share start id 29 and end id 30, and its four end patterns use the same keys as
            // state 4's. Its start keys (46506, 46515, 46524, 46533) differ, so the two states
            // close the same way but open differently.
            state = states[StringResolver.ResolveString(34325)];
            state.DefaultClassificationType = classificationTypeProvider.Comment;
            state.DefaultTokenId = 28;
            state.DefaultTokenKey = StringResolver.ResolveString(36144);
            scope = new DynamicLexicalScope();
            state.LexicalScopes.Add(scope);
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(36173), null);
            group.TokenId = 29;
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(46506)));
            scope.StartLexicalPatternGroup = group;
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(36219), null);
            group.TokenId = 30;
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(46446)));
            scope.EndLexicalPatternGroup = group;
            scope = new DynamicLexicalScope();
            state.LexicalScopes.Add(scope);
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(36173), null);
            group.TokenId = 29;
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(46515)));
            scope.StartLexicalPatternGroup = group;
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(36219), null);
            group.TokenId = 30;
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(46456)));
            scope.EndLexicalPatternGroup = group;
            scope = new DynamicLexicalScope();
            state.LexicalScopes.Add(scope);
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(36173), null);
            group.TokenId = 29;
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(46524)));
            scope.StartLexicalPatternGroup = group;
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(36219), null);
            group.TokenId = 30;
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(46470)));
            scope.EndLexicalPatternGroup = group;
            scope = new DynamicLexicalScope();
            state.LexicalScopes.Add(scope);
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(36173), null);
            group.TokenId = 29;
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(46533)));
            scope.StartLexicalPatternGroup = group;
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(36219), null);
            group.TokenId = 30;
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(46488)));
            scope.EndLexicalPatternGroup = group;
            // The last group of state 5 matches its default key and id (36144 and 28), following
            // the same rule as the other states: the last group's id equals the DefaultTokenId.
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(36144), null);
            group.TokenId = 28;
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(46497)));
            state.LexicalPatternGroups.Add(group);
            // State 6 is a comment state with a single scope and ids 31 to 33. It has an explicit
            // start group 32, a regex end group 33, and a last group whose id and key equal the
            // state's defaults, like the two single-scope string states.
            state = states[StringResolver.ResolveString(26361)];
            state.DefaultClassificationType = classificationTypeProvider.Comment;
            state.DefaultTokenId = 31;
            state.DefaultTokenKey = StringResolver.ResolveString(30727);
            scope = new DynamicLexicalScope();
            state.LexicalScopes.Add(scope);
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(30756), null);
            group.TokenId = 32;
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35272)));
            scope.StartLexicalPatternGroup = group;
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(30801), null);
            group.TokenId = 33;
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30842)));
            scope.EndLexicalPatternGroup = group;
            group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(30727), null);
            group.TokenId = 31;
            group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30847)));
            state.LexicalPatternGroups.Add(group);
        }

        /// <summary>
        /// This is an explicit interface member, so it can be reached only through an
        /// IGenericTokenClassifier reference, not through a LuaLexer variable. Kind one is whatever
        /// LuaTokenId reports as an identifier classification for the id.
        /// </summary>
        bool IGenericTokenClassifier.IsKindOne(int tokenId) { return LuaTokenId.IsIdentifierClassificationType(tokenId); }

        /// <summary>
        /// Kind two is answered by LuaTokenId as well. Its result for id 9, the keyword group's id,
        /// depends on that helper and not on the Keyword classification set in the constructor.
        /// </summary>
        bool IGenericTokenClassifier.IsKindTwo(int tokenId) { return LuaTokenId.IsKeywordClassificationType(tokenId); }

        /// <summary>
        /// Kind three is the closed range 17 to 27, which covers exactly the ids given out by the
        /// three string states: state 2 uses 17 to 20, state 3 uses 21 to 24 and state 4 uses 25 to
        /// 27. For example, id 22 returns true and id 28 returns false. A string token given an id
        /// outside 17 to 27 would not count here.
        /// </summary>
        bool IGenericTokenClassifier.IsKindThree(int tokenId) { return ((17 <= tokenId) 
                    && (tokenId <= 27)); }

        /// <summary>
        /// Kind four is 28 to 33, the ids of the two comment states (28 to 30 in state 5, 31 to 33
        /// in state 6). The two ranges meet at 27 and 28 without overlapping, so no id is true for
        /// both. Id 16, a number token, is false for both.
        /// </summary>
        bool IGenericTokenClassifier.IsKindFour(int tokenId) { return ((28 <= tokenId) 
                    && (tokenId <= 33)); }

        /// <summary>
        /// Number tokens from groups 15 and 16 are judged by LuaTokenId, not by the Number
        /// classification set in the constructor. The two settings live in separate places and
        /// agree only while both are kept in step.
        /// </summary>
        bool IGenericTokenClassifier.IsKindFive(int tokenId) { return LuaTokenId.IsNumberClassificationType(tokenId); }

        /// <summary>
        /// Operator kind is likewise delegated to LuaTokenId. Changing group 13's classification or
        /// id in the constructor does not change this answer unless the helper agrees.
        /// </summary>
        bool IGenericTokenClassifier.IsKindSix(int tokenId) { return LuaTokenId.IsOperatorClassificationType(tokenId); }

        /// <summary>
        /// Kind seven is false for every token id, whether inside or outside 1 to 33.
        /// </summary>
        bool IGenericTokenClassifier.IsKindSeven(int tokenId) { return false; }
    }
}
