namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using System.Linq;
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
	using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
	using QuaneniaSoftware.Text.Lexing;
	using QuaneniaSoftware.Text.Parsing;
	using Support;

	/// <summary>
	/// Provides automatic formatting for the C# language.
	/// </summary>
	public class CSharpTextFormatter : DotNetTextFormatterBase
	{
		// Declare private member variables
		private bool isOpeningBraceOnNewLine;

		// Declare enumeration for indent level types
		internal enum IndentKind
		{
			None,
			Block,
			Directive,
			Statement
		}

		// Declare private internal state class
		internal class FormatterState : DotNetTextFormatterBase.FormatState
		{
			// Declare private member variables
			private int? firstWhitespaceOffset;
			private List<IndentKind> indentLevelStack;
			private bool isFirstNonWhitespaceTokenOnLine;
			private int? lastSignificantTokenId;
			private int? lastSignificantTokenIdOnLine;
			private int? lineStartOffset;
			private int openCurlyBraceAnchorLineCount;
			private bool requiresLeadingWhitespaceAdjustment;

			/// <summary>
			/// Initializes a new instance of the <see cref="CSharpTextFormatter.FormatterState"/> class.
			/// </summary>
			/// <param name="snapshotRange">The <see cref="TextSnapshotRange"/> being formatted.</param>
			public FormatterState(TextSnapshotRange snapshotRange)
				: base(snapshotRange)
			{
				// Create indent level stack
				this.IndentLevelStack = new List<IndentKind>();
				// Levels inherited from the base state's starting indent have no known kind, so
				// they are pushed as None. Close curly braces pop None like a Block, without
				// touching Directive entries.
				for (int index = 0; index < this.IndentLevel; index++)
					this.IndentLevelStack.Insert(0, IndentKind.None);

				// A reader at offset 0 starts at the top of the document, so the first token is
				// treated as the start of a line and must be re-indented.
				if (this.Reader != null)
				{
					// Save new line state
					this.IsFirstNonWhitespaceTokenOnLine = (this.Reader.Offset == 0);
					this.RequiresLeadingWhitespaceAdjustment = (this.Reader.Offset == 0);
				}
			}

			/// <summary>
			/// Gets or sets the offset of the first whitespace.
			/// </summary>
			/// <value>The offset of the first whitespace.</value>
			public int? FirstWhitespaceOffset
			{
				get { return this.firstWhitespaceOffset; }
				set { this.firstWhitespaceOffset = value; }
			}

			/// <summary>
			/// Gets or sets the indent level stack.
			/// </summary>
			/// <value>The indent level stack.</value>
			public List<IndentKind> IndentLevelStack
			{
				get { return this.indentLevelStack; }
				private set { this.indentLevelStack = value; }
			}

			/// <summary>
			/// Gets or sets a value indicating whether the reader is currently positioned at the first non-whitespace token on the line.
			/// </summary>
			/// <value>A value indicating whether the reader is currently positioned at the first non-whitespace token on the line.</value>
			public bool IsFirstNonWhitespaceTokenOnLine
			{
				get { return this.isFirstNonWhitespaceTokenOnLine; }
				set { this.isFirstNonWhitespaceTokenOnLine = value; }
			}

			/// <summary>
			/// Gets or sets the ID of the last significant token read.
			/// </summary>
			/// <value>The ID of the last significant token read.</value>
			public int? LastSignificantTokenId
			{
				get { return this.lastSignificantTokenId; }
				set { this.lastSignificantTokenId = value; }
			}

			/// <summary>
			/// Gets or sets the ID of the last significant token read on the line.
			/// </summary>
			/// <value>The ID of the last significant token read on the line.</value>
			public int? LastSignificantTokenIdOnLine
			{
				get { return this.lastSignificantTokenIdOnLine; }
				set { this.lastSignificantTokenIdOnLine = value; }
			}

			/// <summary>
			/// Gets or sets the offset of the line start.
			/// </summary>
			/// <value>The offset of the line start.</value>
			public int? LineStartOffset
			{
				get { return this.lineStartOffset; }
				set { this.lineStartOffset = value; }
			}

			/// <summary>
			/// Gets or sets the number of lines from the opening curly brace to which to anchor indenting.
			/// </summary>
			/// <value>The number of lines from the opening curly brace to which to anchor indenting.</value>
			public int OpenCurlyBraceAnchorLineCount
			{
				get { return this.openCurlyBraceAnchorLineCount; }
				set { this.openCurlyBraceAnchorLineCount = value; }
			}

			/// <summary>
			/// Gets or sets a value indicating whether a leading whitespace adjustment is required.
			/// </summary>
			/// <value>A value indicating whether a leading whitespace adjustment is required.</value>
			public bool RequiresLeadingWhitespaceAdjustment
			{
				get { return this.requiresLeadingWhitespaceAdjustment; }
				set { this.requiresLeadingWhitespaceAdjustment = value; }
			}
		}

		/// <summary>
		/// Adjusts the content as needed.
		/// </summary>
		/// <param name="e">The <see cref="ITextChange"/> to alter.</param>
		/// <param name="range">The <see cref="TextRange"/> in which the content is allowed to be adjusted.</param>
		/// <param name="previousTokenId">The previous significant token's ID.</param>
		/// <param name="tokenId">The current token's ID.</param>
		[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Text.Languages.DotNet.Implementation.DotNetTextFormatterBase.ReplaceIfDifferent(QuaneniaSoftware.Text.ITextChange,QuaneniaSoftware.Text.TextRange,System.String)")]
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private static void AdjustContent(ITextChange e, TextRange range, int previousTokenId, int tokenId)
		{
			// Check if this is a keyword
			string text = String.Empty;
			// Keyword tokens decide the spacing to the next token from the pair of IDs. Some pairs
			// are left unchanged, some get empty text, and the rest get the standard separator.
			if (CSharpTokenId.IsKeywordClassificationType(previousTokenId))
			{
				switch (previousTokenId)
				{
					case CSharpTokenId.KeywordBool:
					case CSharpTokenId.KeywordBreak:
					case CSharpTokenId.KeywordByte:
					case CSharpTokenId.KeywordDecimal:
					case CSharpTokenId.KeywordDefault:
					case CSharpTokenId.KeywordDouble:
					case CSharpTokenId.KeywordDynamic:
					case CSharpTokenId.KeywordFalse:
					case CSharpTokenId.KeywordFloat:
					case CSharpTokenId.KeywordInt:
					case CSharpTokenId.KeywordLong:
					case CSharpTokenId.KeywordNull:
					case CSharpTokenId.KeywordObject:
					case CSharpTokenId.KeywordSByte:
					case CSharpTokenId.KeywordShort:
					case CSharpTokenId.KeywordString:
					case CSharpTokenId.KeywordThis:
					case CSharpTokenId.KeywordTrue:
					case CSharpTokenId.KeywordUInt:
					case CSharpTokenId.KeywordULong:
					case CSharpTokenId.KeywordUShort:
						switch (tokenId)
						{
							case CSharpTokenId.QuestionMark:
							case CSharpTokenId.OperatorLessThan:
							case CSharpTokenId.OperatorGreaterThan:
								return; // No change
							case CSharpTokenId.LineTerminator:
							case CSharpTokenId.OpenSquareBrace:
							case CSharpTokenId.CloseSquareBrace:
							case CSharpTokenId.OpenParenthesis:
							case CSharpTokenId.CloseParenthesis:
							case CSharpTokenId.Dot:
							case CSharpTokenId.Comma:
							case CSharpTokenId.Colon:
							case CSharpTokenId.SemiColon:
							case CSharpTokenId.NamespaceAliasQualifier:
							case CSharpTokenId.OperatorPointerDereference:
								break;
							default:
								text = ResourceStrings.LookupString(1183);
								break;
						}
						break;
					case CSharpTokenId.ContextualKeywordGet:
					case CSharpTokenId.ContextualKeywordSet:
						if (tokenId != CSharpTokenId.SemiColon)
							text = ResourceStrings.LookupString(1183);
						break;
					default:
						text = ResourceStrings.LookupString(1183);
						break;
				}

				// ReplaceTextIfChanged edits only when the text differs, so spacing that is
				// already correct adds no change.
				DotNetTextFormatterBase.ReplaceTextIfChanged(e, range, text);
				return;
			}

			// Check if this is a preprocessor directive
			if (CSharpTokenId.IsPreprocessorKeywordClassificationType(previousTokenId))
				return;

			// Check for an operator
			if (CSharpTokenId.IsOperatorClassificationType(previousTokenId))
			{
				switch (previousTokenId)
				{
					case CSharpTokenId.OperatorNegation:
					case CSharpTokenId.OperatorOnesComplement:
					case CSharpTokenId.OperatorIncrement:
					case CSharpTokenId.OperatorDecrement:
					case CSharpTokenId.OperatorPointerDereference:
						break;
					case CSharpTokenId.OperatorLessThan:
					case CSharpTokenId.OperatorGreaterThan:
						return; // No change
					default:
						text = ResourceStrings.LookupString(1183);
						break;
				}

				DotNetTextFormatterBase.ReplaceTextIfChanged(e, range, text);
				return;
			}

			// Adjust spaces around punctuators
			switch (previousTokenId)
			{
				case CSharpTokenId.OpenSquareBrace:
				case CSharpTokenId.OpenParenthesis:
				case CSharpTokenId.Dot:
					break;
				case CSharpTokenId.Comma:
				case CSharpTokenId.SemiColon:
				case CSharpTokenId.QuestionMark:
					text = ResourceStrings.LookupString(1183);
					break;
				case CSharpTokenId.CloseSquareBrace:
				case CSharpTokenId.CloseParenthesis:
					switch (tokenId)
					{
						case CSharpTokenId.LineTerminator:
						case CSharpTokenId.OpenSquareBrace:
						case CSharpTokenId.CloseSquareBrace:
						case CSharpTokenId.OpenParenthesis:
						case CSharpTokenId.CloseParenthesis:
						case CSharpTokenId.Dot:
						case CSharpTokenId.Comma:
						case CSharpTokenId.SemiColon:
						case CSharpTokenId.OperatorIncrement:
						case CSharpTokenId.OperatorDecrement:
							break;
						default:
							text = ResourceStrings.LookupString(1183);
							break;
					}
					break;
				case CSharpTokenId.LiteralDecimalInteger:
				case CSharpTokenId.LiteralHexadecimalInteger:
				case CSharpTokenId.LiteralReal:
				case CSharpTokenId.LiteralCharacter:
				case CSharpTokenId.LiteralString:
				case CSharpTokenId.LiteralVerbatimString:
				case CSharpTokenId.Identifier:
					switch (tokenId)
					{
						case CSharpTokenId.LineTerminator:
						case CSharpTokenId.OpenSquareBrace:
						case CSharpTokenId.CloseSquareBrace:
						case CSharpTokenId.OpenParenthesis:
						case CSharpTokenId.CloseParenthesis:
						case CSharpTokenId.Dot:
						case CSharpTokenId.Comma:
						case CSharpTokenId.SemiColon:
						case CSharpTokenId.NamespaceAliasQualifier:
						case CSharpTokenId.OperatorIncrement:
						case CSharpTokenId.OperatorDecrement:
						case CSharpTokenId.OperatorPointerDereference:
							break;
						case CSharpTokenId.Colon:
						case CSharpTokenId.QuestionMark:
						case CSharpTokenId.OperatorLessThan:
						case CSharpTokenId.OperatorGreaterThan:
							return; // No change
						default:
							text = ResourceStrings.LookupString(1183);
							break;
					}
					break;
				default:
					return; // No change
			}

			DotNetTextFormatterBase.ReplaceTextIfChanged(e, range, text);
		}

		/// <summary>
		/// Gets the next token after the current token without advancing the reader.
		/// </summary>
		/// <param name="e">The <see cref="ITextSnapshotReader"/> being used.</param>
		/// <returns>The next <see cref="IToken"/> after the current token without advancing the reader.</returns>
		private static IToken GetNextTokenWithoutAdvancing(ITextSnapshotReader e)
		{
			// The reader's offset is restored after the lookahead, so the caller's position in the
			// token stream is unchanged. Whitespace and line terminators are skipped.
			int offset = e.Offset;
			e.GoToNextToken(delegate (IToken token) {
				return ((token != null) && (token.Id != CSharpTokenId.Whitespace) && (token.Id != CSharpTokenId.LineTerminator));
			});
			IToken nextToken = e.Token;
			e.Offset = offset;
			return nextToken;
		}

		/// <summary>
		/// Indicates whether the last significant token leads the statement that starts with the specified token.
		/// </summary>
		/// <param name="e">The <see cref="FormatterState"/> being used.</param>
		/// <param name="token">The <see cref="IToken"/> that starts the statement.</param>
		/// <returns><see langword="true"/> if the last significant token leads the statement; otherwise, <see langword="false"/></returns>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private static bool IsStatementLeader(FormatterState e, IToken token)
		{
			// Without any earlier significant token there is no parent statement to indent under.
			if (e.LastSignificantTokenId == null)
				return false;

			int[] validParentStatementIds = null;
			switch (e.LastSignificantTokenId.Value)
			{
				// A close parenthesis can end the header of any of the listed statements. Which
				// one applies is decided from the syntax tree below.
				case CSharpTokenId.CloseParenthesis:
					validParentStatementIds = new int[] { DotNetAstNodeId.FixedStatement, DotNetAstNodeId.ForEachStatement, DotNetAstNodeId.ForStatement, DotNetAstNodeId.IfStatement, DotNetAstNodeId.LockStatement, DotNetAstNodeId.UsingStatement, DotNetAstNodeId.WhileStatement };
					break;
				case CSharpTokenId.KeywordDo:
					validParentStatementIds = new int[] { DotNetAstNodeId.DoStatement };
					break;
				case CSharpTokenId.KeywordElse:
					validParentStatementIds = new int[] { DotNetAstNodeId.IfStatement };
					break;
			}

			// Check if the statement is the child statement of a valid parent
			if (validParentStatementIds != null)
			{
				// Walk up through the nodes that start at this token until the first Statement is
				// found. Its parent must be one of the allowed kinds and must hold it as the
				// embedded child, so an if condition's own tokens do not count.
				IAstNode node = DotNetTextFormatterBase.FindAstNodeAt(e.Reader);
				if (node != null)
				{
					// Find the statement that starts at the token
					Statement statement = null;
					while ((node != null) && (node.StartOffset == token.StartOffset))
					{
						statement = node as Statement;
						node = node.Parent;
						if (statement != null)
							break;
					}

					// Find out if a valid parent exists
					if ((statement != null) && (node != null) && (validParentStatementIds.Contains(node.Id)))
					{
						switch (node.Id)
						{
							case DotNetAstNodeId.DoStatement:
								DoStatement doStatement = node as DoStatement;
								return ((doStatement != null) && (doStatement.ChildStatement == statement));
							case DotNetAstNodeId.FixedStatement:
								FixedStatement fixedStatement = node as FixedStatement;
								return ((fixedStatement != null) && (fixedStatement.ChildStatement == statement));
							case DotNetAstNodeId.ForEachStatement:
								ForEachStatement forEachStatement = node as ForEachStatement;
								return ((forEachStatement != null) && (forEachStatement.ChildStatement == statement));
							case DotNetAstNodeId.ForStatement:
								ForStatement forStatement = node as ForStatement;
								return ((forStatement != null) && (forStatement.ChildStatement == statement));
							case DotNetAstNodeId.IfStatement:
								IfStatement ifStatement = node as IfStatement;
								return ((ifStatement != null) && ((ifStatement.TrueStatement == statement) || (ifStatement.FalseStatement == statement)));
							case DotNetAstNodeId.LockStatement:
								LockStatement lockStatement = node as LockStatement;
								return ((lockStatement != null) && (lockStatement.ChildStatement == statement));
							case DotNetAstNodeId.UsingStatement:
								UsingStatement usingStatement = node as UsingStatement;
								return ((usingStatement != null) && (usingStatement.ChildStatement == statement));
							case DotNetAstNodeId.WhileStatement:
								WhileStatement whileStatement = node as WhileStatement;
								return ((whileStatement != null) && (whileStatement.ChildStatement == statement));
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Adjusts the leading whitespace before a new complete statement has started.
		/// </summary>
		/// <param name="e">The <see cref="FormatterState"/> being used.</param>
		/// <param name="token">The <see cref="IToken"/> that represents the first token of the new statement.</param>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private static void AdjustLeadingWhitespaceForNewStatement(FormatterState e, IToken token)
		{
			switch (token.Id)
			{
				case CSharpTokenId.KeywordCase:
				case CSharpTokenId.KeywordDefault:
					// A case or default label closes the Statement level opened by the previous
					// label, so consecutive labels line up at the switch body's indent.
					if ((e.IndentLevelStack.Count > 0) && (e.IndentLevelStack[0] == IndentKind.Statement))
					{
						e.IndentLevel = Math.Max(0, e.IndentLevel - 1);
						e.IndentLevelStack.RemoveAt(0);
					}
					break;
				case CSharpTokenId.KeywordSwitch:
					// Directive marks a switch that has not opened its body yet. The brace that
					// follows pushes Block on top of it, and case labels check for exactly that
					// Block-over-Directive pair.
					e.IndentLevelStack.Insert(0, IndentKind.Directive);
					break;
			}

			// Check if the previous token on the line was an open curly brace
			if (e.LastSignificantTokenIdOnLine == CSharpTokenId.OpenCurlyBrace)
			{
				if (e.FirstWhitespaceOffset != null)
				{
					e.Change.ReplaceText(new TextRange(e.FirstWhitespaceOffset.Value, token.StartOffset), ResourceStrings.LookupString(1178));
				}
				else
					e.Change.InsertText(token.StartOffset, ResourceStrings.LookupString(1178));

				e.FirstWhitespaceOffset = null;
				e.IsFirstNonWhitespaceTokenOnLine = true;
				e.LineStartOffset = token.StartOffset;
				e.RequiresLeadingWhitespaceAdjustment = true;
				e.LastSignificantTokenIdOnLine = null;
			}

			if (e.IsFirstNonWhitespaceTokenOnLine)
			{
				// Check for a preprocessor directive
				if (CSharpTokenId.IsPreprocessorKeywordClassificationType(token.Id))
				{
					// Preprocessor directives must always have no indent
					DotNetTextFormatterBase.IndentRange(e.Change, true, new TextRange(e.FirstWhitespaceOffset ?? (e.LineStartOffset ?? token.StartOffset), token.StartOffset), 0);
				}
				else
				{
					int extraIndentLevels = 0;
					if (e.LastSignificantTokenId != null)
					{
						// A statement that is the embedded child of if, else, do, for, foreach,
						// while, lock, using or fixed without braces is indented one level deeper
						// than the current block.
						if (IsStatementLeader(e, token))
						{
							e.RequiresLeadingWhitespaceAdjustment = true;
							extraIndentLevels++;
						}
					}

					DotNetTextFormatterBase.IndentRange(e.Change, e.RequiresLeadingWhitespaceAdjustment, new TextRange(e.FirstWhitespaceOffset ?? (e.LineStartOffset ?? token.StartOffset), token.StartOffset), e.IndentLevel + extraIndentLevels);
				}
			}
			else
			{
				// Tokens in the middle of a line only get their inter-token spacing normalized,
				// and only if a significant token came earlier on the same line. After a comment
				// that value is null, so the spacing is left as it is.
				if (e.LastSignificantTokenIdOnLine != null)
					AdjustContent(e.Change, new TextRange(((e.FirstWhitespaceOffset != null) ? e.FirstWhitespaceOffset.Value : token.StartOffset), token.StartOffset), e.LastSignificantTokenIdOnLine.Value, token.Id);
			}

			switch (token.Id)
			{
				case CSharpTokenId.KeywordCase:
				case CSharpTokenId.KeywordDefault:
					// Case bodies get one extra level only when the label is directly inside a
					// switch body. When the label is followed by a colon and then a brace, the
					// brace supplies the level, so no Statement level is added.
					if ((e.IndentLevelStack.Count > 1) && (e.IndentLevelStack[0] == IndentKind.Block) && (e.IndentLevelStack[1] == IndentKind.Directive) && !IsBlockLeader(e.Reader))
					{
						e.IndentLevel++;
						e.IndentLevelStack.Insert(0, IndentKind.Statement);
					}
					break;
			}

			e.FirstWhitespaceOffset = null;
			e.IsFirstNonWhitespaceTokenOnLine = false;
			// Whether the next line's indentation is forced depends on the token that ended this
			// one.
			e.RequiresLeadingWhitespaceAdjustment = RequiresAdjustmentAfterToken(token.Id);
			// Preprocessor directives set the anchor count to 0, so a brace after a directive is
			// never pulled up onto the directive's line.
			e.OpenCurlyBraceAnchorLineCount = (CSharpTokenId.IsPreprocessorKeywordClassificationType(token.Id) ? 0 : 1);
			e.LastSignificantTokenId = token.Id;
			e.LastSignificantTokenIdOnLine = token.Id;
		}

		/// <summary>
		/// Adjusts the format for a comment token.
		/// </summary>
		/// <param name="e">The <see cref="FormatterState"/> being used.</param>
		/// <param name="token">The <see cref="IToken"/> being evaluated.</param>
		private static void AdjustLeadingWhitespaceForCommentToken(FormatterState e, IToken token)
		{
			// A comment between a header and its brace sets the anchor count to 0, so the brace is
			// not moved above the comment.
			e.OpenCurlyBraceAnchorLineCount = 0;

			if (e.IsFirstNonWhitespaceTokenOnLine)
				DotNetTextFormatterBase.IndentRange(e.Change, true, new TextRange(e.FirstWhitespaceOffset ?? (e.LineStartOffset ?? token.StartOffset), token.StartOffset), e.IndentLevel);

			e.FirstWhitespaceOffset = null;
			e.IsFirstNonWhitespaceTokenOnLine = false;
			// Clearing this means the token after a comment on the same line keeps its original
			// spacing.
			e.LastSignificantTokenIdOnLine = null;
		}

		/// <summary>
		/// Adjusts the format for a whitespace token.
		/// </summary>
		/// <param name="e">The <see cref="FormatterState"/> being used.</param>
		/// <param name="token">The <see cref="IToken"/> being evaluated.</param>
		private static void AdjustLeadingWhitespaceForWhitespaceToken(FormatterState e, IToken token)
		{
			// Store the first whitespace offset if it doesn't already have one
			if (e.FirstWhitespaceOffset == null)
				e.FirstWhitespaceOffset = token.StartOffset;
		}

		/// <summary>
		/// Adjusts the format for an open curly brace token.
		/// </summary>
		/// <param name="e">The <see cref="FormatterState"/> being used.</param>
		/// <param name="token">The <see cref="IToken"/> being evaluated.</param>
		[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Text.Languages.DotNet.Implementation.DotNetTextFormatterBase.ReplaceIfDifferent(QuaneniaSoftware.Text.ITextChange,QuaneniaSoftware.Text.TextRange,System.String)")]
		[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Text.ITextChange.InsertText(System.Int32,System.String)")]
		private void AdjustLeadingWhitespaceForOpenCurlyBraceToken(FormatterState e, IToken token)
		{
			// Check if open curly brace should get its own line
			if (this.IsOpeningBraceOnNewLine)
			{
				// A count above 1 means at least one blank line sits between the brace and the
				// line it belongs to.
				if (e.IsFirstNonWhitespaceTokenOnLine && (e.OpenCurlyBraceAnchorLineCount > 1))
				{
					// Get the start of the line to which the brace is anchored
					int lineStartOffset = e.RequestedSnapshotRange.Snapshot.Lines[Math.Max(0, token.StartPosition.Line - (e.OpenCurlyBraceAnchorLineCount - 1))].StartOffset;

					DotNetTextFormatterBase.IndentRange(e.Change, true, new TextRange(lineStartOffset, token.StartOffset), e.IndentLevel);
				}
				else if (e.IsFirstNonWhitespaceTokenOnLine)
				{
					DotNetTextFormatterBase.IndentRange(e.Change, true, new TextRange(e.FirstWhitespaceOffset ?? (e.LineStartOffset ?? token.StartOffset), token.StartOffset), e.IndentLevel);
				}
				else if (token.StartOffset > 0)
				{
					if (e.FirstWhitespaceOffset != null)
					{
						e.Change.ReplaceText(new TextRange(e.FirstWhitespaceOffset.Value, token.StartOffset), ResourceStrings.LookupString(1178));
					}
					else
						e.Change.InsertText(token.StartOffset, ResourceStrings.LookupString(1178));

					DotNetTextFormatterBase.IndentRange(e.Change, true, new TextRange(token.StartOffset), e.IndentLevel);
				}
			}
			else
			{
				// A count of 0 means a comment, a preprocessor directive or another brace came
				// before, so the brace is indented where it stands rather than pulled up onto that
				// line.
				if ((!e.IsFirstNonWhitespaceTokenOnLine) || (e.OpenCurlyBraceAnchorLineCount == 0))
				{
					if (e.IsFirstNonWhitespaceTokenOnLine)
					{
						DotNetTextFormatterBase.IndentRange(e.Change, true, new TextRange(e.FirstWhitespaceOffset ?? (e.LineStartOffset ?? token.StartOffset), token.StartOffset), e.IndentLevel);
					}
					else if (token.StartOffset > 0)
					{
						if (e.FirstWhitespaceOffset != null)
						{
							DotNetTextFormatterBase.ReplaceTextIfChanged(e.Change, new TextRange(e.FirstWhitespaceOffset.Value, token.StartOffset), ResourceStrings.LookupString(1183));
						}
						else // Add text before the token
							e.Change.InsertText(token.StartOffset, ResourceStrings.LookupString(1183));
					}
				}
				else
				{
					// Move open curly brace to the anchor line
					int offset = e.RequestedSnapshotRange.Snapshot.Lines[Math.Max(0, token.StartPosition.Line - e.OpenCurlyBraceAnchorLineCount)].EndOffset;

					e.Change.ReplaceText(new TextRange(offset, token.StartOffset), ResourceStrings.LookupString(1183));
				}
			}

			// Add to indent level
			if (e.IndentLevelStack.Count < 1000)
			{
				e.IndentLevel++;
				e.IndentLevelStack.Insert(0, IndentKind.Block);
			}

			e.FirstWhitespaceOffset = null;
			e.IsFirstNonWhitespaceTokenOnLine = false;
			e.RequiresLeadingWhitespaceAdjustment = true;
			e.OpenCurlyBraceAnchorLineCount = 0;
			e.LastSignificantTokenId = token.Id;
			e.LastSignificantTokenIdOnLine = token.Id;
		}

		/// <summary>
		/// Adjusts the format for a new line.
		/// </summary>
		/// <param name="e">The <see cref="FormatterState"/> being used.</param>
		/// <param name="token">The <see cref="IToken"/> being evaluated.</param>
		private static void AdjustLeadingWhitespaceForNewLineToken(FormatterState e, IToken token)
		{
			bool removeTrailingWhitespace = true;
			if (e.IsFirstNonWhitespaceTokenOnLine)
			{
				// Only lines that hold no significant token add to the anchor count, so blank
				// lines and whitespace-only lines count toward the distance a brace may be moved.
				e.OpenCurlyBraceAnchorLineCount = e.OpenCurlyBraceAnchorLineCount + 1;

				// Keep the whitespace if the next token is an open curly brace
				IToken nextToken = GetNextTokenWithoutAdvancing(e.Reader);
				if ((nextToken != null) && (nextToken.Id == CSharpTokenId.OpenCurlyBrace))
					removeTrailingWhitespace = false;
			}

			if (removeTrailingWhitespace)
			{
				if (e.FirstWhitespaceOffset != null) // Remove whitespace
				{
					e.Change.DeleteText(new TextRange(e.FirstWhitespaceOffset.Value, token.StartOffset));
					e.FirstWhitespaceOffset = null;
				}
			}

			e.IsFirstNonWhitespaceTokenOnLine = true;
			// The next line's leading whitespace starts right after the terminator. Handlers use
			// it as the range start when no whitespace token has been recorded yet.
			e.LineStartOffset = token.EndOffset;
			e.LastSignificantTokenIdOnLine = null;
		}

		/// <summary>
		/// Adjusts the format for a close curly brace token.
		/// </summary>
		/// <param name="e">The <see cref="FormatterState"/> being used.</param>
		/// <param name="token">The <see cref="IToken"/> being evaluated.</param>
		private static void AdjustLeadingWhitespaceForCloseCurlyBraceToken(FormatterState e, IToken token)
		{
			// Remove from indent level
			if (e.IndentLevelStack.Count > 0)
			{
				// Popping depends on the top entry. A Statement level on top means the brace
				// closes a switch body that ended inside a case, so both the case level and the
				// block level are removed. Any Directive under the Block is then removed as well,
				// which closes the switch.
				switch (e.IndentLevelStack[0])
				{
					case IndentKind.None:
						e.IndentLevel = Math.Max(0, e.IndentLevel - 1);
						e.IndentLevelStack.RemoveAt(0);
						break;
					case IndentKind.Block:
						e.IndentLevel = Math.Max(0, e.IndentLevel - 1);
						e.IndentLevelStack.RemoveAt(0);
						if ((e.IndentLevelStack.Count > 0) && (e.IndentLevelStack[0] == IndentKind.Directive))
							e.IndentLevelStack.RemoveAt(0);
						break;
					case IndentKind.Statement:
						e.IndentLevel = Math.Max(0, e.IndentLevel - 1);
						e.IndentLevelStack.RemoveAt(0);
						if ((e.IndentLevelStack.Count > 0) && (e.IndentLevelStack[0] == IndentKind.Block))
						{
							e.IndentLevel = Math.Max(0, e.IndentLevel - 1);
							e.IndentLevelStack.RemoveAt(0);
						}
						if ((e.IndentLevelStack.Count > 0) && (e.IndentLevelStack[0] == IndentKind.Directive))
							e.IndentLevelStack.RemoveAt(0);
						break;
				}
			}

			// A brace that is not first on its line is moved onto a new line and then indented, so
			// a close curly brace always starts its own line.
			if (e.IsFirstNonWhitespaceTokenOnLine)
			{
				DotNetTextFormatterBase.IndentRange(e.Change, true, new TextRange(e.FirstWhitespaceOffset ?? (e.LineStartOffset ?? token.StartOffset), token.StartOffset), e.IndentLevel);
			}
			else if (token.StartOffset > 0)
			{
				if (e.FirstWhitespaceOffset != null)
				{
					e.Change.ReplaceText(new TextRange(e.FirstWhitespaceOffset.Value, token.StartOffset), ResourceStrings.LookupString(1178));
				}
				else
					e.Change.InsertText(token.StartOffset, ResourceStrings.LookupString(1178));

				DotNetTextFormatterBase.IndentRange(e.Change, true, new TextRange(token.StartOffset), e.IndentLevel);
			}

			e.FirstWhitespaceOffset = null;
			e.IsFirstNonWhitespaceTokenOnLine = false;
			e.RequiresLeadingWhitespaceAdjustment = true;
			e.OpenCurlyBraceAnchorLineCount = 0;
			e.LastSignificantTokenId = token.Id;
			e.LastSignificantTokenIdOnLine = token.Id;
		}
		
		/// <summary>
		/// Formats the specified snapshot range.
		/// </summary>
		/// <param name="snapshotRange">The <see cref="TextSnapshotRange"/> to format.</param>
		public override void Format(TextSnapshotRange snapshotRange)
		{
			FormatterState state = new FormatterState(snapshotRange);
			ITextChange change = state.Change;
			if (change == null)
				return;

			IToken currentToken = state.Reader.Token;
			// The loop stops at the end of the requested range, even if tokens remain after it.
			while ((currentToken != null) && (state.Reader.Offset < snapshotRange.EndOffset))
			{
				this.AdjustWhitespace(state, currentToken);
				
				// Advance to the next token
				state.Reader.GoToNextToken();
				currentToken = state.Reader.Token;
			}

			// Whitespace still pending at the end of the range is handled after the loop, because
			// no later token arrived to consume it.
			DotNetTextFormatterBase.TrimFormattedRange(state, state.FirstWhitespaceOffset);

			bool result = change.Apply();
		}

		/// <summary>
		/// Gets or sets a value indicating whether the opening curly brace goes on a new line.
		/// </summary>
		/// <value>A value indicating whether the opening curly brace goes on a new line.</value>
		public bool IsOpeningBraceOnNewLine
		{
			get { return this.isOpeningBraceOnNewLine; }
			set { this.isOpeningBraceOnNewLine = value; }
		}

		/// <summary>
		/// Adjusts the leading whitespace.
		/// </summary>
		/// <param name="e">The <see cref="FormatterState"/> being used.</param>
		/// <param name="token">The <see cref="IToken"/> being evaluated.</param>
		private void AdjustWhitespace(FormatterState e, IToken token)
		{
			// Adjust leading whitespace appropriately
			switch (token.Id)
			{
				case CSharpTokenId.Whitespace:
					AdjustLeadingWhitespaceForWhitespaceToken(e, token);
					break;
				case CSharpTokenId.LineTerminator:
					AdjustLeadingWhitespaceForNewLineToken(e, token);
					break;
				case CSharpTokenId.OpenCurlyBrace:
					this.AdjustLeadingWhitespaceForOpenCurlyBraceToken(e, token);
					break;
				case CSharpTokenId.CloseCurlyBrace:
					AdjustLeadingWhitespaceForCloseCurlyBraceToken(e, token);
					break;
				default:
					// These token IDs go to the comment handler. Every other token starts or
					// continues a statement.
					switch (token.Id)
					{
						case CSharpTokenId.CommentSingleLine:
						case CSharpTokenId.CommentMultiLine:
						case CSharpTokenId.DocumentationCommentDelimiter:
							AdjustLeadingWhitespaceForCommentToken(e, token);
							break;
						default:
							AdjustLeadingWhitespaceForNewStatement(e, token);
							break;
					}
					break;
			}
		}

		/// <summary>
		/// Determines whether or not the token after the current reader position is followed by a colon and then
		/// an open curly brace.
		/// </summary>
		/// <param name="e">The <see cref="ITextSnapshotReader"/> to evaluate.</param>
		/// <returns><see langword="true"/> if a colon and then an open curly brace follow; otherwise, <see langword="false"/>.</returns>
		private static bool IsBlockLeader(ITextSnapshotReader e)
		{
			// The offset is restored in the finally block, so the lookahead never moves the
			// caller's reader, even when a return happens early.
			int offset = e.Offset;
			e.GoToNextToken();

			try
			{
				IToken token = e.ReadToken();
				bool hasColon = false;
				while (token != null)
				{
					switch (token.Id)
					{
						case CSharpTokenId.Whitespace:
						case CSharpTokenId.LineTerminator:
						case CSharpTokenId.Dot:
						case CSharpTokenId.CommentSingleLine:
						case CSharpTokenId.CommentMultiLine:
						case CSharpTokenId.LiteralDecimalInteger:
						case CSharpTokenId.LiteralHexadecimalInteger:
						case CSharpTokenId.LiteralReal:
						case CSharpTokenId.LiteralCharacter:
						case CSharpTokenId.LiteralString:
						case CSharpTokenId.LiteralVerbatimString:
						case CSharpTokenId.Identifier:
							break;
						// A second colon means the text is not a single label followed by a colon,
						// so it is not a block leader.
						case CSharpTokenId.Colon:
							if (hasColon)
								return false;
							else
								hasColon = true;
							break;
						case CSharpTokenId.OpenCurlyBrace:
							return hasColon;
						default:
							return false;
					}

					token = e.ReadToken();
				}
			}
			finally
			{
				e.Offset = offset;
			}

			return false;
		}

		/// <summary>
		/// Indicates whether the specified token requires a leading whitespace adjustment for the token that follows it.
		/// </summary>
		/// <param name="e">The token ID to check.</param>
		/// <returns><see langword="true"/> if the following token requires a leading whitespace adjustment; otherwise, <see langword="false"/>.</returns>
		private static bool RequiresAdjustmentAfterToken(int e)
		{
			switch (e)
			{
				case CSharpTokenId.Colon:
				case CSharpTokenId.SemiColon:
				case CSharpTokenId.DocumentationCommentDelimiter:
				case CSharpTokenId.DocumentationCommentTag:
				case CSharpTokenId.DocumentationCommentText:
				case CSharpTokenId.PreprocessorDirectiveKeywordIf:
				case CSharpTokenId.PreprocessorDirectiveKeywordElse:
				case CSharpTokenId.PreprocessorDirectiveKeywordElIf:
				case CSharpTokenId.PreprocessorDirectiveKeywordEndIf:
				case CSharpTokenId.PreprocessorDirectiveKeywordDefine:
				case CSharpTokenId.PreprocessorDirectiveKeywordUndef:
				case CSharpTokenId.PreprocessorDirectiveKeywordWarning:
				case CSharpTokenId.PreprocessorDirectiveKeywordError:
				case CSharpTokenId.PreprocessorDirectiveKeywordLine:
				case CSharpTokenId.PreprocessorDirectiveKeywordRegion:
				case CSharpTokenId.PreprocessorDirectiveKeywordEndRegion:
				case CSharpTokenId.PreprocessorDirectiveKeywordPragma:
				case CSharpTokenId.PreprocessorDirectiveText:
					return true;
				default:
					return false;
			}
		}
	}
}
