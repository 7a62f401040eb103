namespace dorbevo.T4Editor.Languages.Xml {
    
    
    /// <summary>
    /// Represents a lexical analyzer that supports the following Xml document.  
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("LanguageDesigner", "11.2.550.0")]
    public class XmlLexer : QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexer {
        
        /// <summary>
        /// Creates a new <see cref="XmlLexer"/> instance.
        /// </summary>
        public XmlLexer(dorbevo.T4Editor.Languages.Xml.IXmlClassificationTypeProvider classificationTypeProvider) {
            
            if (classificationTypeProvider == null)
                throw new System.ArgumentNullException(Support.StringResolver.ResolveString(26282));
            
            // LexicalMacros
            base.LexicalMacros.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalMacro(Support.StringResolver.ResolveString(39894), Support.StringResolver.ResolveString(39903)));
            base.LexicalMacros.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalMacro(Support.StringResolver.ResolveString(39924), Support.StringResolver.ResolveString(39937)));
            base.LexicalMacros.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalMacro(Support.StringResolver.ResolveString(94147), Support.StringResolver.ResolveString(94160)));
            
            // LexicalStates
            QuaneniaSoftware.Text.Utility.IKeyedObservableCollection<QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState> lexicalStates = base.LexicalStates;
			base.DefaultLexicalState.Id = 1;
			lexicalStates.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState(2, Support.StringResolver.ResolveString(94185)));
            lexicalStates.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState(3, Support.StringResolver.ResolveString(94198)));
            lexicalStates.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState(4, Support.StringResolver.ResolveString(94243)));
            lexicalStates.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState(5, Support.StringResolver.ResolveString(94288)));
            lexicalStates.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState(6, Support.StringResolver.ResolveString(25707)));
            lexicalStates.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState(7, Support.StringResolver.ResolveString(94297)));
            lexicalStates.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState(8, Support.StringResolver.ResolveString(95894)));
            lexicalStates.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState(9, Support.StringResolver.ResolveString(95919)));
            lexicalStates.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState(10, Support.StringResolver.ResolveString(94326)));
            lexicalStates.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState(11, Support.StringResolver.ResolveString(94343)));
            
            // Declare working collections
            QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalState lexicalState = null;
            QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope lexicalScope = null;
            QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup lexicalPatternGroup = null;
            
            // InitialState
            lexicalState = lexicalStates[Support.StringResolver.ResolveString(26386)];
            lexicalState.DefaultTokenId = 1;
            lexicalState.DefaultTokenKey = Support.StringResolver.ResolveString(26386);
            
            // ChildLexicalStates
            lexicalState.ChildLexicalStates.Add(lexicalStates[Support.StringResolver.ResolveString(94288)]);
            lexicalState.ChildLexicalStates.Add(lexicalStates[Support.StringResolver.ResolveString(25707)]);
            lexicalState.ChildLexicalStates.Add(lexicalStates[Support.StringResolver.ResolveString(94343)]);
            lexicalState.ChildLexicalStates.Add(lexicalStates[Support.StringResolver.ResolveString(95894)]);
            lexicalState.ChildLexicalStates.Add(lexicalStates[Support.StringResolver.ResolveString(94326)]);
            lexicalState.ChildLexicalStates.Add(lexicalStates[Support.StringResolver.ResolveString(94297)]);
            lexicalState.ChildLexicalStates.Add(lexicalStates[Support.StringResolver.ResolveString(94185)]);
            
            // LexicalPatternGroups
            lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, Support.StringResolver.ResolveString(94360), classificationTypeProvider.XmlEntity);
            lexicalPatternGroup.TokenId = 2;
            lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(94369)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
            
            // LexicalPatternGroups
            lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, Support.StringResolver.ResolveString(25729), null);
            lexicalPatternGroup.TokenId = 3;
            lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(40009)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
            
            // LexicalPatternGroups
            lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, Support.StringResolver.ResolveString(26399), null);
            lexicalPatternGroup.TokenId = 4;
            lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(94394)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
            
            // InsideStartTag
            lexicalState = lexicalStates[Support.StringResolver.ResolveString(94185)];
            lexicalState.DefaultTokenId = 5;
            lexicalState.DefaultTokenKey = Support.StringResolver.ResolveString(94431);
            
            // ChildLexicalStates
            lexicalState.ChildLexicalStates.Add(lexicalStates[Support.StringResolver.ResolveString(94198)]);
            lexicalState.ChildLexicalStates.Add(lexicalStates[Support.StringResolver.ResolveString(94243)]);
            
            // LexicalScopes
            lexicalScope = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope();
            lexicalState.LexicalScopes.Add(lexicalScope);
            
            // StartLexicalPatternGroup
            lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, Support.StringResolver.ResolveString(94448), classificationTypeProvider.XmlDelimiter);
            lexicalPatternGroup.TokenId = 6;
            lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(15454)));
            lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
            
            // EndLexicalPatternGroup
            lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, Support.StringResolver.ResolveString(94481), classificationTypeProvider.XmlDelimiter);
            lexicalPatternGroup.TokenId = 7;
            lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(94510)));
            lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
            
            // LexicalPatternGroups
            lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, null, null);
            lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(94394)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
            
            // LexicalPatternGroups
            lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, Support.StringResolver.ResolveString(94519), classificationTypeProvider.XmlName);
            lexicalPatternGroup.TokenId = 8;
            lexicalPatternGroup.LookBehindPattern = Support.StringResolver.ResolveString(94536);
            lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(94541)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
            
            // LexicalPatternGroups
            lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, Support.StringResolver.ResolveString(94558), classificationTypeProvider.XmlAttribute);
            lexicalPatternGroup.TokenId = 9;
            lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(94541)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
            
            // LexicalPatternGroups
            lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, Support.StringResolver.ResolveString(95964), classificationTypeProvider.XmlDelimiter);
            lexicalPatternGroup.TokenId = 10;
            lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(96005)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
            
            // InsideDoubleQuotedAttributeValue
            lexicalState = lexicalStates[Support.StringResolver.ResolveString(94198)];
            lexicalState.DefaultClassificationType = classificationTypeProvider.XmlAttributeValue;
            lexicalState.DefaultTokenId = 11;
            lexicalState.DefaultTokenKey = Support.StringResolver.ResolveString(94587);
            
            // LexicalScopes
            lexicalScope = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope();
            lexicalState.LexicalScopes.Add(lexicalScope);
            
            // StartLexicalPatternGroup
            lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, Support.StringResolver.ResolveString(94624), null);
            lexicalPatternGroup.TokenId = 12;
            lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(94673)));
            lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
            
            // EndLexicalPatternGroup
            lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, Support.StringResolver.ResolveString(94718), null);
            lexicalPatternGroup.TokenId = 13;
            lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(41503)));
            lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
            
            // LexicalPatternGroups
            lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, null, null);
            lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(94885)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
            
            // InsideSingleQuotedAttributeValue
            lexicalState = lexicalStates[Support.StringResolver.ResolveString(94243)];
            lexicalState.DefaultClassificationType = classificationTypeProvider.XmlAttributeValue;
            lexicalState.DefaultTokenId = 11;
            lexicalState.DefaultTokenKey = Support.StringResolver.ResolveString(94587);
            
            // LexicalScopes
            lexicalScope = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope();
            lexicalState.LexicalScopes.Add(lexicalScope);
            
            // StartLexicalPatternGroup
            lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, Support.StringResolver.ResolveString(94624), null);
            lexicalPatternGroup.TokenId = 12;
            lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(94898)));
            lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
            
            // EndLexicalPatternGroup
            lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, Support.StringResolver.ResolveString(94718), null);
            lexicalPatternGroup.TokenId = 13;
            lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(50241)));
            lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
            
            // LexicalPatternGroups
            lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, null, null);
            lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(94996)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
            
            // InsideElementContent
            lexicalState = lexicalStates[Support.StringResolver.ResolveString(94288)];
            lexicalState.DefaultClassificationType = classificationTypeProvider.XmlName;
            lexicalState.DefaultTokenId = 14;
            lexicalState.DefaultTokenKey = Support.StringResolver.ResolveString(95009);
            
            // LexicalScopes
            lexicalScope = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope();
            lexicalState.LexicalScopes.Add(lexicalScope);
            
            // StartLexicalPatternGroup
            lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, Support.StringResolver.ResolveString(95026), classificationTypeProvider.XmlDelimiter);
            lexicalPatternGroup.TokenId = 15;
            lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(95055)));
            lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
            
            // EndLexicalPatternGroup
            lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, Support.StringResolver.ResolveString(95060), classificationTypeProvider.XmlDelimiter);
            lexicalPatternGroup.TokenId = 16;
            lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(30209)));
            lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
            
            // LexicalPatternGroups
            lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, null, null);
            lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(95085)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
            
            // InsideComment
            lexicalState = lexicalStates[Support.StringResolver.ResolveString(25707)];
            lexicalState.DefaultClassificationType = classificationTypeProvider.XmlComment;
            lexicalState.DefaultTokenId = 17;
            lexicalState.DefaultTokenKey = Support.StringResolver.ResolveString(35987);
            
            // LexicalScopes
            lexicalScope = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope();
            lexicalState.LexicalScopes.Add(lexicalScope);
            
            // StartLexicalPatternGroup
            lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, Support.StringResolver.ResolveString(36004), null);
            lexicalPatternGroup.TokenId = 18;
            lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(95094)));
            lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
            
            // EndLexicalPatternGroup
            lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, Support.StringResolver.ResolveString(36033), null);
            lexicalPatternGroup.TokenId = 19;
            lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(95103)));
            lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
            
            // LexicalPatternGroups
            lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, null, null);
            lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(95108)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
            
            // InsideProcessingInstruction
            lexicalState = lexicalStates[Support.StringResolver.ResolveString(94297)];
            lexicalState.DefaultClassificationType = classificationTypeProvider.XmlProcessingInstruction;
            lexicalState.DefaultTokenId = 20;
            lexicalState.DefaultTokenKey = Support.StringResolver.ResolveString(95117);
            
            // LexicalScopes
            lexicalScope = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope();
            lexicalState.LexicalScopes.Add(lexicalScope);
            
            // StartLexicalPatternGroup
            lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, Support.StringResolver.ResolveString(95154), classificationTypeProvider.XmlDelimiter);
            lexicalPatternGroup.TokenId = 21;
            lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(95203)));
            lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
            
            // EndLexicalPatternGroup
            lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, Support.StringResolver.ResolveString(95208), classificationTypeProvider.XmlDelimiter);
            lexicalPatternGroup.TokenId = 22;
            lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(95253)));
            lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
            
            // LexicalPatternGroups
            lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, null, null);
            lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(95258)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
            
            // InsideXmlDeclaration
            lexicalState = lexicalStates[Support.StringResolver.ResolveString(95894)];
            lexicalState.DefaultClassificationType = classificationTypeProvider.XmlDeclaration;
            lexicalState.DefaultTokenId = 23;
            lexicalState.DefaultTokenKey = Support.StringResolver.ResolveString(95267);
            
            // ChildLexicalStates
            lexicalState.ChildLexicalStates.Add(lexicalStates[Support.StringResolver.ResolveString(95919)]);
            
            // LexicalScopes
            lexicalScope = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope();
            lexicalState.LexicalScopes.Add(lexicalScope);
            
            // StartLexicalPatternGroup
            lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, Support.StringResolver.ResolveString(96014), classificationTypeProvider.XmlDelimiter);
            lexicalPatternGroup.TokenId = 24;
            lexicalPatternGroup.LookAheadPattern = Support.StringResolver.ResolveString(96059);
            lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(95325)));
            lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
            
            // EndLexicalPatternGroup
            lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, Support.StringResolver.ResolveString(96072), classificationTypeProvider.XmlDelimiter);
            lexicalPatternGroup.TokenId = 25;
            lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(30209)));
            lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
            
            // LexicalPatternGroups
            lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, null, null);
            lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(96113)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
            
            // InsideXmlDeclarationInner
            lexicalState = lexicalStates[Support.StringResolver.ResolveString(95919)];
            lexicalState.DefaultTokenId = 26;
            lexicalState.DefaultTokenKey = Support.StringResolver.ResolveString(96126);
            
            // ChildLexicalStates
            lexicalState.ChildLexicalStates.Add(lexicalStates[Support.StringResolver.ResolveString(25707)]);
            lexicalState.ChildLexicalStates.Add(lexicalStates[Support.StringResolver.ResolveString(94326)]);
            lexicalState.ChildLexicalStates.Add(lexicalStates[Support.StringResolver.ResolveString(94297)]);
            
            // LexicalScopes
            lexicalScope = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope();
            lexicalScope.IsAncestorEndScopeCheckEnabled = false;
            lexicalState.LexicalScopes.Add(lexicalScope);
            
            // StartLexicalPatternGroup
            lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, Support.StringResolver.ResolveString(96175), classificationTypeProvider.XmlDelimiter);
            lexicalPatternGroup.TokenId = 27;
            lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(26550)));
            lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
            
            // EndLexicalPatternGroup
            lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, Support.StringResolver.ResolveString(96240), classificationTypeProvider.XmlDelimiter);
            lexicalPatternGroup.TokenId = 28;
            lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(26580)));
            lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
            
            // LexicalPatternGroups
            lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, null, null);
            lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(96301)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
            
            // InsideSingleQuotedXmlDeclarationValue
            lexicalState = lexicalStates[Support.StringResolver.ResolveString(94326)];
            lexicalState.DefaultClassificationType = classificationTypeProvider.XmlDeclaration;
            lexicalState.DefaultTokenId = 23;
            lexicalState.DefaultTokenKey = Support.StringResolver.ResolveString(95267);
            
            // LexicalScopes
            lexicalScope = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope();
            lexicalState.LexicalScopes.Add(lexicalScope);
            
            // StartLexicalPatternGroup
            lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, Support.StringResolver.ResolveString(95288), classificationTypeProvider.XmlDelimiter);
            lexicalPatternGroup.TokenId = 29;
            lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(95325)));
            lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
            
            // EndLexicalPatternGroup
            lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, Support.StringResolver.ResolveString(95330), classificationTypeProvider.XmlDelimiter);
            lexicalPatternGroup.TokenId = 30;
            lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(30209)));
            lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
            
            // LexicalPatternGroups
            lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, null, null);
            lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(95085)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
            
            // InsideCDataSection
            lexicalState = lexicalStates[Support.StringResolver.ResolveString(94343)];
            lexicalState.DefaultClassificationType = classificationTypeProvider.XmlCDataSection;
            lexicalState.DefaultTokenId = 31;
            lexicalState.DefaultTokenKey = Support.StringResolver.ResolveString(95363);
            
            // LexicalScopes
            lexicalScope = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalScope();
            lexicalState.LexicalScopes.Add(lexicalScope);
            
            // StartLexicalPatternGroup
            lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, Support.StringResolver.ResolveString(95388), classificationTypeProvider.XmlDelimiter);
            lexicalPatternGroup.TokenId = 32;
            lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(95425)));
            lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
            
            // EndLexicalPatternGroup
            lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit, Support.StringResolver.ResolveString(95438), classificationTypeProvider.XmlDelimiter);
            lexicalPatternGroup.TokenId = 33;
            lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(95471)));
            lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
            
            // LexicalPatternGroups
            lexicalPatternGroup = new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternGroup(QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex, null, null);
            lexicalPatternGroup.Patterns.Add(new QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPattern(Support.StringResolver.ResolveString(46497)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
        }
    }
}
