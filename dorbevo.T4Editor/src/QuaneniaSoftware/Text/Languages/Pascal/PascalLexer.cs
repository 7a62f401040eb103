/*
 * Configures a DynamicLexer with Pascal token rules and maps its numeric token ids onto the seven
 * generic kinds of IGenericTokenClassifier. The constructor builds three lexical states: the
 * default state (id 1), String (id 2) and MultilineComment (id 3). It then attaches ordered
 * pattern groups to them, each stamped with a token id from 1 to 20. The classifier methods read
 * those same ids back: 13 to 16 are exactly the ids the String state produces, and 17 to 20 those
 * of the MultilineComment state, so renumbering a group there means changing the ranges here too.
 */
namespace QuaneniaSoftware.Text.Languages.Pascal {
    /// <summary>
    /// Represents a generic Pascal lexer.
    /// </summary>
    public class PascalLexer : QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexer, IGenericTokenClassifier
    {
        /// <summary>
        /// Delegates to PascalTokenId, while kinds three and four below use literal id ranges tied
        /// to the constructor's numbering.
        /// </summary>
        bool IGenericTokenClassifier.IsKindOne(int tokenId) {
            return PascalTokenId.IsIdentifierClassificationType(tokenId);
        }
        
        bool IGenericTokenClassifier.IsKindTwo(int tokenId) {
            return PascalTokenId.IsKeywordClassificationType(tokenId);
        }
        
        /// <summary>
        /// Ids 13 to 16 are the String state's body (13), opening quote (14), closing quote (15)
        /// and "#" character-code (16) tokens set up in the constructor.
        /// </summary>
        bool IGenericTokenClassifier.IsKindThree(int tokenId) {
            return ((13 <= tokenId) 
                        && (tokenId <= 16));
        }
        
        /// <summary>
        /// Ids 17 to 20 are the MultilineComment state's body (17), "{" start (18), "}" end (19)
        /// and "*)" terminator (20) tokens.
        /// </summary>
        bool IGenericTokenClassifier.IsKindFour(int tokenId) {
            return ((17 <= tokenId) 
                        && (tokenId <= 20));
        }
        
        bool IGenericTokenClassifier.IsKindFive(int tokenId) {
            return PascalTokenId.IsNumberClassificationType(tokenId);
        }
        
        bool IGenericTokenClassifier.IsKindSix(int tokenId) {
            return PascalTokenId.IsOperatorClassificationType(tokenId);
        }
        
        /// <summary>
        /// No token id of this lexer is placed in the seventh kind.
        /// </summary>
        bool IGenericTokenClassifier.IsKindSeven(int tokenId) {
            return false;
        }
        
