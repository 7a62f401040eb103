namespace QuaneniaSoftware.Text.Languages.Ruby
{
	using System.CodeDom.Compiler;
	using System;
	using System.Text.RegularExpressions;
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Implementation;
	using QuaneniaSoftware.Text.Lexing;
	using QuaneniaSoftware.Text.Lexing.Implementation;
	using QuaneniaSoftware.Text.RegularExpressions;
	using QuaneniaSoftware.Text.Utility;

	/// <summary>
	/// The base lexer for the language.
	/// </summary>
	[GeneratedCode("LanguageDesigner", "11.2.550.0")]
	public class RubyLexer : DynamicLexer, IGenericTokenClassifier {

		bool IGenericTokenClassifier.IsKindOne(int tokenId) {
			return false;
		}

		bool IGenericTokenClassifier.IsKindTwo(int tokenId) {
			return RubyTokenId.IsKeywordClassificationType(tokenId);
		}

		bool IGenericTokenClassifier.IsKindThree(int tokenId) {
			return (tokenId >= 22) && (tokenId <= 25);
		}

		bool IGenericTokenClassifier.IsKindFour(int tokenId) {
			return (tokenId >= 26) && (tokenId <= 28);
		}

		bool IGenericTokenClassifier.IsKindFive(int tokenId) {
			return RubyTokenId.IsNumberClassificationType(tokenId);
		}

		bool IGenericTokenClassifier.IsKindSix(int tokenId) {
			return RubyTokenId.IsOperatorClassificationType(tokenId);
		}

		bool IGenericTokenClassifier.IsKindSeven(int tokenId) {
			return false;
		}
	
		/// <summary>
		/// Initializes a new instance of the <see cref="RubyLexer"/> class.
		/// </summary>
		/// <exception cref="ArgumentNullException">The <paramref name="classificationTypeProvider"/> parameter is a null reference (Nothing in Visual Basic).</exception>
		public RubyLexer(IRubyClassificationTypeProvider classificationTypeProvider) {
			if (classificationTypeProvider == null) throw new ArgumentNullException("classificationTypeProvider");
			this.DefaultLexicalState.Id = 1;
			this.LexicalStates.Add(new DynamicLexicalState(2, "String"));
			this.LexicalStates.Add(new DynamicLexicalState(3, "Comment"));
			this.LexicalStates.Add(new DynamicLexicalState(4, "RubyEmbeddedCode"));
			this.LexicalStates.Add(new DynamicLexicalState(5, "RegularExpression"));
			DynamicLexicalState lexicalState__default = null, lexicalState;
			DynamicLexicalScope lexicalScope;
			DynamicLexicalPatternGroup lexicalPatternGroup;
			{
				lexicalState__default = this.LexicalStates["Default"];
				// Child Lexical States
				lexicalState__default.ChildLexicalStates.Add(this.LexicalStates["String"]);
				lexicalState__default.ChildLexicalStates.Add(this.LexicalStates["Comment"]);
				lexicalState__default.ChildLexicalStates.Add(this.LexicalStates["RubyEmbeddedCode"]);
				lexicalState__default.ChildLexicalStates.Add(this.LexicalStates["RegularExpression"]);
				// Default Lexical Pattern Group
				lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "Whitespace", null);
				lexicalPatternGroup.TokenId = 1;
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"[\s\r\n]+"));
				lexicalState__default.LexicalPatternGroups.Add(lexicalPatternGroup);
				// Jump To Comment
				lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "Jump to [multi-line] comment start or end", null);
				lexicalPatternGroup.TokenId = 2;
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"(\s*(?<!(\w|[\x80-\xFF]))[=!]begin(\b|\Z))(?=(\s|$))"));
				lexicalState__default.LexicalPatternGroups.Add(lexicalPatternGroup);
				// Jump To RegEx1
				lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "Jump to regular expression", null);
				lexicalPatternGroup.TokenId = 3;
				lexicalPatternGroup.LookAheadPattern = "\\A(?!=begin)";
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"([\([{=]|\b(do|return|when)\b|\w[,<>+-.*^=&%*!?:])(\s*(/(?!=))|(\s+(%r[!@#$(])))(?=[^\s=]+)"));
				lexicalState__default.LexicalPatternGroups.Add(lexicalPatternGroup);
				// Jump To String1
				lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Jump to single-quote string", null);
				lexicalPatternGroup.TokenId = 4;
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"'"));
				lexicalState__default.LexicalPatternGroups.Add(lexicalPatternGroup);
				// Jump To String2
				lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Jump to double-quote string", null);
				lexicalPatternGroup.TokenId = 5;
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@""""));
				lexicalState__default.LexicalPatternGroups.Add(lexicalPatternGroup);
				// Jump To String3
				lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Jump to backtick string", null);
				lexicalPatternGroup.TokenId = 6;
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"`"));
				lexicalState__default.LexicalPatternGroups.Add(lexicalPatternGroup);
				// Jump To String4
				lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Jump to word array", null);
				lexicalPatternGroup.TokenId = 7;
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"%w[|({[]"));
				lexicalState__default.LexicalPatternGroups.Add(lexicalPatternGroup);
				// Jump To RegEx2
				lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Jump to regular expression", null);
				lexicalPatternGroup.TokenId = 8;
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"%r[|({[]"));
				lexicalState__default.LexicalPatternGroups.Add(lexicalPatternGroup);
				// Jump To Embedded Code
				lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Jump to embedded code", null);
				lexicalPatternGroup.TokenId = 9;
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"#\{"));
				lexicalState__default.LexicalPatternGroups.Add(lexicalPatternGroup);
				// Jump To Symbol
				lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Jump to symbol", null);
				lexicalPatternGroup.TokenId = 10;
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\:(~\^)+"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\:~\?\*+"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\:~\!\=?"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\:!@"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\:~\!%&\*\(\)\-\+\=\{\}\[\]:\;\'\<\>,\.\?/\|\^\~\\"));
				lexicalState__default.LexicalPatternGroups.Add(lexicalPatternGroup);
				// Keyword
				lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Keyword", classificationTypeProvider.Keyword);
				lexicalPatternGroup.TokenId = 11;
				lexicalPatternGroup.CaseSensitivity = CaseSensitivity.Sensitive;
				lexicalPatternGroup.LookAheadPattern = "\\A(?!\\w)";
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"def"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"undef"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"alias"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"end"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"and"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"or"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"not"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"begin"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"rescue"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"ensure"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"retry"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"return"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"if"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"then"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"elsif"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"else"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"unless"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"case"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"when"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"while"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"until"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"for"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"break"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"next"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"redo"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"in"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"class"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"do"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"module"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"super"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"until"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"while"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"lambda"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"yield"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"require"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"load"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"include"));
				lexicalState__default.LexicalPatternGroups.Add(lexicalPatternGroup);
				// Jump To Here1
				lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "%", null);
				lexicalPatternGroup.TokenId = 12;
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"__HERE__"));
				lexicalState__default.LexicalPatternGroups.Add(lexicalPatternGroup);
				// Jump To Here2
				lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "%", null);
				lexicalPatternGroup.TokenId = 13;
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"<<-[A-Za-z_0-9]+"));
				lexicalState__default.LexicalPatternGroups.Add(lexicalPatternGroup);
				// Jump To Here3
				lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "%", classificationTypeProvider.RubyVariable);
				lexicalPatternGroup.TokenId = 14;
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\$_([a-zA-Z0-9_]|[\x80-\xFF])*"));
				lexicalState__default.LexicalPatternGroups.Add(lexicalPatternGroup);
				// Jump To Here4
				lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "%[1-9]", classificationTypeProvider.RubyVariable);
				lexicalPatternGroup.TokenId = 15;
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\$[1-9][0-9]*"));
				lexicalState__default.LexicalPatternGroups.Add(lexicalPatternGroup);
				// Jump To Here5
				lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "%", classificationTypeProvider.RubyVariable);
				lexicalPatternGroup.TokenId = 16;
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\$~|\$`|\$\&|\$'|\$\+|$\=|\$\/|\$\\|\$,|\$;|\$\.|\$<|\$>|\$\*|\$\$|$\?|\$\!|\$@|\$\:|\$\'|\$\""|\$\-\w|\$"));
				lexicalState__default.LexicalPatternGroups.Add(lexicalPatternGroup);
				// Operator
				lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Operator", classificationTypeProvider.Operator);
				lexicalPatternGroup.TokenId = 17;
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"::"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\.\.\."));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\?:"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"!~|!=|=~|==="));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"<<=|>>="));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\*\*=|&&=|\|\|="));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\[\]="));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"[+-*/%|&^~!><]=?|<<>?|>>>?|\*\*|&&|\|\||[:\.,=]"));
				lexicalState__default.LexicalPatternGroups.Add(lexicalPatternGroup);
				// Integer1
				lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "Integer", classificationTypeProvider.Number);
				lexicalPatternGroup.TokenId = 18;
				lexicalPatternGroup.LookAheadPattern = "\\A(?!\\w)";
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\?(\\([Cc](-|\x20[Mm]-|[Mm]-[Cc])?|([Mm]-))?(\S|[0-7]{3}|x[0-9A-Fa-f]{2})|\S)"));
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"0[0-7_]+|0x[0-9A-Fa-f][0-9A-Fa-f_]*|0[bB][01_]+|[1-9]\d*|0"));
				lexicalState__default.LexicalPatternGroups.Add(lexicalPatternGroup);
				// Float
				lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "Float", classificationTypeProvider.Number);
				lexicalPatternGroup.TokenId = 19;
				lexicalPatternGroup.LookAheadPattern = "\\A(?!\\w)";
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"[+-]?((\d+(ee)*\.\d+(ee)*([eE][+-]?(\d+(ee)*\.\d+(ee)*|[1-9]\d*))?|[1-9]\d*\.?(ee)*[eE][+-]?(\d+(ee)*\.(ee)*\d+|[1-9]\d*))|[+-]?[0-9]+\.[0-9]+(?!\.(ee)*\d+)(?!(ee)*[eE](ee)*\d*)|[+-]?[0-9]+(?=([ \t]*(?!\d+(ee)*\.\d+(ee)*)[-+/*%]((?![ \t])|([ \t](?=[#\n])|[ \t]*(ee)+[ \t]|(ee)+)))|[ \t]+|\z|$|\.ee|(?=[)]))"));
				lexicalState__default.LexicalPatternGroups.Add(lexicalPatternGroup);
				// Scientific
				lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "Scientific", classificationTypeProvider.Number);
				lexicalPatternGroup.TokenId = 20;
				lexicalPatternGroup.LookAheadPattern = "\\A(?!\\w)";
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"[+-]?(([1-9]\d*|0)|(\d+(ee)*\.\d+(ee)*|[1-9]\d*\.?(ee)*\d+))[eE][+-]?(\d+(ee)*\.\d+(ee)*|[1-9]\d*)"));
				lexicalState__default.LexicalPatternGroups.Add(lexicalPatternGroup);
				// Hex
				lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "Hex", classificationTypeProvider.Number);
				lexicalPatternGroup.TokenId = 21;
				lexicalPatternGroup.LookAheadPattern = "\\A(?!\\w)";
				lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"[+-]?0[Xx][0-9a-fA-F]+"));
				lexicalState__default.LexicalPatternGroups.Add(lexicalPatternGroup);
			}
			#region String
			// Lexical State "String"
			lexicalState = this.LexicalStates["String"];
			lexicalState.DefaultClassificationType = classificationTypeProvider.String;
			lexicalState.DefaultTokenId = 22;
			lexicalState.DefaultTokenKey = "String.Text";
			// Lexical Scope
			lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			// Start Lexical Pattern Group
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "String", null);
			lexicalPatternGroup.TokenId = 23;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\A'"));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			// End Lexical Pattern Group
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "String", null);
			lexicalPatternGroup.TokenId = 24;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"(?<!\\)(\\\\)*?'"));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			// Lexical Scope
			lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			// Start Lexical Pattern Group
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "String", null);
			lexicalPatternGroup.TokenId = 23;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\A"""));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			// End Lexical Pattern Group
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "String", null);
			lexicalPatternGroup.TokenId = 24;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"(?<!\\)(\\\\)*?"""));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			// Escape Character1
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "String", null);
			lexicalPatternGroup.TokenId = 25;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\\#\$\w+"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			// Escape Character2
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "String", null);
			lexicalPatternGroup.TokenId = 25;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\\#{[^}]*}"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			// Escape Character3
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "String", null);
			lexicalPatternGroup.TokenId = 25;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\\#@@\w+"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			// Escape Character4
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "String", null);
			lexicalPatternGroup.TokenId = 25;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\\#@\w+"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			// Escape Character5
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "String", null);
			lexicalPatternGroup.TokenId = 25;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\\."));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			// Jump To Default
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "Jump out of nested lexical State", null);
			lexicalPatternGroup.TokenId = 22;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\A(?=.)"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			#endregion
			#region Comment
			// Lexical State "Comment"
			lexicalState = this.LexicalStates["Comment"];
			lexicalState.DefaultClassificationType = classificationTypeProvider.Comment;
			lexicalState.DefaultTokenId = 26;
			lexicalState.DefaultTokenKey = "Comment";
			// Lexical Scope
			lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			// Start Lexical Pattern Group
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Jump into comment", null);
			lexicalPatternGroup.TokenId = 27;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\Abegin"));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			// End Lexical Pattern Group
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "End of Comment", null);
			lexicalPatternGroup.TokenId = 28;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\A=end"));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			// Jump To Default
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "Jump out of nested lexical State", null);
			lexicalPatternGroup.TokenId = 26;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\A(?=.)"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			#endregion
			#region RubyEmbeddedCode
			// Lexical State "RubyEmbeddedCode"
			lexicalState = this.LexicalStates["RubyEmbeddedCode"];
			lexicalState.DefaultClassificationType = classificationTypeProvider.RubyIgnored;
			lexicalState.DefaultTokenId = 29;
			lexicalState.DefaultTokenKey = "RubyIgnored.Text";
			// Lexical Scope
			lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			// Start Lexical Pattern Group
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Embedded Ruby", null);
			lexicalPatternGroup.TokenId = 30;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\A#{"));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			// End Lexical Pattern Group
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "End of Embedded Ruby", null);
			lexicalPatternGroup.TokenId = 31;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\A}"));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			#endregion
			#region RegularExpression
			// Lexical State "RegularExpression"
			lexicalState = this.LexicalStates["RegularExpression"];
			lexicalState.DefaultClassificationType = classificationTypeProvider.RubyIgnored;
			lexicalState.DefaultTokenId = 32;
			lexicalState.DefaultTokenKey = "RubyIgnored.Text";
			// Lexical Scope
			lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			// Start Lexical Pattern Group
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "String", classificationTypeProvider.Keyword);
			lexicalPatternGroup.TokenId = 33;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\A/"));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			// End Lexical Pattern Group
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, null, null);
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"(\A.|\w[,<>+-.*^=&%*!?:])/[iomxneus]?"));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			// Jump To Default
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "Jump out of nested lexical State", null);
			lexicalPatternGroup.TokenId = 34;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\A(?=.)"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			// Jump To Comment
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "Jump to [multi-line] comment start or end", null);
			lexicalPatternGroup.TokenId = 2;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"(\s*(?<!(\w|[\x80-\xFF]))[=!]begin(\b|\Z))(?=(\s|$))"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			#endregion
		}
	}
}
