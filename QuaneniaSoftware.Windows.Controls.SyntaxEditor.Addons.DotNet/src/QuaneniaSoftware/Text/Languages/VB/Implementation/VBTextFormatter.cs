using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Parsing;
using Support;

namespace QuaneniaSoftware.Text.Languages.VB.Implementation
{
	/// <summary>
	/// Represents a VB .NET text formatter.
	/// </summary>
	public class VBTextFormatter : DotNetTextFormatterBase
	{
		private bool fOpeningBraceOnNewLine;

		#region Private Methods

		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Text.Languages.DotNet.Implementation.DotNetTextFormatterBase.ReplaceTextIfChanged(QuaneniaSoftware.Text.ITextChange,QuaneniaSoftware.Text.TextRange,System.String)")]
		private static void ApplyChange(ITextChange change, TextRange insertionRange, int lastSignificantToken,
			int token)
		{
			string insertionText = string.Empty;

			if (VBTokenId.IsKeywordClassificationType(lastSignificantToken))
			{
				if (IsKeywordWithContextualSpacing(lastSignificantToken))
				{
					// Tokens 11216 and 11218 keep whatever spacing they already have after these
					// keywords.
					if ((token == 11216) || (token == 11218))
						return;
					if ((token != 11011) && (!IsTokenWithoutLeadingSpace(token)))
						insertionText = ResourceStrings.LookupString(1183);
				}
				else
					insertionText = ResourceStrings.LookupString(1183);
			}
			else if (VBTokenId.IsPreprocessorKeywordClassificationType(lastSignificantToken))
				return;
			else if (VBTokenId.IsOperatorClassificationType(lastSignificantToken))
			{
				if ((lastSignificantToken == 11216) || (lastSignificantToken == 11218))
					return;
				insertionText = ResourceStrings.LookupString(1183);
			}
			else
			{
				switch (lastSignificantToken)
				{
					case 11009:
					case 11011:
					case 11014:
						insertionText = ResourceStrings.LookupString(1183);
						break;
					case 11004:
					case 11008:
						if (!IsTokenWithoutLeadingSpace(token))
							insertionText = ResourceStrings.LookupString(1183);
						break;
					case 11022:
					case 11023:
					case 11024:
					case 11025:
					case 11026:
					case 11027:
					case 11028:
					case 11029:
					case 11031:
						if ((token == 11216) || (token == 11218))
							return;
						if (!IsTokenWithoutLeadingSpace(token))
							insertionText = ResourceStrings.LookupString(1183);
						break;
					case 11003:
					case 11007:
					case 11010:
					case 11013:
					case 11015:
					case 11016:
					case 11030:
						// These tokens are followed by no space, because the insertion text stays
						// empty.
						break;
					// After any token not listed, the existing spacing is kept unchanged.
					default:
						return;
				}
			}

			// The range between the two tokens is replaced only when its text differs, so spacing
			// that is already correct adds no edit.
			ReplaceTextIfChanged(change, insertionRange, insertionText);
		}

		private static bool IsKeywordWithContextualSpacing(int tokenId)
		{
			switch (tokenId)
			{
				case 11049:
				case 11056:
				case 11057:
				case 11062:
				case 11064:
				case 11066:
				case 11069:
				case 11070:
				case 11071:
				case 11072:
				case 11073:
				case 11074:
				case 11075:
				case 11076:
				case 11078:
				case 11079:
				case 11082:
				case 11083:
				case 11084:
				case 11085:
				case 11086:
				case 11087:
				case 11088:
				case 11089:
				case 11090:
				case 11091:
				case 11096:
				case 11098:
				case 11109:
				case 11113:
				case 11115:
				case 11116:
				case 11126:
				case 11133:
				case 11135:
				case 11140:
				case 11141:
				case 11144:
				case 11147:
				case 11150:
				case 11171:
				case 11174:
				case 11179:
				case 11180:
				case 11184:
				case 11186:
				case 11187:
				case 11191:
				case 11193:
				case 11195:
				case 11196:
				case 11198:
					return true;
			}

			return false;
		}