        /// <summary>
        /// Initializes a new instance of the PascalLexer class.
        /// </summary>
        /// <param name="classificationTypeProvider">An <see cref="IPascalClassificationTypeProvider"/> implementation that provides <see cref="IClassificationType"/> instances for syntactic classification.</param>
        public PascalLexer(IPascalClassificationTypeProvider classificationTypeProvider) {
            // Checked before any setup because the Keyword, Identifier, Operator, Number, String
            // and Comment classification types are read from the provider further down.
            if ((classificationTypeProvider == null)) {
                throw new System.ArgumentNullException("classificationTypeProvider");
            }
            this.LexicalMacros.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalMacro("DECDIG", @"[0-9]"));
            this.LexicalMacros.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalMacro("HEXDIG", @"[0-9a-fA-F]"));
            QuaneniaSoftware.Text.Utility.IKeyedObservableCollection<QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState> lexicalStates = this.LexicalStates;
            ((QuaneniaSoftware.Text.Lexing.Implementation.LexicalStateBase)(this.DefaultLexicalState)).Id = 1;
            // The names "String" and "MultilineComment" are also the keys used by the indexer
            // lookups below, so they must match exactly.
            lexicalStates.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState(2, "String"));
            lexicalStates.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState(3, "MultilineComment"));
            // These three locals are reused for every group and scope, so each new object must be
            // added to its state or scope before the variable is reassigned.
            QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState state = null;
            QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope scope = null;
            QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup group = null;
            // The default state is fetched through its own key; the two other states are
            // registered as its children so the lexer can move into them from default text.
            state = lexicalStates[this.DefaultLexicalState.Key];
            state.ChildLexicalStates.Add(lexicalStates["String"]);
            state.ChildLexicalStates.Add(lexicalStates["MultilineComment"]);
            // Groups 1 and 2 match a brace or parenthesis-star comment whose first character is
            // "$", lazily up to the nearest closer on the same line, since "." does not cross a
            // line break; "{$R+}" becomes one token 1. They are added before groups 5 and 6, whose
            // patterns would also fit that text.
            group = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, @"\{\$", null);
            group.TokenId = 1;
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\{\$.*?\}"));
            state.LexicalPatternGroups.Add(group);
            group = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, @"\(\*\$", null);
            group.TokenId = 2;
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\(\*\$.*?\*\)"));
            state.LexicalPatternGroups.Add(group);
            // Token 3 carries a look-ahead that requires optional whitespace followed by "//"
            // right after the match.
            group = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, @"--", null);
            group.TokenId = 3;
            group.LookAheadPattern = @"\s*//";
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@".*"));
            state.LexicalPatternGroups.Add(group);
            // Token 4 is a line comment: ".*" runs from "//" to the end of the line because "."
            // excludes the newline.
            group = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, @"//", null);
            group.TokenId = 4;
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@".*"));
            state.LexicalPatternGroups.Add(group);
            // Each of these two groups has two patterns. The lazy one closes at the first "*)" on
            // the line, so "(* a *) b" yields "(* a *)". When no closer is on the line, the second
            // pattern takes the rest of the line. Group 6 does the same with braces.
            group = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, @"\(\*", null);
            group.TokenId = 5;
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\(\*.*?\*\)"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\(\*.*"));
            state.LexicalPatternGroups.Add(group);
            group = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, @"\{", null);
            group.TokenId = 6;
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\{.*?\}"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\{.*"));
            state.LexicalPatternGroups.Add(group);
            group = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, "<%%>", null);
            group.TokenId = 7;
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("<%.*?%>"));
            state.LexicalPatternGroups.Add(group);
            group = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, "Keyword", classificationTypeProvider.Keyword);
            group.TokenId = 8;
            // Matching is case insensitive, so the spellings listed here are classified as
            // keywords in any casing.
            group.CaseSensitivity = CaseSensitivity.Insensitive;
            // The look-ahead [^\w\.] requires the next character to be neither a word character
            // nor a dot. So "begin" inside "beginning" fails here, and the Identifier group added
            // after it takes the whole word.
            group.LookAheadPattern = @"[^\w\.]";
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("absolute"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"and|and_then"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"asm|array|asm"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("begin"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("case"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("const"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("div"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("do"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("downto"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("else"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("end"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"file|for|function"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("goto"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("if"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("label"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"mod|module"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"nil|not"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("of"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"or|or_else"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("packed"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("procedure"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("program"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("record"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("repeat"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("set"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"shl|shr"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("then"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("to"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("type"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("unit"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("until"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"uses|using"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("var"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"while|with"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"xor|xor_not"));
            state.LexicalPatternGroups.Add(group);
            // The first character must be an ASCII letter, an underscore or any character above
            // 0x7F, and the rest ASCII letters, digits or underscores. So "äb" matches whole,
            // while "aä" matches only "a".
            group = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, "Identifier", classificationTypeProvider.Identifier);
            group.TokenId = 9;
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"([a-zA-Z_]|[^\x00-\x7F])[a-zA-Z_0-9]*"));
            state.LexicalPatternGroups.Add(group);
            // Every operator pattern is a single escaped character, so a two-character operator
            // such as "<=" comes out as two tokens, "<" and "=".
            group = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, "Operator", classificationTypeProvider.Operator);
            group.TokenId = 10;
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\-"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\("));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\["));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\)"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\]"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\*"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\/"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\+"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\<"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\>"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\="));
            state.LexicalPatternGroups.Add(group);
            // The shared look-ahead keeps this group from claiming the leading digits of a real.
            // In "3.14" every digit prefix is followed by a digit or ".", both rejected, so this
            // group fails and the real group added after it matches. A "$" followed by hex digits,
            // such as "$FF", is also an integer.
            group = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, "integer", classificationTypeProvider.Number);
            group.TokenId = 11;
            group.LookAheadPattern = @"[^\w\.]";
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"[0-9]|[1-9][0-9]*"));
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\$[0-9a-fA-F]+"));
            state.LexicalPatternGroups.Add(group);
            group = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, "real", classificationTypeProvider.Number);
            group.TokenId = 12;
            group.LookAheadPattern = @"[^\w\.]";
            // Digits are required on both sides of the dot, plus an optional signed exponent:
            // "3.5e-2" matches whole, while "3." or ".5" do not.
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"[0-9][0-9]*\.[0-9][0-9]*([eE][-+]?[0-9]+)?"));
            state.LexicalPatternGroups.Add(group);
            // Inside a string, text not claimed by a group falls back to token 13 with the String
            // classification set here.
            state = lexicalStates["String"];
            state.DefaultClassificationType = classificationTypeProvider.String;
            state.DefaultTokenId = 13;
            state.DefaultTokenKey = "String.Body";
            // The scope both opens and closes on a single apostrophe. A doubled quote such as
            // 'it''s' therefore closes after 'it', and the next apostrophe opens a new string.
            scope = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope();
            state.LexicalScopes.Add(scope);
            group = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, "\'", null);
            group.TokenId = 14;
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\'"));
            scope.StartLexicalPatternGroup = group;
            group = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, "\'", null);
            group.TokenId = 15;
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\'"));
            scope.EndLexicalPatternGroup = group;
            // Inside a string, "#" followed by zero or more digits is its own token 16, for
            // example "#13".
            group = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, "#", null);
            group.TokenId = 16;
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"#[0-9]*"));
            state.LexicalPatternGroups.Add(group);
            group = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, "String.Body", null);
            group.TokenId = 13;
            // The class [^\'] also matches line breaks, so one body token can run across lines
            // until the next apostrophe.
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"[^\']+"));
            state.LexicalPatternGroups.Add(group);
            state = lexicalStates["MultilineComment"];
            // These comment-state defaults mirror the String state's, with token 17 and the
            // Comment classification.
            state.DefaultClassificationType = classificationTypeProvider.Comment;
            state.DefaultTokenId = 17;
            state.DefaultTokenKey = "Comment.Body";
            // In this first scope, a lone "{" opens it and the next "}" closes it, leaving the
            // text between to the state's groups and defaults.
            scope = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope();
            state.LexicalScopes.Add(scope);
            group = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, "{", null);
            group.TokenId = 18;
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\{"));
            scope.StartLexicalPatternGroup = group;
            group = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, "}", null);
            group.TokenId = 19;
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\}"));
            scope.EndLexicalPatternGroup = group;
            // This second scope also opens on "{", but its start pattern can take in the comment
            // text itself. (.|\s) matches any character, newline included, and stops lazily at "}"
            // or a $ anchor, so "{ note }" can be consumed whole. Its end pattern lazily consumes
            // up to the next "}".
            scope = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope();
            state.LexicalScopes.Add(scope);
            group = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, "{", null);
            group.TokenId = 18;
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\{(.|\s)*?($|\})"));
            scope.StartLexicalPatternGroup = group;
            group = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, "}", null);
            group.TokenId = 19;
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"(.|\s)*?\}"));
            scope.EndLexicalPatternGroup = group;
            // Token 20 is an ordinary group in this state, not a scope end. It lazily takes any
            // text, newlines included, up to the first "*)", so "a\nb *)" is one token.
            group = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, "(.|\\s)*?\\*\\)", null);
            group.TokenId = 20;
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"(.|\s)*?\*\)"));
            state.LexicalPatternGroups.Add(group);
            group = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, "Comment.Body", null);
            group.TokenId = 17;
            // Takes at least one character, lazily up to a $ anchor or "*)". It shares token id 17
            // with the state's default, so both count as comment body for IsKindFour.
            group.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"(.|\s)+?($|\*\))"));
            state.LexicalPatternGroups.Add(group);
        }
    }
}
