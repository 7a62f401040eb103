namespace QuaneniaSoftware.Text.Languages.IniFile {
  /// <summary>
  /// Lexically analyzes IniFile text to form language tokens using a dynamic rule system.
  /// </summary>
  /// <remarks>
  /// <para>
  /// This lexer analyzes source code based on <see cref="QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState">DynamicLexicalState</see> objects
  /// contained within the <see cref="QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexer.LexicalStates">LexicalStates</see> collection.  The current
  /// <see cref="QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState">DynamicLexicalState</see> specifies <see cref="QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope">DynamicLexicalScope</see> and
  /// <see cref="QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup">DynamicLexicalPatternGroup</see> objects that drive the lexical analysis process.
  /// </para>
  /// <para>
  /// When first created, the <see cref="QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexer.StartLexicalState">StartLexicalState</see> is the first <see cref="QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState">DynamicLexicalState</see>,
  /// which can then be changed by a state-changing pattern match.
  /// </para>
  /// </remarks>
  public class IniFileLexer : QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexer, QuaneniaSoftware.Text.Languages.IGenericTokenClassifier {
    /// <summary>
    /// Initializes a new instance of the <see cref="IniFileLexer"/> class.
    /// </summary>
    /// <param name="classificationTypeProvider">A <see cref="IIniFileClassificationTypeProvider"/> that provides classification types to use during tokenization.</param>
    public IniFileLexer(IIniFileClassificationTypeProvider classificationTypeProvider) {
      // Validate parameters
      if (classificationTypeProvider == null) throw new System.ArgumentNullException("classificationTypeProvider");
      
      // Configure LexicalStates (counterpart of generated LexicalStateId)
      QuaneniaSoftware.Text.Utility.IKeyedObservableCollection<QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState> lexicalStates = this.LexicalStates;
      // The default state takes ID 1 so that the states added next get 2, 3 and 4, matching the
      // constants in IniFileLexicalStateId; a state added out of order would report the wrong ID.
      base.DefaultLexicalState.Id = 1;
      // The states are ordered so that their ID matches the custom ID!
      lexicalStates.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState(2, "Section"));
      // The names given here are the keys used below to look the states up and must match the
      // Description attributes in IniFileLexicalStateId.
      lexicalStates.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState(3, "Primary string"));
      lexicalStates.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState(4, "Single-line comment"));
      QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState tempState = null;
      QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope tempScope = null;
      QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup tempPatternGroup = null;
      
      // Configure the child lexical states
      tempState = lexicalStates["Default"];
      // Only states listed as children of the default state can be entered from it, through the
      // start pattern of their scope.
      tempState.ChildLexicalStates.Add(lexicalStates["Section"]);
      tempState.ChildLexicalStates.Add(lexicalStates["Primary string"]);
      tempState.ChildLexicalStates.Add(lexicalStates["Single-line comment"]);
      
      // Configure KeywordPatternGroup "Section"
      tempPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, "Section", null);
      tempPatternGroup.TokenId = 1;
      // Matches a whole bracketed header on one token, for example "[General]"; with no closing
      // bracket the match fails and the brackets fall through to the punctuation group.
      tempPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("\\[[^\\]]*\\]"));
      tempState.LexicalPatternGroups.Add(tempPatternGroup);

      // Configure KeywordPatternGroup "Label"
      tempPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, "Label", null);
      tempPatternGroup.TokenId = 2;
      // The caret anchors the key to the start of the text being matched, and the lookahead keeps
      // the spaces and "=" out of the token, so in "name = 5" only "name" becomes a label.
      tempPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("^[^\\[;=\\s]*(?=\\s*=)"));
      tempState.LexicalPatternGroups.Add(tempPatternGroup);
      
      // Configure KeywordPatternGroup "OperatorsAndPunctuation"
      tempPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, "OperatorsAndPunctuation", null);
      tempPatternGroup.TokenId = 3;
      tempPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("="));
      tempState.LexicalPatternGroups.Add(tempPatternGroup);

      // Configure KeywordPatternGroup "Punctuation"
      tempPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, "Punctuation", null);
      tempPatternGroup.TokenId = 4;
      // Catches single brackets or asterisks left over when the section pattern above does not
      // match.
      tempPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("[\\[\\]\\*]"));
      tempState.LexicalPatternGroups.Add(tempPatternGroup);

      // Configure KeywordPatternGroup "TagDelimiters"
      tempPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, "TagDelimiters", null);
      tempPatternGroup.TokenId = 5;
      // This group and the comment scope both start on a semicolon; which of them takes it depends
      // on how the lexer ranks child scopes against pattern groups.
      tempPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(";"));
      tempState.LexicalPatternGroups.Add(tempPatternGroup);

      // Configure KeywordPatternGroup "Identifier"
      tempPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, "Identifier", classificationTypeProvider.Identifier);
      tempPatternGroup.TokenId = 6;
      // Token IDs 1 to 8 belong to the default state and 9 to 18 to the child states; the IsKind
      // methods below test these same ranges, so renumbering here must be matched there.
      tempPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("[a-zA-Z_][a-zA-Z0-9_]*"));
      tempState.LexicalPatternGroups.Add(tempPatternGroup);

      // Configure KeywordPatternGroup "Number"
      tempPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, "Number", classificationTypeProvider.IniFileNumber);
      tempPatternGroup.TokenId = 7;
      // A number is only taken when the lookahead finds optional spaces and a semicolon after it,
      // so "5 ;note" gives a number but a bare "5" at the end of a line does not.
      tempPatternGroup.LookAheadPattern = "\\s*;";
      // Covers six-digit hex colours in either case, such as "#FF00aa".
      tempPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("(?i)#[0-9a-f]{6}"));
      // Covers an optional minus, a fraction and an exponent, for example "-1.5e+3".
      tempPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("\\-?[0-9]+(\\.[0-9]+)?([eE][+\\-]?[0-9]+)?"));
      tempState.LexicalPatternGroups.Add(tempPatternGroup);

      // Configure KeywordPatternGroup "BooleanNumber"
      tempPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, "BooleanNumber", classificationTypeProvider.IniFileNumber);
      tempPatternGroup.TokenId = 8;
      tempPatternGroup.LookAheadPattern = "\\s*;";
      // The inline case-insensitive flag lets "TRUE" and "False" match as well; they share the
      // number classification type.
      tempPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("(?i)(true|false)"));
      tempState.LexicalPatternGroups.Add(tempPatternGroup);
      
      
      
      // Configure LexicalState "Section"
      tempState = lexicalStates["Section"];
      tempState.DefaultClassificationType = classificationTypeProvider.Label;
      // Text in the section state that no pattern matches gets ID 9, the same as the NormalText
      // group, so both count as section text.
      tempState.DefaultTokenId = 9;
      tempState.DefaultTokenKey = "NormalText";
      
      // Configure LexicalScope 
      tempScope = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope();
      tempState.LexicalScopes.Add(tempScope);

      // Configure ScopeKeywordPatternGroup "SectionStart"
      tempPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, "SectionStart", null);
      tempPatternGroup.TokenId = 10;
      tempPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("["));
      tempScope.StartLexicalPatternGroup = tempPatternGroup;
      
      // Configure ScopeKeywordPatternGroup "SectionEnd"
      tempPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, "SectionEnd", null);
      tempPatternGroup.TokenId = 11;
      // The closing bracket ends the section scope and hands control back to the default state.
      tempPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("]"));
      tempScope.EndLexicalPatternGroup = tempPatternGroup;
      
      // Configure LexicalPatternGroup "NormalText"
      tempPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, "NormalText", null);
      tempPatternGroup.TokenId = 9;
      // Stops at any delimiter so that a closing bracket stays free to end the scope.
      tempPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("[^\\*={}\\[\\];]+"));
      tempState.LexicalPatternGroups.Add(tempPatternGroup);
      
      
      // Configure LexicalState "PrimaryString"
      tempState = lexicalStates["Primary string"];
      tempState.DefaultClassificationType = classificationTypeProvider.String;
      tempState.DefaultTokenId = 12;
      tempState.DefaultTokenKey = "StringText";
      
      // Configure LexicalScope ScopeKeywordPatternGroup "StringStart"
      tempScope = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope();
      tempState.LexicalScopes.Add(tempScope);
      tempPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, "StringStart", null);
      tempPatternGroup.TokenId = 13;
      tempPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("'"));
      tempScope.StartLexicalPatternGroup = tempPatternGroup;
      
      // Configure LexicalScope ScopeKeywordPatternGroup "StringEnd"
      tempPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, "StringEnd", null);
      tempPatternGroup.TokenId = 14;
      // A single quote both opens and closes the string scope.
      tempPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("'"));
      tempScope.EndLexicalPatternGroup = tempPatternGroup;

      // Configure LexicalPatternGroup
      tempPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, "EscapeSequence", null);
      tempPatternGroup.TokenId = 15;
      // Two quotes in a row are one escaped quote; this group has to match before the single quote
      // that ends the scope.
      tempPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("''"));
      tempState.LexicalPatternGroups.Add(tempPatternGroup);
      
      // Configure LexicalPatternGroup KeywordPatternGroup "StringText"
      tempPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, "StringText", null);
      tempPatternGroup.TokenId = 12;
      // Consumes everything up to the next quote so that the escape and end patterns are tried
      // only at quotes.
      tempPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("[^\\']+"));
      tempState.LexicalPatternGroups.Add(tempPatternGroup);
      
      
      // Configure LexicalState "SingleLineComment"
      tempState = lexicalStates["Single-line comment"];
      tempState.DefaultClassificationType = classificationTypeProvider.Comment;
      tempState.DefaultTokenId = 16;
      tempState.DefaultTokenKey = "CommentText";
      
      // Configure LexicalScope ScopeKeywordPatternGroup
      tempScope = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope();
      tempState.LexicalScopes.Add(tempScope);
      tempPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, "CommentStart", null);
      tempPatternGroup.TokenId = 17;
      // A semicolon opens a comment that runs up to the end of the line.
      tempPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(";"));
      tempScope.StartLexicalPatternGroup = tempPatternGroup;
      
      // Configure LexicalScope ScopeKeywordPatternGroup "CommentEnd"
      tempPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, "CommentEnd", null);
      tempPatternGroup.TokenId = 18;
      // The comment scope ends on a line break, so the next line lexes in the default state again.
      tempPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("(\\n|\\r\\n&\\x2028&\\x2029)"));
      tempScope.EndLexicalPatternGroup = tempPatternGroup;

      // Configure LexicalPatternGroup KeywordPatternGroup
      tempPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, "CommentText", null);
      tempPatternGroup.TokenId = 16;
      // The apostrophe is excluded, so comment text splits into separate runs at each quote;
      // unmatched characters still get the comment defaults of this state.
      tempPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern("[^'\\n\\r\\x2028\\x2029]+"));
      tempState.LexicalPatternGroups.Add(tempPatternGroup);
    
    }
    
    /// <summary>
    /// Gets a value indicating whether the specified token uses the identifier classification type.
    /// </summary>
    /// <param name="token">The token to check.</param>
    /// <returns><c>true</c> if the token uses the identifier classification type; otherwise, <c>false</c>.</returns>
    bool QuaneniaSoftware.Text.Languages.IGenericTokenClassifier.IsKindOne(int token) {
      // The identifier test is left to IniFileTokenId instead of a fixed range.
      return IniFileTokenId.IsIdentifierClassificationType(token);
    }
    
    /// <summary>
    /// Gets a value indicating whether the specified token belongs to the section text or its delimiters.
    /// </summary>
    /// <param name="token">The token to check.</param>
    /// <returns><c>true</c> if the specified token belongs to the section text or its delimiters; otherwise, <c>false</c>.</returns>
    bool QuaneniaSoftware.Text.Languages.IGenericTokenClassifier.IsKindTwo(int token) {
      // IDs 9 to 11 are section text together with its opening and closing brackets.
      return (token >= 9) && (token <= 11);
    }
    
    /// <summary>
    /// Gets a value indicating whether the specified token is primary string.
    /// </summary>
    /// <param name="token">The token to check.</param>
    /// <returns><c>true</c> if the specified token is primary string; otherwise, <c>false</c>.</returns>
    bool QuaneniaSoftware.Text.Languages.IGenericTokenClassifier.IsKindThree(int token) {
      // IDs 12 to 15 are string text, the quotes and the doubled-quote escape.
      return (token >= 12) && (token <= 15);
    }

    /// <summary>
    /// Gets a value indicating whether the specified token is single-line comment.
    /// </summary>
    /// <param name="token">The token to check.</param>
    /// <returns><c>true</c> if the specified token is single-line comment; otherwise, <c>false</c>.</returns>
    bool QuaneniaSoftware.Text.Languages.IGenericTokenClassifier.IsKindFour(int token) {
      // IDs 16 to 18 are comment text, the semicolon and the line break.
      return (token >= 16) && (token <= 18);
    }
    
    /// <summary>
    /// Gets a value indicating whether the specified token is a number token ID.
    /// </summary>
    /// <param name="token">The token to check.</param>
    /// <returns><c>true</c> if the specified token is a number token ID; otherwise, <c>false</c>.</returns>
    bool QuaneniaSoftware.Text.Languages.IGenericTokenClassifier.IsKindFive(int token) {
      // Only 7 and 8 count as numbers: the number group and the boolean group, which share a
      // classification type.
      return (token == 7) || (token == 8);
    }
    
    /// <summary>
    /// Always returns <c>false</c> for this language.
    /// </summary>
    /// <param name="token">The token to check.</param>
    /// <returns>Always <c>false</c>.</returns>
    bool QuaneniaSoftware.Text.Languages.IGenericTokenClassifier.IsKindSix(int token) {
      // This language has no token of this kind.
      return false;
    }

    /// <summary>
    /// Always returns <c>false</c> for this language.
    /// </summary>
    /// <param name="token">The token to check.</param>
    /// <returns>Always <c>false</c>.</returns>
    bool QuaneniaSoftware.Text.Languages.IGenericTokenClassifier.IsKindSeven(int token) {
      // This language has no token of this kind.
      return false;
    }
  }
}
