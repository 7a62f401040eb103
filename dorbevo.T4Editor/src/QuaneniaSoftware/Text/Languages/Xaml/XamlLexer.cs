/*
 * Configures a table-driven lexer for XAML markup inside one constructor, by filling the
 * collections inherited from the dynamic lexer base instead of writing scanning code. It registers
 * text macros, adds eight named states beside the default one, and links them as children: six
 * under the default state and the two attribute-value states under the element state. Each
 * non-default state gets one scope with a start and an end pattern group, plus further pattern
 * groups for the text inside it. Each group pairs a pattern with a numeric token id and a
 * classification type from the provider passed in, so the provider decides how each token kind is
 * displayed. The class adds no members beyond this constructor.
 */
namespace QuaneniaSoftware.Text.Languages.Xaml {
    using System;
    using QuaneniaSoftware.Text.Lexing;
    using QuaneniaSoftware.Text.Lexing.Implementation;
    using QuaneniaSoftware.Text.RegularExpressions;
    using QuaneniaSoftware.Text.Utility;
    
    
    /// <summary>
    /// A lexer supporting Xaml.
    /// </summary>
    public class XamlLexer : DynamicLexer {
        /// <summary>
        /// Initializes a new instance of the <see cref="XamlLexer"/> class.
        /// </summary>
        /// <param name="classificationTypeProvider">The classification type provider to use.</param>
        /// <exception cref="ArgumentNullException"><paramref name="classificationTypeProvider"/> is <see langword="null"/>.</exception>
        public XamlLexer(IXamlClassificationTypeProvider classificationTypeProvider) {
            // The check runs before any setup because almost every block below reads a
            // classification type from the provider. A null provider therefore fails at once with
            // the parameter name instead of failing partway through building states.
            if (classificationTypeProvider == null) throw new ArgumentNullException(@"classificationTypeProvider");
            // Macros are referenced inside pattern text as ${Name}. The ${XmlWhitespace} macro is
            // used by the markup-extension groups of both attribute-value states, so renaming it
            // here means changing those patterns too.
            this.LexicalMacros.Add(new DynamicLexicalMacro(@"${XmlWhitespace}", @"[ \t]*"));
            // The name macro allows a leading word character, dot, colon or underscore, followed
            // by any run of those characters and hyphens.
            this.LexicalMacros.Add(new DynamicLexicalMacro(@"${XmlName}", @"[\w\.:_][-\w\.:_0-9]*"));
            // Matches a hash followed by one or more digits, as in #60.
            this.LexicalMacros.Add(new DynamicLexicalMacro(@"${XmlEntityCharacterToken}", @"#\d+"));
            
            // These three locals are reused by every block below, so each block must assign its
            // own state, scope or group before configuring it, or it would alter the previous
            // block's object.
            DynamicLexicalState dynamicLexicalState;
            DynamicLexicalScope dynamicLexicalScope;
            DynamicLexicalPatternGroup dynamicLexicalPatternGroup;
            
            // States are looked up later by their string key through this collection's indexer.
            // The names given to the constructors below must match those lookup strings exactly.
            IKeyedObservableCollection<DynamicLexicalState> dynamicLexicalStates = this.LexicalStates;
            // The default state takes id 1. The added states follow as 2 through 9 in the order
            // they are created, so each state id is unique.
            this.DefaultLexicalState.Id = 1;
            // All states are added to the collection before any of them is looked up or linked as
            // a child. Moving a lookup above its Add would leave that name unknown when it is
            // read.
            dynamicLexicalStates.Add(new DynamicLexicalState(2, "Element"));
            dynamicLexicalStates.Add(new DynamicLexicalState(3, "XmlAttributeValue"));
            dynamicLexicalStates.Add(new DynamicLexicalState(4, "XmlAttributeValue2"));
            dynamicLexicalStates.Add(new DynamicLexicalState(5, "XmlCDataSection"));
            dynamicLexicalStates.Add(new DynamicLexicalState(6, "XmlComment"));
            dynamicLexicalStates.Add(new DynamicLexicalState(7, "XmlProcessingInstruction"));
            dynamicLexicalStates.Add(new DynamicLexicalState(8, "XmlDeclaration"));
            dynamicLexicalStates.Add(new DynamicLexicalState(9, "CharData"));
            
            #region Default State
            
            // Create the default lexical state
            dynamicLexicalState = dynamicLexicalStates["Default"];
            // Six states are linked as children of the default state. Their start texts overlap:
            // `<![CDATA[` and `<!--` begin with `<!`, which begins with `<`. The list places the
            // longer openers ahead of `<!` and `<`; keep that relation when adding or reordering
            // child states.
            dynamicLexicalState.ChildLexicalStates.Add(dynamicLexicalStates["XmlCDataSection"]);
            dynamicLexicalState.ChildLexicalStates.Add(dynamicLexicalStates["XmlComment"]);
            dynamicLexicalState.ChildLexicalStates.Add(dynamicLexicalStates["CharData"]);
            dynamicLexicalState.ChildLexicalStates.Add(dynamicLexicalStates["XmlDeclaration"]);
            dynamicLexicalState.ChildLexicalStates.Add(dynamicLexicalStates["XmlProcessingInstruction"]);
            dynamicLexicalState.ChildLexicalStates.Add(dynamicLexicalStates["Element"]);

            // Create the XmlEntity pattern group
            dynamicLexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.RegularExpression, @"(&[#\w][\w\._\-:]*;)|(%[\w\._-:]+;)", classificationTypeProvider.XmlEntity);
            // Token ids 1 to 27 identify token kinds. They are unique, except that the two
            // attribute-value states share ids 9 to 12. Any code comparing token ids depends on
            // these exact numbers.
            dynamicLexicalPatternGroup.TokenId = 1;
            dynamicLexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"$"));
            dynamicLexicalState.LexicalPatternGroups.Add(dynamicLexicalPatternGroup);

            // Create the Null pattern group
            dynamicLexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.RegularExpression, @"^[ \t]*$", null);
            dynamicLexicalPatternGroup.TokenId = 2;
            dynamicLexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"$"));
            dynamicLexicalState.LexicalPatternGroups.Add(dynamicLexicalPatternGroup);

            // Create the XmlWhitespace pattern group
            dynamicLexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.RegularExpression, @"[ \t]*", null);
            dynamicLexicalPatternGroup.TokenId = 3;
            dynamicLexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"$"));
            dynamicLexicalState.LexicalPatternGroups.Add(dynamicLexicalPatternGroup);
            #endregion

            #region Element State
            
            // Create the XmlElement lexical state
            dynamicLexicalState = dynamicLexicalStates["Element"];
            // Attribute values can only be entered from inside an element scope, because these two
            // states are children of the element state and not of the default state.
            dynamicLexicalState.ChildLexicalStates.Add(dynamicLexicalStates["XmlAttributeValue"]);
            dynamicLexicalState.ChildLexicalStates.Add(dynamicLexicalStates["XmlAttributeValue2"]);

            // The element state sets a default token id and key but no default classification
            // type, unlike every other added state.
            dynamicLexicalState.DefaultTokenId = 4;
            dynamicLexicalState.DefaultTokenKey = "Element";
            
            // Create the start and end scope
            dynamicLexicalScope = new DynamicLexicalScope();
            dynamicLexicalState.LexicalScopes.Add(dynamicLexicalScope);
            
            // Create the start pattern group
            dynamicLexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, @"<", classificationTypeProvider.XmlDelimiter);
            // The element scope opens on a single `<`.
            dynamicLexicalPatternGroup.TokenId = 5;
            dynamicLexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"$"));
            dynamicLexicalScope.StartLexicalPatternGroup = dynamicLexicalPatternGroup;

            // Create the end pattern group
            dynamicLexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.RegularExpression, @"[/]?>", classificationTypeProvider.XmlDelimiter);
            dynamicLexicalPatternGroup.TokenId = 6;
            dynamicLexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"$"));
            dynamicLexicalScope.EndLexicalPatternGroup = dynamicLexicalPatternGroup;
            
            // Create the Null pattern group
            dynamicLexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.RegularExpression, null, null);
            dynamicLexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"$"));
            dynamicLexicalState.LexicalPatternGroups.Add(dynamicLexicalPatternGroup);

            // Create the XmlMarkupName pattern group
            dynamicLexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.RegularExpression, @"('/'?)\w[:\w]*", classificationTypeProvider.XmlName);
            dynamicLexicalPatternGroup.TokenId = 7;
            // The `<` look-behind is what separates this name group from the attribute-name group
            // below, which also matches word-like names but has no look-behind.
            dynamicLexicalPatternGroup.LookBehindPattern = @"<";
            dynamicLexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"$"));
            dynamicLexicalState.LexicalPatternGroups.Add(dynamicLexicalPatternGroup);
            
            // Create the XmlAttributeName pattern group
            dynamicLexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.RegularExpression, @"[:_\p{L}][:\-_\w\p{L}]*", classificationTypeProvider.XmlAttribute);
            dynamicLexicalPatternGroup.TokenId = 8;
            dynamicLexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"$"));
            dynamicLexicalState.LexicalPatternGroups.Add(dynamicLexicalPatternGroup);
            #endregion

            #region Double Quoted Attribute Value State
            
            // Create the XmlAttributeValue lexical state
            dynamicLexicalState = dynamicLexicalStates["XmlAttributeValue"];
            // Text inside the quotes that no group matches gets token 9, key "AttributeValue" and
            // the attribute-value classification. In `Content="Hi"` that text is `Hi`.
            dynamicLexicalState.DefaultClassificationType = classificationTypeProvider.XmlAttributeValue;
            dynamicLexicalState.DefaultTokenId = 9;
            dynamicLexicalState.DefaultTokenKey = "AttributeValue";
            
            // Create the start and end scope
            dynamicLexicalScope = new DynamicLexicalScope();
            dynamicLexicalState.LexicalScopes.Add(dynamicLexicalScope);
            
            // Create the start pattern group
            dynamicLexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.RegularExpression, @"=""", null);
            dynamicLexicalPatternGroup.TokenId = 10;
            dynamicLexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"[""][\r]?[&]?[s]?([\r]?[&]?[s]?)*$"));
            dynamicLexicalScope.StartLexicalPatternGroup = dynamicLexicalPatternGroup;

            // Create the end pattern group
            dynamicLexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.RegularExpression, @"""", null);
            // Token 11 closes the double-quoted value on the next `"`.
            dynamicLexicalPatternGroup.TokenId = 11;
            dynamicLexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@""""));
            dynamicLexicalScope.EndLexicalPatternGroup = dynamicLexicalPatternGroup;

            // Create the XamlMarkupExtensionOpenBrace pattern group
            dynamicLexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.RegularExpression, @"{(?/)", classificationTypeProvider.XamlAttributeMarkupExtensionValue);
            dynamicLexicalPatternGroup.TokenId = 12;
            dynamicLexicalPatternGroup.LookBehindPattern = @"""";
            // The added pattern uses the ${XmlWhitespace} macro, which expands to any run of
            // spaces and tabs, including an empty run.
            dynamicLexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"${XmlWhitespace}$"));
            dynamicLexicalState.LexicalPatternGroups.Add(dynamicLexicalPatternGroup);

            // Create the Null pattern group
            dynamicLexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.RegularExpression, null, null);
            dynamicLexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"[""][\r]?[&]?[s]?([\r]?[&]?[s]?)*$"));
            dynamicLexicalState.LexicalPatternGroups.Add(dynamicLexicalPatternGroup);
            #endregion

            #region Single Quoted Attribute Value State
            
            // Create the XmlAttributeValue2 lexical state
            dynamicLexicalState = dynamicLexicalStates["XmlAttributeValue2"];
            // The single-quoted state repeats the double-quoted state's classification, token id 9
            // and key. Tokens from the two states cannot be told apart by id or key alone.
            dynamicLexicalState.DefaultClassificationType = classificationTypeProvider.XmlAttributeValue;
            dynamicLexicalState.DefaultTokenId = 9;
            dynamicLexicalState.DefaultTokenKey = "AttributeValue";
            
            // Create the start and end scope
            dynamicLexicalScope = new DynamicLexicalScope();
            dynamicLexicalState.LexicalScopes.Add(dynamicLexicalScope);
            
            // Create the start pattern group
            dynamicLexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.RegularExpression, @"=""", null);
            dynamicLexicalPatternGroup.TokenId = 10;
            dynamicLexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"['][\r]?[&]?[s]?([\r]?[&]?[s]?)*$"));
            dynamicLexicalScope.StartLexicalPatternGroup = dynamicLexicalPatternGroup;

            // Create the end pattern group
            dynamicLexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.RegularExpression, @"""", null);
            dynamicLexicalPatternGroup.TokenId = 11;
            dynamicLexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"'"));
            dynamicLexicalScope.EndLexicalPatternGroup = dynamicLexicalPatternGroup;

            // Create the XamlMarkupExtensionOpenBrace pattern group
            dynamicLexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.RegularExpression, @"{(?/)", classificationTypeProvider.XamlAttributeMarkupExtensionValue);
            dynamicLexicalPatternGroup.TokenId = 12;
            // The look-behind here is a single quote, so this group applies to a `{` directly
            // after `'`.
            dynamicLexicalPatternGroup.LookBehindPattern = @"'";
            dynamicLexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"${XmlWhitespace}$"));
            dynamicLexicalState.LexicalPatternGroups.Add(dynamicLexicalPatternGroup);

            // Create the Null pattern group
            dynamicLexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.RegularExpression, null, null);
            dynamicLexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"['][\r]?[&]?[s]?([\r]?[&]?[s]?)*$"));
            dynamicLexicalState.LexicalPatternGroups.Add(dynamicLexicalPatternGroup);
            #endregion

            #region CDataSection State
            
            // Create the XmlCDataSection lexical state
            dynamicLexicalState = dynamicLexicalStates["XmlCDataSection"];
            // Content of a CDATA section takes the XmlName classification with token 13, not the
            // provider's XmlCDataSection type, which the character-data state uses.
            dynamicLexicalState.DefaultClassificationType = classificationTypeProvider.XmlName;
            dynamicLexicalState.DefaultTokenId = 13;
            dynamicLexicalState.DefaultTokenKey = "XmlCDataSection";
            
            // Create the start and end scope
            dynamicLexicalScope = new DynamicLexicalScope();
            dynamicLexicalState.LexicalScopes.Add(dynamicLexicalScope);
            
            // Create the start pattern group
            dynamicLexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, @"<\!\[CDATA\[", classificationTypeProvider.XmlDelimiter);
            dynamicLexicalPatternGroup.TokenId = 14;
            dynamicLexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"$"));
            dynamicLexicalScope.StartLexicalPatternGroup = dynamicLexicalPatternGroup;

            // Create the end pattern group
            dynamicLexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, @"\]\]>", classificationTypeProvider.XmlDelimiter);
            dynamicLexicalPatternGroup.TokenId = 15;
            dynamicLexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"$"));
            dynamicLexicalScope.EndLexicalPatternGroup = dynamicLexicalPatternGroup;
            
            // Create the Null pattern group
            dynamicLexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.RegularExpression, null, null);
            dynamicLexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"$"));
            dynamicLexicalState.LexicalPatternGroups.Add(dynamicLexicalPatternGroup);
            #endregion

            #region Comment State
            
            // Create the XmlComment lexical state
            dynamicLexicalState = dynamicLexicalStates["XmlComment"];
            // Text between the comment delimiters takes the comment classification with token 16.
            dynamicLexicalState.DefaultClassificationType = classificationTypeProvider.XmlComment;
            dynamicLexicalState.DefaultTokenId = 16;
            dynamicLexicalState.DefaultTokenKey = "XmlComment";
            
            // Create the start and end scope
            dynamicLexicalScope = new DynamicLexicalScope();
            dynamicLexicalState.LexicalScopes.Add(dynamicLexicalScope);
            
            // Create the start pattern group
            dynamicLexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, @"<\!\-\-", null);
            dynamicLexicalPatternGroup.TokenId = 17;
            dynamicLexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"$"));
            dynamicLexicalScope.StartLexicalPatternGroup = dynamicLexicalPatternGroup;

            // Create the end pattern group
            dynamicLexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, @"\-\->", null);
            dynamicLexicalPatternGroup.TokenId = 18;
            dynamicLexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"$"));
            dynamicLexicalScope.EndLexicalPatternGroup = dynamicLexicalPatternGroup;
            
            // Create the Null pattern group
            dynamicLexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.RegularExpression, null, null);
            dynamicLexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"$"));
            dynamicLexicalState.LexicalPatternGroups.Add(dynamicLexicalPatternGroup);
            #endregion

            #region ProcessingInstruction State
            
            // Create the XmlProcessingInstruction lexical state
            dynamicLexicalState = dynamicLexicalStates["XmlProcessingInstruction"];
            // Text between `<?` and `?>` takes the processing-instruction classification with
            // token 19.
            dynamicLexicalState.DefaultClassificationType = classificationTypeProvider.XmlProcessingInstruction;
            dynamicLexicalState.DefaultTokenId = 19;
            dynamicLexicalState.DefaultTokenKey = "XmlProcessingInstruction";
            
            // Create the start and end scope
            dynamicLexicalScope = new DynamicLexicalScope();
            dynamicLexicalState.LexicalScopes.Add(dynamicLexicalScope);
            
            // Create the start pattern group
            dynamicLexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, @"<\?", classificationTypeProvider.XmlDelimiter);
            dynamicLexicalPatternGroup.TokenId = 20;
            dynamicLexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"$"));
            dynamicLexicalScope.StartLexicalPatternGroup = dynamicLexicalPatternGroup;

            // Create the end pattern group
            dynamicLexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, @"\?>", classificationTypeProvider.XmlDelimiter);
            dynamicLexicalPatternGroup.TokenId = 21;
            dynamicLexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"$"));
            dynamicLexicalScope.EndLexicalPatternGroup = dynamicLexicalPatternGroup;
            
            // Create the Null pattern group
            dynamicLexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.RegularExpression, null, null);
            dynamicLexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"$"));
            dynamicLexicalState.LexicalPatternGroups.Add(dynamicLexicalPatternGroup);
            #endregion

            #region Declaration State
            
            // Create the XmlDeclaration lexical state
            dynamicLexicalState = dynamicLexicalStates["XmlDeclaration"];
            // Text in a declaration scope takes the declaration classification with token 22.
            dynamicLexicalState.DefaultClassificationType = classificationTypeProvider.XmlDeclaration;
            dynamicLexicalState.DefaultTokenId = 22;
            dynamicLexicalState.DefaultTokenKey = "XmlDeclaration";
            
            // Create the start and end scope
            dynamicLexicalScope = new DynamicLexicalScope();
            dynamicLexicalState.LexicalScopes.Add(dynamicLexicalScope);
            
            // Create the start pattern group
            dynamicLexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, @"<\!", classificationTypeProvider.XmlDelimiter);
            dynamicLexicalPatternGroup.TokenId = 23;
            dynamicLexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"$"));
            dynamicLexicalScope.StartLexicalPatternGroup = dynamicLexicalPatternGroup;

            // Create the end pattern group
            dynamicLexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, @">", classificationTypeProvider.XmlDelimiter);
            dynamicLexicalPatternGroup.TokenId = 24;
            dynamicLexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"$"));
            dynamicLexicalScope.EndLexicalPatternGroup = dynamicLexicalPatternGroup;
            
            // Create the Null pattern group
            dynamicLexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.RegularExpression, null, null);
            dynamicLexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"$"));
            dynamicLexicalState.LexicalPatternGroups.Add(dynamicLexicalPatternGroup);
            #endregion

            #region CharData State
            
            // Create the CharData lexical state
            dynamicLexicalState = dynamicLexicalStates["CharData"];
            // Character data takes the provider's XmlCDataSection classification with token 25 and
            // the key "XmlCharacterData".
            dynamicLexicalState.DefaultClassificationType = classificationTypeProvider.XmlCDataSection;
            dynamicLexicalState.DefaultTokenId = 25;
            dynamicLexicalState.DefaultTokenKey = "XmlCharacterData";
            
            // Create the start and end scope
            dynamicLexicalScope = new DynamicLexicalScope();
            dynamicLexicalState.LexicalScopes.Add(dynamicLexicalScope);
            
            // Create the start pattern group
            dynamicLexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, @"[^&<]", classificationTypeProvider.XmlDelimiter);
            dynamicLexicalPatternGroup.TokenId = 26;
            dynamicLexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"$"));
            dynamicLexicalScope.StartLexicalPatternGroup = dynamicLexicalPatternGroup;

            // Create the end pattern group
            dynamicLexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, @"[<&]", classificationTypeProvider.XmlDelimiter);
            dynamicLexicalPatternGroup.TokenId = 27;
            dynamicLexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"$"));
            dynamicLexicalScope.EndLexicalPatternGroup = dynamicLexicalPatternGroup;
            
            // Create the Null pattern group
            dynamicLexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.RegularExpression, null, null);
            // Like the other states, this one ends with a group that has no pattern text, no
            // classification type and no token id.
            dynamicLexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"$"));
            dynamicLexicalState.LexicalPatternGroups.Add(dynamicLexicalPatternGroup);
            #endregion
        }
    }
}