		private static bool IsTokenWithoutLeadingSpace(int tokenId)
		{
			switch (tokenId)
			{
				case 11001:
				case 11003:
				case 11004:
				case 11007:
				case 11008:
				case 11009:
				case 11010:
				case 11013:
				case 11015:
				case 11016:
				case 11030:
					return true;
			}

			return false;
		}

		private static IToken PeekNextToken(ITextSnapshotReader reader)
		{
			// Keep track of the current position
			int currentOffset = reader.Offset;

			// Traverse to the next non-whitespace token
			reader.GoToNextToken(delegate(IToken token) { return token != null && token.Id != 11000; });
			// The offset is restored afterwards, so peeking never moves the caller's position.
			IToken returnValue = reader.Token;

			// Roll back to the current starting location
			reader.Offset = currentOffset;

			return returnValue;
		}

		/// <summary>
		/// Removes the indent levels up to the most recent one of the specified kind (or one of unknown kind).
		/// Returns whether any indent level was removed.
		/// </summary>
		private static bool TryRevertIndent(FormatterState state, IndentLevelKind? kind, bool checkIfNestedIndent)
		{
			// If there is an indent status
			if (kind != null)
			{
				// Look backwards to see if that status has already been reverted
				for (int i = 0; i < state.IndentLevelStack.Count; i++)
				{
					// None entries come from levels inherited at the start of the range whose kind
					// is unknown, so any closing keyword may close them.
					if ((state.IndentLevelStack[i] == kind.Value) || (state.IndentLevelStack[i] == IndentLevelKind.None))
					{
						// Pop the completed statements off
						state.IndentLevelStack.RemoveRange(0, i + 1);
						// The index where the match was found is also how many levels are popped,
						// because level 0 is the top of the stack: a match at index 2 removes
						// three entries and lowers IndentLevel by three, never below zero.
						state.IndentLevel = Math.Max(0, state.IndentLevel - (i + 1));

						return true;
					}
					else if (!checkIfNestedIndent)
						break;
				}
			}

			return false;
		}

		/// <summary>
		/// Applies a pending new indent level if it is present.
		/// </summary>
		private static void ApplyPendingIndent(FormatterState state)
		{
			if (state.PendingIndentLevelKind != null)
			{
				// A block opener only indents the lines after it, so the level is pushed here at
				// the end of the statement rather than when the opener is read.
				state.IndentLevel += 1;
				state.IndentLevelStack.Insert(0, state.PendingIndentLevelKind.Value);
				state.PendingIndentLevelKind = null;
			}
		}

		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private static IndentLevelKind? GetIndentLevelKind(IToken token)
		{
			switch (token.Id)
			{
				case 11142:
					return IndentLevelKind.Kind1;
				case 11077:
					return IndentLevelKind.Kind2;
				case 11104:
					return IndentLevelKind.Kind3;
				case 11127:
					return IndentLevelKind.Kind4;
				case 11137:
					return IndentLevelKind.Kind5;
				case 11153:
				case 11185:
					return IndentLevelKind.Kind6;
				case 11113:
					return IndentLevelKind.Kind7;
				case 11186:
					return IndentLevelKind.Kind8;
				case 11107:
					return IndentLevelKind.Kind9;
				case 11056:
					return IndentLevelKind.Kind10;
				case 11171:
					return IndentLevelKind.Kind11;
				case 11167:
					return IndentLevelKind.Kind12;
				case 11164:
					return IndentLevelKind.Kind13;
				case 11114:
					return IndentLevelKind.Kind14;
				case 11176:
					return IndentLevelKind.Kind15;
				case 11205:
					return IndentLevelKind.Kind17;
				case 11187:
					return IndentLevelKind.Kind18;
				case 11100:
				case 11101:
				case 11121:
					return IndentLevelKind.Kind19;
				case 11175:
					return IndentLevelKind.Kind20;
				case 11067:
					return IndentLevelKind.Kind21;
				case 11203:
					return IndentLevelKind.Kind22;
				case 11097:
				case 11134:
					return IndentLevelKind.Kind23;
				case 11111:
				case 11145:
					return IndentLevelKind.Kind24;
				case 11068:
				case 11110:
				case 11192:
					return IndentLevelKind.Kind25;
				case 11199:
					return IndentLevelKind.Kind26;
			}

			return null;
		}

