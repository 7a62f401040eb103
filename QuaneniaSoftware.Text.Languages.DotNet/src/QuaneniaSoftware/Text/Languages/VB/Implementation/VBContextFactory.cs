/*
 * Builds a Visual Basic code context for a snapshot offset by walking the lexer tokens around that
 * offset with one shared snapshot reader, and the defined symbol makes the SuppressMessage
 * attributes below take effect. CreateContext makes the context and, for ContainingInvocation,
 * first walks back to the opening parenthesis of the enclosing call. It then runs
 * UpdateTargetExpression, which either marks a comment, literal or directive location or rebuilds
 * the expression text ending at the caret and parses it with VBParser. For SelfAndSiblings
 * contexts, UpdateLocation then reads the tokens before the expression to pick a location such as
 * expression start or type. Every helper moves the same reader, so each step starts where the
 * previous one left it, and reordering the calls changes which tokens later steps see.
 */
#define CODE_ANALYSIS

#region Using Directives

using System;
using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Reflection;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Languages.VB;
using QuaneniaSoftware.Text.Lexing;
using CodeContexts;
using Resolution;
using Resources2;

#endregion

namespace QuaneniaSoftware.Text.Languages.VB.Implementation
{
	/// <summary>
	/// Creates contexts for Visual Basic code at snapshot offsets.
	/// </summary>
	public partial class VBContextFactory : DotNetContextFactoryBase
	{
		/// <summary>
		/// Step cap for SkipParenthesesReverse, SkipArgumentList and SkipTypeArgumentList; once a
		/// scan passes this many significant tokens it gives up and returns false, which bounds the
		/// cost on long or unbalanced text.
		/// </summary>
		private const int MaxInvocationSearchLookbackTokens = 200;
		/// <summary>
		/// Used by GoToContainingInvocation, where it is compared with the distance moved back from
		/// the starting offset (reader offsets, not a token count), and only until the first comma
		/// is found.
		/// </summary>
		private const int MaxNestedScopeSearchTokens = 500;

		/// <summary>
		/// Token id that UpdateTargetExpression groups with the separator and operator ids when
		/// deciding whether to step back onto the preceding name token.
		/// </summary>
		private const int InvalidTokenId = -1;

