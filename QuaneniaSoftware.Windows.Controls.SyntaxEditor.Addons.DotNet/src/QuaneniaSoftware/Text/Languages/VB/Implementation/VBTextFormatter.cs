/*
 * Formats Visual Basic source in a snapshot range by walking its tokens in order, reindenting the
 * first token of each line and adjusting the spacing between consecutive significant tokens.
 * Format builds one FormatterState and passes each token to HandleToken, which dispatches by token
 * id to handlers that all read and update that state: the start of pending whitespace, whether the
 * token starts a line, the last significant token id, and a stack of indent kinds plus one pending
 * kind. Block openers only queue a pending kind, which becomes a real level at the next line
 * terminator or continuation. Closing keywords pop levels before their own line is indented, and
 * all edits build up in one change that is applied at the end.
 */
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

		/// <summary>
		/// Sets the text between the previous significant token and the current one, and hands it
		/// to ReplaceTextIfChanged for insertionRange. Every early return leaves the existing
		/// whitespace untouched. Example: after a Comma any token gets the text of resource 1183;
		/// after an OpenParenthesis or Dot the range is emptied.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Text.Languages.DotNet.Implementation.DotNetTextFormatterBase.ReplaceTextIfChanged(QuaneniaSoftware.Text.ITextChange,QuaneniaSoftware.Text.TextRange,System.String)")]
		private static void ApplyChange(ITextChange change, TextRange insertionRange, int lastSignificantToken,
			int token)
		{
			// Empty by default, so a case that sets nothing removes all whitespace in the range.
			string insertionText = string.Empty;

			// Keywords not in the contextual set always get the resource text after them; the
			// contextual ones depend on the following token.
			if (VBTokenId.IsKeywordClassificationType(lastSignificantToken))
			{
				if (IsKeywordWithContextualSpacing(lastSignificantToken))
				{
					// The < and > operators keep whatever spacing they already have after these
					// keywords.
					if ((token == VBTokenId.OperatorLessThan) || (token == VBTokenId.OperatorGreaterThan))
						return;
					// Example: for CInt followed by an OpenParenthesis, the parenthesis has no
					// leading space, so the text stays empty and "CInt (" becomes "CInt(".
					if ((token != VBTokenId.Colon) && (!IsTokenWithoutLeadingSpace(token)))
						insertionText = ResourceStrings.LookupString(1183);
				}
				else
					insertionText = ResourceStrings.LookupString(1183);
			}
			else if (VBTokenId.IsPreprocessorKeywordClassificationType(lastSignificantToken))
				return;
			else if (VBTokenId.IsOperatorClassificationType(lastSignificantToken))
			{
				// After a < or > operator the spacing is left as it is; after any other operator
				// the resource text is used.
				if ((lastSignificantToken == VBTokenId.OperatorLessThan) || (lastSignificantToken == VBTokenId.OperatorGreaterThan))
					return;
				insertionText = ResourceStrings.LookupString(1183);
			}
			else
			{
				// Tokens that are neither keywords nor operators are decided by the token itself;
				// unlisted ones fall to the default and keep their spacing.
				switch (lastSignificantToken)
				{
					case VBTokenId.Comma:
					case VBTokenId.Colon:
					case VBTokenId.QuestionMark:
						insertionText = ResourceStrings.LookupString(1183);
						break;
					// A following (, ), [, ], comma, dot, !, .@, ... or XML attribute token stays
					// attached, so ")(" and ")." are not split.
					case VBTokenId.CloseParenthesis:
					case VBTokenId.CloseSquareBrace:
						if (!IsTokenWithoutLeadingSpace(token))
							insertionText = ResourceStrings.LookupString(1183);
						break;
					// Literals and identifiers follow the same rule as closers, except that a
					// following < or > keeps its existing spacing.
					case VBTokenId.LiteralDecimalInteger:
					case VBTokenId.LiteralHexadecimalInteger:
					case VBTokenId.LiteralOctalInteger:
					case VBTokenId.LiteralFloatingPoint:
					case VBTokenId.LiteralCharacter:
					case VBTokenId.LiteralString:
					case VBTokenId.LiteralDate:
					case VBTokenId.LiteralXml:
					case VBTokenId.Identifier:
						if ((token == VBTokenId.OperatorLessThan) || (token == VBTokenId.OperatorGreaterThan))
							return;
						if (!IsTokenWithoutLeadingSpace(token))
							insertionText = ResourceStrings.LookupString(1183);
						break;
					// After these tokens the whitespace is removed, because insertionText is still
					// empty when the switch breaks.
					case VBTokenId.OpenParenthesis:
					case VBTokenId.OpenSquareBrace:
					case VBTokenId.Dot:
					case VBTokenId.ExclamationPoint:
					case VBTokenId.DotAt:
					case VBTokenId.TripleDot:
					case VBTokenId.XmlAttribute:
						break;
					default:
						return;
				}
			}

			// Only reached when a case above has chosen a value for insertionText, empty or not.
			ReplaceTextIfChanged(change, insertionRange, insertionText);
		}

		/// <summary>
		/// Lists the keywords for which ApplyChange removes whitespace before a colon or a token
		/// from IsTokenWithoutLeadingSpace and keeps spacing before &lt; or &gt;; any other keyword
		/// always gets the resource text after it.
		/// </summary>
		private static bool IsKeywordWithContextualSpacing(int tokenId)
		{
			switch (tokenId)
			{
				case VBTokenId.ContextualKeywordMid:
				case VBTokenId.KeywordAddHandler:
				case VBTokenId.KeywordAddressOf:
				case VBTokenId.KeywordBoolean:
				case VBTokenId.KeywordByte:
				case VBTokenId.KeywordCall:
				case VBTokenId.KeywordCBool:
				case VBTokenId.KeywordCByte:
				case VBTokenId.KeywordCChar:
				case VBTokenId.KeywordCDate:
				case VBTokenId.KeywordCDbl:
				case VBTokenId.KeywordCDec:
				case VBTokenId.KeywordChar:
				case VBTokenId.KeywordCInt:
				case VBTokenId.KeywordCLng:
				case VBTokenId.KeywordCObj:
				case VBTokenId.KeywordCSByte:
				case VBTokenId.KeywordCShort:
				case VBTokenId.KeywordCSng:
				case VBTokenId.KeywordCStr:
				case VBTokenId.KeywordCType:
				case VBTokenId.KeywordCUInt:
				case VBTokenId.KeywordCULng:
				case VBTokenId.KeywordCUShort:
				case VBTokenId.KeywordDate:
				case VBTokenId.KeywordDecimal:
				case VBTokenId.KeywordDirectCast:
				case VBTokenId.KeywordDouble:
				case VBTokenId.KeywordFalse:
				case VBTokenId.KeywordFunction:
				case VBTokenId.KeywordGetType:
				case VBTokenId.KeywordGetXmlNamespace:
				case VBTokenId.KeywordInteger:
				case VBTokenId.KeywordLong:
				case VBTokenId.KeywordMe:
				case VBTokenId.KeywordMyBase:
				case VBTokenId.KeywordMyClass:
				case VBTokenId.KeywordNew:
				case VBTokenId.KeywordNothing:
				case VBTokenId.KeywordObject:
				case VBTokenId.KeywordRemoveHandler:
				case VBTokenId.KeywordSByte:
				case VBTokenId.KeywordShort:
				case VBTokenId.KeywordSingle:
				case VBTokenId.KeywordString:
				case VBTokenId.KeywordSub:
				case VBTokenId.KeywordSyncLock:
				case VBTokenId.KeywordTrue:
				case VBTokenId.KeywordTryCast:
				case VBTokenId.KeywordUInteger:
				case VBTokenId.KeywordULong:
				case VBTokenId.KeywordUShort:
					return true;
			}

			return false;
		}

		/// <summary>
		/// Tokens that ApplyChange keeps attached to a preceding literal, identifier, closer or
		/// contextual keyword.
		/// </summary>
		private static bool IsTokenWithoutLeadingSpace(int tokenId)
		{
			switch (tokenId)
			{
				case VBTokenId.LineTerminator:
				case VBTokenId.OpenParenthesis:
				case VBTokenId.CloseParenthesis:
				case VBTokenId.OpenSquareBrace:
				case VBTokenId.CloseSquareBrace:
				case VBTokenId.Comma:
				case VBTokenId.Dot:
				case VBTokenId.ExclamationPoint:
				case VBTokenId.DotAt:
				case VBTokenId.TripleDot:
				case VBTokenId.XmlAttribute:
					return true;
			}

			return false;
		}

		/// <summary>
		/// Returns the next non-whitespace token while leaving the reader where it was. Without the
		/// rollback, Format's loop would skip tokens. Callers treat a null result as meaning there
		/// is no following token.
		/// </summary>
		private static IToken PeekNextToken(ITextSnapshotReader reader)
		{
			// Keep track of the current position
			int currentOffset = reader.Offset;

			// Traverse to the next non-whitespace token
			reader.GoToNextToken(delegate(IToken token) { return token != null && token.Id != VBTokenId.Whitespace; });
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
					// Index 0 is the innermost level, because levels are inserted at the front.
					// With checkIfNestedIndent the scan moves outward past other kinds; without it
					// only the top entry is examined. Example: stack [Kind19, Kind8, Kind2] and
					// kind Kind8 with nesting, a match at i = 1 removes two entries and lowers
					// IndentLevel by 2. A None entry, seeded for levels that came before the
					// range, also counts as a match.
					if ((state.IndentLevelStack[i] == kind.Value) || (state.IndentLevelStack[i] == IndentLevelKind.None))
					{
						// Pop the completed statements off
						state.IndentLevelStack.RemoveRange(0, i + 1);
						// Clamped at zero so IndentLevel cannot become negative even when more
						// entries are removed than levels remain.
						state.IndentLevel = Math.Max(0, state.IndentLevel - (i + 1));

						return true;
					}
					else if (!checkIfNestedIndent)
						break;
				}
			}

			// Also reached for a null kind or an empty stack, and when the top entry does not
			// match and nesting is not checked.
			return false;
		}

		/// <summary>
		/// Applies a pending new indent level if it is present.
		/// </summary>
		private static void ApplyPendingIndent(FormatterState state)
		{
			// Only HandleEndOfStatementToken calls this, so an opener's own line keeps the old
			// level and the lines after it are one level deeper.
			if (state.PendingIndentLevelKind != null)
			{
				state.IndentLevel += 1;
				// Inserting at the front keeps the innermost level at index 0, which is where
				// TryRevertIndent starts its scan.
				state.IndentLevelStack.Insert(0, state.PendingIndentLevelKind.Value);
				state.PendingIndentLevelKind = null;
			}
		}

		/// <summary>
		/// Maps block keywords to a kind, and openers share a kind with their closers so that the
		/// matching level can be found. Do and Loop share Kind23, For and Next share Kind24, If,
		/// Else and ElseIf share Kind19, and Try, Catch and Finally share Kind25. A null result
		/// means the token neither opens nor closes a level.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private static IndentLevelKind? GetIndentLevelKind(IToken token)
		{
			switch (token.Id)
			{
				case VBTokenId.KeywordNamespace:
					return IndentLevelKind.Kind1;
				case VBTokenId.KeywordClass:
					return IndentLevelKind.Kind2;
				case VBTokenId.KeywordEnum:
					return IndentLevelKind.Kind3;
				case VBTokenId.KeywordInterface:
					return IndentLevelKind.Kind4;
				case VBTokenId.KeywordModule:
					return IndentLevelKind.Kind5;
				case VBTokenId.KeywordOperator:
				case VBTokenId.KeywordStructure:
					return IndentLevelKind.Kind6;
				case VBTokenId.KeywordFunction:
					return IndentLevelKind.Kind7;
				case VBTokenId.KeywordSub:
					return IndentLevelKind.Kind8;
				case VBTokenId.KeywordEvent:
					return IndentLevelKind.Kind9;
				case VBTokenId.KeywordAddHandler:
					return IndentLevelKind.Kind10;
				case VBTokenId.KeywordRemoveHandler:
					return IndentLevelKind.Kind11;
				case VBTokenId.KeywordRaiseEvent:
					return IndentLevelKind.Kind12;
				case VBTokenId.KeywordProperty:
					return IndentLevelKind.Kind13;
				case VBTokenId.KeywordGet:
					return IndentLevelKind.Kind14;
				case VBTokenId.KeywordSet:
					return IndentLevelKind.Kind15;
				case VBTokenId.KeywordWith:
					return IndentLevelKind.Kind17;
				case VBTokenId.KeywordSyncLock:
					return IndentLevelKind.Kind18;
				case VBTokenId.KeywordElse:
				case VBTokenId.KeywordElseIf:
				case VBTokenId.KeywordIf:
					return IndentLevelKind.Kind19;
				case VBTokenId.KeywordSelect:
					return IndentLevelKind.Kind20;
				case VBTokenId.KeywordCase:
					return IndentLevelKind.Kind21;
				case VBTokenId.KeywordWhile:
					return IndentLevelKind.Kind22;
				case VBTokenId.KeywordDo:
				case VBTokenId.KeywordLoop:
					return IndentLevelKind.Kind23;
				case VBTokenId.KeywordFor:
				case VBTokenId.KeywordNext:
					return IndentLevelKind.Kind24;
				case VBTokenId.KeywordCatch:
				case VBTokenId.KeywordFinally:
				case VBTokenId.KeywordTry:
					return IndentLevelKind.Kind25;
				case VBTokenId.KeywordUsing:
					return IndentLevelKind.Kind26;
			}

			return null;
		}

		/// <summary>
		/// A comment that starts a line is indented to the current level but never opens or closes
		/// one. Clearing the last significant token means the token after the comment gets no
		/// spacing adjustment.
		/// </summary>
		private static void HandleCommentToken(FormatterState state, IToken token)
		{
			if (state.IsFirstNonWhitespaceTokenOnLine)
			{
				// Uses the start of pending whitespace if any, then the line start, then the token
				// itself, so the range is empty when nothing precedes the token.
				int startOffset = state.FirstWhitespaceOffset != null ? state.FirstWhitespaceOffset.Value : (state.LineStartOffset != null ? state.LineStartOffset.Value : token.StartOffset);
				IndentRange(state.Change, true, new TextRange(startOffset, token.StartOffset), state.IndentLevel);
			}

			state.FirstWhitespaceOffset = null;
			state.IsFirstNonWhitespaceTokenOnLine = false;
			state.LastSignificantTokenId = null;
		}

		/// <summary>
		/// Handles End. When it is followed by a block keyword, as in "End Sub", the matching level
		/// is popped before End is indented, so End lines up with its opener. Example: stack
		/// [Kind8, Kind2] at level 2 becomes [Kind2] at level 1.
		/// </summary>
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
					// With the reader moved onto the keyword, Format's next GoToNextToken steps
					// past it, so the keyword is never handled again as a new block opener.
					state.Reader.Offset = nextToken.StartOffset;
					// A pending indent queued earlier on this line is dropped, so the closed block
					// does not reopen.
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

		/// <summary>
		/// Handles Exit. The following loop or member keyword is consumed in the same way as in
		/// HandleEndToken, so "Exit Sub" or "Exit For" neither opens nor closes a level; only the
		/// spacing between the two words is set.
		/// </summary>
		private static void HandleExitToken(FormatterState state, IToken token)
		{
			bool applySpacing = false;

			IToken nextToken = PeekNextToken(state.Reader);
			if (nextToken != null)
			{
				switch (nextToken.Id)
				{
					case VBTokenId.KeywordDo:
					case VBTokenId.KeywordFor:
					case VBTokenId.KeywordFunction:
					case VBTokenId.KeywordProperty:
					case VBTokenId.KeywordSelect:
					case VBTokenId.KeywordSub:
					case VBTokenId.KeywordTry:
					case VBTokenId.KeywordWhile:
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

		/// <summary>
		/// Handles Loop. Its Do level (Kind23) is popped, with a nested scan, before Loop is
		/// indented. Because Loop then becomes the last significant token, a following While or Do
		/// does not queue a new level.
		/// </summary>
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

		/// <summary>
		/// Handles Next. In all other cases it pops the For level (Kind24) before Next is indented.
		/// </summary>
		private static void HandleConditionalBlockEndToken(FormatterState state, IToken token)
		{
			// After Resume this keyword continues the current statement, so no indent is
			// reverted.
			if (state.LastSignificantTokenId != VBTokenId.KeywordResume)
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

		/// <summary>
		/// Runs on a line terminator or a line continuation. It clears trailing whitespace, turns
		/// any pending indent into a real level, and marks the next token as the start of a line.
		/// As a result, a line continued with a continuation token is also reindented to the
		/// current level.
		/// </summary>
		private static void HandleEndOfStatementToken(FormatterState state, IToken token)
		{
			// Remove trailing whitespace
			if (state.FirstWhitespaceOffset != null)
			{
				state.Change.DeleteText(new TextRange(state.FirstWhitespaceOffset.Value, token.StartOffset));
				state.FirstWhitespaceOffset = null;
			}

			// Run after the trailing whitespace is removed and before the next line, so the body
			// of a block opened on this line starts one level deeper.
			ApplyPendingIndent(state);

			state.IsFirstNonWhitespaceTokenOnLine = true;
			state.LineStartOffset = token.EndOffset;
			state.LastSignificantTokenId = null;
		}

		/// <summary>
		/// Handles every token that has no dedicated handler, including block openers. Popping
		/// happens before the token is indented and queuing happens after it, which is the order
		/// that places an opener on the outer level.
		/// </summary>
		private static void HandleOtherToken(FormatterState state, IToken token)
		{
			bool recordPendingIndent = true;

			switch (token.Id)
			{
				case VBTokenId.KeywordCase:
					// After Select this keyword neither reverts nor opens an indent level; in
					// every other case it first closes a level of its own kind, checking only the
					// top of the stack, and then queues a new one.
					recordPendingIndent = (state.LastSignificantTokenId != VBTokenId.KeywordSelect);
					if (recordPendingIndent)
						TryRevertIndent(state, GetIndentLevelKind(token), false);
					break;
				case VBTokenId.KeywordCatch:
				case VBTokenId.KeywordElse:
				case VBTokenId.KeywordElseIf:
				case VBTokenId.KeywordFinally:
					// Example: after "If x Then" opened Kind19 at level n + 1, Else pops back to
					// n, is written at n, and then queues Kind19 again, so its body returns to n +
					// 1.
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

		/// <summary>
		/// The first token on a line gets its indentation replaced with IndentLevel, or 0 for
		/// preprocessor keywords. A later token gets its spacing from ApplyChange, using an empty
		/// range at the token when no whitespace preceded it. Nothing changes when there is no
		/// previous significant token.
		/// </summary>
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

		/// <summary>
		/// Routes each token to its handler. Every handler except the whitespace one resets
		/// FirstWhitespaceOffset, so pending whitespace is always what lies directly before the
		/// current token.
		/// </summary>
		private static void HandleToken(FormatterState state, IToken token)
		{
			switch (token.Id)
			{
				case VBTokenId.Whitespace:
					HandleWhitespaceToken(state, token);
					break;
				case VBTokenId.LineTerminator:
				case VBTokenId.LineContinuation:
					HandleEndOfStatementToken(state, token);
					break;
				case VBTokenId.CommentSingleLine:
				case VBTokenId.CommentRem:
				case VBTokenId.DocumentationCommentDelimiter:
					HandleCommentToken(state, token);
					break;
				case VBTokenId.KeywordEnd:
					HandleEndToken(state, token);
					break;
				case VBTokenId.KeywordExit:
					HandleExitToken(state, token);
					break;
				case VBTokenId.KeywordLoop:
					HandleBlockEndToken(state, token);
					break;
				case VBTokenId.KeywordNext:
					HandleConditionalBlockEndToken(state, token);
					break;
				default:
					HandleOtherToken(state, token);
					break;
			}
		}

		/// <summary>
		/// Keeps only the first offset of a run of whitespace tokens, so a run of several is
		/// treated as one range.
		/// </summary>
		private static void HandleWhitespaceToken(FormatterState state, IToken token)
		{
			if (state.FirstWhitespaceOffset == null)
				state.FirstWhitespaceOffset = token.StartOffset;
		}

		/// <summary>
		/// Queues at most one indent per line: once a kind is pending, later openers on the line
		/// are ignored. The switch then rejects keywords that do not start a block in the context
		/// where they appear.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private static void RecordPendingIndent(FormatterState state, IToken token)
		{
			if (state.PendingIndentLevelKind != null)
				return;

			IndentLevelKind? kind = GetIndentLevelKind(token);
			if (kind == null)
				return;

			switch (token.Id)
			{
				case VBTokenId.KeywordAddHandler:
				case VBTokenId.KeywordRaiseEvent:
				case VBTokenId.KeywordRemoveHandler:
				{
					IToken nextToken = PeekNextToken(state.Reader);
					// These openers only indent when followed by an open parenthesis; otherwise they are
					// single-line forms with no block body.
					if ((nextToken == null) || (nextToken.Id != VBTokenId.OpenParenthesis))
						return;
					break;
				}
				// Do and For preceded by Continue or Loop do not open a level.
				case VBTokenId.KeywordDo:
				case VBTokenId.KeywordFor:
					if ((state.LastSignificantTokenId == VBTokenId.KeywordContinue) || (state.LastSignificantTokenId == VBTokenId.KeywordLoop))
						return;
					break;
				case VBTokenId.KeywordElse:
				case VBTokenId.KeywordIf:
				{
					// If and Else open a level only when the AST node at the reader is an
					// IfStatement longer than six characters whose last two characters match
					// resource 4575, ignoring case.
					IAstNode node = FindAstNodeAt(state.Reader);
					if ((node == null) || (node.Id != DotNetAstNodeId.IfStatement) || !(node.EndOffset - node.StartOffset > 6))
						return;
					if (string.Compare(state.Reader.Snapshot.GetSubstring(node.EndOffset.Value - 2, 2), ResourceStrings.LookupString(4575), StringComparison.OrdinalIgnoreCase) != 0)
						return;
					break;
				}
				// Event opens a level only when the previous significant token is an Identifier.
				case VBTokenId.KeywordEvent:
					if (state.LastSignificantTokenId != VBTokenId.Identifier)
						return;
					break;
				// Sub and Function open a level only for a method or constructor declaration that
				// has a Body.
				case VBTokenId.KeywordFunction:
				case VBTokenId.KeywordSub:
				{
					IAstNode node = FindAstNodeAt(state.Reader);
					if ((node == null) || ((node.Id != DotNetAstNodeId.MethodDeclaration) && (node.Id != DotNetAstNodeId.ConstructorDeclaration)))
						return;

					// A MethodDeclaration without a body falls through to the constructor cast,
					// which yields null for it, so no level is queued.
					MethodDeclaration methodDeclaration = node as MethodDeclaration;
					if ((methodDeclaration == null) || (methodDeclaration.Body == null))
					{
						ConstructorDeclaration constructorDeclaration = node as ConstructorDeclaration;
						if ((constructorDeclaration == null) || (constructorDeclaration.Body == null))
							return;
					}
					break;
				}
				case VBTokenId.KeywordProperty:
				{
					// Property opens a level only for a PropertyDeclaration that has a Body.
					IAstNode node = FindAstNodeAt(state.Reader);
					if ((node == null) || (node.Id != DotNetAstNodeId.PropertyDeclaration))
						return;

					PropertyDeclaration propertyDeclaration = node as PropertyDeclaration;
					if ((propertyDeclaration == null) || (propertyDeclaration.Body == null))
						return;
					break;
				}
				case VBTokenId.KeywordSelect:
				{
					// A Select that belongs to a query operator node does not open a level.
					IAstNode node = FindAstNodeAt(state.Reader);
					if ((node != null) && (node.Id == DotNetAstNodeId.SelectQueryOperator))
						return;
					break;
				}
				// While does not open a level after Skip, Take, Continue or Loop, as in "Loop
				// While".
				case VBTokenId.KeywordWhile:
					if ((state.LastSignificantTokenId == VBTokenId.ContextualKeywordSkip) || (state.LastSignificantTokenId == VBTokenId.ContextualKeywordTake) ||
						(state.LastSignificantTokenId == VBTokenId.KeywordContinue) || (state.LastSignificantTokenId == VBTokenId.KeywordLoop))
						return;
					break;
				case VBTokenId.KeywordWith:
				{
					// Only peeks at the next token, so the reader position used by Format is
					// unchanged.
					IToken nextToken = PeekNextToken(state.Reader);
					// Followed by an open curly brace, this opener does not start an indented block.
					if ((nextToken != null) && (nextToken.Id == VBTokenId.OpenCurlyBrace))
						return;
					break;
				}
			}

			// The kind stays pending until HandleEndOfStatementToken applies it.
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
			// The state shares the reader, change and starting indent level among all the
			// handlers.
			FormatterState state = new FormatterState(snapshotRange);
			// Without a change nothing is read or edited.
			if (state.Change == null)
				return;

			IToken token = state.Reader.Token;
			// Stops at the end of the range or when the reader yields no further token.
			while ((token != null) && (state.Reader.Offset < snapshotRange.EndOffset))
			{
				HandleToken(state, token);

				// Advance past this token
				state.Reader.GoToNextToken();
				token = state.Reader.Token;
			}

			// Passes the start of any whitespace still pending after the last handled token.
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

		/// <summary>
		/// Holds the per-call state that the handlers share.
		/// </summary>
		internal class FormatterState : FormatState
		{
			/// <summary>
			/// Start of the whitespace run before the current token, or null when there was none.
			/// </summary>
			private int? firstWhitespaceOffset;
			/// <summary>
			/// Indent kinds with the innermost at index 0; it is kept in step with IndentLevel by
			/// ApplyPendingIndent and TryRevertIndent.
			/// </summary>
			private List<IndentLevelKind> indentLevelStack;
			private bool isFirstNonWhitespaceTokenOnLine;
			/// <summary>
			/// Null at line starts and after comments, which turns off spacing adjustment for the
			/// next token.
			/// </summary>
			private int? lastSignificantTokenId;
			/// <summary>
			/// End offset of the last line terminator or continuation, used as the indentation
			/// start when no whitespace was recorded.
			/// </summary>
			private int? lineStartOffset;
			private IndentLevelKind? pendingIndentLevelKind;

			public FormatterState(TextSnapshotRange snapshotRange) : base(snapshotRange)
			{
				// Initialize the indent level stack
				indentLevelStack = new List<IndentLevelKind>();

				// Seeds one None entry for each level inherited from the base state, so closing
				// keywords can pop those levels and a nested scan stops at them.
				for (int i = 0; i < IndentLevel; i++)
					indentLevelStack.Insert(0, IndentLevelKind.None);

				// Only a range starting at offset 0 treats its first token as a line start;
				// otherwise the first line is not reindented until a terminator is seen.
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

		/// <summary>
		/// Kinds are compared only for equality. None marks levels that existed before the
		/// formatted range.
		/// </summary>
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
