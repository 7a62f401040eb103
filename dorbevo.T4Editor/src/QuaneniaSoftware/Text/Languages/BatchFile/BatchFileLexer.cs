namespace QuaneniaSoftware.Text.Languages.BatchFile
{
	using QuaneniaSoftware.Text.Lexing.Implementation;

	/// <summary>
	/// Represents a lexer for batch files: commands, labels, variables, numbers, strings and REM or
	/// :: comments, matched without regard to case.
	/// </summary>
	public class BatchFileLexer : DynamicLexer
	{
		public BatchFileLexer(IBatchFileClassificationTypeProvider classificationTypeProvider)
		{
			if (classificationTypeProvider == null)
				throw new System.ArgumentNullException("classificationTypeProvider");

			// Builds the Default state and two states that open from it: a single-line comment
			// state and a string state.
			this.DefaultLexicalState.Id = BatchFileLexicalStateId.Default;
			// Matching is case-insensitive, so "ECHO" and "GoTo" are matched like "echo" and
			// "goto".
			this.DefaultLexicalState.DefaultCaseSensitivity = CaseSensitivity.Insensitive;
			var stringState = new DynamicLexicalState(BatchFileLexicalStateId.PrimaryString, "PrimaryString") { DefaultTokenId = BatchFileTokenId.PrimaryStringText, DefaultClassificationType = classificationTypeProvider.String };
			var commentState = new DynamicLexicalState(BatchFileLexicalStateId.SingleLineComment, "SingleLineComment") { DefaultTokenId = BatchFileTokenId.SingleLineCommentText, DefaultClassificationType = classificationTypeProvider.Comment, DefaultCaseSensitivity = CaseSensitivity.Insensitive };
			this.LexicalStates.Add(stringState);
			this.LexicalStates.Add(commentState);
			this.DefaultLexicalState.ChildLexicalStates.Add(commentState);
			this.DefaultLexicalState.ChildLexicalStates.Add(stringState);

			AddGroup(this.DefaultLexicalState, "Whitespace", BatchFileTokenId.Whitespace, null, @"[ \t]+");
			AddGroup(this.DefaultLexicalState, "LineTerminator", BatchFileTokenId.LineTerminator, null, @"\r?\n");
			// Only spaces or tabs may stand between ^ and the colon. "::" never matches here,
			// because the character after the colon must be a letter or an underscore.
			AddGroup(this.DefaultLexicalState, "Label", BatchFileTokenId.Label, classificationTypeProvider.Label, @"(?<=^[ \t]*):[A-Za-z_][\w.-]*");
			// Matches, in turn: "%PATH%"; then "%1", "%%i" or "%~1"; then "!name!".
			AddGroup(this.DefaultLexicalState, "Variable", BatchFileTokenId.Variable, classificationTypeProvider.BatchFileVariable, @"%[^%\s]+%|%%?~?[A-Za-z0-9*]|![^!\s]+!");
			AddGroup(this.DefaultLexicalState, "Echo", BatchFileTokenId.Echo, classificationTypeProvider.Keyword, @"echo\b");
			AddGroup(this.DefaultLexicalState, "BatchCommand", BatchFileTokenId.BatchCommand, classificationTypeProvider.Keyword, @"(?:call|choice|do|else|endlocal|errorlevel|exist|exit|for|goto|if|in|not|pause|set|setlocal|shift|start)\b");
			AddGroup(this.DefaultLexicalState, "DosCommand", BatchFileTokenId.DosCommand, classificationTypeProvider.Keyword, @"(?:attrib|cd|chdir|cls|copy|del|dir|erase|md|mkdir|move|path|rd|ren|rename|rmdir|type|xcopy)\b");
			AddGroup(this.DefaultLexicalState, "HexNumber", BatchFileTokenId.HexNumber, classificationTypeProvider.Number, @"0x[0-9a-f]+\b");
			// IntegerNumber would take just the "1" of "1.5", because \b holds before the dot, so
			// this group comes first.
			AddGroup(this.DefaultLexicalState, "RealNumber", BatchFileTokenId.RealNumber, classificationTypeProvider.Number, @"[0-9]+\.[0-9]+\b");
			AddGroup(this.DefaultLexicalState, "IntegerNumber", BatchFileTokenId.IntegerNumber, classificationTypeProvider.Number, @"[0-9]+\b");
			// The identifier pattern also matches every keyword, so it follows the keyword groups.
			// "echoing" fails echo\b and lands here whole.
			AddGroup(this.DefaultLexicalState, "Identifier", BatchFileTokenId.Identifier, classificationTypeProvider.Identifier, @"[A-Za-z_][\w.-]*");
			AddGroup(this.DefaultLexicalState, "Delimiter", BatchFileTokenId.Delimiter, null, @"[()<>|&=@,;+\-*/\\]");

			// A comment runs to the line break, and the break is taken as the end delimiter, not
			// as a LineTerminator token. The \b keeps "remark" from opening a comment.
			commentState.LexicalScopes.Add(new DynamicLexicalScope
			{
				StartLexicalPatternGroup = CreateGroup("SingleLineCommentStartDelimiter", BatchFileTokenId.SingleLineCommentStartDelimiter, classificationTypeProvider.Comment, @"rem\b|::"),
				EndLexicalPatternGroup = CreateGroup("SingleLineCommentEndDelimiter", BatchFileTokenId.SingleLineCommentEndDelimiter, null, @"\r?\n")
			});
			AddGroup(commentState, "SingleLineCommentText", BatchFileTokenId.SingleLineCommentText, classificationTypeProvider.Comment, @"[^\r\n]+");

			// An unclosed string ends at the line break through a zero-width look-ahead. This
			// leaves the break itself for the Default state's LineTerminator group.
			stringState.LexicalScopes.Add(new DynamicLexicalScope
			{
				StartLexicalPatternGroup = CreateGroup("PrimaryStringStartDelimiter", BatchFileTokenId.PrimaryStringStartDelimiter, classificationTypeProvider.String, "\""),
				EndLexicalPatternGroup = CreateGroup("PrimaryStringEndDelimiter", BatchFileTokenId.PrimaryStringEndDelimiter, classificationTypeProvider.String, "\"|(?=\\r?\\n)")
			});
			AddGroup(stringState, "PrimaryStringText", BatchFileTokenId.PrimaryStringText, classificationTypeProvider.String, "[^\"\\r\\n]+");
		}

		private static DynamicLexicalPatternGroup CreateGroup(string key, int tokenId, IClassificationType classificationType, string pattern)
		{
			var group = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, key, classificationType) { TokenId = tokenId };
			group.Patterns.Add(new DynamicLexicalPattern(pattern));
			return group;
		}

		/// <summary>
		/// Groups are appended, so the call order in the constructor is the order they stand in the
		/// state.
		/// </summary>
		private static void AddGroup(DynamicLexicalState state, string key, int tokenId, IClassificationType classificationType, string pattern)
		{
			state.LexicalPatternGroups.Add(CreateGroup(key, tokenId, classificationType, pattern));
		}
	}
}