		[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.SimpleName.#ctor(System.String,QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.QualifiedName[])")]
		private static Expression ParseValidPartialExpression(string expression)
		{
			// Returns null when normalization yields null or the text has no dot. Otherwise the
			// result is a member access whose target is a Global member access named from a
			// resource string. Its own name is the part after the last dot, so "X.Y.Z" gives
			// lastDot 3 and the name "Z"; everything before that dot is dropped.
			string text = NameFormatter.NormalizeName(expression);
			if (text == null)
				return null;

			int lastDot = text.LastIndexOf('.');
			if (lastDot == -1)
				return null;

			MemberAccess result = new MemberAccess();
			MemberAccess target = new MemberAccess();
			target.Kind = MemberAccessKind.Global;
			// The target's simple name comes from a resource string and has no type arguments.
			target.Name = new SimpleName(ResourceStrings.GetStringAt(5065), new QualifiedName[0]);
			result.TargetExpression = target;
			result.Name = new SimpleName(text.Substring(lastDot + 1), new QualifiedName[0]);

			return result;
		}

		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private static bool GoToContainingInvocation(DotNetCodeContext context, ITextSnapshotReader reader)
		{
			// Walks backward from the caret to the unmatched opening parenthesis of the enclosing
			// call, filling ArgumentIndex, ArgumentSnapshotOffset and ArgumentListSnapshotOffset
			// on the way. It returns true only when a name-like token precedes that parenthesis,
			// and leaves the reader on that token for UpdateTargetExpression. For "Foo(a, b, |":
			// the comma after b sets index 1 and the argument offset just past it, the comma after
			// a raises it to 2, "(" records the list offset, and Foo makes the result true with
			// the caret in argument 2.
			int offset = reader.Offset;

			IToken token = reader.ReadTokenReverse();
			while (token != null)
			{
				// Don't look back too far while no argument has been found
				if (context.ArgumentIndex == null && offset - reader.Offset > MaxNestedScopeSearchTokens)
					return false;

				// The distance check above is skipped once a comma has set ArgumentIndex, so a
				// caret in a later argument can be any distance from the list start.
				switch (token.Id)
				{
					// Closing brackets jump to their matching opener so commas and parentheses
					// nested inside them are not counted at this level; an unmatched closer ends
					// the search with false.
					case VBTokenId.CloseCurlyBrace:
						if (!reader.GoToPreviousMatchingTokenById(VBTokenId.CloseCurlyBrace, VBTokenId.OpenCurlyBrace))
							return false;
						break;

					case VBTokenId.CloseParenthesis:
						if (!reader.GoToPreviousMatchingTokenById(VBTokenId.CloseParenthesis, VBTokenId.OpenParenthesis))
							return false;
						break;

					case VBTokenId.CloseSquareBrace:
						if (!reader.GoToPreviousMatchingTokenById(VBTokenId.CloseSquareBrace, VBTokenId.OpenSquareBrace))
							return false;
						break;

					// The first comma found is the one nearest the caret, so its end is where the
					// caret's argument starts; every further comma only raises the index.
					case VBTokenId.Comma:
						if (context.ArgumentIndex != null)
							context.ArgumentIndex++;
						else
						{
							context.ArgumentIndex = 1;
							context.ArgumentSnapshotOffset = new TextSnapshotOffset(reader.Snapshot, token.EndOffset);
						}
						break;

					// Reaching an unmatched "(" ends the walk. When no comma came first, the caret
					// is in argument 0, which starts right after the parenthesis.
					case VBTokenId.OpenParenthesis:
						context.ArgumentListSnapshotOffset = new TextSnapshotOffset(reader.Snapshot, token.EndOffset);
						if (context.ArgumentIndex == null)
						{
							context.ArgumentIndex = 0;
							context.ArgumentSnapshotOffset = context.ArgumentListSnapshotOffset;
						}
						// Step to the token before "(" to see what is being invoked.
						reader.GoToPreviousToken(t => IsSignificantToken(t));
						token = reader.Token;

						// A parenthesized group right before the argument list, as in "Foo(Of
						// T)(", is skipped so the reader lands on the token before it.
						if (token != null && token.Id == VBTokenId.CloseParenthesis)
						{
							if (!SkipParenthesesReverse(reader, true))
								return false;
							token = reader.Token;
						}

						if (token != null)
						{
							switch (token.Id)
							{
								// String literals, identifiers and Me count as invocable; any
								// other token is accepted only if NameFormatter classes it as a
								// keyword.
								case VBTokenId.LiteralString:
								case VBTokenId.Identifier:
								case VBTokenId.KeywordMe:
									return true;

								default:
									return NameFormatter.IsKeywordTokenId(token.Id);
							}
						}

						// A null token here means nothing precedes the parenthesis, so there is no
						// invocation.
						return false;
					default:
						// Statement and declaration keywords, unmatched "{" or "[", and
						// documentation comment tokens mean the caret is not inside an argument
						// list.
						if (!IsExpressionTokenId(token.Id))
							return false;
						break;
				}
				token = reader.ReadTokenReverse();
			}

			// Reaching the start of the snapshot without an unmatched "(" means no containing
			// invocation.
			return false;
		}

		private static bool IsExpressionTokenId(int id)
		{
			// Lists the tokens that end a backward or forward scan: unmatched "{" and "[",
			// documentation comment tokens, IsTrue/IsFalse and statement or declaration keywords
			// return false. Every other id, including identifiers, literals, operators, whitespace
			// and line terminators, returns true, so the scans in GoToContainingInvocation and
			// SkipArgumentList may cross line ends.
			switch (id)
			{
				case VBTokenId.OpenCurlyBrace:
				case VBTokenId.OpenSquareBrace:
				case VBTokenId.DocumentationCommentDelimiter:
				case VBTokenId.DocumentationCommentTag:
				case VBTokenId.DocumentationCommentText:
				case VBTokenId.ContextualKeywordIsFalse:
				case VBTokenId.ContextualKeywordIsTrue:
				case VBTokenId.KeywordAddHandler:
				case VBTokenId.KeywordAs:
				case VBTokenId.KeywordCall:
				case VBTokenId.KeywordCase:
				case VBTokenId.KeywordCatch:
				case VBTokenId.KeywordClass:
				case VBTokenId.KeywordConst:
				case VBTokenId.KeywordContinue:
				case VBTokenId.KeywordDeclare:
				case VBTokenId.KeywordDefault:
				case VBTokenId.KeywordDim:
				case VBTokenId.KeywordDo:
				case VBTokenId.KeywordEach:
				case VBTokenId.KeywordElse:
				case VBTokenId.KeywordElseIf:
				case VBTokenId.KeywordEndIf:
				case VBTokenId.KeywordEnum:
				case VBTokenId.KeywordErase:
				case VBTokenId.KeywordError:
				case VBTokenId.KeywordEvent:
				case VBTokenId.KeywordExit:
				case VBTokenId.KeywordFinally:
				case VBTokenId.KeywordFor:
				case VBTokenId.KeywordFriend:
				case VBTokenId.KeywordGet:
				case VBTokenId.KeywordGoSub:
				case VBTokenId.KeywordGoTo:
				case VBTokenId.KeywordHandles:
				case VBTokenId.KeywordIf:
				case VBTokenId.KeywordImplements:
				case VBTokenId.KeywordImports:
				case VBTokenId.KeywordInherits:
				case VBTokenId.KeywordInterface:
				case VBTokenId.KeywordLib:
				case VBTokenId.KeywordLoop:
				case VBTokenId.KeywordModule:
				case VBTokenId.KeywordMustInherit:
				case VBTokenId.KeywordMustOverride:
				case VBTokenId.KeywordNamespace:
				case VBTokenId.KeywordNarrowing:
				case VBTokenId.KeywordNext:
				case VBTokenId.KeywordNotInheritable:
				case VBTokenId.KeywordNotOverridable:
				case VBTokenId.KeywordOperator:
				case VBTokenId.KeywordOption:
				case VBTokenId.KeywordOverloads:
				case VBTokenId.KeywordOverridable:
				case VBTokenId.KeywordOverrides:
				case VBTokenId.KeywordPrivate:
				case VBTokenId.KeywordProtected:
				case VBTokenId.KeywordPublic:
				case VBTokenId.KeywordRaiseEvent:
				case VBTokenId.KeywordReadOnly:
				case VBTokenId.KeywordReDim:
				case VBTokenId.KeywordRemoveHandler:
				case VBTokenId.KeywordResume:
				case VBTokenId.KeywordReturn:
				case VBTokenId.KeywordSelect:
				case VBTokenId.KeywordSet:
				case VBTokenId.KeywordShadows:
				case VBTokenId.KeywordShared:
				case VBTokenId.KeywordStatic:
				case VBTokenId.KeywordStep:
				case VBTokenId.KeywordStop:
				case VBTokenId.KeywordStructure:
				case VBTokenId.KeywordSyncLock:
				case VBTokenId.KeywordThrow:
				case VBTokenId.KeywordTry:
				case VBTokenId.KeywordUsing:
				case VBTokenId.KeywordWend:
				case VBTokenId.KeywordWhen:
				case VBTokenId.KeywordWhile:
				case VBTokenId.KeywordWidening:
				case VBTokenId.KeywordWith:
				case VBTokenId.KeywordWithEvents:
				case VBTokenId.KeywordWriteOnly:
					return false;

				default:
					return true;
			}
		}

		private static bool IsSignificantToken(IToken token)
		{
			// Whitespace, line continuations and both comment kinds are skipped by the
			// GoToPreviousToken and GoToNextToken calls in this class. Line terminators are
			// significant, so those moves stop at line ends, and a null token also counts as
			// significant.
			if (token != null)
			{
				switch (token.Id)
				{
					case VBTokenId.Whitespace:
					case VBTokenId.LineContinuation:
					case VBTokenId.CommentSingleLine:
					case VBTokenId.CommentRem:
						return false;
				}
			}

			return true;
		}

		private static Expression ParseExpression(string expression)
		{
			// Parses the text as a standalone VB expression with VBParser.
			IDotNetParseData parseData = VBParser.ParseExpression(expression);
			if (parseData == null)
				return null;

			Expression result = parseData.Ast as Expression;
			if (result != null)
			{
				// The parse is accepted only if the expression covers the whole string; a parse
				// that stops early returns null, so callers see trailing text that is not part of
				// the expression as a failure.
				if (result.EndOffset == expression.Length)
					return result;
			}

			return null;
		}

		private static bool SkipParenthesesReverse(ITextSnapshotReader reader, bool moveToPreviousToken)
		{
			// Expects the reader on a ")" and moves it back to the matching "(", or, when
			// moveToPreviousToken is set, to the significant token before it. The close
			// parenthesis itself is stepped over first, so the depth starts at 0. For "(a(b))"
			// read from the last ")": the inner ")" makes depth 1, the inner "(" brings it back to
			// 0, and the outer "(" drops it to -1, which is the match.
			int braceDepth = 0;
			int parenthesisDepth = 0;

			reader.GoToPreviousToken(t => IsSignificantToken(t));
			IToken token = reader.Token;
			int count = 0;

			while (token != null)
			{
				switch (token.Id)
				{
					case VBTokenId.CloseCurlyBrace:
						braceDepth++;
						break;
					case VBTokenId.CloseParenthesis:
						parenthesisDepth++;
						break;
					case VBTokenId.OpenCurlyBrace:
						// A "{" with no matching "}" after it means the parenthesis is not inside
						// this scope, so the skip fails.
						if (--braceDepth < 0)
							return false;
						break;
					case VBTokenId.OpenParenthesis:
						if (--parenthesisDepth >= 0)
							break;

						if (moveToPreviousToken)
							reader.GoToPreviousToken(t => IsSignificantToken(t));
						return true;
				}

				// The start check follows the token test, so the first token of the snapshot is
				// still examined before the loop gives up.
				if (reader.IsAtSnapshotStart)
					break;
				if (++count > MaxInvocationSearchLookbackTokens)
					return false;

				reader.GoToPreviousToken(t => IsSignificantToken(t));
				token = reader.Token;
			}

			return false;
		}

		private static IToken FindExpressionStartToken(ITextSnapshotReader reader, out int expressionEndOffset)
		{
			// Records where the expression ends (the end of the current token, or the reader
			// offset when there is no token). When the caret token is ")", it jumps back to the
			// matching "(" and returns that token, so the caller parses the whole parenthesized
			// text. If that skip fails, the ")" token itself is returned.
			IToken token = reader.Token;
			expressionEndOffset = (token != null) ? token.EndOffset : reader.Offset;
			if ((token != null) && (token.Id == VBTokenId.CloseParenthesis) && SkipParenthesesReverse(reader, false))
				token = reader.Token;
			return token;
		}

		private static bool SkipArgumentList(ITextSnapshotReader reader)
		{
			// Expects reader.Token to be the non-null "(" that opens an argument list, and scans
			// forward to its matching ")". On success the reader is left on the first significant
			// token after ")". On failure the reader is moved to the end of the "(" or of the last
			// top-level comma, so the caller keeps only complete arguments. For "Foo(a, b"
			// followed by a line starting with Dim, the scan crosses the line end, stops at Dim,
			// and leaves the reader just past the comma after a.
			IToken token = reader.Token;
			int braceDepth = 0;
			int parenthesisDepth = 0;
			int offset = token.EndOffset;

			reader.GoToNextToken(t => IsSignificantToken(t));
			token = reader.Token;
			int count = 0;

			for (; token != null && !reader.IsAtSnapshotEnd; token = reader.Token)
			{
				switch (token.Id)
				{
					case VBTokenId.CloseCurlyBrace:
						// A "}" that closes a brace opened before the argument list means the list
						// was never closed.
						if (--braceDepth < 0)
						{
							reader.Offset = offset;
							return false;
						}
						break;
					case VBTokenId.CloseParenthesis:
						if (--parenthesisDepth >= 0)
							break;

						reader.GoToNextToken(t => IsSignificantToken(t));
						return true;
					case VBTokenId.Comma:
						// Commas inside nested parentheses belong to inner calls and do not move
						// the fallback position.
						if (parenthesisDepth == 0)
							offset = token.EndOffset;
						break;
					// A top-level End keyword ends the scan as an unclosed list.
					case VBTokenId.KeywordEnd:
						if (parenthesisDepth != 0)
							break;

						reader.Offset = offset;
						return false;
					case VBTokenId.OpenCurlyBrace:
						braceDepth++;
						break;
					case VBTokenId.OpenParenthesis:
						parenthesisDepth++;
						break;
					default:
						// Inside nested parentheses any token is allowed; at top level a statement
						// or declaration keyword ends the scan as an unclosed list.
						if (parenthesisDepth != 0 || IsExpressionTokenId(token.Id))
							break;

						reader.Offset = offset;
						return false;
				}

				if (++count > MaxInvocationSearchLookbackTokens)
				{
					reader.Offset = offset;
					return false;
				}

				reader.GoToNextToken(t => IsSignificantToken(t));
			}

			// Hitting the end of the snapshot or a null token also counts as an unclosed list.
			reader.Offset = offset;
			return false;
		}

		private static bool SkipTypeArgumentList(ITextSnapshotReader reader)
		{
			// Expects the reader on the "(" of a "(Of ...)" list, and scans forward over Of,
			// names, dots, commas, question marks, Global, keywords and nested parentheses. On the
			// closing ")" it moves to the next significant token and returns true, so for "List(Of
			// Integer)(" the reader ends on the second "(". Any other token returns false.
			int depth = 0;

			reader.GoToNextToken(t => IsSignificantToken(t));
			IToken token = reader.Token;
			int count = 0;

			while (token != null && !reader.IsAtSnapshotEnd)
			{
				switch (token.Id)
				{
					case VBTokenId.CloseParenthesis:
						if (--depth >= 0)
							break;

						reader.GoToNextToken(t => IsSignificantToken(t));
						return true;
					case VBTokenId.OpenParenthesis:
						depth++;
						break;
					case VBTokenId.Comma:
					case VBTokenId.Dot:
					case VBTokenId.QuestionMark:
					case VBTokenId.Identifier:
					case VBTokenId.KeywordGlobal:
					case VBTokenId.KeywordOf:
						break;
					default:
						if (!NameFormatter.IsKeywordTokenId(token.Id))
							return false;
						break;
				}

				if (++count > MaxInvocationSearchLookbackTokens)
					return false;

				reader.GoToNextToken(t => IsSignificantToken(t));
				token = reader.Token;
			}

			return false;
		}

		private void InitializeTargetRange(DotNetCodeContext context, ITextSnapshotReader reader, IToken relevantToken)
		{
			// The target range covers the token only when it is an identifier, keyword or number;
			// for any other token it is an empty range at the reader offset.
			bool flag = false;

			if (relevantToken.Id == VBTokenId.Identifier)
				flag = true;
			else if (VBTokenId.IsKeywordClassificationType(relevantToken.Id) || VBTokenId.IsNumberClassificationType(relevantToken.Id))
				flag = true;

			context.InitializationSnapshotRange = new TextSnapshotRange(reader.Snapshot, flag ? relevantToken.TextRange : new TextRange(reader.Offset));
			// The target offset starts at the range start and, when the document has .NET parse
			// data, is mapped with TranslateToParseDataSnapshot onto that parse data's snapshot so
			// it can be matched against that AST.
			context.TargetSnapshotOffset = new TextSnapshotOffset(reader.Snapshot, context.InitializationSnapshotRange.Value.StartOffset);
			ICodeDocument value = reader.Snapshot.Document as ICodeDocument;
			if (value != null)
			{
				IDotNetParseData parseData = value.ParseData as IDotNetParseData;
				if (parseData != null)
					context.TargetSnapshotOffset = TranslateToParseDataSnapshot(parseData, context.TargetSnapshotOffset.Value);
			}
		}

		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private void UpdateLocation(DotNetCodeContext context, ITextSnapshotReader reader)
		{
			// Runs only for SelfAndSiblings contexts, after UpdateTargetExpression, and reads the
			// token at the reader's current position to choose context.Location. Many cases apply
			// only when the caret is past the end of the token, so a caret inside or touching a
			// keyword leaves the location unchanged.
			IToken relevantToken = reader.Token;
			if (relevantToken == null)
				return;

			switch (relevantToken.Id)
			{
				// At a line end, the token before it decides: an operator or query keyword that
				// ends a line (or "Order By") means the next line continues an expression.
				case VBTokenId.LineTerminator:
					reader.GoToPreviousToken(t => IsSignificantToken(t));
					relevantToken = reader.Token;
					if (relevantToken == null)
						return;

					switch (relevantToken.Id)
					{
						// "By" alone is not enough; only "Order By" starts an expression.
						case VBTokenId.ContextualKeywordBy:
							reader.GoToPreviousToken(t => IsSignificantToken(t));
							relevantToken = reader.Token;
							if (relevantToken == null || relevantToken.Id != VBTokenId.ContextualKeywordOrder)
								return;

							context.Location = VBContextLocations.ExpressionStart;
							return;

						case VBTokenId.ContextualKeywordSkip:
						case VBTokenId.ContextualKeywordTake:
						case VBTokenId.ContextualKeywordWhere:
						case VBTokenId.KeywordAnd:
						case VBTokenId.KeywordAndAlso:
						case VBTokenId.KeywordLike:
						case VBTokenId.KeywordMod:
						case VBTokenId.KeywordOr:
						case VBTokenId.KeywordOrElse:
						case VBTokenId.KeywordXor:
						case VBTokenId.OperatorStringConcatenation:
						case VBTokenId.OperatorMultiplication:
						case VBTokenId.OperatorAddition:
						case VBTokenId.OperatorSubtraction:
						case VBTokenId.OperatorFloatingPointDivision:
						case VBTokenId.OperatorIntegerDivision:
						case VBTokenId.OperatorExponentiation:
						case VBTokenId.OperatorLessThan:
						case VBTokenId.OperatorGreaterThan:
						case VBTokenId.OperatorLessThanOrEqual:
						case VBTokenId.OperatorGreaterThanOrEqual:
						case VBTokenId.OperatorInequality:
						case VBTokenId.OperatorLeftShift:
						case VBTokenId.OperatorRightShift:
						case VBTokenId.OperatorStringConcatenationAssignment:
						case VBTokenId.OperatorMultiplicationAssignment:
						case VBTokenId.OperatorAdditionAssignment:
						case VBTokenId.OperatorSubtractionAssignment:
						case VBTokenId.OperatorFloatingPointDivisionAssignment:
						case VBTokenId.OperatorIntegerDivisionAssignment:
						case VBTokenId.OperatorExponentiationAssignment:
						case VBTokenId.OperatorLeftShiftAssignment:
						case VBTokenId.OperatorRightShiftAssignment:
							context.Location = VBContextLocations.ExpressionStart;
							return;
					}
					return;

				// A "(" after a conversion keyword, Mid or If opens an expression, while a "("
				// after GetType expects a type.
				case VBTokenId.OpenParenthesis:
					reader.GoToPreviousToken(t => IsSignificantToken(t));
					relevantToken = reader.Token;
					if (relevantToken == null)
						return;

					switch (relevantToken.Id)
					{
						case VBTokenId.ContextualKeywordMid:
						case VBTokenId.KeywordCBool:
						case VBTokenId.KeywordCByte:
						case VBTokenId.KeywordCChar:
						case VBTokenId.KeywordCDate:
						case VBTokenId.KeywordCDbl:
						case VBTokenId.KeywordCDec:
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
						case VBTokenId.KeywordDirectCast:
						case VBTokenId.KeywordIf:
						case VBTokenId.KeywordTryCast:
							context.Location = VBContextLocations.ExpressionStart;
							return;

						case VBTokenId.KeywordGetType:
							context.Location = VBContextLocations.Type;
							return;
					}
					return;

				case VBTokenId.ColonEquals:
				case VBTokenId.OperatorStringConcatenation:
				case VBTokenId.OperatorMultiplication:
				case VBTokenId.OperatorAddition:
				case VBTokenId.OperatorSubtraction:
				case VBTokenId.OperatorFloatingPointDivision:
				case VBTokenId.OperatorIntegerDivision:
				case VBTokenId.OperatorExponentiation:
				case VBTokenId.OperatorLessThan:
				case VBTokenId.OperatorGreaterThan:
				case VBTokenId.OperatorLessThanOrEqual:
				case VBTokenId.OperatorGreaterThanOrEqual:
				case VBTokenId.OperatorInequality:
				case VBTokenId.OperatorLeftShift:
				case VBTokenId.OperatorRightShift:
				case VBTokenId.OperatorStringConcatenationAssignment:
				case VBTokenId.OperatorMultiplicationAssignment:
				case VBTokenId.OperatorAdditionAssignment:
				case VBTokenId.OperatorSubtractionAssignment:
				case VBTokenId.OperatorFloatingPointDivisionAssignment:
				case VBTokenId.OperatorIntegerDivisionAssignment:
				case VBTokenId.OperatorExponentiationAssignment:
				case VBTokenId.OperatorLeftShiftAssignment:
				case VBTokenId.OperatorRightShiftAssignment:
					// "<" inside an attribute section AST node opens an attribute, not a comparison.
					if (relevantToken.Id == VBTokenId.OperatorLessThan && context.Location == null && context.ContainingAstNode != null && context.ContainingAstNode.Id == DotNetAstNodeId.AttributeSection)
					{
						context.Location = VBContextLocations.Attribute;
						return;
					}
					context.Location = VBContextLocations.ExpressionStart;
					return;

				// "Order By" works as on the line-end path, but only once the caret is past "By".
				case VBTokenId.ContextualKeywordBy:
					if (context.SnapshotOffset.Offset <= relevantToken.EndOffset)
						return;

					reader.GoToPreviousToken(t => IsSignificantToken(t));
					relevantToken = reader.Token;
					if (relevantToken == null || relevantToken.Id != VBTokenId.ContextualKeywordOrder)
						return;

					context.Location = VBContextLocations.ExpressionStart;
					return;

				// "As" is followed by a type whatever the caret position.
				case VBTokenId.KeywordAs:
					context.Location = VBContextLocations.Type;
					return;

				// Only "Select Case" starts an expression here; a Case label alone leaves the
				// location unset.
				case VBTokenId.KeywordCase:
					if (context.SnapshotOffset.Offset <= relevantToken.EndOffset)
						return;

					reader.GoToPreviousToken(t => IsSignificantToken(t));
					relevantToken = reader.Token;
					if (relevantToken == null || relevantToken.Id != VBTokenId.KeywordSelect)
						return;

					context.Location = VBContextLocations.ExpressionStart;
					return;

				// "On Error" is followed by a statement form, not an expression, so only a bare
				// Error statement sets the expression start.
				case VBTokenId.KeywordError:
					if (context.SnapshotOffset.Offset <= relevantToken.EndOffset)
						return;

					reader.GoToPreviousToken(t => IsSignificantToken(t));
					relevantToken = reader.Token;
					if (relevantToken != null && relevantToken.Id == VBTokenId.KeywordOn)
						return;

					context.Location = VBContextLocations.ExpressionStart;
					return;

				case VBTokenId.KeywordImports:
					if (context.SnapshotOffset.Offset <= relevantToken.EndOffset)
						return;

					context.Location = VBContextLocations.UsingDirectiveNamespaceOrType;
					return;

				// After New, the location becomes the created type only when there is no target
				// expression yet or it is a qualified name.
				case VBTokenId.KeywordNew:
					if (context.SnapshotOffset.Offset <= relevantToken.EndOffset || (context.TargetExpression != null && !IsQualifiedName(context.TargetExpression)))
						return;

					context.Location = VBContextLocations.ObjectCreationExpressionType;
					return;

				// "Imports Alias =" introduces the aliased namespace or type; every other "=" is
				// followed by an expression.
				case VBTokenId.OperatorEquality:
					reader.GoToPreviousToken(t => IsSignificantToken(t));
					relevantToken = reader.Token;
					if (relevantToken != null && relevantToken.Id == VBTokenId.Identifier)
					{
						reader.GoToPreviousToken(t => IsSignificantToken(t));
						relevantToken = reader.Token;
						if (relevantToken != null && relevantToken.Id == VBTokenId.KeywordImports)
						{
							context.Location = VBContextLocations.UsingDirectiveAliasedNamespaceOrType;
							return;
						}
					}
					context.Location = VBContextLocations.ExpressionStart;
					return;

				case VBTokenId.ContextualKeywordSkip:
				case VBTokenId.ContextualKeywordTake:
				case VBTokenId.ContextualKeywordWhere:
				case VBTokenId.KeywordAddHandler:
				case VBTokenId.KeywordAddressOf:
				case VBTokenId.KeywordAnd:
				case VBTokenId.KeywordAndAlso:
				case VBTokenId.KeywordCall:
				case VBTokenId.KeywordEach:
				case VBTokenId.KeywordElseIf:
				case VBTokenId.KeywordErase:
				case VBTokenId.KeywordFor:
				case VBTokenId.KeywordIf:
				case VBTokenId.KeywordIn:
				case VBTokenId.KeywordLike:
				case VBTokenId.KeywordMod:
				case VBTokenId.KeywordNext:
				case VBTokenId.KeywordNot:
				case VBTokenId.KeywordOr:
				case VBTokenId.KeywordOrElse:
				case VBTokenId.KeywordReDim:
				case VBTokenId.KeywordRemoveHandler:
				case VBTokenId.KeywordReturn:
				case VBTokenId.KeywordSelect:
				case VBTokenId.KeywordSyncLock:
				case VBTokenId.KeywordThrow:
				case VBTokenId.KeywordTo:
				case VBTokenId.KeywordTypeOf:
				case VBTokenId.KeywordUntil:
				case VBTokenId.KeywordWhen:
				case VBTokenId.KeywordWhile:
				case VBTokenId.KeywordWith:
				case VBTokenId.KeywordXor:
					// These keywords are followed by an expression once the caret has moved past
					// them.
					if (context.SnapshotOffset.Offset <= relevantToken.EndOffset)
						return;

					context.Location = VBContextLocations.ExpressionStart;
					return;

				default:
					// Other tokens give the attribute location only inside an attribute section,
					// and only if no location was set earlier.
					if (context.Location == null && context.ContainingAstNode != null && context.ContainingAstNode.Id == DotNetAstNodeId.AttributeSection)
						context.Location = VBContextLocations.Attribute;
					return;
			}
		}

		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private void UpdateTargetExpression(DotNetCodeContext context, ITextSnapshotReader reader)
		{
			// Decides what the caret is on and fills the target expression. Comments, literals,
			// documentation comments and preprocessor directives only set a location and return.
			// Otherwise it finds the token that starts the expression ending at the caret and
			// parses the text from there to the end offset, by token kind. For SelfAndSiblings
			// contexts the reader is left at the expression start for UpdateLocation.
			IToken token = reader.Token;
			if (token == null)
				return;

			switch (token.LexicalStateId)
			{
				case VBLexicalStateId.Default:
					switch (token.Id)
					{
						// A caret at a line end right after a comment is still in that comment.
						case VBTokenId.LineTerminator:
							IToken previousToken = reader.PeekTokenReverse();
							if (previousToken != null)
							{
								switch (previousToken.Id)
								{
									case VBTokenId.CommentSingleLine:
									case VBTokenId.CommentRem:
										context.Location = VBContextLocations.Comment;
										return;
								}
							}
							break;
						case VBTokenId.CommentSingleLine:
						case VBTokenId.CommentRem:
							// At the very start of a comment or literal the caret still belongs to
							// the code before it, so these cases fall through.
							if (!reader.IsAtTokenStart)
							{
								context.Location = VBContextLocations.Comment;
								return;
							}
							break;
						case VBTokenId.LiteralCharacter:
							if (!reader.IsAtTokenStart)
							{
								context.Location = VBContextLocations.LiteralCharacter;
								return;
							}
							break;
						case VBTokenId.LiteralString:
							if (!reader.IsAtTokenStart)
							{
								context.Location = VBContextLocations.LiteralString;
								return;
							}
							break;
					}
					break;
				case VBLexicalStateId.DocumentationComment:
					context.Location = VBContextLocations.DocumentationComment;
					return;
				case VBLexicalStateId.PreprocessorDirective:
					context.Location = VBContextLocations.PreprocessorDirective;
					return;
			}

			// For SelfAndSiblings with the caret at the start of a separator, operator or literal,
			// the expression that ends just before the caret is wanted. For "foo.Bar|)" the caret
			// is at the start of ")", so the token moves back to Bar.
			if (context.Kind == DotNetContextKind.SelfAndSiblings && reader.IsAtTokenStart)
			{
				switch (token.Id)
				{
					case InvalidTokenId:
					case VBTokenId.Whitespace:
					case VBTokenId.LineTerminator:
					case VBTokenId.LineContinuation:
					case VBTokenId.OpenParenthesis:
					case VBTokenId.CloseParenthesis:
					case VBTokenId.OpenCurlyBrace:
					case VBTokenId.CloseCurlyBrace:
					case VBTokenId.OpenSquareBrace:
					case VBTokenId.CloseSquareBrace:
					case VBTokenId.Comma:
					case VBTokenId.Dot:
					case VBTokenId.Colon:
					case VBTokenId.ColonEquals:
					case VBTokenId.ExclamationPoint:
					case VBTokenId.QuestionMark:
					case VBTokenId.DotAt:
					case VBTokenId.TripleDot:
					case VBTokenId.CommentSingleLine:
					case VBTokenId.CommentRem:
					case VBTokenId.DocumentationCommentDelimiter:
					case VBTokenId.LiteralDecimalInteger:
					case VBTokenId.LiteralHexadecimalInteger:
					case VBTokenId.LiteralOctalInteger:
					case VBTokenId.LiteralFloatingPoint:
					case VBTokenId.LiteralCharacter:
					case VBTokenId.LiteralString:
					case VBTokenId.LiteralDate:
					case VBTokenId.LiteralXml:
					case VBTokenId.XmlAttribute:
					case VBTokenId.OperatorStringConcatenation:
					case VBTokenId.OperatorMultiplication:
					case VBTokenId.OperatorAddition:
					case VBTokenId.OperatorSubtraction:
					case VBTokenId.OperatorFloatingPointDivision:
					case VBTokenId.OperatorIntegerDivision:
					case VBTokenId.OperatorExponentiation:
					case VBTokenId.OperatorLessThan:
					case VBTokenId.OperatorEquality:
					case VBTokenId.OperatorGreaterThan:
					case VBTokenId.OperatorLessThanOrEqual:
					case VBTokenId.OperatorGreaterThanOrEqual:
					case VBTokenId.OperatorInequality:
					case VBTokenId.OperatorLeftShift:
					case VBTokenId.OperatorRightShift:
					case VBTokenId.OperatorStringConcatenationAssignment:
					case VBTokenId.OperatorMultiplicationAssignment:
					case VBTokenId.OperatorAdditionAssignment:
					case VBTokenId.OperatorSubtractionAssignment:
					case VBTokenId.OperatorFloatingPointDivisionAssignment:
					case VBTokenId.OperatorIntegerDivisionAssignment:
					case VBTokenId.OperatorExponentiationAssignment:
					case VBTokenId.OperatorLeftShiftAssignment:
					case VBTokenId.OperatorRightShiftAssignment:
						IToken precedingToken = reader.PeekTokenReverse();
						if (precedingToken != null)
						{
							switch (precedingToken.Id)
							{
								case VBTokenId.Identifier:
								case VBTokenId.KeywordGlobal:
								case VBTokenId.KeywordMe:
									token = precedingToken;
									// Moving one character back puts the reader inside the
									// preceding token, which later helpers then read as
									// reader.Token.
									reader.ReadCharacterReverse();
									break;
								default:
									if (NameFormatter.IsKeywordTokenId(precedingToken.Id) || NameFormatter.IsLiteralTokenId(precedingToken.Id))
									{
										token = precedingToken;
										reader.ReadCharacterReverse();
									}
									break;
							}
						}
						break;
				}
			}

			// The target range is set from the chosen token before the reader moves back to the
			// expression start.
			InitializeTargetRange(context, reader, token);

			int expressionEndOffset = token != null ? token.EndOffset : reader.Offset;

			// Only SelfAndSiblings contexts extend back over a closing parenthesis to a
			// parenthesized expression; the other kinds keep the token at the caret.
			if (context.Kind == DotNetContextKind.SelfAndSiblings)
				token = FindExpressionStartToken(reader, out expressionEndOffset);

			if (token == null)
				return;

			switch (token.Id)
			{
				// A parenthesized expression is parsed from its "(" to the recorded end offset;
				// other kinds never get here with their own "(".
				case VBTokenId.OpenParenthesis:
					if (context.Kind != DotNetContextKind.SelfAndSiblings)
						return;

					SetTargetExpression(context, ParseExpression(reader.Snapshot.GetSubstring(new TextRange(token.StartOffset, expressionEndOffset))), new TextSnapshotOffset(reader.Snapshot, token.StartOffset));
					return;

				case VBTokenId.Identifier:
					// Identifiers are widened into full member access or invocation text.
					UpdateMemberAccessTargetExpression(context, reader, expressionEndOffset);
					return;

				case VBTokenId.KeywordDim:
					// Only Self contexts on Dim get the inferred local variable type, which
					// becomes both the target and the containing node.
					if (context.Kind != DotNetContextKind.Self)
						return;

					Expression variableType = GetVariableTypeExpression(new TextSnapshotOffset(reader.Snapshot, token.StartOffset));
					if (variableType == null)
						return;

					context.TargetExpression = variableType;
					context.ContainingAstNode = variableType;
					context.Location = VBContextLocations.ImplicitLocalVariableType;
					return;

				case VBTokenId.KeywordGlobal:
					// A lone Global becomes an empty global member access.
					MemberAccess memberAccess = new MemberAccess();
					memberAccess.Kind = MemberAccessKind.Global;
					SetTargetExpression(context, memberAccess, new TextSnapshotOffset(reader.Snapshot, token.StartOffset));
					return;

				case VBTokenId.ContextualKeywordMid:
				case VBTokenId.KeywordCBool:
				case VBTokenId.KeywordCByte:
				case VBTokenId.KeywordCChar:
				case VBTokenId.KeywordCDate:
				case VBTokenId.KeywordCDbl:
				case VBTokenId.KeywordCDec:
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
				case VBTokenId.KeywordDirectCast:
				case VBTokenId.KeywordGetType:
				case VBTokenId.KeywordIf:
				case VBTokenId.KeywordTryCast:
					// Conversion and cast keywords, GetType and If are parsed with their full text
					// up to the end offset.
					SetTargetExpression(context, ParseExpression(reader.Snapshot.GetSubstring(new TextRange(token.StartOffset, expressionEndOffset))), new TextSnapshotOffset(reader.Snapshot, token.StartOffset));
					return;
			}

			// Any other keyword goes through ParseValidPartialExpression with its token text; Me
			// and literals are parsed from their text.
			if (NameFormatter.IsKeywordTokenId(token.Id))
				SetTargetExpression(context, ParseValidPartialExpression(reader.TokenText), new TextSnapshotOffset(reader.Snapshot, token.StartOffset));
			else if (token.Id == VBTokenId.KeywordMe || NameFormatter.IsLiteralTokenId(token.Id))
				SetTargetExpression(context, ParseExpression(reader.Snapshot.GetSubstring(new TextRange(token.StartOffset, expressionEndOffset))), new TextSnapshotOffset(reader.Snapshot, token.StartOffset));
		}

		[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Text.Languages.VB.Implementation.VBContextFactory.ParseExpression(System.String)")]
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private void UpdateMemberAccessTargetExpression(DotNetCodeContext context, ITextSnapshotReader reader, int endOffset)
		{
			// Rebuilds the whole member access or invocation around the identifier at the reader.
			// The forward pass extends the end over a following "(Of ...)" list and an argument
			// list, and marks an invocation. The backward pass extends the start over dots, line
			// ends before dots, parenthesized groups and name-like tokens. For "x = a.b.c" with
			// the caret on c, the backward pass stops at "=", and the parsed text is "a.b.c".
			IToken token = reader.Token;
			if (token == null)
				return;

			TextRange tokenRange = token.TextRange;
			int startOffset = token.StartOffset;

			reader.GoToNextToken(t => IsSignificantToken(t));
			IToken nextToken = reader.Token;
			bool isInvocation = false;
			int? argumentListOffset = null;
			string closingText = string.Empty;

			// Look past "(" to tell a type argument list from an argument list, then reset the
			// reader to "(" so the skip helpers start there.
			if (nextToken != null && nextToken.Id == VBTokenId.OpenParenthesis)
			{
				int openParenthesisOffset = nextToken.StartOffset;
				reader.GoToNextToken(t => IsSignificantToken(t));
				nextToken = reader.Token;
				reader.Offset = openParenthesisOffset;

				if (nextToken != null && nextToken.Id == VBTokenId.KeywordOf)
				{
					// An argument list counts only when one directly follows the type argument
					// list, as in "Foo(Of T)(x)".
					if (SkipTypeArgumentList(reader))
					{
						endOffset = Math.Max(endOffset, reader.Offset);
						nextToken = reader.Token;
						if (nextToken != null && nextToken.Id == VBTokenId.OpenParenthesis)
						{
							argumentListOffset = nextToken.StartOffset;
							if (!SkipArgumentList(reader))
								closingText = ResourceStrings.GetStringAt(19537);
							endOffset = Math.Max(endOffset, reader.Offset);
							isInvocation = true;
						}
					}
				}
				else
				{
					argumentListOffset = openParenthesisOffset;
					if (!SkipArgumentList(reader))
						closingText = ResourceStrings.GetStringAt(19537);
					// After a failed skip the reader is at the last top-level comma, so the end
					// offset keeps the complete arguments.
					endOffset = Math.Max(endOffset, reader.Offset);
					isInvocation = true;
				}
			}

			// Backward pass: each time round, the start moves over one dot and the token before
			// it.
			reader.Offset = tokenRange.StartOffset;
			while (!reader.IsAtSnapshotStart)
			{
				reader.GoToPreviousToken(t => IsSignificantToken(t));
				token = reader.Token;
				if (token == null)
					break;

				if (token.Id != VBTokenId.Dot)
				{
					switch (token.Id)
					{
						// A line end before the current start is crossed only if a dot ends the
						// previous line.
						case VBTokenId.LineTerminator:
							reader.GoToPreviousToken(t => IsSignificantToken(t));
							token = reader.Token;
							break;
						// New counts as part of the text only when an argument list was found, so
						// "New Foo(x)" is parsed as a whole; the loop then stops, since New is not
						// a dot.
						case VBTokenId.KeywordNew:
							if (isInvocation)
								startOffset = token.StartOffset;
							break;
					}

					if (token == null || token.Id != VBTokenId.Dot)
						break;
				}

				// A dot belongs to the expression; next comes the token that the dot is applied
				// to.
				startOffset = token.StartOffset;
				reader.GoToPreviousToken(t => IsSignificantToken(t));
				token = reader.Token;
				if (token == null)
					break;

				if (token.Id != VBTokenId.Identifier)
				{
					// Trailing parenthesized groups, as in "Foo(1).Bar", are skipped to reach the
					// token before them.
					while (token.Id == VBTokenId.CloseParenthesis)
					{
						if (!SkipParenthesesReverse(reader, true))
							break;

						token = reader.Token;
						if (token == null)
							break;

						switch (token.Id)
						{
							case VBTokenId.LineTerminator:
							case VBTokenId.OpenParenthesis:
							case VBTokenId.OpenCurlyBrace:
							case VBTokenId.OpenSquareBrace:
							case VBTokenId.Comma:
							case VBTokenId.ColonEquals:
							case VBTokenId.OperatorStringConcatenation:
							case VBTokenId.OperatorMultiplication:
							case VBTokenId.OperatorAddition:
							case VBTokenId.OperatorSubtraction:
							case VBTokenId.OperatorFloatingPointDivision:
							case VBTokenId.OperatorIntegerDivision:
							case VBTokenId.OperatorExponentiation:
							case VBTokenId.OperatorLessThan:
							case VBTokenId.OperatorEquality:
							case VBTokenId.OperatorGreaterThan:
							case VBTokenId.OperatorLessThanOrEqual:
							case VBTokenId.OperatorGreaterThanOrEqual:
							case VBTokenId.OperatorInequality:
							case VBTokenId.OperatorLeftShift:
							case VBTokenId.OperatorRightShift:
							case VBTokenId.OperatorStringConcatenationAssignment:
							case VBTokenId.OperatorMultiplicationAssignment:
							case VBTokenId.OperatorAdditionAssignment:
							case VBTokenId.OperatorSubtractionAssignment:
							case VBTokenId.OperatorFloatingPointDivisionAssignment:
							case VBTokenId.OperatorIntegerDivisionAssignment:
							case VBTokenId.OperatorExponentiationAssignment:
							case VBTokenId.OperatorLeftShiftAssignment:
							case VBTokenId.OperatorRightShiftAssignment:
								// When an operator, separator, line end or opener comes before the
								// group, the expression starts right after that token, so "x =
								// (a).b" starts at "(a)".
								startOffset = token.EndOffset;
								break;

							case VBTokenId.LiteralString:
							case VBTokenId.ContextualKeywordMid:
							case VBTokenId.KeywordCBool:
							case VBTokenId.KeywordCByte:
							case VBTokenId.KeywordCChar:
							case VBTokenId.KeywordCDate:
							case VBTokenId.KeywordCDbl:
							case VBTokenId.KeywordCDec:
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
							case VBTokenId.KeywordDirectCast:
							case VBTokenId.KeywordGetType:
							case VBTokenId.KeywordGetXmlNamespace:
							case VBTokenId.KeywordIf:
							case VBTokenId.KeywordMe:
							case VBTokenId.KeywordMyBase:
							case VBTokenId.KeywordTryCast:
								startOffset = token.StartOffset;
								break;

							case VBTokenId.Identifier:
								startOffset = token.StartOffset;
								isInvocation = true;
								break;
						}
					}

					if (token == null)
						break;

					// An identifier before the group continues the walk for further dots.
					if (token.Id == VBTokenId.Identifier)
					{
						startOffset = token.StartOffset;
						continue;
					}

					// A name-like token before the dot ends the walk and is included in the
					// expression; any other token ends the walk and is left out.
					if (token.Id != VBTokenId.KeywordGlobal && token.Id != VBTokenId.KeywordMyClass && token.Id != VBTokenId.KeywordMyBase && token.Id != VBTokenId.KeywordMe && !NameFormatter.IsKeywordTokenId(token.Id) && !NameFormatter.IsLiteralTokenId(token.Id))
						break;

					startOffset = token.StartOffset;
					break;
				}

				// A plain identifier before the dot becomes the new start, and the loop looks for
				// another dot before it.
				startOffset = token.StartOffset;
			}

			string text = reader.Snapshot.GetSubstring(new TextRange(startOffset, endOffset)).Trim();
			string expressionText = text;
			// Runs only when an argument list was left unclosed. The text then gets one of two
			// resource-string suffixes, chosen by what it already ends with.
			if (closingText == ResourceStrings.GetStringAt(19537))
			{
				if (expressionText.EndsWith(ResourceStrings.GetStringAt(6036), StringComparison.Ordinal))
					expressionText += ResourceStrings.GetStringAt(24734);
				else if (!expressionText.EndsWith(ResourceStrings.GetStringAt(6021), StringComparison.Ordinal))
					expressionText += ResourceStrings.GetStringAt(6021);
			}

			Expression expression = ParseExpression(expressionText);
			// If the completed text still fails to parse, the argument list is cut off and
			// closingText is put in its place, so the target is at least the invoked member.
			if (expression == null && argumentListOffset.HasValue)
			{
				if (!string.IsNullOrEmpty(closingText))
				{
					text = text.Substring(0, Math.Max(0, argumentListOffset.Value - startOffset)) + closingText;
					expression = ParseExpression(text);
				}
			}

			SetTargetExpression(context, expression, new TextSnapshotOffset(reader.Snapshot, startOffset));
			// When the base class's IsNameInContext accepts the parsed expression, the location
			// becomes Attribute.
			if (DotNetContextFactoryBase.IsNameInContext(expression))
				context.Location = VBContextLocations.Attribute;
		}

		/// <summary>
		/// Creates a context for the specified snapshot offset.
		/// </summary>
		/// <param name="snapshotOffset">The snapshot offset for which a context should be created.</param>
		/// <param name="kind">The <see cref="DotNetContextKind"/> of context to create.</param>
		/// <returns>An <see cref="IDotNetContext"/> instance.</returns>
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
		public override IDotNetContext CreateContext(TextSnapshotOffset snapshotOffset, DotNetContextKind kind)
		{
			// Get a reader
			ITextSnapshot snapshot = snapshotOffset.Snapshot;
			// Returns null when the snapshot's document is not a code document or no reader can be
			// made.
			ICodeDocument document = snapshot.Document as ICodeDocument;
			if (document == null) return null;
			ITextSnapshotReader reader = snapshotOffset.Snapshot.GetReader(snapshotOffset.Offset);
			if (reader == null) return null;

			// Initialize the context
			DotNetCodeContext context = new DotNetCodeContext(snapshotOffset, kind);
			// The project assembly comes from the document language's services, when the document
			// has a language.
			if (document.Language != null)
				context.ProjectAssembly = document.Language.GetService<IProjectAssembly>();

			// For ContainingInvocation, a caret that is not inside an argument list yields a
			// context with no target. Otherwise the reader sits on the invoked name, so the next
			// call builds the invoked expression.
			if (kind == DotNetContextKind.ContainingInvocation && !GoToContainingInvocation(context, reader))
				return context;
			// When no target or containing node was found, the target is then set to null at the
			// caret offset.
			UpdateTargetExpression(context, reader);

			// Clean up
			if (context.TargetExpression == null && context.ContainingAstNode == null)
				SetTargetExpression(context, null, new TextSnapshotOffset(reader.Snapshot, (int)snapshotOffset));

			// Location is refined only for SelfAndSiblings, using where UpdateTargetExpression
			// left the reader.
			if (context.Kind == DotNetContextKind.SelfAndSiblings)
				UpdateLocation(context, reader);

			// For invocation contexts, the base class's ResetTargetExpression is applied to the
			// invoked expression that was found.
			if (kind == DotNetContextKind.ContainingInvocation && context.TargetExpression != null)
				DotNetContextFactoryBase.ResetTargetExpression(context);

			return context;
		}
	}
}
