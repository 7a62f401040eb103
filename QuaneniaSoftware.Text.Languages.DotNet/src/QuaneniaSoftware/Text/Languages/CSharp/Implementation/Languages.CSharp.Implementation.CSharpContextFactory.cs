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
		private const int MaxExpressionSteps = 500;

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

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private static bool FindContainingInvocation(DotNetCodeContext context, ITextSnapshotReader reader) {
			int startOffset = reader.Offset;
			IToken token = reader.ReadTokenReverse();
			while (token != null) {
				// The step limit applies only until the first argument separator is seen; once an
				// argument index exists, the walk may run past MaxExpressionSteps, so a long
				// argument list before the caret does not lose the invocation.
				if (!context.ArgumentIndex.HasValue && startOffset - reader.Offset > MaxExpressionSteps)
					return false;
				switch (token.Id) {
					case 10003:
						// A closing token seen in reverse means a nested group lies before the
						// caret. Jumping to its matching opener keeps separators inside the group
						// from counting toward the argument index. If no match is found, the walk
						// gives up.
						if (!reader.GoToPreviousMatchingTokenById(10003, 10002))
							return false;
						break;
					case 10007:
						if (!reader.GoToPreviousMatchingTokenById(10007, 10006))
							return false;
						break;
					case 10005:
						if (!reader.GoToPreviousMatchingTokenById(10005, 10004))
							return false;
						break;
					case 10009:
						// Each separator passed while walking backward adds one to the index, so
						// the index counts separators between the list opening and the caret. For
						// example, two separators before the caret give index 2.
						if (context.ArgumentIndex.HasValue)
							context.ArgumentIndex = context.ArgumentIndex + 1;
						else {
							context.ArgumentIndex = 1;
							// The argument start is kept only for the separator nearest the caret,
							// which is the first one met going backward, because that separator
							// begins the argument being edited.
							context.ArgumentSnapshotOffset = new TextSnapshotOffset(reader.Snapshot, token.EndOffset);
						}
						break;
					case 10004:
					case 10006:
						// Reaching an opening token with no matching closer means the caret is
						// inside this list. Its end offset marks where the arguments begin.
						context.ArgumentListSnapshotOffset = new TextSnapshotOffset(reader.Snapshot, token.EndOffset);
						if (!context.ArgumentIndex.HasValue) {
							// No separator was passed, so the caret is in the first argument.
							// Index 0 and the argument start both share the list start.
							context.ArgumentIndex = 0;
							context.ArgumentSnapshotOffset = context.ArgumentListSnapshotOffset;
						}
						reader.GoToPreviousToken(IsSignificantToken);
						token = reader.Token;
						// Type arguments between the name and the list are skipped, so a generic
						// call still reports the token that precedes them.
						if (token != null && token.Id == 10139) {
							if (!SkipTypeArgumentsReverse(reader))
								return false;
							token = reader.Token;
						}
						if (token != null) {
							switch (token.Id) {
								case 10024:
								case 10025:
								case 10026:
								case 10029:
								case 10090:
									return true;
							}
							// Only a punctuation token or one of the listed ids before the list
							// counts as an invocation. Any other token, such as a keyword, means
							// the group is not a call.
							return DiagnosticMessages.IsPunctuationCode(token.Id);
						}
						return false;
					default:
						// Any token that cannot appear inside an argument list ends the search, so
						// the walk does not cross into enclosing statements.
						if (!CanBeInArgumentList(token.Id))
							return false;
						break;
				}
				token = reader.ReadTokenReverse();
			}
			return false;
		}

		private static bool CanBeInArgumentList(int tokenId) {
			switch (tokenId) {
				case 10002:
				case 10011:
				case 10017:
				case 10018:
				case 10019:
				case 10027:
				case 10031:
				case 10033:
				case 10034:
				case 10037:
				case 10038:
				case 10039:
				case 10043:
				case 10046:
				case 10047:
				case 10048:
				case 10049:
				case 10050:
				case 10052:
				case 10053:
				case 10055:
				case 10056:
				case 10057:
				case 10058:
				case 10059:
				case 10062:
				case 10063:
				case 10065:
				case 10067:
				case 10071:
				case 10073:
				case 10075:
				case 10076:
				case 10077:
				case 10078:
				case 10080:
				case 10082:
				case 10085:
				case 10086:
				case 10088:
				case 10089:
				case 10091:
				case 10093:
				case 10098:
				case 10100:
				case 10101:
				case 10103:
				case 10104:
				case 10113:
				case 10123:
				case 10125:
				case 10126:
					return false;
			}
			return true;
		}

		private static bool IsSignificantToken(IToken token) {
			if (token == null)
				return true;
			switch (token.Id) {
				case 10000:
				case 10001:
				case 10015:
				case 10016:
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
			// A parse that stops early would give an expression for only a prefix of the text.
			// Requiring the end offset to equal the text length rejects those partial results.
			return (e != null && e.EndOffset == expression.Length) ? e : null;
		}

		private static bool SkipToOpeningToken(ITextSnapshotReader reader, bool moveBeforeOpeningToken) {
			IToken token = reader.Token;
			int braceDepth = 0, bracketDepth = 0, parenDepth = 0;
			// The direction token the walk started from decides the result. An unmatched opener of
			// the other kind reports false, so a mismatched pair is never accepted.
			bool startsWithParenthesis = (token != null && token.Id == 10007);
			reader.GoToPreviousToken(IsSignificantToken);
			token = reader.Token;
			for (int steps = 0; token != null; token = reader.Token) {
				switch (token.Id) {
					case 10003:
						braceDepth++;
						break;
					case 10007:
						parenDepth++;
						break;
					case 10005:
						bracketDepth++;
						break;
					case 10002:
						// Going below zero on this kind means the walk has left an enclosing block
						// without finding the opener, so the search fails.
						if (--braceDepth < 0)
							return false;
						break;
					case 10006:
						if (--parenDepth < 0) {
							// When asked, the reader steps past the opener so the caller lands on
							// the token before the group.
							if (moveBeforeOpeningToken)
								reader.GoToPreviousToken(IsSignificantToken);
							return startsWithParenthesis;
						}
						break;
					case 10004:
						if (--bracketDepth < 0) {
							if (moveBeforeOpeningToken)
								reader.GoToPreviousToken(IsSignificantToken);
							return !startsWithParenthesis;
						}
						break;
				}
				// Stops at the snapshot start so the reader is never asked to move before offset
				// 0.
				if (reader.IsAtSnapshotStart)
					break;
				// Bounds the backward scan at MaxEditorSteps significant tokens, which keeps the
				// cost fixed on large files with unbalanced text.
				if (++steps > MaxEditorSteps)
					return false;
				reader.GoToPreviousToken(IsSignificantToken);
			}
			return false;
		}

		private static IToken FindExpressionStartToken(ITextSnapshotReader reader, out int expressionEndOffset) {
			IToken token = reader.Token;
			expressionEndOffset = ((token != null) ? token.EndOffset : reader.Offset);
			if ((token != null) && (token.Id == 10007) && SkipToOpeningToken(reader, false))
				token = reader.Token;
			return token;
		}

		private static bool SkipArgumentList(ITextSnapshotReader reader) {
			int offset = reader.Token.EndOffset;
			int braceDepth = 0, parenDepth = 0;
			reader.GoToNextToken(IsSignificantToken);
			for (int steps = 0; (reader.Token != null) && !reader.IsAtSnapshotEnd; steps++) {
				switch (reader.Token.Id) {
					case 10002:
						braceDepth++;
						break;
					case 10003:
						if (--braceDepth < 0) {
							reader.Offset = offset;
							return false;
						}
						break;
					case 10006:
						parenDepth++;
						break;
					case 10007:
						if (--parenDepth < 0) {
							reader.GoToNextToken(IsSignificantToken);
							return true;
						}
						break;
					case 10009:
						if (parenDepth == 0)
							offset = reader.Token.EndOffset;
						break;
					case 10011:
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

		private static bool SkipTypeArgumentsReverse(ITextSnapshotReader reader) {
			int angleDepth = 0, bracketDepth = 0;
			reader.GoToPreviousToken(IsSignificantToken);
			IToken token = reader.Token;
			// Walks backward over a type-argument list, allowing nested angle and bracket pairs
			// and only punctuation and the listed ids. Any other token means the text is not a
			// type-argument list.
			for (int steps = 0; token != null && !reader.IsAtSnapshotStart; token = reader.Token) {
				switch (token.Id) {
					case 10004:
						if (--bracketDepth < 0)
							return false;
						break;
					case 10005:
						bracketDepth++;
						break;
					case 10008:
					case 10009:
					case 10012:
					case 10026:
					case 10129:
						break;
					case 10138:
						if (--angleDepth < 0) {
							// On success the reader is left on the token before the list, which is
							// normally the generic name.
							reader.GoToPreviousToken(IsSignificantToken);
							return true;
						}
						break;
					case 10139:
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
		/// Mirrors SkipTypeArgumentsReverse going forward. On success the reader rests on the token
		/// after the closing angle.
		/// </summary>
		private static bool SkipTypeArgumentsForward(ITextSnapshotReader reader) {
			int angleDepth = 0, bracketDepth = 0;
			reader.GoToNextToken(IsSignificantToken);
			IToken token = reader.Token;
			for (int steps = 0; token != null && !reader.IsAtSnapshotEnd; token = reader.Token) {
				switch (token.Id) {
					case 10004:
						bracketDepth++;
						break;
					case 10005:
						if (--bracketDepth < 0)
							return false;
						break;
					case 10008:
					case 10009:
					case 10012:
					case 10026:
					case 10129:
						break;
					case 10138:
						angleDepth++;
						break;
					case 10139:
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

		private void InitializeTargetOffset(DotNetCodeContext context, ITextSnapshotReader reader, IToken token) {
			bool useTokenRange = false;
			if (token != null) {
				switch (token.Id) {
					case 10026:
						useTokenRange = true;
						break;
					default:
						// Keywords, numbers and the listed id are replaced as a whole token, so
						// the initialization range covers the full token. In all other cases the
						// range is empty at the caret.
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

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private void UpdateLocation(DotNetCodeContext context, ITextSnapshotReader reader) {
			IToken token = reader.Token;
			if (token == null)
				return;
			switch (token.Id) {
				case 10006:
					reader.GoToPreviousToken(IsSignificantToken);
					token = reader.Token;
					if (token == null)
						return;
					switch (token.Id) {
						case 10034:
						case 10041:
						case 10053:
						case 10084:
							context.Location = CSharpContextLocations.Type;
							return;
						case 10036:
						case 10058:
						case 10065:
						case 10089:
						case 10097:
						case 10104:
							context.Location = CSharpContextLocations.ExpressionStart;
							return;
						case 10055:
						case 10056:
							context.Location = CSharpContextLocations.LocalVariableType;
							return;
						case 10094:
							context.Location = CSharpContextLocations.ReturnType;
							return;
					}
					return;
				case 10028:
				case 10038:
				case 10048:
				case 10053:
				case 10064:
				case 10085:
					// While the caret sits inside or at the end of the keyword itself, the keyword
					// is still being typed, so no location is set.
					if (context.SnapshotOffset.Offset <= token.EndOffset)
						return;
					context.Location = CSharpContextLocations.Type;
					return;
				case 10033:
				case 10060:
				case 10080:
				case 10091:
				case 10109:
				case 10111:
				case 10114:
				case 10118:
				case 10119:
				case 10122:
					if (context.SnapshotOffset.Offset <= token.EndOffset)
						return;
					context.Location = CSharpContextLocations.ExpressionStart;
					return;
				case 10042:
					if (context.SnapshotOffset.Offset <= token.EndOffset)
						return;
					context.Location = CSharpContextLocations.ReturnType;
					return;
				case 10068:
					// Object creation type completion applies only when no target was found or the
					// target is a plain qualified name. Other expressions leave the location
					// unset.
					if (context.SnapshotOffset.Offset <= token.EndOffset || (context.TargetExpression != null && !IsQualifiedName(context.TargetExpression)))
						return;
					context.Location = CSharpContextLocations.ObjectCreationExpressionType;
					return;
				case 10071:
					reader.GoToPreviousToken(IsSignificantToken);
					token = reader.Token;
					if (token == null)
						return;
					switch (token.Id) {
						case 10049:
						case 10059:
							context.Location = CSharpContextLocations.Type;
							return;
					}
					return;
				case 10100:
					if (context.SnapshotOffset.Offset <= token.EndOffset)
						return;
					context.Location = CSharpContextLocations.UsingDirectiveNamespace;
					return;
				case 10127:
				case 10128:
				case 10130:
				case 10131:
				case 10132:
				case 10133:
				case 10134:
				case 10135:
				case 10136:
				case 10140:
				case 10141:
				case 10142:
				case 10143:
				case 10144:
				case 10145:
				case 10146:
				case 10147:
				case 10148:
				case 10149:
				case 10150:
				case 10151:
				case 10152:
				case 10153:
				case 10154:
				case 10155:
				case 10156:
				case 10157:
				case 10159:
					context.Location = CSharpContextLocations.ExpressionStart;
					return;
				case 10137:
					reader.GoToPreviousToken(IsSignificantToken);
					token = reader.Token;
					// Only this id, a preceding name token, and then the using-directive token
					// form an alias directive. Every other shape falls back to expression start.
					if (token != null && token.Id == 10026) {
						reader.GoToPreviousToken(IsSignificantToken);
						token = reader.Token;
						if (token != null && token.Id == 10100) {
							context.Location = CSharpContextLocations.UsingDirectiveAliasedNamespaceOrType;
							return;
						}
					}
					context.Location = CSharpContextLocations.ExpressionStart;
					return;
				case 10139:
					token = reader.ReadTokenReverse();
					if (token == null)
						return;
					// Expression start is set only when two tokens of this id appear in a row.
					if (token.Id != 10139)
						return;
					context.Location = CSharpContextLocations.ExpressionStart;
					return;
			}
			// The attribute location applies only as a fallback, when nothing above has set a
			// location.
			if (context.Location == null && context.ContainingAstNode != null && context.ContainingAstNode.Id == 10012)
				context.Location = CSharpContextLocations.Attribute;
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private void UpdateTarget(DotNetCodeContext context, ITextSnapshotReader reader) {
			IToken token = reader.Token;
			if (token == null)
				return;
			switch (token.LexicalStateId) {
				case 10000:
					switch (token.Id) {
						case 10001: {
							IToken commentToken = reader.PeekTokenReverse();
							// A token of this id directly after a token of the comment id is
							// treated as being inside the comment.
							if (commentToken != null && commentToken.Id == 10015) {
								context.Location = CSharpContextLocations.Comment;
								return;
							}
							break;
						}
						case 10015:
						case 10016:
							// At the very start of a comment or literal the caret is still before
							// it, so only positions inside the token count as being within it.
							if (!reader.IsAtTokenStart) {
								context.Location = CSharpContextLocations.Comment;
								return;
							}
							break;
						case 10023:
							if (!reader.IsAtTokenStart) {
								context.Location = CSharpContextLocations.LiteralCharacter;
								return;
							}
							break;
						case 10024:
						case 10025:
							if (!reader.IsAtTokenStart) {
								context.Location = CSharpContextLocations.LiteralString;
								return;
							}
							break;
					}
					break;
				case 10001:
					context.Location = CSharpContextLocations.DocumentationComment;
					return;
				case 10002:
					context.Location = CSharpContextLocations.PreprocessorDirective;
					return;
			}

			// For member completion at the start of a punctuation or trivia token, the token
			// before is used when it is a name, keyword or punctuation. Stepping back one
			// character puts the reader on that token.
			if (context.Kind == QuaneniaSoftware.Text.Languages.DotNet.DotNetContextKind.SelfAndSiblings && reader.IsAtTokenStart) {
				switch (token.Id) {
					case -1:
					case 10000:
					case 10001:
					case 10002:
					case 10003:
					case 10004:
					case 10005:
					case 10006:
					case 10007:
					case 10008:
					case 10009:
					case 10010:
					case 10011:
					case 10012:
					case 10013:
					case 10014:
					case 10015:
					case 10016:
					case 10017:
					case 10020:
					case 10021:
					case 10022:
					case 10023:
					case 10024:
					case 10025:
					case 10127:
					case 10128:
					case 10129:
					case 10130:
					case 10131:
					case 10132:
					case 10133:
					case 10134:
					case 10135:
					case 10136:
					case 10137:
					case 10138:
					case 10139:
					case 10140:
					case 10141:
					case 10142:
					case 10143:
					case 10144:
					case 10145:
					case 10146:
					case 10147:
					case 10148:
					case 10149:
					case 10150:
					case 10151:
					case 10152:
					case 10153:
					case 10154:
					case 10155:
					case 10156:
					case 10157:
					case 10158:
					case 10159:
						IToken previousToken = reader.PeekTokenReverse();
						if (previousToken != null) {
							if (previousToken.Id == 10026 || previousToken.Id == 10090 || DiagnosticMessages.IsPunctuationCode(previousToken.Id) || DiagnosticMessages.IsKeywordCode(previousToken.Id)) {
								token = previousToken;
								reader.ReadCharacterReverse();
							}
						}
						break;
				}
			}

			InitializeTargetOffset(context, reader, token);
			// When there is no token, the caret offset is used as the end of the expression text.
			int endOffset = ((token != null) ? token.EndOffset : reader.Offset);
			if (context.Kind == QuaneniaSoftware.Text.Languages.DotNet.DotNetContextKind.SelfAndSiblings)
				token = FindExpressionStartToken(reader, out endOffset);
			if (token != null) {
				switch (token.Id) {
					case 10006:
						if (context.Kind != QuaneniaSoftware.Text.Languages.DotNet.DotNetContextKind.SelfAndSiblings)
							return;
						SetTargetExpression(context, ParseExpression(reader.Snapshot.GetSubstring(new TextRange(token.StartOffset, endOffset))), new TextSnapshotOffset(reader.Snapshot, token.StartOffset));
						return;
					case 10026:
						UpdateMemberAccessTarget(context, reader, endOffset);
						return;
					case 10125: {
						// An implicitly typed local is resolved only for the default context kind.
						if (context.Kind != default(QuaneniaSoftware.Text.Languages.DotNet.DotNetContextKind))
							return;
						var offset = new TextSnapshotOffset(reader.Snapshot, token.StartOffset);
						var typeExpression = GetVariableTypeExpression(offset);
						if (typeExpression == null)
							return;
						context.TargetExpression = typeExpression;
						// The resolved type expression serves as both target and containing node,
						// so later steps see a containing node and leave it unchanged.
						context.ContainingAstNode = typeExpression;
						context.Location = CSharpContextLocations.ImplicitLocalVariableType;
						return;
					}
				}
				if (DiagnosticMessages.IsPunctuationCode(token.Id)) {
					SetTargetExpression(context, CreatePredefinedTypeExpression(reader.TokenText), new TextSnapshotOffset(reader.Snapshot, token.StartOffset));
					return;
				}
				if ((token.Id == 10090) || DiagnosticMessages.IsKeywordCode(token.Id))
					SetTargetExpression(context, ParseExpression(reader.Snapshot.GetSubstring(new TextRange(token.StartOffset, endOffset))), new TextSnapshotOffset(reader.Snapshot, token.StartOffset));
			}
		}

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
					case 10013:
						// The reader goes back to the identifier so TokenText reads the name, not
						// the token that follows it.
						reader.Offset = identifierRange.StartOffset;
						if (reader.TokenText == Resources2.ResourceStrings.GetStringAt(14689)) {
							SetTargetExpression(context, new QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.MemberAccess { Kind = QuaneniaSoftware.Text.Languages.DotNet.Ast.MemberAccessKind.Global }, new TextSnapshotOffset(reader.Snapshot, identifierRange.StartOffset));
							return;
						}
						SetTargetExpression(context, new QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.MemberAccess { Alias = reader.TokenText }, new TextSnapshotOffset(reader.Snapshot, identifierRange.StartOffset));
						return;
					case 10006:
						argumentListOffset = nextToken.StartOffset;
						// When the argument list is not closed, a suffix is recorded so that a
						// parse of the truncated text can still succeed.
						if (!SkipArgumentList(reader))
							argumentsSuffix = Resources2.ResourceStrings.GetStringAt(19537);
						// The end offset can only grow, so the expression covers the argument list
						// or type arguments that follow the identifier.
						endOffset = Math.Max(endOffset, reader.Offset);
						hasArguments = true;
						break;
					case 10138:
						if (SkipTypeArgumentsForward(reader)) {
							endOffset = Math.Max(endOffset, reader.Offset);
							nextToken = reader.Token;
							if (nextToken != null && nextToken.Id == 10006) {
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

			reader.Offset = identifierRange.StartOffset;
			// Walks backward through a chain of member accesses, extending startOffset over each
			// qualifier. The loop stops at the first token that cannot be part of the chain.
			while (!reader.IsAtSnapshotStart) {
				reader.GoToPreviousToken(IsSignificantToken);
				token = reader.Token;
				if (token == null)
					break;
				if (token.Id != 10008) {
					if (token.Id != 10013) {
						// This id before a call target with arguments is included in the
						// expression start.
						if (token.Id == 10068 && hasArguments)
							startOffset = token.StartOffset;
						break;
					}
					reader.GoToPreviousToken(IsSignificantToken);
					token = reader.Token;
					if (token != null && token.Id == 10026)
						startOffset = token.StartOffset;
					break;
				}

				reader.GoToPreviousToken(IsSignificantToken);
				token = reader.Token;
				if (token == null)
					break;
				if (token.Id == 10026) {
					startOffset = token.StartOffset;
					continue;
				}
				if (token.Id == 10029 || token.Id == 10090 || DiagnosticMessages.IsPunctuationCode(token.Id) || DiagnosticMessages.IsKeywordCode(token.Id)) {
					startOffset = token.StartOffset;
					break;
				}

				// Indexer groups are skipped repeatedly, so chains with several bracket groups in
				// a row still reach their target.
				while (token.Id == 10005) {
					if (!SkipToOpeningToken(reader, true))
						break;
					token = reader.Token;
					if (token == null)
						break;
					switch (token.Id) {
						case 10024:
						case 10025:
						case 10026:
						case 10029:
						case 10090:
							startOffset = token.StartOffset;
							break;
					}
				}
				if (token == null)
					break;
				if (token.Id == 10026) {
					startOffset = token.StartOffset;
					continue;
				}
				if (token.Id == 10029 || token.Id == 10090 || DiagnosticMessages.IsKeywordCode(token.Id)) {
					startOffset = token.StartOffset;
					break;
				}
				if (token.Id != 10007 || !SkipToOpeningToken(reader, true))
					break;
				token = reader.Token;
				if (token != null && token.Id == 10139) {
					if (!SkipTypeArgumentsReverse(reader)) {
						// When the type arguments cannot be skipped, the expression starts after
						// them, which leaves out the unreadable part.
						startOffset = token.EndOffset;
						break;
					}
					token = reader.Token;
				}
				if (token == null)
					break;
				if (token.Id == 10026) {
					startOffset = token.StartOffset;
					// The group just skipped was a call on this name, so the expression is treated
					// as having arguments.
					hasArguments = true;
					continue;
				}
				switch (token.Id) {
					case 10002:
					case 10004:
					case 10006:
					case 10009:
					case 10010:
					case 10011:
					case 10012:
					case 10127:
					case 10128:
					case 10129:
					case 10130:
					case 10131:
					case 10132:
					case 10133:
					case 10134:
					case 10135:
					case 10136:
					case 10137:
					case 10138:
					case 10139:
					case 10140:
					case 10141:
					case 10142:
					case 10143:
					case 10144:
					case 10145:
					case 10146:
					case 10147:
					case 10148:
					case 10149:
					case 10150:
					case 10151:
					case 10152:
					case 10153:
					case 10154:
					case 10155:
					case 10156:
					case 10157:
					case 10158:
					case 10159:
						// A separator or operator before the group ends the chain. The expression
						// starts just after it.
						startOffset = token.EndOffset;
						break;
				}
				break;
			}

			// Trim removes the whitespace and newlines that can sit between chain parts and the
			// start or end offsets.
			string text = reader.Snapshot.GetSubstring(new TextRange(startOffset, endOffset)).Trim();
			string expressionText = text;
			if (argumentsSuffix == Resources2.ResourceStrings.GetStringAt(19537)) {
				if (expressionText.EndsWith(Resources2.ResourceStrings.GetStringAt(6036), StringComparison.Ordinal))
					expressionText += Resources2.ResourceStrings.GetStringAt(19542);
				else if (!expressionText.EndsWith(Resources2.ResourceStrings.GetStringAt(6021), StringComparison.Ordinal))
					expressionText += Resources2.ResourceStrings.GetStringAt(6021);
			}
			var expression = ParseExpression(expressionText);
			// Retried only when the first parse failed and an argument list was found. The text is
			// cut at the list start and the suffix is added. For example, startOffset 10 and a
			// list at offset 25 keep the first 15 characters.
			if (expression == null && argumentListOffset.HasValue && !string.IsNullOrEmpty(argumentsSuffix)) {
				// Math.Max keeps the length at 0 or more if the list offset falls before
				// startOffset.
				text = text.Substring(0, Math.Max(0, argumentListOffset.Value - startOffset)) + argumentsSuffix;
				expression = ParseExpression(text);
			}
			SetTargetExpression(context, expression, new TextSnapshotOffset(reader.Snapshot, startOffset));
			if (IsNameInContext(expression))
				context.Location = CSharpContextLocations.Attribute;
		}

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
			if ((kind == QuaneniaSoftware.Text.Languages.DotNet.DotNetContextKind.ContainingInvocation) && !FindContainingInvocation(context, reader))
				return context;
			UpdateTarget(context, reader);
			// A target offset is always set, even when nothing was resolved, so callers get a
			// position for the caret.
			if ((context.TargetExpression == null && context.ContainingAstNode == null))
				SetTargetExpression(context, null, new TextSnapshotOffset(reader.Snapshot, snapshotOffset.Offset));
			if (context.Kind == QuaneniaSoftware.Text.Languages.DotNet.DotNetContextKind.SelfAndSiblings)
				UpdateLocation(context, reader);
			// For invocation contexts the target expression is reset after the location has been
			// computed.
			if ((kind == QuaneniaSoftware.Text.Languages.DotNet.DotNetContextKind.ContainingInvocation)
				&& (context.TargetExpression != null))
				ResetTargetExpression(context);
			return context;
		}
	}
}