		private static void HandleCommentToken(FormatterState state, IToken token)
		{
			if (state.IsFirstNonWhitespaceTokenOnLine)
			{
				// The whitespace to replace starts at the first whitespace seen, then at the line
				// start, and finally at the token itself, which gives an empty range.
				int startOffset = state.FirstWhitespaceOffset != null ? state.FirstWhitespaceOffset.Value : (state.LineStartOffset != null ? state.LineStartOffset.Value : token.StartOffset);
				IndentRange(state.Change, true, new TextRange(startOffset, token.StartOffset), state.IndentLevel);
			}

			state.FirstWhitespaceOffset = null;
			state.IsFirstNonWhitespaceTokenOnLine = false;
			// Clearing the last significant token means no spacing is applied between a comment
			// and what follows.
			state.LastSignificantTokenId = null;
		}

		private static void HandleEndToken(FormatterState state, IToken token)
		{
			bool applySpacing = false;

			IToken nextToken = PeekNextToken(state.Reader);
			if (nextToken != null)
			{
				IndentLevelKind? kind = GetIndentLevelKind(nextToken);
				if (kind != null)
				{
					TryRevertIndent(state, kind, true);
					// Moving the reader to the peeked token makes the main loop skip it, so the
					// block keyword after End is not handled again as an opener.
					state.Reader.Offset = nextToken.StartOffset;
					// Any indent queued on this line is dropped, because this statement closes a
					// block rather than opening one.
					state.PendingIndentLevelKind = null;
					applySpacing = true;
				}
			}

			FormatLeadingWhitespace(state, token);
			if (applySpacing)
				ApplyChange(state.Change, new TextRange(token.EndOffset, nextToken.StartOffset), token.Id, nextToken.Id);

			state.FirstWhitespaceOffset = null;
			state.IsFirstNonWhitespaceTokenOnLine = false;
			state.LastSignificantTokenId = token.Id;
		}

		private static void HandleExitToken(FormatterState state, IToken token)
		{
			bool applySpacing = false;

			IToken nextToken = PeekNextToken(state.Reader);
			if (nextToken != null)
			{
				switch (nextToken.Id)
				{
					case 11097:
					case 11111:
					case 11113:
					case 11164:
					case 11175:
					case 11186:
					case 11192:
					case 11203:
						// The keyword after Exit is consumed here so that it is neither treated as
						// a block opener nor used to close the enclosing block.
						state.Reader.Offset = nextToken.StartOffset;
						applySpacing = true;
						break;
				}
			}

			FormatLeadingWhitespace(state, token);
			if (applySpacing)
				ApplyChange(state.Change, new TextRange(token.EndOffset, nextToken.StartOffset), token.Id, nextToken.Id);

			state.FirstWhitespaceOffset = null;
			state.IsFirstNonWhitespaceTokenOnLine = false;
			state.LastSignificantTokenId = token.Id;
		}

		private static void HandleBlockEndToken(FormatterState state, IToken token)
		{
			IndentLevelKind? kind = GetIndentLevelKind(token);
			if (kind != null)
			{
				TryRevertIndent(state, kind, true);
				state.PendingIndentLevelKind = null;
			}

			FormatLeadingWhitespace(state, token);

			state.FirstWhitespaceOffset = null;
			state.IsFirstNonWhitespaceTokenOnLine = false;
			state.LastSignificantTokenId = token.Id;
		}

