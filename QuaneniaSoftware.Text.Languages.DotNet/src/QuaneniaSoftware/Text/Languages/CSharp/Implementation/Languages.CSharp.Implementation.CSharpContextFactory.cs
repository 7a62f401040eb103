/*
 * Builds a code context for an offset in a C# text snapshot by scanning tokens backward and
 * forward with one snapshot reader. CreateContext creates a DotNetCodeContext and, for the
 * containing-invocation kind, first walks back to the enclosing argument list to record argument
 * positions. UpdateTarget then either sets a lexical location (comment, literal, directive) or
 * finds the span of the target expression, re-parses that text with CSharpParser and stores the
 * result. UpdateLocation refines the location for self-and-siblings contexts. Every helper moves
 * the shared reader and leaves it where the next step expects it, so call order matters; the step
 * constants bound each scan.
 */
using System;
using QuaneniaSoftware.Text.Lexing;
using CodeContexts;
using Diagnostics;

namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation
{
	/// <summary>
	/// Creates <see cref="QuaneniaSoftware.Text.Languages.DotNet.IDotNetContext"/> instances for C# code.
	/// </summary>
	public partial class CSharpContextFactory : QuaneniaSoftware.Text.Languages.DotNet.Implementation.DotNetContextFactoryBase {
		
		// Maximum number of steps to go in the editor while looking for context information
		private const int MaxEditorSteps = 200;
		/// <summary>
		/// Budget for FindContainingInvocation, measured in characters as startOffset minus the
		/// reader offset, not in tokens. For example, starting at 1000 with the reader at 499 gives
		/// 501, which exceeds 500 and stops the search. The budget applies only until an argument
		/// index is known.
		/// </summary>
		private const int MaxExpressionSteps = 500;

		/// <summary>
		/// Looks up the keyword text through DiagnosticMessages.GetMessage and keeps only the part
		/// after the last dot. It builds a member access with that name whose target is a
		/// global-kind member access named by a resource string. A lookup result of "A.B.C" yields
		/// the name "C". It returns null when the lookup gives null or the result contains no dot.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId="QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.SimpleName.#ctor(System.String,QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.QualifiedName[])")]
		private static QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.Expression CreatePredefinedTypeExpression(string keyword) {
			string typeName = DiagnosticMessages.GetMessage(keyword);
			if (typeName == null)
				return null;
			int index = typeName.LastIndexOf('.');
			if (index == -1)
				return null;
			return new QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.MemberAccess {
				TargetExpression = new QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.MemberAccess {
					Kind = QuaneniaSoftware.Text.Languages.DotNet.Ast.MemberAccessKind.Global,
					Name = new QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.SimpleName(Resources2.ResourceStrings.GetStringAt(5065), new QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.QualifiedName[0])
				},
				Name = new QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.SimpleName(typeName.Substring(index + 1), new QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.QualifiedName[0])
			};
		}

		/// <summary>
		/// Walks backward from the reader to the unmatched '(' or '[' enclosing the offset.
		/// Balanced groups are skipped whole and commas are counted to set ArgumentIndex and the
		/// offsets of the argument and the list. It returns true only when the token before the
		/// opener can name what is invoked or indexed, leaving the reader on that token. Context
		/// fields set along the way remain set even when it returns false.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private static bool FindContainingInvocation(DotNetCodeContext context, ITextSnapshotReader reader) {
			int startOffset = reader.Offset;
			IToken token = reader.ReadTokenReverse();
			while (token != null) {
				// The budget applies only while no comma or opener has been crossed; once inside
				// an argument list, the scan may go back as far as needed to find its opener.
				if (!context.ArgumentIndex.HasValue && startOffset - reader.Offset > MaxExpressionSteps)
					return false;
				switch (token.Id) {
					case CSharpTokenId.CloseCurlyBrace:
						// A closed group is skipped as a unit so that commas inside nested
						// lambdas, initializers or calls are not counted; an unmatched closer ends
						// the search with false.
						if (!reader.GoToPreviousMatchingTokenById(CSharpTokenId.CloseCurlyBrace, CSharpTokenId.OpenCurlyBrace))
							return false;
						break;
					case CSharpTokenId.CloseParenthesis:
						if (!reader.GoToPreviousMatchingTokenById(CSharpTokenId.CloseParenthesis, CSharpTokenId.OpenParenthesis))
							return false;
						break;
					case CSharpTokenId.CloseSquareBrace:
						if (!reader.GoToPreviousMatchingTokenById(CSharpTokenId.CloseSquareBrace, CSharpTokenId.OpenSquareBrace))
							return false;
						break;
					// Reading backward, the first comma found is the one just before the offset's
					// argument, so its end marks where that argument starts. In f(a, b, |c) the
					// comma after b gives index 1, the comma after a raises it to 2, and '('
					// leaves it at 2.
					case CSharpTokenId.Comma:
						if (context.ArgumentIndex.HasValue)
							context.ArgumentIndex = context.ArgumentIndex + 1;
						else {
							context.ArgumentIndex = 1;
							context.ArgumentSnapshotOffset = new TextSnapshotOffset(reader.Snapshot, token.EndOffset);
						}
						break;
					case CSharpTokenId.OpenSquareBrace:
					case CSharpTokenId.OpenParenthesis:
						// With no comma crossed, the offset lies in the first argument, so the
						// index is 0 and the argument starts where the list starts.
						context.ArgumentListSnapshotOffset = new TextSnapshotOffset(reader.Snapshot, token.EndOffset);
						if (!context.ArgumentIndex.HasValue) {
							context.ArgumentIndex = 0;
							context.ArgumentSnapshotOffset = context.ArgumentListSnapshotOffset;
						}
						reader.GoToPreviousToken(IsSignificantToken);
						token = reader.Token;
						// A '>' before the opener means a generic call such as M<T>(, so the type
						// arguments are skipped to reach the name.
						if (token != null && token.Id == CSharpTokenId.OperatorGreaterThan) {
							if (!SkipTypeArgumentsReverse(reader))
								return false;
							token = reader.Token;
						}
						if (token != null) {
							switch (token.Id) {
								case CSharpTokenId.LiteralString:
								case CSharpTokenId.LiteralVerbatimString:
								case CSharpTokenId.Identifier:
								case CSharpTokenId.KeywordBase:
								case CSharpTokenId.KeywordThis:
									return true;
							}
							// Any other token before the opener is accepted only if
							// DiagnosticMessages.IsPunctuationCode accepts its id.
							return DiagnosticMessages.IsPunctuationCode(token.Id);
						}
						return false;
					default:
						// Tokens such as an unmatched '{', ';' or statement and modifier keywords
						// show that the scan has left any expression, so the search fails there.
						if (!CanBeInArgumentList(token.Id))
							return false;
						break;
				}
				token = reader.ReadTokenReverse();
			}
			return false;
		}

		/// <summary>
		/// Returns false for tokens that cannot occur inside an argument list: '{', ';',
		/// documentation comment tokens, statement and modifier keywords, and the contextual
		/// keywords get, set, var and yield. All other ids return true. A '{' only reaches here
		/// when it is unmatched, because matched braces are skipped earlier.
		/// </summary>
		private static bool CanBeInArgumentList(int tokenId) {
			switch (tokenId) {
				case CSharpTokenId.OpenCurlyBrace:
				case CSharpTokenId.SemiColon:
				case CSharpTokenId.DocumentationCommentDelimiter:
				case CSharpTokenId.DocumentationCommentTag:
				case CSharpTokenId.DocumentationCommentText:
				case CSharpTokenId.KeywordAbstract:
				case CSharpTokenId.KeywordBreak:
				case CSharpTokenId.KeywordCase:
				case CSharpTokenId.KeywordCatch:
				case CSharpTokenId.KeywordClass:
				case CSharpTokenId.KeywordConst:
				case CSharpTokenId.KeywordContinue:
				case CSharpTokenId.KeywordDo:
				case CSharpTokenId.KeywordElse:
				case CSharpTokenId.KeywordEnum:
				case CSharpTokenId.KeywordEvent:
				case CSharpTokenId.KeywordExplicit:
				case CSharpTokenId.KeywordExtern:
				case CSharpTokenId.KeywordFinally:
				case CSharpTokenId.KeywordFixed:
				case CSharpTokenId.KeywordFor:
				case CSharpTokenId.KeywordForEach:
				case CSharpTokenId.KeywordGoto:
				case CSharpTokenId.KeywordIf:
				case CSharpTokenId.KeywordImplicit:
				case CSharpTokenId.KeywordInterface:
				case CSharpTokenId.KeywordInternal:
				case CSharpTokenId.KeywordLock:
				case CSharpTokenId.KeywordNamespace:
				case CSharpTokenId.KeywordOperator:
				case CSharpTokenId.KeywordOverride:
				case CSharpTokenId.KeywordPrivate:
				case CSharpTokenId.KeywordProtected:
				case CSharpTokenId.KeywordPublic:
				case CSharpTokenId.KeywordReadOnly:
				case CSharpTokenId.KeywordReturn:
				case CSharpTokenId.KeywordSealed:
				case CSharpTokenId.KeywordStackAlloc:
				case CSharpTokenId.KeywordStatic:
				case CSharpTokenId.KeywordStruct:
				case CSharpTokenId.KeywordSwitch:
				case CSharpTokenId.KeywordThrow:
				case CSharpTokenId.KeywordTry:
				case CSharpTokenId.KeywordUnsafe:
				case CSharpTokenId.KeywordUsing:
				case CSharpTokenId.KeywordVirtual:
				case CSharpTokenId.KeywordVolatile:
				case CSharpTokenId.KeywordWhile:
				case CSharpTokenId.ContextualKeywordGet:
				case CSharpTokenId.ContextualKeywordSet:
				case CSharpTokenId.ContextualKeywordVar:
				case CSharpTokenId.ContextualKeywordYield:
					return false;
			}
			return true;
		}

		/// <summary>
		/// Predicate passed to the reader's navigation calls: whitespace, line terminators and
		/// single-line and multi-line comments are skipped, every other token counts, and null also
		/// returns true.
		/// </summary>
		private static bool IsSignificantToken(IToken token) {
			if (token == null)
				return true;
			switch (token.Id) {
				case CSharpTokenId.Whitespace:
				case CSharpTokenId.LineTerminator:
				case CSharpTokenId.CommentSingleLine:
				case CSharpTokenId.CommentMultiLine:
					return false;
			}
			return true;
		}

		/// <summary>
		/// Parses the specified expression into a <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.Expression"/> instance; returns <c>null</c> if the parse fails or does not cover the entire text.
		/// </summary>
		/// <param name="expression">The expression being parsed.</param>
		/// <returns>The <see cref="QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.Expression"/> instance representing the parsed expression.</returns>
		private static QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.Expression ParseExpression(string expression) {
			var data = CSharpParser.ParseExpression(expression);
			if (data == null)
				return null;

			var e = data.Ast as QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.Expression;
			// A parse that ends before the end of the text is treated as failure, so callers never
			// get an expression that covers only a prefix of the extracted span.
			return (e != null && e.EndOffset == expression.Length) ? e : null;
		}

		/// <summary>
		/// From a ')' or ']' under the reader, moves back to the opener that matches it, tracking
		/// each bracket kind at its own depth. It succeeds only when the opener's kind matches the
		/// start: '(' when it began on ')', and '[' otherwise. An unmatched '{' fails because the
		/// scan has left the enclosing block. Starting on ']' in a[b(c)], the ')' raises the paren
		/// depth to 1, the '(' lowers it to 0, and the '[' drives the bracket depth to -1,
		/// returning true.
		/// </summary>
		private static bool SkipToOpeningToken(ITextSnapshotReader reader, bool moveBeforeOpeningToken) {
			IToken token = reader.Token;
			int braceDepth = 0, bracketDepth = 0, parenDepth = 0;
			// The starting token is recorded here and then stepped over before counting, so it
			// never enters the depth counters.
			bool startsWithParenthesis = (token != null && token.Id == CSharpTokenId.CloseParenthesis);
			reader.GoToPreviousToken(IsSignificantToken);
			token = reader.Token;
			for (int steps = 0; token != null; token = reader.Token) {
				switch (token.Id) {
					case CSharpTokenId.CloseCurlyBrace:
						braceDepth++;
						break;
					case CSharpTokenId.CloseParenthesis:
						parenDepth++;
						break;
					case CSharpTokenId.CloseSquareBrace:
						bracketDepth++;
						break;
					case CSharpTokenId.OpenCurlyBrace:
						if (--braceDepth < 0)
							return false;
						break;
					case CSharpTokenId.OpenParenthesis:
						if (--parenDepth < 0) {
							// With moveBeforeOpeningToken the reader ends on the token before the
							// opener, such as the name of a call; otherwise it stays on the
							// opener.
							if (moveBeforeOpeningToken)
								reader.GoToPreviousToken(IsSignificantToken);
							return startsWithParenthesis;
						}
						break;
					case CSharpTokenId.OpenSquareBrace:
						if (--bracketDepth < 0) {
							if (moveBeforeOpeningToken)
								reader.GoToPreviousToken(IsSignificantToken);
							return !startsWithParenthesis;
						}
						break;
				}
				// Reaching the start of the snapshot, or passing MaxEditorSteps tokens, ends the
				// scan with false.
				if (reader.IsAtSnapshotStart)
					break;
				if (++steps > MaxEditorSteps)
					return false;
				reader.GoToPreviousToken(IsSignificantToken);
			}
			return false;
		}

		/// <summary>
		/// Records where the expression ends: the end of the current token, or the reader offset
		/// when there is none. When the current token is ')' and it matches back to '(', that '('
		/// becomes the start token of a parenthesized expression; if the match fails, the returned
		/// token is the ')' itself.
		/// </summary>
		private static IToken FindExpressionStartToken(ITextSnapshotReader reader, out int expressionEndOffset) {
			IToken token = reader.Token;
			expressionEndOffset = ((token != null) ? token.EndOffset : reader.Offset);
			if ((token != null) && (token.Id == CSharpTokenId.CloseParenthesis) && SkipToOpeningToken(reader, false))
				token = reader.Token;
			return token;
		}

		/// <summary>
		/// Called with the reader on '('. It moves forward to the matching ')' and then to the
		/// token after it, returning true. On an unmatched '}', a ';', the end of the text or more
		/// than MaxEditorSteps tokens, the reader is put back at the end of the '(' or of the last
		/// top-level comma, and the method returns false. For f(a, b; the reader ends just after
		/// the comma. Square brackets are not tracked.
		/// </summary>
		private static bool SkipArgumentList(ITextSnapshotReader reader) {
			int offset = reader.Token.EndOffset;
			int braceDepth = 0, parenDepth = 0;
			// The reader moves past the '(' before counting, so top-level arguments sit at depth 0
			// and the matching ')' drives the depth to -1.
			reader.GoToNextToken(IsSignificantToken);
			for (int steps = 0; (reader.Token != null) && !reader.IsAtSnapshotEnd; steps++) {
				switch (reader.Token.Id) {
					case CSharpTokenId.OpenCurlyBrace:
						braceDepth++;
						break;
					case CSharpTokenId.CloseCurlyBrace:
						if (--braceDepth < 0) {
							reader.Offset = offset;
							return false;
						}
						break;
					case CSharpTokenId.OpenParenthesis:
						parenDepth++;
						break;
					case CSharpTokenId.CloseParenthesis:
						if (--parenDepth < 0) {
							reader.GoToNextToken(IsSignificantToken);
							return true;
						}
						break;
					case CSharpTokenId.Comma:
						if (parenDepth == 0)
							offset = reader.Token.EndOffset;
						break;
					case CSharpTokenId.SemiColon:
						reader.Offset = offset;
						return false;
				}
				if (steps > MaxEditorSteps)
					break;
				reader.GoToNextToken(IsSignificantToken);
			}
			reader.Offset = offset;
			return false;
		}

		/// <summary>
		/// Called with the reader on '&gt;'. It moves back to the matching '&lt;' and then to the
		/// token before it, the generic name, returning true. Only dots, commas, '?', identifiers,
		/// '*', array brackets, nested angle brackets and ids accepted by IsPunctuationCode may
		/// appear; any other token fails. For M&lt;A, B[]&gt; it passes ']', '[', B, ',' and A,
		/// then '&lt;' drives the depth to -1 and the reader lands on M.
		/// </summary>
		private static bool SkipTypeArgumentsReverse(ITextSnapshotReader reader) {
			int angleDepth = 0, bracketDepth = 0;
			reader.GoToPreviousToken(IsSignificantToken);
			IToken token = reader.Token;
			for (int steps = 0; token != null && !reader.IsAtSnapshotStart; token = reader.Token) {
				switch (token.Id) {
					case CSharpTokenId.OpenSquareBrace:
						if (--bracketDepth < 0)
							return false;
						break;
					case CSharpTokenId.CloseSquareBrace:
						bracketDepth++;
						break;
					case CSharpTokenId.Dot:
					case CSharpTokenId.Comma:
					case CSharpTokenId.QuestionMark:
					case CSharpTokenId.Identifier:
					case CSharpTokenId.OperatorMultiplication:
						break;
					case CSharpTokenId.OperatorLessThan:
						if (--angleDepth < 0) {
							reader.GoToPreviousToken(IsSignificantToken);
							return true;
						}
						break;
					case CSharpTokenId.OperatorGreaterThan:
						angleDepth++;
						break;
					default:
						if (!DiagnosticMessages.IsPunctuationCode(token.Id))
							return false;
						break;
				}
				if (++steps > MaxEditorSteps)
					return false;
				reader.GoToPreviousToken(IsSignificantToken);
			}
			return false;
		}

		/// <summary>
		/// Forward mirror of SkipTypeArgumentsReverse: called with the reader on '&lt;', it
		/// succeeds with the reader on the token after the matching '&gt;', which lets a caller see
		/// whether a '(' follows.
		/// </summary>
		private static bool SkipTypeArgumentsForward(ITextSnapshotReader reader) {
			int angleDepth = 0, bracketDepth = 0;
			reader.GoToNextToken(IsSignificantToken);
			IToken token = reader.Token;
			for (int steps = 0; token != null && !reader.IsAtSnapshotEnd; token = reader.Token) {
				switch (token.Id) {
					case CSharpTokenId.OpenSquareBrace:
						bracketDepth++;
						break;
					case CSharpTokenId.CloseSquareBrace:
						if (--bracketDepth < 0)
							return false;
						break;
					case CSharpTokenId.Dot:
					case CSharpTokenId.Comma:
					case CSharpTokenId.QuestionMark:
					case CSharpTokenId.Identifier:
					case CSharpTokenId.OperatorMultiplication:
						break;
					case CSharpTokenId.OperatorLessThan:
						angleDepth++;
						break;
					case CSharpTokenId.OperatorGreaterThan:
						if (--angleDepth < 0) {
							reader.GoToNextToken(IsSignificantToken);
							return true;
						}
						break;
					default:
						if (!DiagnosticMessages.IsPunctuationCode(token.Id))
							return false;
						break;
				}
				if (++steps > MaxEditorSteps)
					return false;
				reader.GoToNextToken(IsSignificantToken);
			}
			return false;
		}

		/// <summary>
		/// The initialization range is the token's own range for identifiers, keywords and numbers,
		/// and an empty range at the reader offset otherwise. The target offset starts at that
		/// range's start. When the document has .NET parse data, the offset is translated into the
		/// snapshot the parse data belongs to, so it lines up with that AST.
		/// </summary>
		private void InitializeTargetOffset(DotNetCodeContext context, ITextSnapshotReader reader, IToken token) {
			bool useTokenRange = false;
			if (token != null) {
				switch (token.Id) {
					case CSharpTokenId.Identifier:
						useTokenRange = true;
						break;
					default:
						if (CSharpTokenId.IsKeywordClassificationType(token.Id) || CSharpTokenId.IsNumberClassificationType(token.Id))
							useTokenRange = true;
						break;
				}
			}
			context.InitializationSnapshotRange = new TextSnapshotRange(reader.Snapshot, useTokenRange ? token.TextRange : new TextRange(reader.Offset));
			context.TargetSnapshotOffset = new TextSnapshotOffset(reader.Snapshot, context.InitializationSnapshotRange.Value.StartOffset);
			var document = reader.Snapshot.Document as ICodeDocument;
			if (document != null) {
				var parseData = document.ParseData as QuaneniaSoftware.Text.Languages.DotNet.IDotNetParseData;
				if (parseData != null)
					context.TargetSnapshotOffset = TranslateToParseDataSnapshot(parseData, context.TargetSnapshotOffset.Value);
			}
		}

		/// <summary>
		/// Sets Location from the token where the earlier scans left the reader, which after
		/// UpdateMemberAccessTarget is the token before the target expression. A '(' is classified
		/// by the keyword in front of it, as in typeof( or foreach(. Most keyword cases apply only
		/// when the context offset lies past the keyword's end, so an offset on or touching the
		/// keyword sets nothing. A location that is still unset falls back to Attribute when the
		/// containing AST node is an attribute section.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private void UpdateLocation(DotNetCodeContext context, ITextSnapshotReader reader) {
			IToken token = reader.Token;
			if (token == null)
				return;
			switch (token.Id) {
				case CSharpTokenId.OpenParenthesis:
					reader.GoToPreviousToken(IsSignificantToken);
					token = reader.Token;
					if (token == null)
						return;
					switch (token.Id) {
						case CSharpTokenId.KeywordCatch:
						case CSharpTokenId.KeywordDefault:
						case CSharpTokenId.KeywordFixed:
						case CSharpTokenId.KeywordSizeOf:
							context.Location = CSharpContextLocations.Type;
							return;
						case CSharpTokenId.KeywordChecked:
						case CSharpTokenId.KeywordIf:
						case CSharpTokenId.KeywordLock:
						case CSharpTokenId.KeywordSwitch:
						case CSharpTokenId.KeywordUnchecked:
						case CSharpTokenId.KeywordWhile:
							context.Location = CSharpContextLocations.ExpressionStart;
							return;
						case CSharpTokenId.KeywordFor:
						case CSharpTokenId.KeywordForEach:
							context.Location = CSharpContextLocations.LocalVariableType;
							return;
						case CSharpTokenId.KeywordTypeOf:
							context.Location = CSharpContextLocations.ReturnType;
							return;
					}
					return;
				case CSharpTokenId.KeywordAs:
				case CSharpTokenId.KeywordConst:
				case CSharpTokenId.KeywordEvent:
				case CSharpTokenId.KeywordFixed:
				case CSharpTokenId.KeywordIs:
				case CSharpTokenId.KeywordStackAlloc:
					// With return| the offset equals EndOffset and nothing is set; with return x|
					// the location becomes ExpressionStart.
					if (context.SnapshotOffset.Offset <= token.EndOffset)
						return;
					context.Location = CSharpContextLocations.Type;
					return;
				case CSharpTokenId.KeywordCase:
				case CSharpTokenId.KeywordIn:
				case CSharpTokenId.KeywordReturn:
				case CSharpTokenId.KeywordThrow:
				case CSharpTokenId.ContextualKeywordBy:
				case CSharpTokenId.ContextualKeywordEquals:
				case CSharpTokenId.ContextualKeywordGroup:
				case CSharpTokenId.ContextualKeywordOn:
				case CSharpTokenId.ContextualKeywordOrderBy:
				case CSharpTokenId.ContextualKeywordSelect:
					if (context.SnapshotOffset.Offset <= token.EndOffset)
						return;
					context.Location = CSharpContextLocations.ExpressionStart;
					return;
				case CSharpTokenId.KeywordDelegate:
					if (context.SnapshotOffset.Offset <= token.EndOffset)
						return;
					context.Location = CSharpContextLocations.ReturnType;
					return;
				case CSharpTokenId.KeywordNew:
					// After new, the position is an object creation type only when there is no
					// target or the target passes IsQualifiedName; any other target leaves the
					// location unset.
					if (context.SnapshotOffset.Offset <= token.EndOffset || (context.TargetExpression != null && !IsQualifiedName(context.TargetExpression)))
						return;
					context.Location = CSharpContextLocations.ObjectCreationExpressionType;
					return;
				// An operator keyword is a type position only in conversion operator declarations,
				// where implicit or explicit comes before it.
				case CSharpTokenId.KeywordOperator:
					reader.GoToPreviousToken(IsSignificantToken);
					token = reader.Token;
					if (token == null)
						return;
					switch (token.Id) {
						case CSharpTokenId.KeywordExplicit:
						case CSharpTokenId.KeywordImplicit:
							context.Location = CSharpContextLocations.Type;
							return;
					}
					return;
				case CSharpTokenId.KeywordUsing:
					if (context.SnapshotOffset.Offset <= token.EndOffset)
						return;
					context.Location = CSharpContextLocations.UsingDirectiveNamespace;
					return;
				case CSharpTokenId.OperatorAddition:
				case CSharpTokenId.OperatorSubtraction:
				case CSharpTokenId.OperatorDivision:
				case CSharpTokenId.OperatorModulus:
				case CSharpTokenId.OperatorBitwiseAnd:
				case CSharpTokenId.OperatorBitwiseOr:
				case CSharpTokenId.OperatorExclusiveOr:
				case CSharpTokenId.OperatorNegation:
				case CSharpTokenId.OperatorOnesComplement:
				case CSharpTokenId.OperatorIncrement:
				case CSharpTokenId.OperatorDecrement:
				case CSharpTokenId.OperatorConditionalAnd:
				case CSharpTokenId.OperatorConditionalOr:
				case CSharpTokenId.OperatorLeftShift:
				case CSharpTokenId.OperatorEquality:
				case CSharpTokenId.OperatorInequality:
				case CSharpTokenId.OperatorLessThanOrEqual:
				case CSharpTokenId.OperatorGreaterThanOrEqual:
				case CSharpTokenId.OperatorAdditionAssignment:
				case CSharpTokenId.OperatorSubtractionAssignment:
				case CSharpTokenId.OperatorMultiplicationAssignment:
				case CSharpTokenId.OperatorDivisionAssignment:
				case CSharpTokenId.OperatorModulusAssignment:
				case CSharpTokenId.OperatorBitwiseAndAssignment:
				case CSharpTokenId.OperatorBitwiseOrAssignment:
				case CSharpTokenId.OperatorExclusiveOrAssignment:
				case CSharpTokenId.OperatorLeftShiftAssignment:
				case CSharpTokenId.OperatorNullCoalescing:
					context.Location = CSharpContextLocations.ExpressionStart;
					return;
				// An identifier and then using before '=' means an alias directive such as using X
				// = ...; any other '=' starts an expression.
				case CSharpTokenId.OperatorAssignment:
					reader.GoToPreviousToken(IsSignificantToken);
					token = reader.Token;
					if (token != null && token.Id == CSharpTokenId.Identifier) {
						reader.GoToPreviousToken(IsSignificantToken);
						token = reader.Token;
						if (token != null && token.Id == CSharpTokenId.KeywordUsing) {
							context.Location = CSharpContextLocations.UsingDirectiveAliasedNamespaceOrType;
							return;
						}
					}
					context.Location = CSharpContextLocations.ExpressionStart;
					return;
				// Two adjacent '>' tokens are treated as an operator position; a single '>', which
				// may close a type argument list, sets nothing.
				case CSharpTokenId.OperatorGreaterThan:
					token = reader.ReadTokenReverse();
					if (token == null)
						return;
					if (token.Id != CSharpTokenId.OperatorGreaterThan)
						return;
					context.Location = CSharpContextLocations.ExpressionStart;
					return;
			}
			if (context.Location == null && context.ContainingAstNode != null && context.ContainingAstNode.Id == QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.DotNetAstNodeId.AttributeSection)
				context.Location = CSharpContextLocations.Attribute;
		}

		/// <summary>
		/// Resolves what the offset points at. An offset inside a comment, a character literal or a
		/// string, or in documentation comment or preprocessor state, sets the matching Location
		/// and stops. Otherwise it picks the token that stands for the target and hands it to the
		/// identifier, var, parenthesized, keyword or punctuation-code branch. The offset of a
		/// token's start is not inside that token, which is why each literal and comment case
		/// checks IsAtTokenStart.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private void UpdateTarget(DotNetCodeContext context, ITextSnapshotReader reader) {
			IToken token = reader.Token;
			if (token == null)
				return;
			switch (token.LexicalStateId) {
				case CSharpLexicalStateId.Default:
					switch (token.Id) {
						case CSharpTokenId.LineTerminator: {
							// The offset sits on the line terminator that ends a single-line
							// comment, so it still counts as being in that comment.
							IToken commentToken = reader.PeekTokenReverse();
							if (commentToken != null && commentToken.Id == CSharpTokenId.CommentSingleLine) {
								context.Location = CSharpContextLocations.Comment;
								return;
							}
							break;
						}
						case CSharpTokenId.CommentSingleLine:
						case CSharpTokenId.CommentMultiLine:
							if (!reader.IsAtTokenStart) {
								context.Location = CSharpContextLocations.Comment;
								return;
							}
							break;
						case CSharpTokenId.LiteralCharacter:
							if (!reader.IsAtTokenStart) {
								context.Location = CSharpContextLocations.LiteralCharacter;
								return;
							}
							break;
						case CSharpTokenId.LiteralString:
						case CSharpTokenId.LiteralVerbatimString:
							if (!reader.IsAtTokenStart) {
								context.Location = CSharpContextLocations.LiteralString;
								return;
							}
							break;
					}
					break;
				case CSharpLexicalStateId.DocumentationComment:
					context.Location = CSharpContextLocations.DocumentationComment;
					return;
				case CSharpLexicalStateId.PreprocessorDirective:
					context.Location = CSharpContextLocations.PreprocessorDirective;
					return;
			}

			// For self-and-siblings, an offset at the start of a separator, operator, literal or
			// comment belongs to the preceding token. When that token is an identifier, this, or
			// an id accepted by IsPunctuationCode or IsKeywordCode, the reader steps back one
			// character onto it. With foo|. the target becomes foo.
			if (context.Kind == QuaneniaSoftware.Text.Languages.DotNet.DotNetContextKind.SelfAndSiblings && reader.IsAtTokenStart) {
				switch (token.Id) {
					case -1:
					case CSharpTokenId.Whitespace:
					case CSharpTokenId.LineTerminator:
					case CSharpTokenId.OpenCurlyBrace:
					case CSharpTokenId.CloseCurlyBrace:
					case CSharpTokenId.OpenSquareBrace:
					case CSharpTokenId.CloseSquareBrace:
					case CSharpTokenId.OpenParenthesis:
					case CSharpTokenId.CloseParenthesis:
					case CSharpTokenId.Dot:
					case CSharpTokenId.Comma:
					case CSharpTokenId.Colon:
					case CSharpTokenId.SemiColon:
					case CSharpTokenId.QuestionMark:
					case CSharpTokenId.NamespaceAliasQualifier:
					case CSharpTokenId.Lambda:
					case CSharpTokenId.CommentSingleLine:
					case CSharpTokenId.CommentMultiLine:
					case CSharpTokenId.DocumentationCommentDelimiter:
					case CSharpTokenId.LiteralDecimalInteger:
					case CSharpTokenId.LiteralHexadecimalInteger:
					case CSharpTokenId.LiteralReal:
					case CSharpTokenId.LiteralCharacter:
					case CSharpTokenId.LiteralString:
					case CSharpTokenId.LiteralVerbatimString:
					case CSharpTokenId.OperatorAddition:
					case CSharpTokenId.OperatorSubtraction:
					case CSharpTokenId.OperatorMultiplication:
					case CSharpTokenId.OperatorDivision:
					case CSharpTokenId.OperatorModulus:
					case CSharpTokenId.OperatorBitwiseAnd:
					case CSharpTokenId.OperatorBitwiseOr:
					case CSharpTokenId.OperatorExclusiveOr:
					case CSharpTokenId.OperatorNegation:
					case CSharpTokenId.OperatorOnesComplement:
					case CSharpTokenId.OperatorAssignment:
					case CSharpTokenId.OperatorLessThan:
					case CSharpTokenId.OperatorGreaterThan:
					case CSharpTokenId.OperatorIncrement:
					case CSharpTokenId.OperatorDecrement:
					case CSharpTokenId.OperatorConditionalAnd:
					case CSharpTokenId.OperatorConditionalOr:
					case CSharpTokenId.OperatorLeftShift:
					case CSharpTokenId.OperatorEquality:
					case CSharpTokenId.OperatorInequality:
					case CSharpTokenId.OperatorLessThanOrEqual:
					case CSharpTokenId.OperatorGreaterThanOrEqual:
					case CSharpTokenId.OperatorAdditionAssignment:
					case CSharpTokenId.OperatorSubtractionAssignment:
					case CSharpTokenId.OperatorMultiplicationAssignment:
					case CSharpTokenId.OperatorDivisionAssignment:
					case CSharpTokenId.OperatorModulusAssignment:
					case CSharpTokenId.OperatorBitwiseAndAssignment:
					case CSharpTokenId.OperatorBitwiseOrAssignment:
					case CSharpTokenId.OperatorExclusiveOrAssignment:
					case CSharpTokenId.OperatorLeftShiftAssignment:
					case CSharpTokenId.OperatorPointerDereference:
					case CSharpTokenId.OperatorNullCoalescing:
						IToken previousToken = reader.PeekTokenReverse();
						if (previousToken != null) {
							if (previousToken.Id == CSharpTokenId.Identifier || previousToken.Id == CSharpTokenId.KeywordThis || DiagnosticMessages.IsPunctuationCode(previousToken.Id) || DiagnosticMessages.IsKeywordCode(previousToken.Id)) {
								token = previousToken;
								reader.ReadCharacterReverse();
							}
						}
						break;
				}
			}

			// This must run before the reader moves further, so that the initialization range
			// reflects the token at the offset.
			InitializeTargetOffset(context, reader, token);
			int endOffset = ((token != null) ? token.EndOffset : reader.Offset);
			if (context.Kind == QuaneniaSoftware.Text.Languages.DotNet.DotNetContextKind.SelfAndSiblings)
				token = FindExpressionStartToken(reader, out endOffset);
			if (token != null) {
				switch (token.Id) {
					case CSharpTokenId.OpenParenthesis:
						if (context.Kind != QuaneniaSoftware.Text.Languages.DotNet.DotNetContextKind.SelfAndSiblings)
							return;
						// A parenthesized expression is parsed from its '(' to the recorded end,
						// for example (a as B), and only for self-and-siblings.
						SetTargetExpression(context, ParseExpression(reader.Snapshot.GetSubstring(new TextRange(token.StartOffset, endOffset))), new TextSnapshotOffset(reader.Snapshot, token.StartOffset));
						return;
					case CSharpTokenId.Identifier:
						UpdateMemberAccessTarget(context, reader, endOffset);
						return;
					case CSharpTokenId.ContextualKeywordVar: {
						// var is resolved only for the default kind: the inferred type from
						// GetVariableTypeExpression becomes both the target and the containing
						// node.
						if (context.Kind != default(QuaneniaSoftware.Text.Languages.DotNet.DotNetContextKind))
							return;
						var offset = new TextSnapshotOffset(reader.Snapshot, token.StartOffset);
						var typeExpression = GetVariableTypeExpression(offset);
						if (typeExpression == null)
							return;
						context.TargetExpression = typeExpression;
						context.ContainingAstNode = typeExpression;
						context.Location = CSharpContextLocations.ImplicitLocalVariableType;
						return;
					}
				}
				if (DiagnosticMessages.IsPunctuationCode(token.Id)) {
					// A token accepted by IsPunctuationCode becomes a predefined type expression
					// built from its text.
					SetTargetExpression(context, CreatePredefinedTypeExpression(reader.TokenText), new TextSnapshotOffset(reader.Snapshot, token.StartOffset));
					return;
				}
				if ((token.Id == CSharpTokenId.KeywordThis) || DiagnosticMessages.IsKeywordCode(token.Id))
					SetTargetExpression(context, ParseExpression(reader.Snapshot.GetSubstring(new TextRange(token.StartOffset, endOffset))), new TextSnapshotOffset(reader.Snapshot, token.StartOffset));
			}
		}

		/// <summary>
		/// Called with the reader on an identifier. It first looks ahead: '::' ends in an alias or
		/// global target, while '(' or '&lt;' followed by '(' extends the end past the argument
		/// list, or up to its last complete argument. It then walks back through the dotted chain
		/// across identifiers, indexers and calls, including generic ones, to find the start. The
		/// trimmed text between start and end is parsed, with suffixes added when the argument list
		/// is incomplete.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId="QuaneniaSoftware.Text.Languages.CSharp.Implementation.CSharpContextFactory.ParseExpression(System.String)")]
		private void UpdateMemberAccessTarget(DotNetCodeContext context, ITextSnapshotReader reader, int endOffset) {
			IToken token = reader.Token;
			if (token == null)
				return;
			TextRange identifierRange = token.TextRange;
			int startOffset = token.StartOffset;
			reader.GoToNextToken(IsSignificantToken);
			IToken nextToken = reader.Token;
			bool hasArguments = false;
			int? argumentListOffset = null;
			string argumentsSuffix = string.Empty;
			if (nextToken != null) {
				switch (nextToken.Id) {
					// For alias::, one resource string gives a global-kind access and any other
					// identifier becomes an alias access; the rest of the chain is not examined.
					case CSharpTokenId.NamespaceAliasQualifier:
						reader.Offset = identifierRange.StartOffset;
						if (reader.TokenText == Resources2.ResourceStrings.GetStringAt(14689)) {
							SetTargetExpression(context, new QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.MemberAccess { Kind = QuaneniaSoftware.Text.Languages.DotNet.Ast.MemberAccessKind.Global }, new TextSnapshotOffset(reader.Snapshot, identifierRange.StartOffset));
							return;
						}
						SetTargetExpression(context, new QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.MemberAccess { Alias = reader.TokenText }, new TextSnapshotOffset(reader.Snapshot, identifierRange.StartOffset));
						return;
					case CSharpTokenId.OpenParenthesis:
						argumentListOffset = nextToken.StartOffset;
						// When the argument list is unfinished, argumentsSuffix is set to a
						// resource string, and that value later decides how the text is completed
						// before parsing.
						if (!SkipArgumentList(reader))
							argumentsSuffix = Resources2.ResourceStrings.GetStringAt(19537);
						endOffset = Math.Max(endOffset, reader.Offset);
						hasArguments = true;
						break;
					case CSharpTokenId.OperatorLessThan:
						if (SkipTypeArgumentsForward(reader)) {
							endOffset = Math.Max(endOffset, reader.Offset);
							nextToken = reader.Token;
							if (nextToken != null && nextToken.Id == CSharpTokenId.OpenParenthesis) {
								argumentListOffset = nextToken.StartOffset;
								if (!SkipArgumentList(reader))
									argumentsSuffix = Resources2.ResourceStrings.GetStringAt(19537);
								endOffset = Math.Max(endOffset, reader.Offset);
								hasArguments = true;
							}
						}
						break;
				}
			}

			// The backward walk restarts from the identifier's start, whatever the look-ahead did
			// to the reader.
			reader.Offset = identifierRange.StartOffset;
			while (!reader.IsAtSnapshotStart) {
				reader.GoToPreviousToken(IsSignificantToken);
				token = reader.Token;
				if (token == null)
					break;
				if (token.Id != CSharpTokenId.Dot) {
					if (token.Id != CSharpTokenId.NamespaceAliasQualifier) {
						// A new just before a call is included, so new Foo(x) is parsed as one
						// creation expression; without arguments the walk stops without it.
						if (token.Id == CSharpTokenId.KeywordNew && hasArguments)
							startOffset = token.StartOffset;
						break;
					}
					// For alias::Name, the start extends to the alias identifier and the walk
					// ends.
					reader.GoToPreviousToken(IsSignificantToken);
					token = reader.Token;
					if (token != null && token.Id == CSharpTokenId.Identifier)
						startOffset = token.StartOffset;
					break;
				}

				reader.GoToPreviousToken(IsSignificantToken);
				token = reader.Token;
				if (token == null)
					break;
				// An identifier before a dot extends the start, and the walk continues to the next
				// dot to the left.
				if (token.Id == CSharpTokenId.Identifier) {
					startOffset = token.StartOffset;
					continue;
				}
				// base, this and keyword or punctuation-code tokens can only begin a chain, so the
				// start moves to them and the walk ends.
				if (token.Id == CSharpTokenId.KeywordBase || token.Id == CSharpTokenId.KeywordThis || DiagnosticMessages.IsPunctuationCode(token.Id) || DiagnosticMessages.IsKeywordCode(token.Id)) {
					startOffset = token.StartOffset;
					break;
				}

				// Indexers are skipped one group at a time, so a[0][1].b handles each ']' in turn;
				// a string, identifier, base or this before '[' moves the start there.
				while (token.Id == CSharpTokenId.CloseSquareBrace) {
					if (!SkipToOpeningToken(reader, true))
						break;
					token = reader.Token;
					if (token == null)
						break;
					switch (token.Id) {
						case CSharpTokenId.LiteralString:
						case CSharpTokenId.LiteralVerbatimString:
						case CSharpTokenId.Identifier:
						case CSharpTokenId.KeywordBase:
						case CSharpTokenId.KeywordThis:
							startOffset = token.StartOffset;
							break;
					}
				}
				if (token == null)
					break;
				if (token.Id == CSharpTokenId.Identifier) {
					startOffset = token.StartOffset;
					continue;
				}
				if (token.Id == CSharpTokenId.KeywordBase || token.Id == CSharpTokenId.KeywordThis || DiagnosticMessages.IsKeywordCode(token.Id)) {
					startOffset = token.StartOffset;
					break;
				}
				// From here only an invocation's ')' lets the walk go on; the reader then sits on
				// the token before the matching '('.
				if (token.Id != CSharpTokenId.CloseParenthesis || !SkipToOpeningToken(reader, true))
					break;
				token = reader.Token;
				if (token != null && token.Id == CSharpTokenId.OperatorGreaterThan) {
					if (!SkipTypeArgumentsReverse(reader)) {
						// When a generic call's type arguments cannot be skipped, the start is
						// placed just after the '>'.
						startOffset = token.EndOffset;
						break;
					}
					token = reader.Token;
				}
				if (token == null)
					break;
				// An identifier before the call, as in Foo(x).Bar, extends the start and marks the
				// chain as having arguments.
				if (token.Id == CSharpTokenId.Identifier) {
					startOffset = token.StartOffset;
					hasArguments = true;
					continue;
				}
				// An operator or separator before the '(' means the group is a parenthesized
				// operand, as in x = (a).b, so the start is placed just after that token.
				switch (token.Id) {
					case CSharpTokenId.OpenCurlyBrace:
					case CSharpTokenId.OpenSquareBrace:
					case CSharpTokenId.OpenParenthesis:
					case CSharpTokenId.Comma:
					case CSharpTokenId.Colon:
					case CSharpTokenId.SemiColon:
					case CSharpTokenId.QuestionMark:
					case CSharpTokenId.OperatorAddition:
					case CSharpTokenId.OperatorSubtraction:
					case CSharpTokenId.OperatorMultiplication:
					case CSharpTokenId.OperatorDivision:
					case CSharpTokenId.OperatorModulus:
					case CSharpTokenId.OperatorBitwiseAnd:
					case CSharpTokenId.OperatorBitwiseOr:
					case CSharpTokenId.OperatorExclusiveOr:
					case CSharpTokenId.OperatorNegation:
					case CSharpTokenId.OperatorOnesComplement:
					case CSharpTokenId.OperatorAssignment:
					case CSharpTokenId.OperatorLessThan:
					case CSharpTokenId.OperatorGreaterThan:
					case CSharpTokenId.OperatorIncrement:
					case CSharpTokenId.OperatorDecrement:
					case CSharpTokenId.OperatorConditionalAnd:
					case CSharpTokenId.OperatorConditionalOr:
					case CSharpTokenId.OperatorLeftShift:
					case CSharpTokenId.OperatorEquality:
					case CSharpTokenId.OperatorInequality:
					case CSharpTokenId.OperatorLessThanOrEqual:
					case CSharpTokenId.OperatorGreaterThanOrEqual:
					case CSharpTokenId.OperatorAdditionAssignment:
					case CSharpTokenId.OperatorSubtractionAssignment:
					case CSharpTokenId.OperatorMultiplicationAssignment:
					case CSharpTokenId.OperatorDivisionAssignment:
					case CSharpTokenId.OperatorModulusAssignment:
					case CSharpTokenId.OperatorBitwiseAndAssignment:
					case CSharpTokenId.OperatorBitwiseOrAssignment:
					case CSharpTokenId.OperatorExclusiveOrAssignment:
					case CSharpTokenId.OperatorLeftShiftAssignment:
					case CSharpTokenId.OperatorPointerDereference:
					case CSharpTokenId.OperatorNullCoalescing:
						startOffset = token.EndOffset;
						break;
				}
				break;
			}

			// Trimming removes whitespace that can sit between a start placed after an operator
			// and the first token.
			string text = reader.Snapshot.GetSubstring(new TextRange(startOffset, endOffset)).Trim();
			string expressionText = text;
			// For an unfinished argument list, one resource string is appended when the text ends
			// with a second one; otherwise a third is appended unless the text already ends with
			// it.
			if (argumentsSuffix == Resources2.ResourceStrings.GetStringAt(19537)) {
				if (expressionText.EndsWith(Resources2.ResourceStrings.GetStringAt(6036), StringComparison.Ordinal))
					expressionText += Resources2.ResourceStrings.GetStringAt(19542);
				else if (!expressionText.EndsWith(Resources2.ResourceStrings.GetStringAt(6021), StringComparison.Ordinal))
					expressionText += Resources2.ResourceStrings.GetStringAt(6021);
			}
			var expression = ParseExpression(expressionText);
			// If that parse fails, the text is cut where the argument list began and
			// argumentsSuffix is appended. With the start at 100 and '(' at 107, the first 7
			// characters are kept.
			if (expression == null && argumentListOffset.HasValue && !string.IsNullOrEmpty(argumentsSuffix)) {
				text = text.Substring(0, Math.Max(0, argumentListOffset.Value - startOffset)) + argumentsSuffix;
				expression = ParseExpression(text);
			}
			// Both parses may have failed; null is then passed on as the expression, together with
			// the start offset.
			SetTargetExpression(context, expression, new TextSnapshotOffset(reader.Snapshot, startOffset));
			if (IsNameInContext(expression))
				context.Location = CSharpContextLocations.Attribute;
		}

		/// <summary>
		/// Returns null when the snapshot's document is not an ICodeDocument or no reader can be
		/// had. The project assembly comes from the language's service locator. For the
		/// containing-invocation kind, a failed search returns the context with only the argument
		/// fields set. UpdateTarget must run before UpdateLocation, because it positions the reader
		/// and sets the TargetExpression that the new case tests.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
		public override QuaneniaSoftware.Text.Languages.DotNet.IDotNetContext CreateContext(TextSnapshotOffset snapshotOffset, QuaneniaSoftware.Text.Languages.DotNet.DotNetContextKind kind) {
			ITextSnapshot snapshot = snapshotOffset.Snapshot;
			ITextDocument document = snapshot.Document;
			ICodeDocument codeDocument = document as ICodeDocument;
			if (codeDocument == null)
				return null;
			ITextSnapshotReader reader = snapshotOffset.Snapshot.GetReader(snapshotOffset.Offset);
			if (reader == null)
				return null;
			var context = new DotNetCodeContext(snapshotOffset, kind);
			if (codeDocument.Language != null)
				context.ProjectAssembly = ((QuaneniaSoftware.Text.Utility.IServiceLocator)codeDocument.Language).GetService<QuaneniaSoftware.Text.Languages.DotNet.Reflection.IProjectAssembly>();
			// After a successful search the reader sits on the invoked name, so UpdateTarget
			// resolves the called member rather than the token at the offset.
			if ((kind == QuaneniaSoftware.Text.Languages.DotNet.DotNetContextKind.ContainingInvocation) && !FindContainingInvocation(context, reader))
				return context;
			UpdateTarget(context, reader);
			// When nothing was found, a null target is set at the original offset.
			if ((context.TargetExpression == null && context.ContainingAstNode == null))
				SetTargetExpression(context, null, new TextSnapshotOffset(reader.Snapshot, snapshotOffset.Offset));
			if (context.Kind == QuaneniaSoftware.Text.Languages.DotNet.DotNetContextKind.SelfAndSiblings)
				UpdateLocation(context, reader);
			// Containing-invocation contexts hand the found target expression to
			// ResetTargetExpression before returning.
			if ((kind == QuaneniaSoftware.Text.Languages.DotNet.DotNetContextKind.ContainingInvocation)
				&& (context.TargetExpression != null))
				ResetTargetExpression(context);
			return context;
		}
	}
}
