namespace QuaneniaSoftware.Text.Languages.T4Pragma
{
	using System;
	using System.Drawing.Design;
	using System.CodeDom.Compiler;
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Implementation;
	using QuaneniaSoftware.Text.Languages.T4Pragma;
	using QuaneniaSoftware.Text.Lexing;
	using QuaneniaSoftware.Text.Lexing.Implementation;
	using QuaneniaSoftware.Text.RegularExpressions;
	using QuaneniaSoftware.Text.Utility;
	using Support;

	/// <summary>
	/// <para>Represents a lexical analyzer (or "lexer") for the T4Pragma language.</para>
	/// </summary>
	[GeneratedCode("LanguageDesigner", "11.2.554.0")]
	public class T4PragmaLexer : DynamicLexer
	{
		#region Constructors/Destructor

		/// <summary>
		/// <para>Initializes a new <see cref="T4PragmaLexer"/> instance.</para>
		/// </summary>
		/// <param name="classificationTypeProvider"><para>An <see cref="IT4PragmaClassificationTypeProvider"/> instance that provides classification types that are used by the lexer.</para></param>
		/// <exception cref="T:ArgumentNullException"><paramref name="classificationTypeProvider"/> is a null reference (<see langword="Nothing"/> in Visual Basic).</exception>
		public T4PragmaLexer(IT4PragmaClassificationTypeProvider classificationTypeProvider)
		{
			if (classificationTypeProvider == null) throw new ArgumentNullException(StringResolver.ResolveString(26282));

			IKeyedObservableCollection<DynamicLexicalState> lexicalStates = this.LexicalStates;
			this.DefaultLexicalState.Id = 1;
			lexicalStates.Add(new DynamicLexicalState(2, StringResolver.ResolveString(23861)));
			lexicalStates.Add(new DynamicLexicalState(3, StringResolver.ResolveString(25707)));
			lexicalStates.Add(new DynamicLexicalState(4, StringResolver.ResolveString(86175)));

			DynamicLexicalState lexicalState = null;
			DynamicLexicalScope lexicalScope = null;
			DynamicLexicalPatternGroup lexicalPatternGroup = null;

			lexicalState = lexicalStates[StringResolver.ResolveString(26386)];
			lexicalState.ChildLexicalStates.Add(lexicalStates[StringResolver.ResolveString(23861)]);
			lexicalState.ChildLexicalStates.Add(lexicalStates[StringResolver.ResolveString(25707)]);
			lexicalState.ChildLexicalStates.Add(lexicalStates[StringResolver.ResolveString(86175)]);

			// Pattern Groups
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(26399), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 1;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26416)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(26437), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 2;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26458)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(26483), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 3;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(23001)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(26504), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 4;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(23024)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(86204), classificationTypeProvider.ReservedWord);
			lexicalPatternGroup.TokenId = 5;
			lexicalPatternGroup.CaseSensitivity = CaseSensitivity.Insensitive;
			lexicalPatternGroup.LookBehindPattern = StringResolver.ResolveString(38937);
			lexicalPatternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86229)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(86242), classificationTypeProvider.ReservedWord);
			lexicalPatternGroup.TokenId = 6;
			lexicalPatternGroup.CaseSensitivity = CaseSensitivity.Insensitive;
			lexicalPatternGroup.LookBehindPattern = StringResolver.ResolveString(38937);
			lexicalPatternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86275)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(86292), classificationTypeProvider.ReservedWord);
			lexicalPatternGroup.TokenId = 7;
			lexicalPatternGroup.CaseSensitivity = CaseSensitivity.Insensitive;
			lexicalPatternGroup.LookBehindPattern = StringResolver.ResolveString(38937);
			lexicalPatternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86325)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(30152), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 8;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(1691)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30184)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(34526), classificationTypeProvider.NativeType);
			lexicalPatternGroup.TokenId = 9;
			lexicalPatternGroup.CaseSensitivity = CaseSensitivity.Sensitive;
			lexicalPatternGroup.LookBehindPattern = StringResolver.ResolveString(38937);
			lexicalPatternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(5202)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(4694)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(7689)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(5305)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(6841)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86342)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(5966)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(18859)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(19318)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(19761)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(20252)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(20791)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(21234)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86355)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86380)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86417)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(25550)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86454)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(23593), classificationTypeProvider.ReservedWord);
			lexicalPatternGroup.TokenId = 10;
			lexicalPatternGroup.CaseSensitivity = CaseSensitivity.Insensitive;
			lexicalPatternGroup.LookBehindPattern = StringResolver.ResolveString(38937);
			lexicalPatternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86483)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86492)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(85790), classificationTypeProvider.ReservedWordOperator);
			lexicalPatternGroup.TokenId = 11;
			lexicalPatternGroup.CaseSensitivity = CaseSensitivity.Insensitive;
			lexicalPatternGroup.LookBehindPattern = StringResolver.ResolveString(38937);
			lexicalPatternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86501)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86506)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86511)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86516)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86521)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86526)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86531)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86536)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(34622), classificationTypeProvider.ReservedWord);
			lexicalPatternGroup.TokenId = 12;
			lexicalPatternGroup.CaseSensitivity = CaseSensitivity.Sensitive;
			lexicalPatternGroup.LookBehindPattern = StringResolver.ResolveString(38937);
			lexicalPatternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(6854)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(10818)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(1678)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(6008)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(10638)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(1696)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(11890)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(12615)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(4782)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(6021)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86541)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86550)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(13952)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86563)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86576)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(13672)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(13901)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(25729), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 13;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(33039)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(33342), classificationTypeProvider.Operator);
			lexicalPatternGroup.TokenId = 14;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86589)));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86602)));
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

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(35569), classificationTypeProvider.Number);
			lexicalPatternGroup.TokenId = 17;
			lexicalPatternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86615)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			lexicalState = lexicalStates[StringResolver.ResolveString(23861)];
			lexicalState.DefaultClassificationType = classificationTypeProvider.StringDefault;
			lexicalState.DefaultTokenId = 18;
			lexicalState.DefaultTokenKey = StringResolver.ResolveString(85819);

			// Scope #1
			lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(86640), classificationTypeProvider.StringDelimiter);
			lexicalPatternGroup.TokenId = 19;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30433)));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(86657), classificationTypeProvider.StringDelimiter);
			lexicalPatternGroup.TokenId = 20;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30475)));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(35954), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 21;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30525)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(86670), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 22;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30530)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			lexicalState = lexicalStates[StringResolver.ResolveString(25707)];
			lexicalState.DefaultClassificationType = classificationTypeProvider.CommentDefault;
			lexicalState.DefaultTokenId = 23;
			lexicalState.DefaultTokenKey = StringResolver.ResolveString(37026);

			// Scope #1
			lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(40393), classificationTypeProvider.CommentDelimiter);
			lexicalPatternGroup.TokenId = 24;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(30613)));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(40410), classificationTypeProvider.CommentDelimiter);
			lexicalPatternGroup.TokenId = 25;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26458)));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;

			// Scope #2
			lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(40393), classificationTypeProvider.CommentDelimiter);
			lexicalPatternGroup.TokenId = 24;
			lexicalPatternGroup.LookBehindPattern = StringResolver.ResolveString(38937);
			lexicalPatternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86699)));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(40410), classificationTypeProvider.CommentDelimiter);
			lexicalPatternGroup.TokenId = 25;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26458)));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(37026), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 23;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(37047)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			lexicalState = lexicalStates[StringResolver.ResolveString(86175)];
			lexicalState.DefaultClassificationType = classificationTypeProvider.PreProcessorDirectiveDefault;
			lexicalState.DefaultTokenId = 26;
			lexicalState.DefaultTokenKey = StringResolver.ResolveString(85618);

			// Scope #1
			lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(86704), classificationTypeProvider.PreProcessorDirectiveKeyword);
			lexicalPatternGroup.TokenId = 27;
			lexicalPatternGroup.CaseSensitivity = CaseSensitivity.Insensitive;
			lexicalPatternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86749)));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(86762), classificationTypeProvider.PreProcessorDirectiveDefault);
			lexicalPatternGroup.TokenId = 28;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26458)));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;

			// Scope #2
			lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, StringResolver.ResolveString(86795), classificationTypeProvider.PreProcessorDirectiveKeyword);
			lexicalPatternGroup.TokenId = 29;
			lexicalPatternGroup.CaseSensitivity = CaseSensitivity.Insensitive;
			lexicalPatternGroup.LookAheadPattern = StringResolver.ResolveString(26585);
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(86844)));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(86762), classificationTypeProvider.PreProcessorDirectiveDefault);
			lexicalPatternGroup.TokenId = 28;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(26458)));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, StringResolver.ResolveString(85618), (IClassificationType)null);
			lexicalPatternGroup.TokenId = 26;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(StringResolver.ResolveString(37047)));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
		}
		#endregion
	}
}
