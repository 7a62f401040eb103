using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Tagging;
using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Lexing.Implementation;
using QuaneniaSoftware.Text.Utility;
using Support;


namespace QuaneniaSoftware.Text.Languages.Javascript {
	/// <summary>
	/// Represents a lexer for the specific language.
	/// </summary>
	/// <remarks>
	/// When using procedural lexers, change this class's base to <c>QuaneniaSoftware.Text.Lexing.Implementation.ProceduralLexer</c>.
	/// </remarks>
	[System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "11.2.550.0")]
	public class JScriptLexer : DynamicLexer, IGenericTokenClassifier {
		
		/// <summary>
		/// Initializes a new instance of the JScriptLexer class.
		/// </summary>
		public JScriptLexer(IJScriptClassificationTypeProvider classificationTypeProvider) {
			if (classificationTypeProvider == null) {
				throw new ArgumentNullException("classificationTypeProvider");
			}
			
			IKeyedObservableCollection<DynamicLexicalState> lexicalStatesMap = this.LexicalStates;
			DynamicLexicalState lexicalState;
			DynamicLexicalScope lexicalScope;
			DynamicLexicalPatternGroup lexicalPatternGroup;
			
			((LexicalStateBase)this.DefaultLexicalState).Id = 1;
			lexicalStatesMap.Add(new DynamicLexicalState(2, "LexicalState2"));
			lexicalStatesMap.Add(new DynamicLexicalState(3, "LexicalState3"));
			lexicalStatesMap.Add(new DynamicLexicalState(4, "LexicalState4"));
			lexicalStatesMap.Add(new DynamicLexicalState(5, "Comment"));
			lexicalStatesMap.Add(new DynamicLexicalState(6, "LexicalState5"));
			
			// Default lexical state
			lexicalState = lexicalStatesMap["__lexicalState1"];
			lexicalState.DefaultCaseSensitivity = CaseSensitivity.Sensitive;
			
			// Default lexical state references
			lexicalState.ChildLexicalStates.Add(lexicalStatesMap["LexicalState2"]);
			lexicalState.ChildLexicalStates.Add(lexicalStatesMap["LexicalState3"]);
			lexicalState.ChildLexicalStates.Add(lexicalStatesMap["LexicalState4"]);
			lexicalState.ChildLexicalStates.Add(lexicalStatesMap["Comment"]);
			lexicalState.ChildLexicalStates.Add(lexicalStatesMap["LexicalState5"]);
			
			// Pattern group: Whitespace (ID 1)
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "Whitespace", null);
			lexicalPatternGroup.TokenId = 1;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("[ \\t]+"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			// Pattern group: EndOfLine (ID 2)
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "EndOfLine", null);
			lexicalPatternGroup.TokenId = 2;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("(\\r\\n|\\r|\\n)"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			// Pattern group: DoubleQuotedStringStart (ID 3)
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "DoubleQuotedStringStart", null);
			lexicalPatternGroup.TokenId = 3;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\"(\"\")?"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			// Pattern group: SingleQuotedStringStart (ID 4)
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "SingleQuotedStringStart", null);
			lexicalPatternGroup.TokenId = 4;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("'('')?"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			// Pattern group: MultiLineCommentStart (ID 5)
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "MultiLineCommentStart", null);
			lexicalPatternGroup.TokenId = 5;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("/\\*"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			// Pattern group: SingleLineCommentStart (ID 6)
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "SingleLineCommentStart", null);
			lexicalPatternGroup.TokenId = 6;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("///?"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			// Pattern group: PunctuationSymbol (ID 7)
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "PunctuationSymbol", null);
			lexicalPatternGroup.TokenId = 7;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\:"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			// Pattern group: DelimiterSymbol (ID 8)
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "DelimiterSymbol", null);
			lexicalPatternGroup.TokenId = 8;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\;"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			// Pattern group: TypeSuffixSymbol (ID 9)
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "TypeSuffixSymbol", null);
			lexicalPatternGroup.TokenId = 9;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("%"));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("&"));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("!"));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("#"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			// Pattern group: Keyword (ID 10)
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Keyword", classificationTypeProvider.Keyword);
			lexicalPatternGroup.TokenId = 10;
			lexicalPatternGroup.LookAheadPattern = "[^\\w!#$%&]";
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("abstract"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			// Pattern group: Keyword (ID 11)
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Keyword", classificationTypeProvider.Keyword);
			lexicalPatternGroup.TokenId = 11;
			lexicalPatternGroup.LookAheadPattern = "[^\\w!#$%&]";
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("boolean"));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("break"));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("byte"));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("case"));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("catch"));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("char"));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("class"));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("const"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			// Pattern group: Keyword (ID 12)
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Keyword", classificationTypeProvider.Keyword);
			lexicalPatternGroup.TokenId = 12;
			lexicalPatternGroup.LookAheadPattern = "[^\\w!#$%&]";
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(34613)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(25175)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			// Pattern group: Keyword (ID 13)
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Keyword", classificationTypeProvider.Keyword);
			lexicalPatternGroup.TokenId = 13;
			lexicalPatternGroup.LookAheadPattern = "[^\\w!#$%&]";
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(31718)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(34700)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(34709)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(34771)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(42188)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(34784)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(34797)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(31493)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(31498)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(38682)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(31547)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(37524)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(31561)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(42201)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(38713)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(34943)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(31580)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35105)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35119)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35128)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35137)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(38829)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(39039)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(34591)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35234)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(42218)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			// Pattern group: Identifier (ID 14)
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "Identifier", classificationTypeProvider.Identifier);
			lexicalPatternGroup.TokenId = 14;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\w[\\w\\d]*(?=[ \\t]*\\()"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			// Pattern group: KeywordOperator (ID 15)
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "KeywordOperator", classificationTypeProvider.Operator);
			lexicalPatternGroup.TokenId = 15;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(42227)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35262)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30169)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35297)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35312)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35317)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35327)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35342)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35287)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30179)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35267)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35277)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(22754)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35272)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35282)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(3975)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35292)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30189)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35357)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35367)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(15454)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(42232)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35257)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30204)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35372)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35362)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(42237)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30209)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30214)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35337)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35352)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35332)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35322)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(1200)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35347)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			// Pattern group: Number (ID 16)
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "Number", classificationTypeProvider.Number);
			lexicalPatternGroup.TokenId = 16;
			lexicalPatternGroup.LookAheadPattern = "[^\\w!#$%&]";
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\d+(\\.\\d+)?f?"));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\.\\d+"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			// Pattern group: HexadecimalNumber (ID 17)
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "HexadecimalNumber", classificationTypeProvider.Number);
			lexicalPatternGroup.TokenId = 17;
			lexicalPatternGroup.LookAheadPattern = "[^\\w!#$%&]";
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\$[0-9a-fA-F]+"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			// Pattern group: Boolean (ID 18)
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "Boolean", classificationTypeProvider.Number);
			lexicalPatternGroup.TokenId = 18;
			lexicalPatternGroup.CaseSensitivity = CaseSensitivity.Insensitive;
			lexicalPatternGroup.LookAheadPattern = "[^\\w!#$%&]";
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("true"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			// Lexical state: LexicalState2
			lexicalState = lexicalStatesMap["LexicalState2"];
			lexicalState.DefaultClassificationType = classificationTypeProvider.String;
			((LexicalStateBase)lexicalState).DefaultTokenId = 19;
			((LexicalStateBase)lexicalState).DefaultTokenKey = "String";
			
			// Lexical state scope
			lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			
			// Lexical scope start pattern group
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "LexicalScopeStart", null);
			lexicalPatternGroup.TokenId = 20;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("'('')?"));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			
			// Lexical scope end pattern group
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "LexicalScopeEnd", null);
			lexicalPatternGroup.TokenId = 21;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("'[dfm]?"));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			
			// Pattern group: EscapeCharacter (ID 22)
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "EscapeCharacter", null);
			lexicalPatternGroup.TokenId = 22;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\\\(\\x3F|\\\\|[\"ntb/r'])"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			// Pattern group: String (ID 19)
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "String", null);
			lexicalPatternGroup.TokenId = 19;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("'"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			// Lexical state: LexicalState3
			lexicalState = lexicalStatesMap["LexicalState3"];
			lexicalState.DefaultClassificationType = classificationTypeProvider.String;
			((LexicalStateBase)lexicalState).DefaultTokenId = 23;
			((LexicalStateBase)lexicalState).DefaultTokenKey = "QuotedString";
			
			// Lexical state scope
			lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			
			// Lexical scope start pattern group
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "LexicalScopeStart", null);
			lexicalPatternGroup.TokenId = 24;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\"(\"\")?"));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			
			// Lexical scope end pattern group
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "LexicalScopeEnd", null);
			lexicalPatternGroup.TokenId = 25;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\"q?"));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			
			// Pattern group: EscapeCharacter (ID 26)
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "EscapeCharacter", null);
			lexicalPatternGroup.TokenId = 26;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\\\(\\x3F|\\\\|[\"ntb/r'])"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			// Pattern group: QuotedString (ID 23)
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "QuotedString", null);
			lexicalPatternGroup.TokenId = 23;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\""));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			// Lexical state: LexicalState4
			lexicalState = lexicalStatesMap["LexicalState4"];
			lexicalState.DefaultClassificationType = classificationTypeProvider.Comment;
			((LexicalStateBase)lexicalState).DefaultTokenId = 27;
			((LexicalStateBase)lexicalState).DefaultTokenKey = "LineComment";
			
			// Lexical state scope
			lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			
			// Lexical scope start pattern group
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "LexicalScopeStart", null);
			lexicalPatternGroup.TokenId = 28;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("//"));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			
			// Lexical scope end pattern group
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "LexicalScopeEnd", null);
			lexicalPatternGroup.TokenId = 29;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("(\\r\\n|\\r|\\n)"));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			
			// Pattern group: LineComment (ID 27)
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "LineComment", null);
			lexicalPatternGroup.TokenId = 27;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(".*"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			// Lexical state: Comment
			lexicalState = lexicalStatesMap["Comment"];
			lexicalState.DefaultClassificationType = classificationTypeProvider.Comment;
			((LexicalStateBase)lexicalState).DefaultTokenId = 30;
			((LexicalStateBase)lexicalState).DefaultTokenKey = "CommentBody";
			
			// Lexical state scope
			lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			
			// Lexical scope start pattern group
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "LexicalScopeStart", null);
			lexicalPatternGroup.TokenId = 31;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("/\\*"));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			
			// Lexical scope end pattern group
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "LexicalScopeEnd", null);
			lexicalPatternGroup.TokenId = 32;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\*/"));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			
			// Pattern group: EndOfLine (ID 33)
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "EndOfLine", null);
			lexicalPatternGroup.TokenId = 33;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("(\\r\\n|\\r|\\n)"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			// Pattern group: CommentBody (ID 30)
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "CommentBody", null);
			lexicalPatternGroup.TokenId = 30;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("((?!\\*/).)+"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			// Lexical state: LexicalState5
			lexicalState = lexicalStatesMap["LexicalState5"];
			lexicalState.DefaultClassificationType = classificationTypeProvider.String;
			((LexicalStateBase)lexicalState).DefaultTokenId = 34;
			((LexicalStateBase)lexicalState).DefaultTokenKey = "RawString";
			
			// Lexical state scope
			lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			
			// Lexical scope start pattern group
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "LexicalScopeStart", null);
			lexicalPatternGroup.TokenId = 35;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("`"));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			
			// Lexical scope end pattern group
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "LexicalScopeEnd", null);
			lexicalPatternGroup.TokenId = 36;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("`[dfm]?"));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			
			// Pattern group: EscapeCharacter (ID 37)
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "EscapeCharacter", null);
			lexicalPatternGroup.TokenId = 37;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\\\(\\x3F|\\\\|[\"ntb/r'])"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			// Pattern group: RawString (ID 34)
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "RawString", null);
			lexicalPatternGroup.TokenId = 34;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("`"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
		}

		bool IGenericTokenClassifier.IsKindOne(int token) {
			return JScriptTokenId.IsIdentifierClassificationType(token);
		}

		bool IGenericTokenClassifier.IsKindTwo(int token) {
			return JScriptTokenId.IsKeywordClassificationType(token);
		}

		bool IGenericTokenClassifier.IsKindThree(int token) {
			return (
				((int)token >= 19) && ((int)token <= 26) || 
				((int)token >= 34) && ((int)token <= 37));
		}

		bool IGenericTokenClassifier.IsKindFour(int token) {
			return (
				((int)token >= 27) && ((int)token <= 33));
		}

		bool IGenericTokenClassifier.IsKindFive(int token) {
			return JScriptTokenId.IsNumberClassificationType(token);
		}

		bool IGenericTokenClassifier.IsKindSix(int token) {
			return JScriptTokenId.IsOperatorClassificationType(token);
		}

		bool IGenericTokenClassifier.IsKindSeven(int token) {
			return false;
		}
	}
}
