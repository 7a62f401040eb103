namespace QuaneniaSoftware.Text.Languages.Python {
    using System;
    using QuaneniaSoftware.Text.Lexing;
    using QuaneniaSoftware.Text.Lexing.Implementation;
    using QuaneniaSoftware.Text.Utility;
    using Support;

    [System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "11.2.550.0")]
    public class PythonLexer : DynamicLexer, IGenericTokenClassifier {
        bool IGenericTokenClassifier.IsKindOne(int classificationType) {
            return PythonTokenId.IsPythonSystemIdentifierClassificationType(classificationType);
        }
        bool IGenericTokenClassifier.IsKindTwo(int classificationType) {
            return PythonTokenId.IsKeywordClassificationType(classificationType);
        }
        bool IGenericTokenClassifier.IsKindThree(int classificationType) {
            return classificationType >= 19 && classificationType <= 26;
        }
        bool IGenericTokenClassifier.IsKindFour(int classificationType) {
            return classificationType >= 27 && classificationType <= 29;
        }
        bool IGenericTokenClassifier.IsKindFive(int classificationType) {
            return PythonTokenId.IsNumberClassificationType(classificationType);
        }
        bool IGenericTokenClassifier.IsKindSix(int classificationType) {
            return PythonTokenId.IsOperatorClassificationType(classificationType);
        }
        bool IGenericTokenClassifier.IsKindSeven(int classificationType) {
            return false;
        }

        public PythonLexer(IPythonClassificationTypeProvider classificationTypeProvider) {
            if (classificationTypeProvider == null)
                throw new ArgumentNullException(StringResolver.ResolveString(26282));

            IKeyedObservableCollection<DynamicLexicalState> lexicalStates = this.LexicalStates;
            this.DefaultLexicalState.Id = 1;
            lexicalStates.Add(new DynamicLexicalState(2, StringResolver.ResolveString(77689)));
            lexicalStates.Add(new DynamicLexicalState(3, StringResolver.ResolveString(23861)));
            lexicalStates.Add(new DynamicLexicalState(4, StringResolver.ResolveString(25707)));

            DynamicLexicalState lexicalState = null;
            DynamicLexicalScope lexicalScope = null;
            DynamicLexicalPatternGroup lexicalPatternGroup = null;

            // Default state
            lexicalState = lexicalStates[StringResolver.ResolveString(26386)];
            lexicalState.ChildLexicalStates.Add(lexicalStates[StringResolver.ResolveString(77689)]);
            lexicalState.ChildLexicalStates.Add(lexicalStates[StringResolver.ResolveString(23861)]);
            lexicalState.ChildLexicalStates.Add(lexicalStates[StringResolver.ResolveString(25707)]);

            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(26399), null);
            lexicalPatternGroup.TokenId = 1;
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26416)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(26437), null);
            lexicalPatternGroup.TokenId = 2;
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26458)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(77710), null);
            lexicalPatternGroup.TokenId = 3;
            lexicalPatternGroup.LookAheadPattern = StringResolver.ResolveString(77723);
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77744)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(26483), null);
            lexicalPatternGroup.TokenId = 4;
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(23001)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(26504), null);
            lexicalPatternGroup.TokenId = 5;
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(23024)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(34466), null);
            lexicalPatternGroup.TokenId = 6;
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(15476)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(34487), null);
            lexicalPatternGroup.TokenId = 7;
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(5956)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(26529), null);
            lexicalPatternGroup.TokenId = 8;
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26550)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(26555), null);
            lexicalPatternGroup.TokenId = 9;
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26580)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(30152), null);
            lexicalPatternGroup.TokenId = 10;
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(1691)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30184)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30194)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30199)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77749)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(25746), classificationTypeProvider.Keyword);
            lexicalPatternGroup.TokenId = 11;
            lexicalPatternGroup.CaseSensitivity = CaseSensitivity.Sensitive;
            lexicalPatternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(34654)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(43027)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(31718)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(34727)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(34771)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77754)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(31888)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77759)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(31498)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77768)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(51628)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(38682)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(31547)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(38994)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(38704)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(31561)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(5202)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(38713)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(38731)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77777)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(31566)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(43899)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77786)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(32422)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77795)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(31580)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35137)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35234)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(38895)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(77804), classificationTypeProvider.PythonSystemIdentifier);
            lexicalPatternGroup.TokenId = 12;
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77829)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(25729), null);
            lexicalPatternGroup.TokenId = 13;
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(33039)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(33342), classificationTypeProvider.Operator);
            lexicalPatternGroup.TokenId = 14;
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35257)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35262)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30204)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35277)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35282)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35287)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77846)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35292)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35297)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(22754)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(3975)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(53536)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30179)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(33090)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30189)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35312)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35327)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35332)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35337)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35342)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(1200)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35352)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35347)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35357)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35362)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(53531)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(50696)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35367)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(15454)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35372)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30209)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(33095), classificationTypeProvider.Number);
            lexicalPatternGroup.TokenId = 15;
            lexicalPatternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77851)));
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77920)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(33214), classificationTypeProvider.Number);
            lexicalPatternGroup.TokenId = 16;
            lexicalPatternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77969)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(30265), classificationTypeProvider.Number);
            lexicalPatternGroup.TokenId = 17;
            lexicalPatternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(78006)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(30219), classificationTypeProvider.Number);
            lexicalPatternGroup.TokenId = 18;
            lexicalPatternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(78035)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

            // Second state
            lexicalState = lexicalStates[StringResolver.ResolveString(77689)];
            lexicalState.DefaultClassificationType = classificationTypeProvider.String;
            lexicalState.DefaultTokenId = 19;
            lexicalState.DefaultTokenKey = StringResolver.ResolveString(78076);

            lexicalScope = new DynamicLexicalScope();
            lexicalState.LexicalScopes.Add(lexicalScope);
            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(78105), null);
            lexicalPatternGroup.TokenId = 20;
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(78146)));
            lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(78151), null);
            lexicalPatternGroup.TokenId = 21;
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(78146)));
            lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;

            lexicalScope = new DynamicLexicalScope();
            lexicalState.LexicalScopes.Add(lexicalScope);
            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(78105), null);
            lexicalPatternGroup.TokenId = 20;
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(78188)));
            lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(78151), null);
            lexicalPatternGroup.TokenId = 21;
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(78188)));
            lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;

            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(78193), null);
            lexicalPatternGroup.TokenId = 22;
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35783)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(78193), null);
            lexicalPatternGroup.TokenId = 22;
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35812)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(78193), null);
            lexicalPatternGroup.TokenId = 22;
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35841)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(78193), null);
            lexicalPatternGroup.TokenId = 22;
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(78238)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(78193), null);
            lexicalPatternGroup.TokenId = 22;
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(33310)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(78076), null);
            lexicalPatternGroup.TokenId = 19;
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(78259)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

            // Third state
            lexicalState = lexicalStates[StringResolver.ResolveString(23861)];
            lexicalState.DefaultClassificationType = classificationTypeProvider.String;
            lexicalState.DefaultTokenId = 23;
            lexicalState.DefaultTokenKey = StringResolver.ResolveString(35883);

            lexicalScope = new DynamicLexicalScope();
            lexicalState.LexicalScopes.Add(lexicalScope);
            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(35900), null);
            lexicalPatternGroup.TokenId = 24;
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30613)));
            lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35929), null);
            lexicalPatternGroup.TokenId = 25;
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30655)));
            lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;

            lexicalScope = new DynamicLexicalScope();
            lexicalState.LexicalScopes.Add(lexicalScope);
            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(35900), null);
            lexicalPatternGroup.TokenId = 24;
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30433)));
            lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35929), null);
            lexicalPatternGroup.TokenId = 25;
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(78272)));
            lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;

            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35954), null);
            lexicalPatternGroup.TokenId = 26;
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35783)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35954), null);
            lexicalPatternGroup.TokenId = 26;
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35812)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35954), null);
            lexicalPatternGroup.TokenId = 26;
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35841)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35954), null);
            lexicalPatternGroup.TokenId = 26;
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(78238)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35954), null);
            lexicalPatternGroup.TokenId = 26;
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(33310)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35954), null);
            lexicalPatternGroup.TokenId = 26;
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(78281)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35883), null);
            lexicalPatternGroup.TokenId = 23;
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(78290)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

            // Fourth state
            lexicalState = lexicalStates[StringResolver.ResolveString(25707)];
            lexicalState.DefaultClassificationType = classificationTypeProvider.Comment;
            lexicalState.DefaultTokenId = 27;
            lexicalState.DefaultTokenKey = StringResolver.ResolveString(35987);

            lexicalScope = new DynamicLexicalScope();
            lexicalState.LexicalScopes.Add(lexicalScope);
            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(36004), null);
            lexicalPatternGroup.TokenId = 28;
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(33085)));
            lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(36033), null);
            lexicalPatternGroup.TokenId = 29;
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26458)));
            lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;

            lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35987), null);
            lexicalPatternGroup.TokenId = 27;
            lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(37047)));
            lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
        }
    }
}