		private static void HandleConditionalBlockEndToken(FormatterState state, IToken token)
		{
			// After token 11172 this keyword continues the current statement, so no indent is
			// reverted.
			if (state.LastSignificantTokenId != 11172)
			{
				IndentLevelKind? kind = GetIndentLevelKind(token);
				if (kind != null)
				{
					TryRevertIndent(state, kind, true);
					state.PendingIndentLevelKind = null;
				}
			}

			FormatLeadingWhitespace(state, token);

			state.FirstWhitespaceOffset = null;
			state.IsFirstNonWhitespaceTokenOnLine = false;
			state.LastSignificantTokenId = token.Id;
		}

		private static void HandleEndOfStatementToken(FormatterState state, IToken token)
		{
			// Remove trailing whitespace
			if (state.FirstWhitespaceOffset != null)
			{
				state.Change.DeleteText(new TextRange(state.FirstWhitespaceOffset.Value, token.StartOffset));
				state.FirstWhitespaceOffset = null;
			}

			ApplyPendingIndent(state);

			state.IsFirstNonWhitespaceTokenOnLine = true;
			state.LineStartOffset = token.EndOffset;
			state.LastSignificantTokenId = null;
		}

		private static void HandleOtherToken(FormatterState state, IToken token)
		{
			bool recordPendingIndent = true;

			switch (token.Id)
			{
				case 11067:
					// After token 11175 this keyword neither reverts nor opens an indent level; in
					// every other case it first closes a level of its own kind, checking only the
					// top of the stack, and then queues a new one.
					recordPendingIndent = (state.LastSignificantTokenId != 11175);
					if (recordPendingIndent)
						TryRevertIndent(state, GetIndentLevelKind(token), false);
					break;
				case 11068:
				case 11100:
				case 11101:
				case 11110:
					// These keywords close the current level of their kind, searching below nested
					// levels, and then queue a new level in RecordPendingIndent, so their own line
					// stays at the outer indent.
					TryRevertIndent(state, GetIndentLevelKind(token), true);
					break;
			}

			FormatLeadingWhitespace(state, token);
			if (recordPendingIndent)
				RecordPendingIndent(state, token);

			state.FirstWhitespaceOffset = null;
			state.IsFirstNonWhitespaceTokenOnLine = false;
			state.LastSignificantTokenId = token.Id;
		}

		private static void FormatLeadingWhitespace(FormatterState state, IToken token)
		{
			if (state.IsFirstNonWhitespaceTokenOnLine)
			{
				int startOffset = state.FirstWhitespaceOffset != null ? state.FirstWhitespaceOffset.Value : (state.LineStartOffset != null ? state.LineStartOffset.Value : token.StartOffset);

				// Preprocessor directives are never indented
				if (VBTokenId.IsPreprocessorKeywordClassificationType(token.Id))
					IndentRange(state.Change, true, new TextRange(startOffset, token.StartOffset), 0);
				else
					IndentRange(state.Change, true, new TextRange(startOffset, token.StartOffset), state.IndentLevel);
			}
			else if (state.LastSignificantTokenId != null)
			{
				ApplyChange(state.Change,
					new TextRange(state.FirstWhitespaceOffset != null ? state.FirstWhitespaceOffset.Value : token.StartOffset, token.StartOffset), state.LastSignificantTokenId.Value, token.Id);
			}
		}

		private static void HandleToken(FormatterState state, IToken token)
		{
			switch (token.Id)
			{
				case 11000:
					HandleWhitespaceToken(state, token);
					break;
				case 11001:
				case 11002:
					HandleEndOfStatementToken(state, token);
					break;
				case 11017:
				case 11018:
				case 11019:
					HandleCommentToken(state, token);
					break;
				case 11102:
					HandleEndToken(state, token);
					break;
				case 11108:
					HandleExitToken(state, token);
					break;
				case 11134:
					HandleBlockEndToken(state, token);
					break;
				case 11145:
					HandleConditionalBlockEndToken(state, token);
					break;
				default:
					HandleOtherToken(state, token);
					break;
			}
		}

