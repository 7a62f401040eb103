using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Lexing.Implementation;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Languages.Css
{
	public class CssLexer : DynamicLexer
	{
      public CssLexer(ICssClassificationTypeProvider classificationTypeProvider)
      {
        // A null provider is rejected before any macro or state is set up.
        if (classificationTypeProvider == null)
          throw new ArgumentNullException("classificationTypeProvider");
        // The patterns below refer to these macros by name, as in WHITESPACE+ and IDENTIFIER:.
        this.LexicalMacros.Add(new DynamicLexicalMacro("WHITESPACE", "[ \\r\\n\\t]"));
        // An identifier starts with an underscore, letter, @, #, $ or %, then continues with
        // letters, digits, underscores or hyphens. For example, text-align matches, but 1em does
        // not because it starts with a digit.
        this.LexicalMacros.Add(new DynamicLexicalMacro("IDENTIFIER", "[_a-zA-Z@#\\$\\%][_a-zA-Z0-9\\-]*"));
        IKeyedObservableCollection<DynamicLexicalState> lexicalStates = this.LexicalStates;
        // Ids 1 to 4 give each of the four states a distinct id, with the default state taking 1.
        this.DefaultLexicalState.Id = 1;
        lexicalStates.Add(new DynamicLexicalState(2, "Property"));
        lexicalStates.Add(new DynamicLexicalState(3, "PropertyValue"));
        lexicalStates.Add(new DynamicLexicalState(4, "Comment"));

        // These three locals are reused for each state, scope and group in turn. Each group is
        // attached before the variable is overwritten, so the order of the assignments matters.
        DynamicLexicalState lexicalState1 = (DynamicLexicalState) null;
        DynamicLexicalScope dynamicLexicalScope = (DynamicLexicalScope) null;
        DynamicLexicalPatternGroup lexicalPatternGroup = (DynamicLexicalPatternGroup) null;
        lexicalState1 = lexicalStates["Default"];
        // Text in the default state, outside any braces, takes the selector classification by
        // default.
        lexicalState1.DefaultClassificationType = classificationTypeProvider.CssSelector;
        lexicalState1.DefaultTokenId = 1;
        lexicalState1.DefaultTokenKey = "Default";
        // Only Property and Comment can be entered from the default state; PropertyValue is
        // reachable only from inside Property.
        lexicalState1.ChildLexicalStates.Add(lexicalStates["Property"]);
        lexicalState1.ChildLexicalStates.Add(lexicalStates["Comment"]);

        lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "WhiteSpace", (IClassificationType) null);
        // Whitespace in the default state gets token id 2.
        lexicalPatternGroup.TokenId = 2;
        lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("WHITESPACE+"));
        lexicalState1.LexicalPatternGroups.Add(lexicalPatternGroup);

        lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "Delimiters", (IClassificationType) null);
        lexicalPatternGroup.TokenId = 3;
        // Matches a single comma, plus, greater-than, tilde or colon, which covers the CSS
        // combinators and the colon of pseudo-classes such as a:hover.
        lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\,|\\+|\\>|\\~|\\:"));
        lexicalState1.LexicalPatternGroups.Add(lexicalPatternGroup);

        lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "Default", (IClassificationType) null);
        lexicalPatternGroup.TokenId = 1;
        // Matches any single character except a line break and gives it token id 1, the same as
        // the state's default token id.
        lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("."));
        lexicalState1.LexicalPatternGroups.Add(lexicalPatternGroup);

        // The Property state covers a rule body between braces. It sets no default classification,
        // so only its two property-name groups attach one.
        lexicalState1 = lexicalStates["Property"];
        lexicalState1.DefaultTokenId = 4;
        lexicalState1.DefaultTokenKey = "Property";
        lexicalState1.ChildLexicalStates.Add(lexicalStates["PropertyValue"]);
        lexicalState1.ChildLexicalStates.Add(lexicalStates["Comment"]);

        // This scope is how the state is entered: its start group { switches from the parent state
        // into Property, and its end group } returns to the parent.
        dynamicLexicalScope = new DynamicLexicalScope();
        lexicalState1.LexicalScopes.Add(dynamicLexicalScope);

        lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "ScopeStart", (IClassificationType) null);
        lexicalPatternGroup.TokenId = 5;
        lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("{"));
        dynamicLexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;

        lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "ScopeEnd", (IClassificationType) null);
        lexicalPatternGroup.TokenId = 6;
        lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("}"));
        dynamicLexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;

        lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "WhiteSpace", (IClassificationType) null);
        // Each state uses its own token ids for the shared whitespace and delimiter patterns: 2
        // and 3 in Default, 7 and 8 here, 13 and 14 in PropertyValue. A token id alone therefore
        // tells which state produced the token.
        lexicalPatternGroup.TokenId = 7;
        lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("WHITESPACE+"));
        lexicalState1.LexicalPatternGroups.Add(lexicalPatternGroup);

        lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "Delimiters", (IClassificationType) null);
        lexicalPatternGroup.TokenId = 8;
        lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\,|\\+|\\>|\\~|\\:"));
        lexicalState1.LexicalPatternGroups.Add(lexicalPatternGroup);

        lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "PropertyName", classificationTypeProvider.CssPropertyName);
        lexicalPatternGroup.TokenId = 9;
        // A property name together with its colon, such as text-align:, becomes one token with the
        // property-name classification.
        lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("IDENTIFIER:"));
        lexicalState1.LexicalPatternGroups.Add(lexicalPatternGroup);

        lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "Property", classificationTypeProvider.CssPropertyName);
        lexicalPatternGroup.TokenId = 4;
        // Matches one character other than } followed by a colon, also classified as a property
        // name, with token id 4 to match the state's default.
        lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("[^}]:"));
        lexicalState1.LexicalPatternGroups.Add(lexicalPatternGroup);

        // PropertyValue text takes the property-value classification by default.
        lexicalState1 = lexicalStates["PropertyValue"];
        lexicalState1.DefaultClassificationType = classificationTypeProvider.CssPropertyValue;
        lexicalState1.DefaultTokenId = 10;
        lexicalState1.DefaultTokenKey = "PropertyValue";
        lexicalState1.ChildLexicalStates.Add(lexicalStates["Comment"]);

        dynamicLexicalScope = new DynamicLexicalScope();
        lexicalState1.LexicalScopes.Add(dynamicLexicalScope);

        lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "ScopeStart", (IClassificationType) null);
        lexicalPatternGroup.TokenId = 11;
        // The value state is opened by a colon and closed by a semicolon.
        lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(":"));
        dynamicLexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;

        lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "ScopeEnd", (IClassificationType) null);
        lexicalPatternGroup.TokenId = 12;
        lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(";"));
        dynamicLexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;

        lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "WhiteSpace", (IClassificationType) null);
        lexicalPatternGroup.TokenId = 13;
        lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("WHITESPACE+"));
        lexicalState1.LexicalPatternGroups.Add(lexicalPatternGroup);

        lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "Delimiters", (IClassificationType) null);
        lexicalPatternGroup.TokenId = 14;
        lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("\\,|\\+|\\>|\\~|\\:"));
        lexicalState1.LexicalPatternGroups.Add(lexicalPatternGroup);

        lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "PropertyName", (IClassificationType) null);
        lexicalPatternGroup.TokenId = 15;
        // Same pattern as in Property but with no classification, so an identifier followed by a
        // colon inside a value gets token id 15 instead of the property-name type.
        lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("IDENTIFIER:"));
        lexicalState1.LexicalPatternGroups.Add(lexicalPatternGroup);

        lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "PropertyValue", (IClassificationType) null);
        lexicalPatternGroup.TokenId = 10;
        lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("[^;\\r\\n/*]+"));
        lexicalState1.LexicalPatternGroups.Add(lexicalPatternGroup);

        lexicalState1 = lexicalStates["Comment"];
        lexicalState1.DefaultClassificationType = classificationTypeProvider.CssComment;
        lexicalState1.DefaultTokenId = 16;
        lexicalState1.DefaultTokenKey = "Comment";

        dynamicLexicalScope = new DynamicLexicalScope();
        lexicalState1.LexicalScopes.Add(dynamicLexicalScope);

        lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "ScopeStart", (IClassificationType) null);
        lexicalPatternGroup.TokenId = 17;
        lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("/*"));
        dynamicLexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;

        lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "ScopeEnd", (IClassificationType) null);
        lexicalPatternGroup.TokenId = 18;
        lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("*/"));
        dynamicLexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;

        lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "Comment", (IClassificationType) null);
        lexicalPatternGroup.TokenId = 16;
        lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern("(.|\\n)"));
        lexicalState1.LexicalPatternGroups.Add(lexicalPatternGroup);
      }
	}
}
