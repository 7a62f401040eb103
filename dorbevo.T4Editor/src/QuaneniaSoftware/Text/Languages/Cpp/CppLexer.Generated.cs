using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Lexing.Implementation;
using Support;
using System;

namespace QuaneniaSoftware.Text.Languages.Cpp
{
	/// <summary>
	/// Tokenizes text for the language.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("LanguageDesigner", "11.2.550.0")]
	public class CppLexer: DynamicLexer, IGenericTokenClassifier
	{
		public CppLexer(ICppClassificationTypeProvider classificationTypeProvider)
		{
			if (classificationTypeProvider == null)
			{
				throw new ArgumentNullException(StringResolver.ResolveString(26282));
			}
			
			var lexicalStates = this.LexicalStates;
			((LexicalStateBase)this.DefaultLexicalState).Id = 1;
			lexicalStates.Add(new DynamicLexicalState(2, StringResolver.ResolveString(34312)));
			lexicalStates.Add(new DynamicLexicalState(3, StringResolver.ResolveString(23861)));
			lexicalStates.Add(new DynamicLexicalState(4, StringResolver.ResolveString(25707)));
			lexicalStates.Add(new DynamicLexicalState(5, StringResolver.ResolveString(34325)));
			lexicalStates.Add(new DynamicLexicalState(6, StringResolver.ResolveString(34350)));
			lexicalStates.Add(new DynamicLexicalState(7, StringResolver.ResolveString(34379)));
			lexicalStates.Add(new DynamicLexicalState(8, StringResolver.ResolveString(34420)));
			lexicalStates.Add(new DynamicLexicalState(9, StringResolver.ResolveString(33355)));
			lexicalStates.Add(new DynamicLexicalState(10, StringResolver.ResolveString(34445)));
			DynamicLexicalState lexicalState = null;
			DynamicLexicalScope lexicalScope = null;
			DynamicLexicalPatternGroup patternGroup = null;

			lexicalState = lexicalStates[StringResolver.ResolveString(26386)];
			lexicalState.DefaultCaseSensitivity = CaseSensitivity.Sensitive;
			lexicalState.ChildLexicalStates.Add(lexicalStates[StringResolver.ResolveString(34312)]);
			lexicalState.ChildLexicalStates.Add(lexicalStates[StringResolver.ResolveString(23861)]);
			lexicalState.ChildLexicalStates.Add(lexicalStates[StringResolver.ResolveString(34325)]);
			lexicalState.ChildLexicalStates.Add(lexicalStates[StringResolver.ResolveString(25707)]);
			lexicalState.ChildLexicalStates.Add(lexicalStates[StringResolver.ResolveString(34350)]);
			lexicalState.ChildLexicalStates.Add(lexicalStates[StringResolver.ResolveString(34420)]);
			lexicalState.ChildLexicalStates.Add(lexicalStates[StringResolver.ResolveString(34445)]);
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(26399), null);
			patternGroup.TokenId = 1;
			AddPatterns(patternGroup, 26416);
			lexicalState.LexicalPatternGroups.Add(patternGroup);
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(26437), null);
			patternGroup.TokenId = 2;
			AddPatterns(patternGroup, 26458);
			lexicalState.LexicalPatternGroups.Add(patternGroup);
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(26483), null);
			patternGroup.TokenId = 3;
			AddPatterns(patternGroup, 23001);
			lexicalState.LexicalPatternGroups.Add(patternGroup);
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(26504), null);
			patternGroup.TokenId = 4;
			AddPatterns(patternGroup, 23024);
			lexicalState.LexicalPatternGroups.Add(patternGroup);
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(34466), null);
			patternGroup.TokenId = 5;
			AddPatterns(patternGroup, 15476);
			lexicalState.LexicalPatternGroups.Add(patternGroup);
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(34487), null);
			patternGroup.TokenId = 6;
			AddPatterns(patternGroup, 5956);
			lexicalState.LexicalPatternGroups.Add(patternGroup);
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(26529), null);
			patternGroup.TokenId = 7;
			AddPatterns(patternGroup, 26550);
			lexicalState.LexicalPatternGroups.Add(patternGroup);
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(26555), null);
			patternGroup.TokenId = 8;
			AddPatterns(patternGroup, 26580);
			lexicalState.LexicalPatternGroups.Add(patternGroup);
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(30152), null);
			patternGroup.TokenId = 9;
			AddPatterns(patternGroup, 1691, 30184, 30194, 30199);
			lexicalState.LexicalPatternGroups.Add(patternGroup);
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(34508), classificationTypeProvider.Keyword);
			patternGroup.TokenId = 10;
			patternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
			AddPatterns(patternGroup, 34517);
			lexicalState.LexicalPatternGroups.Add(patternGroup);
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(34526), classificationTypeProvider.Keyword);
			patternGroup.TokenId = 11;
			patternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
			AddPatterns(patternGroup, 23606, 23660, 23834, 23744, 23780, 34543, 34552, 34565, 34578, 23722, 23704, 34591, 34600);
			lexicalState.LexicalPatternGroups.Add(patternGroup);
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(23593), classificationTypeProvider.Keyword);
			patternGroup.TokenId = 12;
			patternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
			AddPatterns(patternGroup, 34613, 25175);
			lexicalState.LexicalPatternGroups.Add(patternGroup);
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(34622), classificationTypeProvider.Keyword);
			patternGroup.TokenId = 13;
			patternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
			AddPatterns(patternGroup,
				34639, 34644, 34649, 34654, 34659, 34668, 34673, 34682, 34691, 31718,
				34700, 34709, 34718, 34727, 34736, 34745, 34754, 34771, 34784, 34797,
				31493, 34806, 31498, 34823, 34832, 34845, 34854, 34863, 31547, 34868,
				34877, 31552, 34890, 31561, 34899, 34908, 34921, 10818, 34934, 34943,
				31566, 34948, 34957, 34970, 34979, 34992, 35005, 35014, 35027, 31580,
				35052, 35061, 35070, 35079, 35096, 35105, 35114, 5305, 35119, 35128,
				35137, 35142, 35155, 35164, 35177, 35186, 35199, 35208, 34591, 35221,
				35234, 35243, 35248);
			lexicalState.LexicalPatternGroups.Add(patternGroup);
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(25729), classificationTypeProvider.Identifier);
			patternGroup.TokenId = 14;
			AddPatterns(patternGroup, 33039);
			lexicalState.LexicalPatternGroups.Add(patternGroup);
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(33342), classificationTypeProvider.Operator);
			patternGroup.TokenId = 15;
			AddPatterns(patternGroup,
				35257, 35262, 30204, 30169, 35267, 35272, 35277, 35282, 35287, 35292,
				35297, 35302, 35307, 22754, 3975, 30179, 30189, 35312, 35317, 35322,
				35327, 35332, 35337, 35342, 1200, 35347, 35352, 35357, 35362, 35367,
				15454, 35372, 30209, 30214, 33332, 35377);
			lexicalState.LexicalPatternGroups.Add(patternGroup);
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(33095), classificationTypeProvider.Number);
			patternGroup.TokenId = 16;
			patternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
			AddPatterns(patternGroup, 35382, 35459);
			lexicalState.LexicalPatternGroups.Add(patternGroup);
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(33214), classificationTypeProvider.Number);
			patternGroup.TokenId = 17;
			patternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
			AddPatterns(patternGroup, 35512);
			lexicalState.LexicalPatternGroups.Add(patternGroup);
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35569), classificationTypeProvider.Number);
			patternGroup.TokenId = 18;
			patternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
			AddPatterns(patternGroup, 35594);
			lexicalState.LexicalPatternGroups.Add(patternGroup);

			lexicalState = lexicalStates[StringResolver.ResolveString(34312)];
			lexicalState.DefaultClassificationType = classificationTypeProvider.String;
			lexicalState.DefaultTokenId = 19;
			lexicalState.DefaultTokenKey = StringResolver.ResolveString(35663);
			lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(35684), null);
			patternGroup.TokenId = 20;
			AddPatterns(patternGroup, 30613);
			lexicalScope.StartLexicalPatternGroup = patternGroup;
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35717), null);
			patternGroup.TokenId = 21;
			AddPatterns(patternGroup, 30655);
			lexicalScope.EndLexicalPatternGroup = patternGroup;
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35746), null);
			patternGroup.TokenId = 22;
			AddPatterns(patternGroup, 35783);
			lexicalState.LexicalPatternGroups.Add(patternGroup);
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35746), null);
			patternGroup.TokenId = 22;
			AddPatterns(patternGroup, 35812);
			lexicalState.LexicalPatternGroups.Add(patternGroup);
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35746), null);
			patternGroup.TokenId = 22;
			AddPatterns(patternGroup, 35841);
			lexicalState.LexicalPatternGroups.Add(patternGroup);
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35746), null);
			patternGroup.TokenId = 22;
			AddPatterns(patternGroup, 33310);
			lexicalState.LexicalPatternGroups.Add(patternGroup);
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35663), null);
			patternGroup.TokenId = 19;
			AddPatterns(patternGroup, 35870);
			lexicalState.LexicalPatternGroups.Add(patternGroup);

			lexicalState = lexicalStates[StringResolver.ResolveString(23861)];
			lexicalState.DefaultClassificationType = classificationTypeProvider.String;
			lexicalState.DefaultTokenId = 23;
			lexicalState.DefaultTokenKey = StringResolver.ResolveString(35883);
			lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(35900), null);
			patternGroup.TokenId = 24;
			AddPatterns(patternGroup, 30433);
			lexicalScope.StartLexicalPatternGroup = patternGroup;
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35929), null);
			patternGroup.TokenId = 25;
			AddPatterns(patternGroup, 30475);
			lexicalScope.EndLexicalPatternGroup = patternGroup;
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35954), null);
			patternGroup.TokenId = 26;
			AddPatterns(patternGroup, 35783);
			lexicalState.LexicalPatternGroups.Add(patternGroup);
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35954), null);
			patternGroup.TokenId = 26;
			AddPatterns(patternGroup, 35812);
			lexicalState.LexicalPatternGroups.Add(patternGroup);
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35954), null);
			patternGroup.TokenId = 26;
			AddPatterns(patternGroup, 35841);
			lexicalState.LexicalPatternGroups.Add(patternGroup);
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35954), null);
			patternGroup.TokenId = 26;
			AddPatterns(patternGroup, 33310);
			lexicalState.LexicalPatternGroups.Add(patternGroup);
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35883), null);
			patternGroup.TokenId = 23;
			AddPatterns(patternGroup, 33315);
			lexicalState.LexicalPatternGroups.Add(patternGroup);

			lexicalState = lexicalStates[StringResolver.ResolveString(25707)];
			lexicalState.DefaultClassificationType = classificationTypeProvider.Comment;
			lexicalState.DefaultTokenId = 27;
			lexicalState.DefaultTokenKey = StringResolver.ResolveString(35987);
			lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(36004), null);
			patternGroup.TokenId = 28;
			AddPatterns(patternGroup, 33090);
			lexicalScope.StartLexicalPatternGroup = patternGroup;
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(36033), null);
			patternGroup.TokenId = 29;
			AddPatterns(patternGroup, 26458);
			lexicalScope.EndLexicalPatternGroup = patternGroup;
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(36062), null);
			patternGroup.TokenId = 30;
			AddPatterns(patternGroup, 36091);
			lexicalState.LexicalPatternGroups.Add(patternGroup);
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35987), null);
			patternGroup.TokenId = 27;
			AddPatterns(patternGroup, 30847);
			lexicalState.LexicalPatternGroups.Add(patternGroup);

			lexicalState = lexicalStates[StringResolver.ResolveString(34325)];
			lexicalState.DefaultClassificationType = classificationTypeProvider.Comment;
			lexicalState.DefaultTokenId = 31;
			lexicalState.DefaultTokenKey = StringResolver.ResolveString(36144);
			lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(36173), null);
			patternGroup.TokenId = 32;
			AddPatterns(patternGroup, 36214);
			lexicalScope.StartLexicalPatternGroup = patternGroup;
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(36219), null);
			patternGroup.TokenId = 33;
			AddPatterns(patternGroup, 36260);
			lexicalScope.EndLexicalPatternGroup = patternGroup;
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(36265), null);
			patternGroup.TokenId = 34;
			AddPatterns(patternGroup, 26458);
			lexicalState.LexicalPatternGroups.Add(patternGroup);
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(36144), null);
			patternGroup.TokenId = 31;
			AddPatterns(patternGroup, 36306);
			lexicalState.LexicalPatternGroups.Add(patternGroup);

			lexicalState = lexicalStates[StringResolver.ResolveString(34350)];
			lexicalState.DefaultTokenId = 35;
			lexicalState.DefaultTokenKey = StringResolver.ResolveString(36319);
			lexicalState.DefaultCaseSensitivity = CaseSensitivity.Sensitive;
			lexicalState.ChildLexicalStates.Add(lexicalStates[StringResolver.ResolveString(34379)]);
			AddPreprocessorValueScope(lexicalState, 36356, classificationTypeProvider.PreprocessorKeyword, 36, 26585, 36393);
			AddPreprocessorValueScope(lexicalState, 36451, classificationTypeProvider.PreprocessorKeyword, 38, 26585, 36488);
			AddPreprocessorValueScope(lexicalState, 36497, classificationTypeProvider.PreprocessorKeyword, 39, 26585, 36534);
			AddPreprocessorValueScope(lexicalState, 36539, classificationTypeProvider.PreprocessorKeyword, 40, 26585, 36576);
			AddPreprocessorValueScope(lexicalState, 36585, classificationTypeProvider.PreprocessorKeyword, 41, 26585, 36622);
			AddPreprocessorValueScope(lexicalState, 36631, classificationTypeProvider.PreprocessorKeyword, 42, 26585, 36672);
			AddPreprocessorValueScope(lexicalState, 36681, classificationTypeProvider.PreprocessorKeyword, 43, 36722, 36739);
			AddPreprocessorValueScope(lexicalState, 36752, classificationTypeProvider.PreprocessorKeyword, 44, 26585, 36793);
			AddPreprocessorValueScope(lexicalState, 36802, classificationTypeProvider.PreprocessorKeyword, 45, 26585, 36839);
			AddPreprocessorValueScope(lexicalState, 36848, classificationTypeProvider.PreprocessorKeyword, 46, 26585, 36885);
			AddPreprocessorValueScope(lexicalState, 36894, classificationTypeProvider.PreprocessorKeyword, 47, 26585, 36931);

			lexicalState = lexicalStates[StringResolver.ResolveString(34379)];
			lexicalState.DefaultClassificationType = classificationTypeProvider.Comment;
			lexicalState.DefaultTokenId = 27;
			lexicalState.DefaultTokenKey = StringResolver.ResolveString(35987);
			lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(36940), null);
			patternGroup.TokenId = 48;
			AddPatterns(patternGroup, 33090);
			lexicalScope.StartLexicalPatternGroup = patternGroup;
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, null, null);
			AddPatterns(patternGroup, 36997);
			lexicalScope.EndLexicalPatternGroup = patternGroup;
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(37026), null);
			patternGroup.TokenId = 49;
			AddPatterns(patternGroup, 37047);
			lexicalState.LexicalPatternGroups.Add(patternGroup);

			lexicalState = lexicalStates[StringResolver.ResolveString(34420)];
			lexicalState.ChildLexicalStates.Add(lexicalStates[StringResolver.ResolveString(23861)]);
			lexicalState.ChildLexicalStates.Add(lexicalStates[StringResolver.ResolveString(33355)]);
			lexicalState.ChildLexicalStates.Add(lexicalStates[StringResolver.ResolveString(34379)]);
			AddPreprocessorValueScope(lexicalState, 37076, classificationTypeProvider.PreprocessorKeyword, 50, 26585, 37117);

			lexicalState = lexicalStates[StringResolver.ResolveString(33355)];
			lexicalState.DefaultClassificationType = classificationTypeProvider.PathSpec;
			lexicalState.DefaultTokenId = 51;
			lexicalState.DefaultTokenKey = StringResolver.ResolveString(37130);
			lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(37147), null);
			patternGroup.TokenId = 52;
			AddPatterns(patternGroup, 15454);
			lexicalScope.StartLexicalPatternGroup = patternGroup;
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(37180), null);
			patternGroup.TokenId = 53;
			AddPatterns(patternGroup, 37209);
			lexicalScope.EndLexicalPatternGroup = patternGroup;
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(37130), null);
			patternGroup.TokenId = 51;
			AddPatterns(patternGroup, 37218);
			lexicalState.LexicalPatternGroups.Add(patternGroup);

			lexicalState = lexicalStates[StringResolver.ResolveString(34445)];
			lexicalState.ChildLexicalStates.Add(lexicalStates[StringResolver.ResolveString(34379)]);
			AddPreprocessorValueScope(lexicalState, 37231, classificationTypeProvider.PreprocessorKeyword, 54, 26585, 37268);
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(37281), classificationTypeProvider.PreprocessorKeyword);
			patternGroup.TokenId = 55;
			AddPatterns(patternGroup,
				37302, 37319, 37336, 37349, 37366, 3073, 37379, 37392, 37405, 37418,
				37431, 37448, 37469, 37486, 37507, 37524, 37537, 37550, 37571, 37584,
				37601, 37626, 37639, 37656, 37669, 37682, 37687, 37696, 37709, 37718,
				37747, 37760, 24397, 37777, 37790, 37811, 37824, 37837, 37858, 37871,
				37884);
			lexicalState.LexicalPatternGroups.Add(patternGroup);
		}

		private static void AddPatterns(DynamicLexicalPatternGroup patternGroup, params int[] patternIds)
		{
			foreach (int patternId in patternIds)
			{
				patternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(patternId)));
			}
		}

		private static void AddPreprocessorValueScope(DynamicLexicalState lexicalState, int keyId, IClassificationType classificationType, int tokenId, int lookAheadId, int patternId)
		{
			var lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			var patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(keyId), classificationType);
			patternGroup.TokenId = tokenId;
			patternGroup.LookAheadPattern = StringResolver.ResolveString(lookAheadId);
			AddPatterns(patternGroup, patternId);
			lexicalScope.StartLexicalPatternGroup = patternGroup;
			patternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(36406), null);
			patternGroup.TokenId = 37;
			AddPatterns(patternGroup, 26458);
			lexicalScope.EndLexicalPatternGroup = patternGroup;
		}

		bool IGenericTokenClassifier.IsKindOne(int classificationType)
		{
			return CppTokenId.IsIdentifierClassificationType(classificationType);
		}
		bool IGenericTokenClassifier.IsKindTwo(int classificationType)
		{
			return CppTokenId.IsKeywordClassificationType(classificationType);
		}
		bool IGenericTokenClassifier.IsKindThree(int classificationType)
		{
			return classificationType >= 19 && classificationType <= 26;
		}
		bool IGenericTokenClassifier.IsKindFour(int classificationType)
		{
			return classificationType >= 27 && classificationType <= 34;
		}
		bool IGenericTokenClassifier.IsKindFive(int classificationType)
		{
			return CppTokenId.IsNumberClassificationType(classificationType);
		}
		bool IGenericTokenClassifier.IsKindSix(int classificationType)
		{
			return CppTokenId.IsOperatorClassificationType(classificationType);
		}
		bool IGenericTokenClassifier.IsKindSeven(int classificationType)
		{
			return CppTokenId.IsPreprocessorKeywordClassificationType(classificationType);
		}
	}
}
