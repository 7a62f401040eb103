/*
 * Declares a lexer whose whole rule set is built in its constructor. Ten lexical states are
 * registered by id and name, and each is then filled with pattern groups that turn matched text
 * into numeric token ids, keys and, where one is given, classification types from the supplied
 * provider. The Default state covers whitespace, line breaks, keywords, identifiers, operators and
 * numbers. It also names child states that open scoped regions for literals, comments and
 * directive lines, and those name further children. The explicit IGenericTokenClassifier methods
 * sort token ids into seven kinds: two by fixed ranges kept here and five by asking CTokenId.
 */
namespace QuaneniaSoftware.Text.Languages.C
{
	using System;
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Implementation;
	using QuaneniaSoftware.Text.Utility;
	using QuaneniaSoftware.Text.Lexing;
	using QuaneniaSoftware.Text.Lexing.Implementation;
	using Support;

	/// <summary>Represents a lexer that tokenizes the C language.</summary>
	[global::System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "11.2.550.0")]
	public class CLexer : Lexing.Implementation.DynamicLexer, IGenericTokenClassifier
	{
		
		/// <summary>Initializes a new instance of the <see cref="CLexer"/> class.</summary>
		/// <param name="classificationTypeProvider">The <see cref="ICClassificationTypeProvider"/> instance to use with this lexer.</param>
		/// <exception cref="ArgumentNullException"><paramref name="classificationTypeProvider"/> is a null reference (Nothing in Visual Basic).</exception>
		public CLexer(ICClassificationTypeProvider classificationTypeProvider)
		{
			// The provider is checked before any state is touched because every classified group
			// below reads a property from it. Without this check, a null provider would throw a
			// NullReferenceException at the first classificationTypeProvider.Keyword read, after
			// several states had already been partly configured.
			if (classificationTypeProvider == null)
				throw new ArgumentNullException("classificationTypeProvider");
			// Giving the default state id 1 lets the nine states added next take ids 2 through 10.
			// Every state id in this lexer is therefore distinct and follows the order in which
			// the states are registered.
			this.DefaultLexicalState.Id = 1;
			this.LexicalStates.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState(2, "StringLiteral"));
			this.LexicalStates.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState(3, "WideStringLiteral"));
			this.LexicalStates.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState(4, "MultiLineComment"));
			this.LexicalStates.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState(5, "PreprocessorOrPragma"));
			this.LexicalStates.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState(6, "Preprocessor"));
			// States 7 and 8 take their names from StringResolver.ResolveString. Every later
			// reference to them repeats the same call with 34379 or 34420 rather than a literal,
			// so those lookups find the right state only while the resolver returns the same text
			// for the same number each time.
			this.LexicalStates.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState(7, StringResolver.ResolveString(34379)));
			this.LexicalStates.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState(8, StringResolver.ResolveString(34420)));
			this.LexicalStates.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState(9, "PathSpec"));
			this.LexicalStates.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState(10, "Pragma"));
			// These three locals are reused for every state, scope and group below. Each object
			// must be attached before the local is pointed at the next one, either by Add or by
			// assignment to a scope's start or end. Once attached, the collection or scope holds
			// the reference, so reassigning the local leaves what was already added untouched.
			QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState lexicalState;
			QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope lexicalScope;
			QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup lexicalPatternGroup;
			
			// Initialize Default state
			lexicalState = this.LexicalStates["Default"];
			// Case-sensitive matching means the keyword groups accept only the exact spelling
			// listed. So "while" is a keyword, but "While" or "WHILE" is not and is taken by the
			// identifier pattern instead.
			lexicalState.DefaultCaseSensitivity = CaseSensitivity.Sensitive;
			// Only the states listed here are children of Default. PathSpec and the state named by
			// ResolveString(34379) are absent; they are listed as children only by the directive
			// states configured further down.
			lexicalState.ChildLexicalStates.Add(this.LexicalStates["StringLiteral"]);
			lexicalState.ChildLexicalStates.Add(this.LexicalStates["WideStringLiteral"]);
			lexicalState.ChildLexicalStates.Add(this.LexicalStates["PreprocessorOrPragma"]);
			lexicalState.ChildLexicalStates.Add(this.LexicalStates["MultiLineComment"]);
			lexicalState.ChildLexicalStates.Add(this.LexicalStates["Preprocessor"]);
			lexicalState.ChildLexicalStates.Add(this.LexicalStates[StringResolver.ResolveString(34420)]);
			lexicalState.ChildLexicalStates.Add(this.LexicalStates["Pragma"]);
			// Token 1 is a run matched by \h+ and token 2 is a run matched by \v+. Both groups
			// pass a null classification type, so these tokens carry an id and a key but no
			// classification.
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, StringResolver.ResolveString(26399), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 1;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\h+"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, StringResolver.ResolveString(26437), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 2;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\v+"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			// Tokens 3, 4 and 5 are Explicit groups of one pattern each, again with no
			// classification type. Because each has its own id, a caller can tell them apart by id
			// alone.
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(26483), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 3;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\r"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(26504), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 4;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\n"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(34466), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 5;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\t"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(34487), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 6;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\/\*"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(26529), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 7;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\/\/"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(26555), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 8;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("\""));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			// Token 9 collects four Explicit patterns under one id with no classification type.
			// Which of the four matched cannot be recovered from the id; only the token's text
			// tells them apart.
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(30152), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 9;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(1691)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(30184)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(30194)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(30199)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			// Groups 10 to 13 all use the provider's Keyword classification, so the group that
			// matches decides only the token id, not the classification type. Every keyword group
			// sets the same LookAheadPattern as this one.
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(34508), classificationTypeProvider.Keyword);
			lexicalPatternGroup.TokenId = 10;
			// The lookahead is negative: a keyword matches only if the next character is
			// punctuation, whitespace, an apostrophe, a backslash or a double quote, or if there
			// is no next character. For "while(", the "(" is punctuation, so "while" is a keyword.
			// For "whiled", the "d" is none of those, the lookahead fails, and the identifier
			// pattern takes the whole word.
			lexicalPatternGroup.LookAheadPattern = @"(?![^\p{P}\s'\x5C""])";
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("readonly"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(34526), classificationTypeProvider.Keyword);
			lexicalPatternGroup.TokenId = 11;
			lexicalPatternGroup.LookAheadPattern = @"(?![^\p{P}\s'\x5C""])";
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("unittest"));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("unsigned"));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("using"));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("virtual"));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("void"));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("volatile"));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("wchar_t"));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("while"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			// Group 12 holds two keywords under id 12. The shared lookahead keeps "register" from
			// matching the front of a longer name such as "registers".
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(23593), classificationTypeProvider.Keyword);
			lexicalPatternGroup.TokenId = 12;
			lexicalPatternGroup.LookAheadPattern = @"(?![^\p{P}\s'\x5C""])";
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("register"));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("reinterpret_cast"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			// Group 13 holds the longest keyword list, mostly given as StringResolver entries, all
			// under id 13 with the Keyword classification. As with the other keyword groups, the
			// id is shared by the whole list, so a caller that needs the exact keyword must read
			// the token text.
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(34622), classificationTypeProvider.Keyword);
			lexicalPatternGroup.TokenId = 13;
			lexicalPatternGroup.LookAheadPattern = @"(?![^\p{P}\s'\x5C""])";
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(34639)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(34644)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(34649)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(34668)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(34673)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(31718)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(34700)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(34718)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("unittest"));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(34745)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(34771)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(34784)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(31493)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("wchar_t"));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(31498)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(34823)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(34854)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(34863)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("volatile"));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(31547)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(34877)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(31552)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(34890)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(31561)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("using"));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(34908)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("virtual"));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(34934)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(34970)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35014)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(31580)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("unsigned"));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35052)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35061)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35114)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35070)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35096)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35105)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35142)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35177)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35186)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("while"));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35221)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35234)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			// The pattern takes a letter or underscore, then letters, digits and underscores.
			// A dash is not included, so "a-b" is two identifiers with an operator between them.
			// A run that starts with a digit does not match here and is left for the number groups.
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, StringResolver.ResolveString(25729), classificationTypeProvider.Identifier);
			// Unlike the keyword groups, the identifier group sets no lookahead, so its greedy
			// pattern runs as far as the allowed characters go whatever follows. This is what lets
			// a word rejected as a keyword, such as "whiled", still become a single token 14
			// classified as Identifier.
			lexicalPatternGroup.TokenId = 14;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"[_\p{L}][_\p{L}\p{N}]*"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			// Group 15 is the only group given the Operator classification. Its patterns are
			// Explicit and it sets no LookAheadPattern, so no rule is placed on the character that
			// follows an operator.
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(33342), classificationTypeProvider.Operator);
			lexicalPatternGroup.TokenId = 15;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35262)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35257)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(30204)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(30169)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35267)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35272)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35277)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35282)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35287)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35292)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35297)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35307)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(22754)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(3975)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(30179)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(30189)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35312)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35317)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35322)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35327)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35332)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35337)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35342)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(1200)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35347)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35352)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35357)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35362)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35367)));
			// "<" is listed here as an operator pattern of Default. The PathSpec state also opens
			// on "<", but PathSpec is listed as a child only of the state named by
			// ResolveString(34420), and Default does not list it.
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("<"));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35372)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(30209)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(30214)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			// Number groups 16, 17 and 18 share the Number classification and the keyword
			// lookahead, so a number must be followed by punctuation, whitespace, an apostrophe, a
			// backslash, a double quote or the end of text. In "12abc", the lookahead rejects a
			// match ending after "12" because "a" follows it.
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, StringResolver.ResolveString(33095), classificationTypeProvider.Number);
			lexicalPatternGroup.TokenId = 16;
			// For "3.5e-2f", the decimal branch of the pattern below takes "3", the fraction takes
			// ".5", the exponent takes "e-2" and the suffix takes "f". The character after that
			// must then pass this lookahead.
			lexicalPatternGroup.LookAheadPattern = @"(?![^\p{P}\s'\x5C""])";
			// Alternatives are tried left to right: a "0x", "0b" or "0o" prefix, then a decimal
			// run, then a bare "0" not followed by x, b or o; an optional fraction, exponent and
			// suffix follow. For "0x1F'FFul", the hex branch takes "0x1F'FF" and the suffix takes
			// "ul". Longer suffixes are listed first, so "10ull" ends with "ull" rather than
			// stopping at "u".
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"(0x[\p{Nd}a-fA-F\']*|0b[01\']*|0o[0-7\']*|[1-9\']?\p{Nd}*|0(?![xbo]))(\.\p{Nd}*)?([eE][+-]?\p{Nd}*)?(ull|ULL|llu|LLU|ll|LL|ul|UL|lu|LU|u|U|l|L|f|F)?"));
			// This second pattern shares id 16, the Number classification and the lookahead with
			// the first, so the id does not show which of the two matched.
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35459)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, StringResolver.ResolveString(33214), classificationTypeProvider.Number);
			lexicalPatternGroup.TokenId = 17;
			lexicalPatternGroup.LookAheadPattern = @"(?![^\p{P}\s'\x5C""])";
			// Group 17 requires a leading dot. For ".5e3f", the first part takes ".5", the
			// exponent takes "e3" and the suffix takes "f". Its suffix set is only f, F, l and L,
			// so integer suffixes such as "u", which group 16 accepts, are not part of this
			// pattern.
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"(\.\p{Nd}*)([eE][+-]?\p{Nd}*)?(f|F|l|L)?"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35569), classificationTypeProvider.Number);
			lexicalPatternGroup.TokenId = 18;
			lexicalPatternGroup.LookAheadPattern = @"(?![^\p{P}\s'\x5C""])";
			// Group 18 needs a dot after an optional digit run, then repeats digits or exponent
			// pieces. For "12.e3f", "[1-9]?" takes "1", "\p{Nd}*" takes "2", the dot matches, and
			// the repeat takes "e3" through its exponent branch. The trailing optional part then
			// takes the suffix "f".
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"([1-9]?\p{Nd}*\.(\p{Nd}|[eE][+-]?\p{Nd})*)(([eE][+-]?\p{Nd}*)?(f|F|l|L)?)?"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			// Initialize StringLiteral state
			lexicalState = this.LexicalStates["StringLiteral"];
			// The inner groups of this state pass a null classification type. String is set once
			// here, at state level, together with id 19 and key "StringLiteralLineRest" for text
			// the state gives its defaults to.
			lexicalState.DefaultClassificationType = classificationTypeProvider.String;
			lexicalState.DefaultTokenId = 19;
			lexicalState.DefaultTokenKey = "StringLiteralLineRest";
			// The single scope marks the region's bounds: its start group (id 20) opens the state
			// and its end group (id 21) closes it. Both patterns come from StringResolver entries,
			// and the text between them is matched against this state's own groups.
			lexicalScope = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(35684), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 20;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(30613)));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35717), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 21;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(30655)));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			// These four groups share the key from ResolveString(35746) and id 22, but each holds
			// a different pattern, so a consumer sees one kind of token whichever pattern matched.
			// The same four pattern entries reappear in WideStringLiteral under id 26.
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35746), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 22;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35783)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35746), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 22;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35812)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35746), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 22;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35841)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35746), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 22;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(33310)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			// The rest group uses id 19 and key "StringLiteralLineRest", the same pair set as the
			// state's DefaultTokenId and DefaultTokenKey. Text taken by this pattern and text left
			// to the state defaults therefore both appear as id 19.
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, "StringLiteralLineRest", (IClassificationType)null);
			lexicalPatternGroup.TokenId = 19;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35870)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			// Initialize WideStringLiteral state
			lexicalState = this.LexicalStates["WideStringLiteral"];
			// WideStringLiteral mirrors StringLiteral with ids shifted by four: 23 for the rest,
			// 24 and 25 for the scope start and end, and 26 for the inner groups. Keeping 19 to 26
			// contiguous is what lets IsKindThree cover both literal states with one range.
			lexicalState.DefaultClassificationType = classificationTypeProvider.String;
			lexicalState.DefaultTokenId = 23;
			lexicalState.DefaultTokenKey = "WideStringLiteralLineRest";
			lexicalScope = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(35900), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 24;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(30433)));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35929), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 25;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(30475)));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35954), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 26;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35783)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35954), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 26;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35812)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35954), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 26;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(35841)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35954), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 26;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(33310)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, "WideStringLiteralLineRest", (IClassificationType)null);
			lexicalPatternGroup.TokenId = 23;
			// As in StringLiteral, the rest group reuses the state's default id 23 and key, but it
			// takes its pattern from a different StringResolver entry, 33315.
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(33315)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			// Initialize MultiLineComment state
			lexicalState = this.LexicalStates["MultiLineComment"];
			lexicalState.DefaultClassificationType = classificationTypeProvider.Comment;
			lexicalState.DefaultTokenId = 27;
			lexicalState.DefaultTokenKey = "CommentBlockRest";
			lexicalScope = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(36004), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 28;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"/*"));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			// The scope ends at the closing "*/", so a comment started here carries its state
			// across line breaks until it is closed.
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, StringResolver.ResolveString(36033), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 29;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\*/"));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, StringResolver.ResolveString(36062), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 30;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(36091)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, "CommentBlockRest", (IClassificationType)null);
			lexicalPatternGroup.TokenId = 27;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(30847)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			// Initialize PreprocessorOrPragma state
			lexicalState = this.LexicalStates["PreprocessorOrPragma"];
			// This state opens on "//", and text given its defaults takes the Comment
			// classification. Its ids 31 to 34 cover, in turn, the rest text, the start, the end
			// group from ResolveString(36260) and a \v+ run inside the region.
			lexicalState.DefaultClassificationType = classificationTypeProvider.Comment;
			lexicalState.DefaultTokenId = 31;
			lexicalState.DefaultTokenKey = "CommentLineRest";
			lexicalScope = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(36173), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 32;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"//"));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(36219), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 33;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(36260)));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, StringResolver.ResolveString(36265), (IClassificationType)null);
			// The \v+ group gives a run inside this region its own id 34, separate from Default's
			// id 2 for the same pattern. A caller can therefore tell by id whether such a run sits
			// inside this region.
			lexicalPatternGroup.TokenId = 34;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\v+"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, "CommentLineRest", (IClassificationType)null);
			lexicalPatternGroup.TokenId = 31;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(36306)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			// Initialize Preprocessor state
			lexicalState = this.LexicalStates["Preprocessor"];
			// Preprocessor sets a default id 35 and a key but, unlike the literal and comment
			// states, no DefaultClassificationType. Within this state, only the
			// PreprocessorKeyword start groups carry a classification.
			lexicalState.DefaultTokenId = 35;
			lexicalState.DefaultTokenKey = "PreprocessorRest";
			lexicalState.DefaultCaseSensitivity = CaseSensitivity.Sensitive;
			lexicalState.ChildLexicalStates.Add(this.LexicalStates[StringResolver.ResolveString(34379)]);
			// Preprocessor holds eleven scopes, one per directive keyword, with start ids 36 and
			// 38 to 47. Each scope gets its own end group object, all built alike with id 37, the
			// key from ResolveString(36406) and the pattern \v+. Every directive scope therefore
			// closes at the first such run and reports the same end id.
			lexicalScope = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(36356), classificationTypeProvider.PreprocessorKeyword);
			lexicalPatternGroup.TokenId = 36;
			// The shared lookahead stops "define" from opening a scope on the front of a longer
			// word such as "defined", because "d" follows the match.
			lexicalPatternGroup.LookAheadPattern = @"(?![^\p{P}\s'\x5C""])";
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("define"));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, StringResolver.ResolveString(36406), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 37;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\v+"));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			lexicalScope = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(36451), classificationTypeProvider.PreprocessorKeyword);
			lexicalPatternGroup.TokenId = 38;
			lexicalPatternGroup.LookAheadPattern = @"(?![^\p{P}\s'\x5C""])";
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("import"));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, StringResolver.ResolveString(36406), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 37;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\v+"));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			lexicalScope = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(36497), classificationTypeProvider.PreprocessorKeyword);
			lexicalPatternGroup.TokenId = 39;
			lexicalPatternGroup.LookAheadPattern = @"(?![^\p{P}\s'\x5C""])";
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("include"));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, StringResolver.ResolveString(36406), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 37;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\v+"));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			lexicalScope = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(36539), classificationTypeProvider.PreprocessorKeyword);
			lexicalPatternGroup.TokenId = 40;
			lexicalPatternGroup.LookAheadPattern = @"(?![^\p{P}\s'\x5C""])";
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("line"));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, StringResolver.ResolveString(36406), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 37;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\v+"));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			lexicalScope = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(36585), classificationTypeProvider.PreprocessorKeyword);
			lexicalPatternGroup.TokenId = 41;
			lexicalPatternGroup.LookAheadPattern = @"(?![^\p{P}\s'\x5C""])";
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("error"));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, StringResolver.ResolveString(36406), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 37;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\v+"));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			lexicalScope = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(36631), classificationTypeProvider.PreprocessorKeyword);
			lexicalPatternGroup.TokenId = 42;
			lexicalPatternGroup.LookAheadPattern = @"(?![^\p{P}\s'\x5C""])";
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("warning"));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, StringResolver.ResolveString(36406), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 37;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\v+"));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			lexicalScope = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(36681), classificationTypeProvider.PreprocessorKeyword);
			lexicalPatternGroup.TokenId = 43;
			// Only the "undef" scope takes its LookAheadPattern from StringResolver; every other
			// group that sets one uses the shared literal. Its rule for what may follow is
			// therefore set by that entry alone.
			lexicalPatternGroup.LookAheadPattern = StringResolver.ResolveString(36722);
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("undef"));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, StringResolver.ResolveString(36406), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 37;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\v+"));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			lexicalScope = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(36752), classificationTypeProvider.PreprocessorKeyword);
			lexicalPatternGroup.TokenId = 44;
			lexicalPatternGroup.LookAheadPattern = @"(?![^\p{P}\s'\x5C""])";
			// The lookahead keeps scopes apart where one keyword begins another. In "ifdef", the
			// "if" scope is rejected because "d" follows, so only the "ifdef" scope with id 45 can
			// open there.
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("if"));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, StringResolver.ResolveString(36406), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 37;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\v+"));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			lexicalScope = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(36802), classificationTypeProvider.PreprocessorKeyword);
			lexicalPatternGroup.TokenId = 45;
			lexicalPatternGroup.LookAheadPattern = @"(?![^\p{P}\s'\x5C""])";
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("ifdef"));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, StringResolver.ResolveString(36406), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 37;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\v+"));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			lexicalScope = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(36848), classificationTypeProvider.PreprocessorKeyword);
			lexicalPatternGroup.TokenId = 46;
			lexicalPatternGroup.LookAheadPattern = @"(?![^\p{P}\s'\x5C""])";
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("ifndef"));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, StringResolver.ResolveString(36406), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 37;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\v+"));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			lexicalScope = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(36894), classificationTypeProvider.PreprocessorKeyword);
			lexicalPatternGroup.TokenId = 47;
			lexicalPatternGroup.LookAheadPattern = @"(?![^\p{P}\s'\x5C""])";
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("elif"));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, StringResolver.ResolveString(36406), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 37;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\v+"));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			
			// This state, named by ResolveString(34379), reuses MultiLineComment's default id 27,
			// its key "CommentBlockRest" and the Comment classification. Its body text is
			// therefore reported with the same id as block comment text and counts for IsKindFour.
			// Its start and inner groups use ids 48 and 49, which lie outside that range.
			lexicalState = this.LexicalStates[StringResolver.ResolveString(34379)];
			lexicalState.DefaultClassificationType = classificationTypeProvider.Comment;
			lexicalState.DefaultTokenId = 27;
			lexicalState.DefaultTokenKey = "CommentBlockRest";
			lexicalScope = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(36940), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 48;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"/*"));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			// The end group is built with a null key and a null classification, and no TokenId is
			// assigned to it here. It is the only end group in this lexer without an explicit id.
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, (string)null, (IClassificationType)null);
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(36997)));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, StringResolver.ResolveString(37026), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 49;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(37047)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			// This state lists WideStringLiteral, PathSpec and the directive comment state as
			// children. It has one scope, opened by a PreprocessorKeyword group with id 50 and
			// closed by an id-37 \v+ end group like the ones in Preprocessor. It sets no default
			// id, key or classification of its own.
			lexicalState = this.LexicalStates[StringResolver.ResolveString(34420)];
			lexicalState.ChildLexicalStates.Add(this.LexicalStates["WideStringLiteral"]);
			// PathSpec is listed as a child here and nowhere else in this constructor, so this
			// directive is the only place the angle-bracket path form is reachable.
			lexicalState.ChildLexicalStates.Add(this.LexicalStates["PathSpec"]);
			lexicalState.ChildLexicalStates.Add(this.LexicalStates[StringResolver.ResolveString(34379)]);
			lexicalScope = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(37076), classificationTypeProvider.PreprocessorKeyword);
			lexicalPatternGroup.TokenId = 50;
			lexicalPatternGroup.LookAheadPattern = @"(?![^\p{P}\s'\x5C""])";
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(37117)));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, StringResolver.ResolveString(36406), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 37;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\v+"));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			
			// Initialize PathSpec state
			lexicalState = this.LexicalStates["PathSpec"];
			// PathSpec gives text its defaults the provider's PathSpec classification, id 51 and
			// key "PathSpecRest". The scope opens on "<" with id 52.
			lexicalState.DefaultClassificationType = classificationTypeProvider.PathSpec;
			lexicalState.DefaultTokenId = 51;
			lexicalState.DefaultTokenKey = "PathSpecRest";
			lexicalScope = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(37147), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 52;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("<"));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, StringResolver.ResolveString(37180), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 53;
			// The end pattern accepts either ">" or a line feed, so an unclosed path still ends
			// with its line. For "<stdio.h>", "<" opens the scope, "stdio.h" is body text with id
			// 51, and ">" closes it with id 53. For "<stdio.h" followed by "\n", the line feed
			// closes it instead.
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"[\n>]"));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			// The rest group reuses id 51 and key "PathSpecRest", the same pair as the state's
			// defaults, so its match and default text share one id.
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, "PathSpecRest", (IClassificationType)null);
			lexicalPatternGroup.TokenId = 51;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@">"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			// Initialize Pragma state
			lexicalState = this.LexicalStates["Pragma"];
			lexicalState.ChildLexicalStates.Add(this.LexicalStates[StringResolver.ResolveString(34379)]);
			lexicalScope = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(37231), classificationTypeProvider.PreprocessorKeyword);
			lexicalPatternGroup.TokenId = 54;
			lexicalPatternGroup.LookAheadPattern = @"(?![^\p{P}\s'\x5C""])";
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("pragma"));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, StringResolver.ResolveString(36406), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 37;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(@"\v+"));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			// Group 55 holds 41 Explicit patterns from StringResolver, all under id 55 with the
			// PreprocessorKeyword classification. Unlike the scope's start group, it sets no
			// LookAheadPattern, so no rule is placed on the character after a match.
			lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(37281), classificationTypeProvider.PreprocessorKeyword);
			lexicalPatternGroup.TokenId = 55;
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(37302)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(37319)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(37336)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(37349)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(37366)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(3073)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(37379)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(37392)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(37405)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(37418)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(37431)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(37448)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(37469)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(37486)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(37507)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(37524)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(37537)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(37550)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(37571)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(37584)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(37601)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(37626)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(37639)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(37656)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(37669)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(37682)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(37687)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(37696)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(37709)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(37718)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(37747)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(37760)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(24397)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(37777)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(37790)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(37811)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(37824)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(37837)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(37858)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(37871)));
			lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(StringResolver.ResolveString(37884)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
		}

		/// <summary>
		/// These seven methods are explicit interface implementations, so they are reachable only
		/// through an IGenericTokenClassifier reference, not through a CLexer-typed variable. Each
		/// answers from the token id alone. This one defers to CTokenId, so the TokenId values set
		/// in the constructor, such as the identifier group's 14, and the ids CTokenId tests must
		/// stay in step.
		/// </summary>
		bool IGenericTokenClassifier.IsKindOne(int tokenId)
		{
			return CTokenId.IsIdentifierClassificationType(tokenId);
		}
		
		bool IGenericTokenClassifier.IsKindTwo(int tokenId)
		{
			// The constructor gives the Keyword classification to groups 10 to 13. Whether an id
			// counts as this kind is decided by CTokenId.IsKeywordClassificationType, not by a
			// range kept here.
			return CTokenId.IsKeywordClassificationType(tokenId);
		}
		
		bool IGenericTokenClassifier.IsKindThree(int tokenId)
		{
			// The inclusive range covers both literal states. For example, 20 (StringLiteral
			// start) and 24 (WideStringLiteral start) give true, 27 (comment body) gives false,
			// and 18 (a number id) gives false. A new group in either literal state with an id
			// outside 19 to 26 would not count as this kind.
			return tokenId >= 19 && tokenId <= 26;
		}
		
		bool IGenericTokenClassifier.IsKindFour(int tokenId)
		{
			// The inclusive range covers MultiLineComment's 27 to 30 and the "//" state's 31 to
			// 34. Body text of the directive comment state also uses 27 and gives true, but its
			// ids 48 and 49 give false, as does Preprocessor's default id 35.
			return tokenId >= 27 && tokenId <= 34;
		}
		
		bool IGenericTokenClassifier.IsKindFive(int tokenId)
		{
			// The constructor assigns ids 16, 17 and 18 to the groups classified as Number.
			// Whether each counts as this kind is answered by CTokenId.IsNumberClassificationType.
			return CTokenId.IsNumberClassificationType(tokenId);
		}
		
		bool IGenericTokenClassifier.IsKindSix(int tokenId)
		{
			// Only group 15, with id 15, is given the Operator classification in the constructor.
			// The answer for any id comes from CTokenId.IsOperatorClassificationType.
			return CTokenId.IsOperatorClassificationType(tokenId);
		}

		bool IGenericTokenClassifier.IsKindSeven(int tokenId)
		{
			// The PreprocessorKeyword classification is given to ids 36, 38 to 47, 50, 54 and 55,
			// while the shared id-37 end groups carry none. The answer for any id comes from
			// CTokenId.IsPreprocessorKeywordClassificationType.
			return CTokenId.IsPreprocessorKeywordClassificationType(tokenId);
		}
	}
}