		private static void HandleWhitespaceToken(FormatterState state, IToken token)
		{
			if (state.FirstWhitespaceOffset == null)
				state.FirstWhitespaceOffset = token.StartOffset;
		}

		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private static void RecordPendingIndent(FormatterState state, IToken token)
		{
			// Only one pending indent is kept per statement; the first opener on a line wins.
			if (state.PendingIndentLevelKind != null)
				return;

			IndentLevelKind? kind = GetIndentLevelKind(token);
			if (kind == null)
				return;

			switch (token.Id)
			{
				case 11056:
				case 11167:
				case 11171:
				{
					IToken nextToken = PeekNextToken(state.Reader);
					// These openers only indent when followed by token 11003; otherwise they are
					// single-line forms with no block body.
					if ((nextToken == null) || (nextToken.Id != 11003))
						return;
					break;
				}
				case 11097:
				case 11111:
					if ((state.LastSignificantTokenId == 11081) || (state.LastSignificantTokenId == 11134))
						return;
					break;
				case 11100:
				case 11121:
				{
					IAstNode node = FindAstNodeAt(state.Reader);
					// The node must be longer than six characters, and its last two characters
					// must match the resource string, before it indents; shorter or other nodes
					// never open a block.
					if ((node == null) || (node.Id != DotNetAstNodeId.IfStatement) || !(node.EndOffset - node.StartOffset > 6))
						return;
					if (string.Compare(state.Reader.Snapshot.GetSubstring(node.EndOffset.Value - 2, 2), ResourceStrings.LookupString(4575), StringComparison.OrdinalIgnoreCase) != 0)
						return;
					break;
				}
				case 11107:
					if (state.LastSignificantTokenId != 11031)
						return;
					break;
				case 11113:
				case 11186:
				{
					IAstNode node = FindAstNodeAt(state.Reader);
					if ((node == null) || ((node.Id != DotNetAstNodeId.MethodDeclaration) && (node.Id != DotNetAstNodeId.ConstructorDeclaration)))
						return;

					MethodDeclaration methodDeclaration = node as MethodDeclaration;
					// Only a method or constructor declaration with a body opens an indent; a
					// declaration without a body has no End line to close it.
					if ((methodDeclaration == null) || (methodDeclaration.Body == null))
					{
						ConstructorDeclaration constructorDeclaration = node as ConstructorDeclaration;
						if ((constructorDeclaration == null) || (constructorDeclaration.Body == null))
							return;
					}
					break;
				}
				case 11164:
				{
					IAstNode node = FindAstNodeAt(state.Reader);
					if ((node == null) || (node.Id != DotNetAstNodeId.PropertyDeclaration))
						return;

					PropertyDeclaration propertyDeclaration = node as PropertyDeclaration;
					if ((propertyDeclaration == null) || (propertyDeclaration.Body == null))
						return;
					break;
				}
				case 11175:
				{
					IAstNode node = FindAstNodeAt(state.Reader);
					if ((node != null) && (node.Id == DotNetAstNodeId.SelectQueryOperator))
						return;
					break;
				}
				case 11203:
					if ((state.LastSignificantTokenId == 11052) || (state.LastSignificantTokenId == 11053) ||
						(state.LastSignificantTokenId == 11081) || (state.LastSignificantTokenId == 11134))
						return;
					break;
				case 11205:
				{
					IToken nextToken = PeekNextToken(state.Reader);
					// Followed by token 11005, this opener does not start an indented block.
					if ((nextToken != null) && (nextToken.Id == 11005))
						return;
					break;
				}
			}

			state.PendingIndentLevelKind = kind;
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Formats the text in a snapshot range.
		/// </summary>
		/// <param name="snapshotRange">A <see cref="TextSnapshotRange"/>.</param>
		public override void Format(TextSnapshotRange snapshotRange)
		{
			FormatterState state = new FormatterState(snapshotRange);
			// No change means there is nothing to format, so the method returns without touching
			// the snapshot.
			if (state.Change == null)
				return;

			IToken token = state.Reader.Token;
			// The loop stops at the first token that starts at or past the range end, so text
			// after the selection is never edited.
			while ((token != null) && (state.Reader.Offset < snapshotRange.EndOffset))
			{
				HandleToken(state, token);

				// Advance past this token
				state.Reader.GoToNextToken();
				token = state.Reader.Token;
			}

			// Whitespace still pending at the end of the range is trimmed before the single change
			// is applied.
			TrimFormattedRange(state, state.FirstWhitespaceOffset);

			// Apply the change
			state.Change.Apply();
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Gets or sets whether an opening brace is placed on a new line.
		/// </summary>
		public bool OpeningBraceOnNewLine
		{
			get { return fOpeningBraceOnNewLine; }
			set { fOpeningBraceOnNewLine = value; }
		}
		#endregion

		internal class FormatterState : FormatState
		{
			private int? firstWhitespaceOffset;
			private List<IndentLevelKind> indentLevelStack;
			private bool isFirstNonWhitespaceTokenOnLine;
			private int? lastSignificantTokenId;
			private int? lineStartOffset;
			private IndentLevelKind? pendingIndentLevelKind;

			public FormatterState(TextSnapshotRange snapshotRange) : base(snapshotRange)
			{
				// Initialize the indent level stack
				indentLevelStack = new List<IndentLevelKind>();

				// One None entry per inherited indent level keeps the stack depth equal to
				// IndentLevel, so TryRevertIndent can pop levels that opened before the formatted
				// range.
				for (int i = 0; i < IndentLevel; i++)
					indentLevelStack.Insert(0, IndentLevelKind.None);

				if (Reader != null)
					isFirstNonWhitespaceTokenOnLine = (Reader.Offset == 0);
			}

			public int? FirstWhitespaceOffset
			{
				get { return firstWhitespaceOffset; }
				set { firstWhitespaceOffset = value; }
			}

			public List<IndentLevelKind> IndentLevelStack
			{
				get { return indentLevelStack; }
				private set { indentLevelStack = value; }
			}

			public bool IsFirstNonWhitespaceTokenOnLine
			{
				get { return isFirstNonWhitespaceTokenOnLine; }
				set { isFirstNonWhitespaceTokenOnLine = value; }
			}

			public int? LastSignificantTokenId
			{
				get { return lastSignificantTokenId; }
				set { lastSignificantTokenId = value; }
			}

			public int? LineStartOffset
			{
				get { return lineStartOffset; }
				set { lineStartOffset = value; }
			}

			public IndentLevelKind? PendingIndentLevelKind
			{
				get { return pendingIndentLevelKind; }
				set { pendingIndentLevelKind = value; }
			}
		}

		internal enum IndentLevelKind
		{
			None = 0,
			Kind1 = 1,
			Kind2 = 2,
			Kind3 = 3,
			Kind4 = 4,
			Kind5 = 5,
			Kind6 = 6,
			Kind7 = 7,
			Kind8 = 8,
			Kind9 = 9,
			Kind10 = 10,
			Kind11 = 11,
			Kind12 = 12,
			Kind13 = 13,
			Kind14 = 14,
			Kind15 = 15,
			Kind16 = 16,
			Kind17 = 17,
			Kind18 = 18,
			Kind19 = 19,
			Kind20 = 20,
			Kind21 = 21,
			Kind22 = 22,
			Kind23 = 23,
			Kind24 = 24,
			Kind25 = 25,
			Kind26 = 26,
		}
	}
}
