using QuaneniaSoftware.Text.Lexing.Implementation;
using Support;
using System;
using System.CodeDom.Compiler;

#pragma warning disable 1591

namespace QuaneniaSoftware.Text.Languages.PowerShell
{
	/// <summary>
	/// Represents the lexical processor for the language.
	/// </summary>
	[GeneratedCode("LanguageDesigner", "11.2.550.0")]
	public class PowerShellLexer : DynamicLexer, IGenericTokenClassifier
	{
		bool IGenericTokenClassifier.IsKindOne(int id) => PowerShellTokenId.IsIdentifierClassificationType(id);
		bool IGenericTokenClassifier.IsKindTwo(int id) => PowerShellTokenId.IsKeywordClassificationType(id);
		bool IGenericTokenClassifier.IsKindThree(int id) => id >= 18 && id <= 26;
		bool IGenericTokenClassifier.IsKindFour(int id) => id >= 27 && id <= 29;
		bool IGenericTokenClassifier.IsKindFive(int id) => PowerShellTokenId.IsNumberClassificationType(id);
		bool IGenericTokenClassifier.IsKindSix(int id) => false;
		bool IGenericTokenClassifier.IsKindSeven(int id) => false;

		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		/// <param name="classificationTypeProvider">An object that implements <see cref="IPowerShellClassificationTypeProvider" />.</param>
		/// <exception cref="ArgumentNullException"><i>classificationTypeProvider</i> is <see langword="null" />.</exception>
		public PowerShellLexer(IPowerShellClassificationTypeProvider classificationTypeProvider)
		{
			if (classificationTypeProvider == null)
				throw new ArgumentNullException(StringResolver.ResolveString(26282));

			#region Initialize Lexical States
			var lexicalStates = this.LexicalStates;
			this.DefaultLexicalState.Id = 1;
			lexicalStates.Add(new DynamicLexicalState(2, StringResolver.ResolveString(26319)));
			lexicalStates.Add(new DynamicLexicalState(3, StringResolver.ResolveString(26340)));
			lexicalStates.Add(new DynamicLexicalState(4, StringResolver.ResolveString(26361)));
			DynamicLexicalState lexicalState;
			DynamicLexicalScope lexicalScope;
			DynamicLexicalPatternGroup lexicalPatternGroup;

			// Initialize 'Default' lexical state
			lexicalState = lexicalStates[StringResolver.ResolveString(26386)];
			lexicalState.DefaultCaseSensitivity = CaseSensitivity.AutoCorrect;

			lexicalState.ChildLexicalStates.Add(lexicalStates[StringResolver.ResolveString(26319)]);
			lexicalState.ChildLexicalStates.Add(lexicalStates[StringResolver.ResolveString(26340)]);
			lexicalState.ChildLexicalStates.Add(lexicalStates[StringResolver.ResolveString(26361)]);

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(26399), null);
			lexicalPatternGroup.TokenId = 1;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26416)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(26437), null);
			lexicalPatternGroup.TokenId = 2;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26458)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(26483), null);
			lexicalPatternGroup.TokenId = 3;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(23001)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(26504), null);
			lexicalPatternGroup.TokenId = 4;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(23024)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(34466), null);
			lexicalPatternGroup.TokenId = 5;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(15476)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(34487), null);
			lexicalPatternGroup.TokenId = 6;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(5956)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(26529), null);
			lexicalPatternGroup.TokenId = 7;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26550)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(26555), null);
			lexicalPatternGroup.TokenId = 8;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26580)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(30152), null);
			lexicalPatternGroup.TokenId = 9;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(1691)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30184)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30199)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(34622), classificationTypeProvider.Keyword);
			lexicalPatternGroup.TokenId = 10;
			lexicalPatternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(50609)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(31718)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(34771)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(34784)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(31493)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(43876)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(31498)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(31507)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(76615)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(38682)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(38607)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(31547)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(37524)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(31561)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(38713)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(76624)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(76633)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(31580)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35105)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35128)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(76646)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(43913)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35234)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(23593), classificationTypeProvider.Keyword);
			lexicalPatternGroup.TokenId = 11;
			lexicalPatternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(76655)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(76664)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(54356)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(54347)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(33009), classificationTypeProvider.PowerShellVariable);
			lexicalPatternGroup.TokenId = 12;
			lexicalPatternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(76673)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(33009), classificationTypeProvider.PowerShellVariable);
			lexicalPatternGroup.TokenId = 12;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(76714)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(25729), classificationTypeProvider.Identifier);
			lexicalPatternGroup.TokenId = 13;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(33039)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(33342), classificationTypeProvider.Keyword);
			lexicalPatternGroup.TokenId = 14;
			lexicalPatternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(76739)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(76748)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(76753)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(76762)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(76771)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(76780)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(76801)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(76818)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(76827)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(76836)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(76845)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(76854)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(76863)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(76872)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(76885)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(76894)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(76915)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(76928)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(76945)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(76958)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(76971)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(76976)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(76985)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(76994)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(76999)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77004)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77009)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77026)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77035)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77044)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77053)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77062)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77071)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77080)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77093)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77102)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77123)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77136)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77153)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77166)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77175)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77180)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77185)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77194)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77199)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77208)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77213)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77230)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77243)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77256)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77265)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77270)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77279)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77292)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(33342), classificationTypeProvider.Operator);
			lexicalPatternGroup.TokenId = 14;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30169)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30174)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35297)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35312)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35342)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35287)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30179)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35267)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35277)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(22754)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35272)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35282)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(3975)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(25096)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(35292)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30189)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(33332)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30204)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30209)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30214)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77305)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(1200)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(33095), classificationTypeProvider.Number);
			lexicalPatternGroup.TokenId = 15;
			lexicalPatternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(33112)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(33173)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(33214), classificationTypeProvider.Number);
			lexicalPatternGroup.TokenId = 16;
			lexicalPatternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(33235)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(30219), classificationTypeProvider.Number);
			lexicalPatternGroup.TokenId = 17;
			lexicalPatternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(75382)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			// Initialize the first string lexical state
			lexicalState = lexicalStates[StringResolver.ResolveString(26319)];
			lexicalState.DefaultClassificationType = classificationTypeProvider.String;
			lexicalState.DefaultTokenId = 18;
			lexicalState.DefaultTokenKey = StringResolver.ResolveString(30371);

			lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(30396), null);
			lexicalPatternGroup.TokenId = 19;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30433)));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(30438), null);
			lexicalPatternGroup.TokenId = 20;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30475)));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(75407), classificationTypeProvider.PowerShellVariable);
			lexicalPatternGroup.TokenId = 21;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(75345)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(30484), null);
			lexicalPatternGroup.TokenId = 22;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77310)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(30371), null);
			lexicalPatternGroup.TokenId = 18;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77315)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			// Initialize the second string lexical state
			lexicalState = lexicalStates[StringResolver.ResolveString(26340)];
			lexicalState.DefaultClassificationType = classificationTypeProvider.String;
			lexicalState.DefaultTokenId = 23;
			lexicalState.DefaultTokenKey = StringResolver.ResolveString(30543);

			lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(30572), null);
			lexicalPatternGroup.TokenId = 24;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30613)));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(30618), null);
			lexicalPatternGroup.TokenId = 25;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30655)));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(30664), null);
			lexicalPatternGroup.TokenId = 26;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77310)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(30543), null);
			lexicalPatternGroup.TokenId = 23;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(77332)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			// Initialize the comment lexical state
			lexicalState = lexicalStates[StringResolver.ResolveString(26361)];
			lexicalState.DefaultClassificationType = classificationTypeProvider.Comment;
			lexicalState.DefaultTokenId = 27;
			lexicalState.DefaultTokenKey = StringResolver.ResolveString(30727);

			lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(30756), null);
			lexicalPatternGroup.TokenId = 28;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(33085)));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(30801), null);
			lexicalPatternGroup.TokenId = 29;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30842)));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(30727), null);
			lexicalPatternGroup.TokenId = 27;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30847)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			#endregion
		}
	}
}
