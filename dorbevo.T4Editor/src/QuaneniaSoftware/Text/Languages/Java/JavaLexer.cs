using System;
using QuaneniaSoftware.Text.Lexing.Implementation;
using Support;

namespace QuaneniaSoftware.Text.Languages.Java
{
    [System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "11.2.550.0")]
    public class JavaLexer : DynamicLexer, IGenericTokenClassifier
    {
        #region Init

        public JavaLexer(IJavaClassificationTypeProvider classificationTypeProvider)
        {
            if (classificationTypeProvider == null)
                throw new ArgumentNullException(StringResolver.ResolveString(26282));

            var lexicalStates = this.LexicalStates;
            this.DefaultLexicalState.Id = 1;
            lexicalStates.Add(new DynamicLexicalState(2, StringResolver.ResolveString(26319)));
            lexicalStates.Add(new DynamicLexicalState(3, StringResolver.ResolveString(34312)));
            lexicalStates.Add(new DynamicLexicalState(4, StringResolver.ResolveString(26361)));
            lexicalStates.Add(new DynamicLexicalState(5, StringResolver.ResolveString(42513)));
            lexicalStates.Add(new DynamicLexicalState(6, StringResolver.ResolveString(34325)));

            DynamicLexicalState state;
            DynamicLexicalScope scope;
            DynamicLexicalPatternGroup group;

            // default state
            state = lexicalStates[StringResolver.ResolveString(26386)];
            state.DefaultCaseSensitivity = CaseSensitivity.Sensitive;
            state.ChildLexicalStates.Add(lexicalStates[StringResolver.ResolveString(26319)]);
            state.ChildLexicalStates.Add(lexicalStates[StringResolver.ResolveString(34312)]);
            state.ChildLexicalStates.Add(lexicalStates[StringResolver.ResolveString(26361)]);
            state.ChildLexicalStates.Add(lexicalStates[StringResolver.ResolveString(42513)]);
            state.ChildLexicalStates.Add(lexicalStates[StringResolver.ResolveString(34325)]);
            state.LexicalPatternGroups.Add(CreateGroup(DynamicLexicalPatternType.Regex, 26399, null, 1, 26416));
            state.LexicalPatternGroups.Add(CreateGroup(DynamicLexicalPatternType.Regex, 26437, null, 2, 26458));
            state.LexicalPatternGroups.Add(CreateGroup(DynamicLexicalPatternType.Explicit, 26483, null, 3, 23001));
            state.LexicalPatternGroups.Add(CreateGroup(DynamicLexicalPatternType.Explicit, 26504, null, 4, 23024));
            state.LexicalPatternGroups.Add(CreateGroup(DynamicLexicalPatternType.Explicit, 34466, null, 5, 15476));
            state.LexicalPatternGroups.Add(CreateGroup(DynamicLexicalPatternType.Explicit, 34487, null, 6, 5956));
            state.LexicalPatternGroups.Add(CreateGroup(DynamicLexicalPatternType.Explicit, 26529, null, 7, 26550));
            state.LexicalPatternGroups.Add(CreateGroup(DynamicLexicalPatternType.Explicit, 26555, null, 8, 26580));
            state.LexicalPatternGroups.Add(CreateGroup(DynamicLexicalPatternType.Explicit, 30152, null, 9,
                1691, 30184, 30194, 30199));

            group = CreateGroup(DynamicLexicalPatternType.Explicit, 34508, classificationTypeProvider.Keyword, 10,
                34517);
            group.LookAheadPattern = StringResolver.ResolveString(26585);
            state.LexicalPatternGroups.Add(group);

            group = CreateGroup(DynamicLexicalPatternType.Explicit, 34526, classificationTypeProvider.Keyword, 11,
                42175, 23624, 23660, 23704, 23722, 23744, 23780, 23834);
            group.LookAheadPattern = StringResolver.ResolveString(26585);
            state.LexicalPatternGroups.Add(group);

            group = CreateGroup(DynamicLexicalPatternType.Explicit, 23593, classificationTypeProvider.Keyword, 12,
                34613, 25175);
            group.LookAheadPattern = StringResolver.ResolveString(26585);
            state.LexicalPatternGroups.Add(group);

            group = CreateGroup(DynamicLexicalPatternType.Explicit, 25746, classificationTypeProvider.Keyword, 13,
                38625, 43027, 31718, 34700, 34709, 34727, 34745, 34771, 34784, 31493,
                31498, 34823, 43036, 38682, 43049, 31547, 31552, 31561, 43058, 5202,
                42201, 38749, 43075, 34943, 43084, 34979, 34992, 35005, 31580, 35070,
                43097, 43110, 35105, 43119, 35119, 43136, 35128, 43145, 35137, 34591,
                35221, 35234);
            group.LookAheadPattern = StringResolver.ResolveString(26585);
            state.LexicalPatternGroups.Add(group);

            state.LexicalPatternGroups.Add(CreateGroup(DynamicLexicalPatternType.Regex, 25729, classificationTypeProvider.Identifier, 14,
                33039));

            state.LexicalPatternGroups.Add(CreateGroup(DynamicLexicalPatternType.Explicit, 33342, classificationTypeProvider.Operator, 15,
                35262, 30169, 35297, 35312, 35317, 35327, 35342, 35287, 30179, 35267,
                35277, 22754, 35272, 35282, 3975, 35292, 30189, 35357, 35367, 15454,
                35257, 30204, 35372, 35362, 42237, 30209, 30214, 35337, 35352, 35332,
                35322, 1200, 35347));

            group = CreateGroup(DynamicLexicalPatternType.Regex, 33095, classificationTypeProvider.Number, 16,
                43158, 43231);
            group.LookAheadPattern = StringResolver.ResolveString(26585);
            state.LexicalPatternGroups.Add(group);

            group = CreateGroup(DynamicLexicalPatternType.Regex, 33214, classificationTypeProvider.Number, 17,
                43284);
            group.LookAheadPattern = StringResolver.ResolveString(26585);
            state.LexicalPatternGroups.Add(group);

            group = CreateGroup(DynamicLexicalPatternType.Regex, 30219, classificationTypeProvider.Number, 18,
                43305);
            group.CaseSensitivity = CaseSensitivity.Insensitive;
            group.LookAheadPattern = StringResolver.ResolveString(26585);
            state.LexicalPatternGroups.Add(group);

            // string state
            state = lexicalStates[StringResolver.ResolveString(26319)];
            state.DefaultClassificationType = classificationTypeProvider.String;
            state.DefaultTokenId = 19;
            state.DefaultTokenKey = StringResolver.ResolveString(30371);
            scope = new DynamicLexicalScope();
            state.LexicalScopes.Add(scope);
            scope.StartLexicalPatternGroup = CreateGroup(DynamicLexicalPatternType.Explicit, 30396, null, 20, 30433);
            scope.EndLexicalPatternGroup = CreateGroup(DynamicLexicalPatternType.Regex, 30438, null, 21, 30475);
            state.LexicalPatternGroups.Add(CreateGroup(DynamicLexicalPatternType.Regex, 33269, null, 22,
                43334, 43367, 33310));
            state.LexicalPatternGroups.Add(CreateGroup(DynamicLexicalPatternType.Regex, 30371, null, 19, 33315));

            // character state
            state = lexicalStates[StringResolver.ResolveString(34312)];
            state.DefaultClassificationType = classificationTypeProvider.String;
            state.DefaultTokenId = 23;
            state.DefaultTokenKey = StringResolver.ResolveString(35663);
            scope = new DynamicLexicalScope();
            state.LexicalScopes.Add(scope);
            scope.StartLexicalPatternGroup = CreateGroup(DynamicLexicalPatternType.Explicit, 35684, null, 24, 30613);
            scope.EndLexicalPatternGroup = CreateGroup(DynamicLexicalPatternType.Regex, 35717, null, 25, 42246);
            state.LexicalPatternGroups.Add(CreateGroup(DynamicLexicalPatternType.Regex, 35746, null, 26,
                35812, 43367, 33310));
            state.LexicalPatternGroups.Add(CreateGroup(DynamicLexicalPatternType.Regex, 35663, null, 23, 42300));

            // single line comment state
            state = lexicalStates[StringResolver.ResolveString(26361)];
            state.DefaultClassificationType = classificationTypeProvider.Comment;
            state.DefaultTokenId = 27;
            state.DefaultTokenKey = StringResolver.ResolveString(30727);
            scope = new DynamicLexicalScope();
            state.LexicalScopes.Add(scope);
            scope.StartLexicalPatternGroup = CreateGroup(DynamicLexicalPatternType.Explicit, 30756, null, 28, 33090);
            scope.EndLexicalPatternGroup = CreateGroup(DynamicLexicalPatternType.Regex, 30801, null, 29, 30842);
            state.LexicalPatternGroups.Add(CreateGroup(DynamicLexicalPatternType.Regex, 30727, null, 27, 30847));

            // documentation comment state
            state = lexicalStates[StringResolver.ResolveString(42513)];
            state.DefaultClassificationType = classificationTypeProvider.JavadocComment;
            state.DefaultTokenId = 30;
            state.DefaultTokenKey = StringResolver.ResolveString(43388);
            state.DefaultCaseSensitivity = CaseSensitivity.Sensitive;
            scope = new DynamicLexicalScope();
            state.LexicalScopes.Add(scope);
            scope.StartLexicalPatternGroup = CreateGroup(DynamicLexicalPatternType.Explicit, 43413, null, 31, 43454);
            scope.EndLexicalPatternGroup = CreateGroup(DynamicLexicalPatternType.Explicit, 43459, null, 32, 36260);

            group = CreateGroup(DynamicLexicalPatternType.Explicit, 42555, classificationTypeProvider.JavadocCommentTag, 33,
                43496, 43509, 43518, 43535, 43548, 43565, 43582, 43599, 43608, 43621,
                43630, 43643, 43652, 43669, 43686, 43699, 43708, 43721, 43730);
            group.LookAheadPattern = StringResolver.ResolveString(26585);
            state.LexicalPatternGroups.Add(group);

            state.LexicalPatternGroups.Add(CreateGroup(DynamicLexicalPatternType.Regex, 43743, null, 34, 30842));
            state.LexicalPatternGroups.Add(CreateGroup(DynamicLexicalPatternType.Regex, 43388, null, 30, 43784));

            // multi line comment state
            state = lexicalStates[StringResolver.ResolveString(34325)];
            state.DefaultClassificationType = classificationTypeProvider.Comment;
            state.DefaultTokenId = 35;
            state.DefaultTokenKey = StringResolver.ResolveString(36144);
            scope = new DynamicLexicalScope();
            state.LexicalScopes.Add(scope);
            scope.StartLexicalPatternGroup = CreateGroup(DynamicLexicalPatternType.Explicit, 36173, null, 36, 36214);
            scope.EndLexicalPatternGroup = CreateGroup(DynamicLexicalPatternType.Explicit, 36219, null, 37, 36260);
            state.LexicalPatternGroups.Add(CreateGroup(DynamicLexicalPatternType.Regex, 36265, null, 38, 30842));
            state.LexicalPatternGroups.Add(CreateGroup(DynamicLexicalPatternType.Regex, 36144, null, 35, 42317));
        }

        #endregion

        #region CoreMethods

        private static DynamicLexicalPatternGroup CreateGroup(DynamicLexicalPatternType type, int keyId, IClassificationType classificationType, int tokenId, params int[] patternIds)
        {
            var group = new DynamicLexicalPatternGroup(type, StringResolver.ResolveString(keyId), classificationType);
            group.TokenId = tokenId;
            foreach (var patternId in patternIds)
                group.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(patternId)));
            return group;
        }

        #endregion

        #region IGenericTokenClassifier

        bool IGenericTokenClassifier.IsKindOne(int tokenId)
        {
            return JavaTokenId.IsIdentifierClassificationType(tokenId);
        }

        bool IGenericTokenClassifier.IsKindTwo(int tokenId)
        {
            return JavaTokenId.IsKeywordClassificationType(tokenId);
        }

        bool IGenericTokenClassifier.IsKindThree(int tokenId)
        {
            return tokenId >= 19 && tokenId <= 26;
        }

        bool IGenericTokenClassifier.IsKindFour(int tokenId)
        {
            return tokenId >= 27 && tokenId <= 38;
        }

        bool IGenericTokenClassifier.IsKindFive(int tokenId)
        {
            return JavaTokenId.IsNumberClassificationType(tokenId);
        }

        bool IGenericTokenClassifier.IsKindSix(int tokenId)
        {
            return JavaTokenId.IsOperatorClassificationType(tokenId);
        }

        bool IGenericTokenClassifier.IsKindSeven(int tokenId)
        {
            return false;
        }

        #endregion
    }
}
