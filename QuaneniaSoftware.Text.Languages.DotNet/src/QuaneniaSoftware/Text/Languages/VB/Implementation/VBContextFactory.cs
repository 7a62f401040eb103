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
		private const int MaxInvocationSearchLookbackTokens = 200;
		private const int MaxNestedScopeSearchTokens = 500;

		private const int DefaultLexicalStateId = 11000;
		private const int DocumentationCommentLexicalStateId = 11003;
		private const int PreprocessorDirectiveLexicalStateId = 11004;

		private const int AttributeAstNodeId = 10012;

		private static class Tk
		{
			public const int InvalidToken = -1;
			public const int WhitespaceToken = 11000;
			public const int LineTerminatorToken = 11001;
			public const int LineContinuationToken = 11002;
			public const int OpenParenthesisToken = 11003;
			public const int CloseParenthesisToken = 11004;
			public const int OpenCurlyBraceToken = 11005;
			public const int CloseCurlyBraceToken = 11006;
			public const int OpenSquareBraceToken = 11007;
			public const int CloseSquareBraceToken = 11008;
			public const int CommaToken = 11009;
			public const int DotToken = 11010;
			public const int ExclamationPointToken = 11011;
			public const int ColonEqualsToken = 11012;
			public const int NumberSignToken = 11013;
			public const int QuestionMarkToken = 11014;
			public const int AtSignToken = 11015;
			public const int DollarSignToken = 11016;
			public const int CommentStartToken = 11017;
			public const int CommentTextToken = 11018;
			public const int ColonToken = 11019;
			public const int PreprocessorKeywordToken = 11020;
			public const int PreprocessorTextToken = 11021;
			public const int IntegerNumberToken = 11022;
			public const int RealNumberToken = 11023;
			public const int DecimalNumberToken = 11024;
			public const int DateLiteralToken = 11025;
			public const int CharacterLiteralToken = 11026;
			public const int StringLiteralToken = 11027;
			public const int InterpolatedStringStartToken = 11028;
			public const int InterpolatedStringTextToken = 11029;
			public const int InterpolatedStringEndToken = 11030;
			public const int IdentifierToken = 11031;
			public const int ByKeyword = 11036;
			public const int AsyncKeyword = 11045;
			public const int IteratorKeyword = 11046;
			public const int NameOfKeyword = 11049;
			public const int OrderKeyword = 11050;
			public const int IsKeyword = 11052;
			public const int IsNotKeyword = 11053;
			public const int TypeOfIsKeyword = 11054;
			public const int AddHandlerKeyword = 11056;
			public const int AddressOfKeyword = 11057;
			public const int AndKeyword = 11059;
			public const int AndAlsoKeyword = 11060;
			public const int AsKeyword = 11061;
			public const int CallKeyword = 11066;
			public const int CaseKeyword = 11067;
			public const int CatchKeyword = 11068;
			public const int CBoolKeyword = 11069;
			public const int CByteKeyword = 11070;
			public const int CCharKeyword = 11071;
			public const int CDateKeyword = 11072;
			public const int CDblKeyword = 11073;
			public const int CDecKeyword = 11074;
			public const int CIntKeyword = 11076;
			public const int ClassKeyword = 11077;
			public const int CLngKeyword = 11078;
			public const int CObjKeyword = 11079;
			public const int ConstKeyword = 11080;
			public const int ContinueKeyword = 11081;
			public const int CSByteKeyword = 11082;
			public const int CShortKeyword = 11083;
			public const int CSngKeyword = 11084;
			public const int CStrKeyword = 11085;
			public const int CTypeKeyword = 11086;
			public const int CUIntKeyword = 11087;
			public const int CULngKeyword = 11088;
			public const int CUShortKeyword = 11089;
			public const int DeclareKeyword = 11092;
			public const int DefaultKeyword = 11093;
			public const int DimKeyword = 11095;
			public const int DirectCastKeyword = 11096;
			public const int DoKeyword = 11097;
			public const int EachKeyword = 11099;
			public const int ElseKeyword = 11100;
			public const int ElseIfKeyword = 11101;
			public const int EndKeyword = 11102;
			public const int EndIfKeyword = 11103;
			public const int EnumKeyword = 11104;
			public const int EraseKeyword = 11105;
			public const int ErrorKeyword = 11106;
			public const int EventKeyword = 11107;
			public const int ExitKeyword = 11108;
			public const int FinallyKeyword = 11110;
			public const int ForKeyword = 11111;
			public const int FriendKeyword = 11112;
			public const int GetKeyword = 11114;
			public const int GetTypeKeyword = 11115;
			public const int GetXmlNamespaceKeyword = 11116;
			public const int GlobalKeyword = 11117;
			public const int GoSubKeyword = 11118;
			public const int GoToKeyword = 11119;
			public const int HandlesKeyword = 11120;
			public const int IfKeyword = 11121;
			public const int ImplementsKeyword = 11122;
			public const int ImportsKeyword = 11123;
			public const int InKeyword = 11124;
			public const int InheritsKeyword = 11125;
			public const int InterfaceKeyword = 11127;
			public const int LibKeyword = 11131;
			public const int LikeKeyword = 11132;
			public const int LoopKeyword = 11134;
			public const int MeKeyword = 11135;
			public const int ModKeyword = 11136;
			public const int ModuleKeyword = 11137;
			public const int MustInheritKeyword = 11138;
			public const int MustOverrideKeyword = 11139;
			public const int MyBaseKeyword = 11140;
			public const int MyClassKeyword = 11141;
			public const int NamespaceKeyword = 11142;
			public const int NarrowingKeyword = 11143;
			public const int NewKeyword = 11144;
			public const int NextKeyword = 11145;
			public const int NotKeyword = 11146;
			public const int NotInheritableKeyword = 11148;
			public const int NotOverridableKeyword = 11149;
			public const int OfKeyword = 11151;
			public const int OnKeyword = 11152;
			public const int OperatorKeyword = 11153;
			public const int OptionKeyword = 11154;
			public const int OrKeyword = 11156;
			public const int OrElseKeyword = 11157;
			public const int OverloadsKeyword = 11158;
			public const int OverridableKeyword = 11159;
			public const int OverridesKeyword = 11160;
			public const int PreserveKeyword = 11163;
			public const int PropertyKeyword = 11165;
			public const int ProtectedKeyword = 11166;
			public const int PublicKeyword = 11167;
			public const int ReadOnlyKeyword = 11168;
			public const int RaiseEventKeyword = 11169;
			public const int RemoveHandlerKeyword = 11171;
			public const int ResumeKeyword = 11172;
			public const int ReturnKeyword = 11173;
			public const int SelectKeyword = 11175;
			public const int SetKeyword = 11176;
			public const int ShadowsKeyword = 11177;
			public const int SharedKeyword = 11178;
			public const int StaticKeyword = 11181;
			public const int StepKeyword = 11182;
			public const int StopKeyword = 11183;
			public const int StructureKeyword = 11185;
			public const int SyncLockKeyword = 11187;
			public const int ThrowKeyword = 11189;
			public const int ToKeyword = 11190;
			public const int TryKeyword = 11192;
			public const int TryCastKeyword = 11193;
			public const int TypeOfKeyword = 11194;
			public const int UntilKeyword = 11197;
			public const int UsingKeyword = 11199;
			public const int WhenKeyword = 11201;
			public const int WhereKeyword = 11202;
			public const int WhileKeyword = 11203;
			public const int WideningKeyword = 11204;
			public const int WithKeyword = 11205;
			public const int WithEventsKeyword = 11206;
			public const int WriteOnlyKeyword = 11207;
			public const int XorKeyword = 11208;
			public const int AdditionToken = 11209;
			public const int SubtractionToken = 11210;
			public const int MultiplicationToken = 11211;
			public const int DivisionToken = 11212;
			public const int IntegerDivisionToken = 11213;
			public const int ExponentiationToken = 11214;
			public const int ConcatenationToken = 11215;
			public const int LessThanToken = 11216;
			public const int EqualityToken = 11217;
			public const int GreaterThanToken = 11218;
			public const int LessThanOrEqualToken = 11219;
			public const int GreaterThanOrEqualToken = 11220;
			public const int InequalityToken = 11221;
			public const int ShiftLeftToken = 11222;
			public const int ShiftRightToken = 11223;
			public const int AdditionAssignmentToken = 11224;
			public const int SubtractionAssignmentToken = 11225;
			public const int MultiplicationAssignmentToken = 11226;
			public const int DivisionAssignmentToken = 11227;
			public const int IntegerDivisionAssignmentToken = 11228;
			public const int ExponentiationAssignmentToken = 11229;
			public const int ConcatenationAssignmentToken = 11230;
			public const int ShiftLeftAssignmentToken = 11231;
			public const int ShiftRightAssignmentToken = 11232;
		}

		[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.SimpleName.#ctor(System.String,QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.QualifiedName[])")]
		private static Expression ParseValidPartialExpression(string expression)
		{
			string text = NameFormatter.NormalizeName(expression);
			if (text == null)
				return null;

			int lastDot = text.LastIndexOf('.');
			if (lastDot == -1)
				return null;

			MemberAccess result = new MemberAccess();
			MemberAccess target = new MemberAccess();
			target.Kind = MemberAccessKind.Global;
			target.Name = new SimpleName(ResourceStrings.GetStringAt(5065), new QualifiedName[0]);
			result.TargetExpression = target;
			result.Name = new SimpleName(text.Substring(lastDot + 1), new QualifiedName[0]);

			return result;
		}

		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private static bool GoToContainingInvocation(DotNetCodeContext context, ITextSnapshotReader reader)
		{
			int offset = reader.Offset;

			IToken token = reader.ReadTokenReverse();
			while (token != null)
			{
				// Don't look back too far while no argument has been found
				if (context.ArgumentIndex == null && offset - reader.Offset > MaxNestedScopeSearchTokens)
					return false;

				switch (token.Id)
				{
					// Bracketed groups before the caret are complete, so the matching opener is
					// jumped to and their commas are not counted. Without a match the search gives
					// up.
					case Tk.CloseCurlyBraceToken:
						if (!reader.GoToPreviousMatchingTokenById(Tk.CloseCurlyBraceToken, Tk.OpenCurlyBraceToken))
							return false;
						break;

					case Tk.CloseParenthesisToken:
						if (!reader.GoToPreviousMatchingTokenById(Tk.CloseParenthesisToken, Tk.OpenParenthesisToken))
							return false;
						break;

					case Tk.CloseSquareBraceToken:
						if (!reader.GoToPreviousMatchingTokenById(Tk.CloseSquareBraceToken, Tk.OpenSquareBraceToken))
							return false;
						break;

					// Each comma at this nesting level is one more argument before the caret. The
					// first comma met is the nearest one, so its end marks where the current
					// argument starts.
					case Tk.CommaToken:
						if (context.ArgumentIndex != null)
							context.ArgumentIndex++;
						else
						{
							context.ArgumentIndex = 1;
							context.ArgumentSnapshotOffset = new TextSnapshotOffset(reader.Snapshot, token.EndOffset);
						}
						break;

					// An unmatched open parenthesis ends the argument list. With no comma seen,
					// the caret is in the first argument, which starts right after the
					// parenthesis.
					case Tk.OpenParenthesisToken:
						context.ArgumentListSnapshotOffset = new TextSnapshotOffset(reader.Snapshot, token.EndOffset);
						if (context.ArgumentIndex == null)
						{
							context.ArgumentIndex = 0;
							context.ArgumentSnapshotOffset = context.ArgumentListSnapshotOffset;
						}
						reader.GoToPreviousToken(t => IsSignificantToken(t));
						token = reader.Token;

						// Covers a call whose callee ends in a parenthesis, such as a generic "(Of
						// T)(...)" form; the inner group is skipped to reach the name before it.
						if (token != null && token.Id == Tk.CloseParenthesisToken)
						{
							if (!SkipParenthesesReverse(reader, true))
								return false;
							token = reader.Token;
						}

						// Only an identifier, string literal, "Me" or keyword before the
						// parenthesis counts as a callee; anything else makes it a plain grouping,
						// and the search fails.
						if (token != null)
						{
							switch (token.Id)
							{
								case Tk.StringLiteralToken:
								case Tk.IdentifierToken:
								case Tk.MeKeyword:
									return true;

								default:
									return NameFormatter.IsKeywordTokenId(token.Id);
							}
						}

						return false;
					// A statement keyword or a statement separator means the caret is not inside
					// any call on this statement.
					default:
						if (!IsExpressionTokenId(token.Id))
							return false;
						break;
				}
				token = reader.ReadTokenReverse();
			}

			return false;
		}

		/// <summary>
		/// Returns false for tokens that can only begin or belong to a statement or declaration,
		/// such as "Dim", "If", "Class" or ":". Every other token, including identifiers, operators
		/// and literals, is treated as possibly inside an expression.
		/// </summary>
		private static bool IsExpressionTokenId(int id)
		{
			switch (id)
			{
				case Tk.OpenCurlyBraceToken:
				case Tk.OpenSquareBraceToken:
				case Tk.ColonToken:
				case Tk.PreprocessorKeywordToken:
				case Tk.PreprocessorTextToken:
				case Tk.AsyncKeyword:
				case Tk.IteratorKeyword:
				case Tk.AddHandlerKeyword:
				case Tk.AsKeyword:
				case Tk.CallKeyword:
				case Tk.CaseKeyword:
				case Tk.CatchKeyword:
				case Tk.ClassKeyword:
				case Tk.ConstKeyword:
				case Tk.ContinueKeyword:
				case Tk.DeclareKeyword:
				case Tk.DefaultKeyword:
				case Tk.DimKeyword:
				case Tk.DoKeyword:
				case Tk.EachKeyword:
				case Tk.ElseKeyword:
				case Tk.ElseIfKeyword:
				case Tk.EndIfKeyword:
				case Tk.EnumKeyword:
				case Tk.EraseKeyword:
				case Tk.ErrorKeyword:
				case Tk.EventKeyword:
				case Tk.ExitKeyword:
				case Tk.FinallyKeyword:
				case Tk.ForKeyword:
				case Tk.FriendKeyword:
				case Tk.GetKeyword:
				case Tk.GoSubKeyword:
				case Tk.GoToKeyword:
				case Tk.HandlesKeyword:
				case Tk.IfKeyword:
				case Tk.ImplementsKeyword:
				case Tk.ImportsKeyword:
				case Tk.InheritsKeyword:
				case Tk.InterfaceKeyword:
				case Tk.LibKeyword:
				case Tk.LoopKeyword:
				case Tk.ModuleKeyword:
				case Tk.MustInheritKeyword:
				case Tk.MustOverrideKeyword:
				case Tk.NamespaceKeyword:
				case Tk.NarrowingKeyword:
				case Tk.NextKeyword:
				case Tk.NotInheritableKeyword:
				case Tk.NotOverridableKeyword:
				case Tk.OperatorKeyword:
				case Tk.OptionKeyword:
				case Tk.OverloadsKeyword:
				case Tk.OverridableKeyword:
				case Tk.OverridesKeyword:
				case Tk.PreserveKeyword:
				case Tk.PropertyKeyword:
				case Tk.ProtectedKeyword:
				case Tk.PublicKeyword:
				case Tk.ReadOnlyKeyword:
				case Tk.RaiseEventKeyword:
				case Tk.RemoveHandlerKeyword:
				case Tk.ResumeKeyword:
				case Tk.ReturnKeyword:
				case Tk.SelectKeyword:
				case Tk.SetKeyword:
				case Tk.ShadowsKeyword:
				case Tk.SharedKeyword:
				case Tk.StaticKeyword:
				case Tk.StepKeyword:
				case Tk.StopKeyword:
				case Tk.StructureKeyword:
				case Tk.SyncLockKeyword:
				case Tk.ThrowKeyword:
				case Tk.TryKeyword:
				case Tk.UsingKeyword:
				case Tk.WhenKeyword:
				case Tk.WhereKeyword:
				case Tk.WhileKeyword:
				case Tk.WideningKeyword:
				case Tk.WithKeyword:
				case Tk.WithEventsKeyword:
				case Tk.WriteOnlyKeyword:
					return false;

				default:
					return true;
			}
		}

		/// <summary>
		/// Whitespace, line continuations and comments are skipped by token navigation. Line
		/// terminators stay significant because they end a statement.
		/// </summary>
		private static bool IsSignificantToken(IToken token)
		{
			if (token != null)
			{
				switch (token.Id)
				{
					case Tk.WhitespaceToken:
					case Tk.LineContinuationToken:
					case Tk.CommentStartToken:
					case Tk.CommentTextToken:
						return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Returns the parsed expression only when the parse covers the whole string. Text with
		/// something left over after the expression gives null.
		/// </summary>
		private static Expression ParseExpression(string expression)
		{
			IDotNetParseData parseData = VBParser.ParseExpression(expression);
			if (parseData == null)
				return null;

			Expression result = parseData.Ast as Expression;
			if (result != null)
			{
				if (result.EndOffset == expression.Length)
					return result;
			}

			return null;
		}

		/// <summary>
		/// Moves back from a close parenthesis to the token before its matching open parenthesis,
		/// or onto the opener when moveToPreviousToken is false. Returns false on an unmatched open
		/// brace, at the start of the snapshot, or after more than
		/// MaxInvocationSearchLookbackTokens tokens.
		/// </summary>
		private static bool SkipParenthesesReverse(ITextSnapshotReader reader, bool moveToPreviousToken)
		{
			int braceDepth = 0;
			int parenthesisDepth = 0;

			reader.GoToPreviousToken(t => IsSignificantToken(t));
			IToken token = reader.Token;
			int count = 0;

			while (token != null)
			{
				switch (token.Id)
				{
					case Tk.CloseCurlyBraceToken:
						braceDepth++;
						break;
					case Tk.CloseParenthesisToken:
						parenthesisDepth++;
						break;
					case Tk.OpenCurlyBraceToken:
						if (--braceDepth < 0)
							return false;
						break;
					case Tk.OpenParenthesisToken:
						if (--parenthesisDepth >= 0)
							break;

						if (moveToPreviousToken)
							reader.GoToPreviousToken(t => IsSignificantToken(t));
						return true;
				}

				if (reader.IsAtSnapshotStart)
					break;
				if (++count > MaxInvocationSearchLookbackTokens)
					return false;

				reader.GoToPreviousToken(t => IsSignificantToken(t));
				token = reader.Token;
			}

			return false;
		}

		/// <summary>
		/// Moves forward from an open parenthesis to the token after its matching close parenthesis
		/// and returns true. On failure the reader is left just after the last top-level comma, or
		/// after the parenthesis when there is none. It fails on an unbalanced brace, a top-level
		/// "End", a statement token, or when the lookahead limit is passed.
		/// </summary>
		private static IToken FindExpressionStartToken(ITextSnapshotReader reader, out int expressionEndOffset)
		{
			IToken token = reader.Token;
			expressionEndOffset = (token != null) ? token.EndOffset : reader.Offset;
			if ((token != null) && (token.Id == Tk.CloseParenthesisToken) && SkipParenthesesReverse(reader, false))
				token = reader.Token;
			return token;
		}

		private static bool SkipArgumentList(ITextSnapshotReader reader)
		{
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
					case Tk.CloseCurlyBraceToken:
						if (--braceDepth < 0)
						{
							reader.Offset = offset;
							return false;
						}
						break;
					case Tk.CloseParenthesisToken:
						if (--parenthesisDepth >= 0)
							break;

						reader.GoToNextToken(t => IsSignificantToken(t));
						return true;
					case Tk.CommaToken:
						if (parenthesisDepth == 0)
							offset = token.EndOffset;
						break;
					case Tk.EndKeyword:
						if (parenthesisDepth != 0)
							break;

						reader.Offset = offset;
						return false;
					case Tk.OpenCurlyBraceToken:
						braceDepth++;
						break;
					case Tk.OpenParenthesisToken:
						parenthesisDepth++;
						break;
					default:
						// Tokens nested in inner parentheses are not checked; at the top level, a
						// statement keyword ends the search.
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

			reader.Offset = offset;
			return false;
		}

		/// <summary>
		/// Moves forward over a type argument list like "(Of T, U)". Only names, dots, commas, "?",
		/// "Of", "Global" and other keywords may appear inside it.
		/// </summary>
		private static bool SkipTypeArgumentList(ITextSnapshotReader reader)
		{
			int depth = 0;

			reader.GoToNextToken(t => IsSignificantToken(t));
			IToken token = reader.Token;
			int count = 0;

			while (token != null && !reader.IsAtSnapshotEnd)
			{
				switch (token.Id)
				{
					case Tk.CloseParenthesisToken:
						if (--depth >= 0)
							break;

						reader.GoToNextToken(t => IsSignificantToken(t));
						return true;
					case Tk.OpenParenthesisToken:
						depth++;
						break;
					case Tk.CommaToken:
					case Tk.DotToken:
					case Tk.QuestionMarkToken:
					case Tk.IdentifierToken:
					case Tk.GlobalKeyword:
					case Tk.OfKeyword:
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

		/// <summary>
		/// Identifiers, keywords and numbers give a range covering the whole token. Other tokens
		/// give an empty range at the reader. The target offset is then mapped onto the snapshot
		/// used for parse data, so the AST lookup lines up with it.
		/// </summary>
		private void InitializeTargetRange(DotNetCodeContext context, ITextSnapshotReader reader, IToken relevantToken)
		{
			bool flag = false;

			if (relevantToken.Id == Tk.IdentifierToken)
				flag = true;
			else if (VBTokenId.IsKeywordClassificationType(relevantToken.Id) || VBTokenId.IsNumberClassificationType(relevantToken.Id))
				flag = true;

			context.InitializationSnapshotRange = new TextSnapshotRange(reader.Snapshot, flag ? relevantToken.TextRange : new TextRange(reader.Offset));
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
			// Sets the location from the significant token before the caret. The checks against
			// EndOffset keep the caret when it is still inside or right after a keyword, such as
			// "Case", so that the keyword itself is completed and no location is set.
			IToken relevantToken = reader.Token;
			if (relevantToken == null)
				return;

			switch (relevantToken.Id)
			{
				// At the end of a line the location depends on the last token of that line. A
				// trailing binary operator means the expression goes on to the next line.
				case Tk.LineTerminatorToken:
					reader.GoToPreviousToken(t => IsSignificantToken(t));
					relevantToken = reader.Token;
					if (relevantToken == null)
						return;

					switch (relevantToken.Id)
					{
						case Tk.ByKeyword:
							reader.GoToPreviousToken(t => IsSignificantToken(t));
							relevantToken = reader.Token;
							if (relevantToken == null || relevantToken.Id != Tk.OrderKeyword)
								return;

							context.Location = VBContextLocations.ExpressionStart;
							return;

						case Tk.IsKeyword:
						case Tk.IsNotKeyword:
						case Tk.TypeOfIsKeyword:
						case Tk.AndKeyword:
						case Tk.AndAlsoKeyword:
						case Tk.LikeKeyword:
						case Tk.ModKeyword:
						case Tk.OrKeyword:
						case Tk.OrElseKeyword:
						case Tk.XorKeyword:
						case Tk.AdditionToken:
						case Tk.SubtractionToken:
						case Tk.MultiplicationToken:
						case Tk.DivisionToken:
						case Tk.IntegerDivisionToken:
						case Tk.ExponentiationToken:
						case Tk.ConcatenationToken:
						case Tk.LessThanToken:
						case Tk.GreaterThanToken:
						case Tk.LessThanOrEqualToken:
						case Tk.GreaterThanOrEqualToken:
						case Tk.InequalityToken:
						case Tk.ShiftLeftToken:
						case Tk.ShiftRightToken:
						case Tk.AdditionAssignmentToken:
						case Tk.SubtractionAssignmentToken:
						case Tk.MultiplicationAssignmentToken:
						case Tk.DivisionAssignmentToken:
						case Tk.IntegerDivisionAssignmentToken:
						case Tk.ExponentiationAssignmentToken:
						case Tk.ConcatenationAssignmentToken:
						case Tk.ShiftLeftAssignmentToken:
						case Tk.ShiftRightAssignmentToken:
							context.Location = VBContextLocations.ExpressionStart;
							return;
					}
					return;

				case Tk.OpenParenthesisToken:
					reader.GoToPreviousToken(t => IsSignificantToken(t));
					relevantToken = reader.Token;
					if (relevantToken == null)
						return;

					switch (relevantToken.Id)
					{
						case Tk.NameOfKeyword:
						case Tk.CBoolKeyword:
						case Tk.CByteKeyword:
						case Tk.CCharKeyword:
						case Tk.CDateKeyword:
						case Tk.CDblKeyword:
						case Tk.CDecKeyword:
						case Tk.CIntKeyword:
						case Tk.CLngKeyword:
						case Tk.CObjKeyword:
						case Tk.CSByteKeyword:
						case Tk.CShortKeyword:
						case Tk.CSngKeyword:
						case Tk.CStrKeyword:
						case Tk.CTypeKeyword:
						case Tk.CUIntKeyword:
						case Tk.CULngKeyword:
						case Tk.CUShortKeyword:
						case Tk.DirectCastKeyword:
						case Tk.IfKeyword:
						case Tk.TryCastKeyword:
							context.Location = VBContextLocations.ExpressionStart;
							return;

						case Tk.GetTypeKeyword:
							context.Location = VBContextLocations.Type;
							return;
					}
					return;

				case Tk.ColonEqualsToken:
				case Tk.AdditionToken:
				case Tk.SubtractionToken:
				case Tk.MultiplicationToken:
				case Tk.DivisionToken:
				case Tk.IntegerDivisionToken:
				case Tk.ExponentiationToken:
				case Tk.ConcatenationToken:
				case Tk.LessThanToken:
				case Tk.GreaterThanToken:
				case Tk.LessThanOrEqualToken:
				case Tk.GreaterThanOrEqualToken:
				case Tk.InequalityToken:
				case Tk.ShiftLeftToken:
				case Tk.ShiftRightToken:
				case Tk.AdditionAssignmentToken:
				case Tk.SubtractionAssignmentToken:
				case Tk.MultiplicationAssignmentToken:
				case Tk.DivisionAssignmentToken:
				case Tk.IntegerDivisionAssignmentToken:
				case Tk.ExponentiationAssignmentToken:
				case Tk.ConcatenationAssignmentToken:
				case Tk.ShiftLeftAssignmentToken:
				case Tk.ShiftRightAssignmentToken:
					// "<" inside an attribute AST node opens an attribute, not a comparison.
					if (relevantToken.Id == Tk.LessThanToken && context.Location == null && context.ContainingAstNode != null && context.ContainingAstNode.Id == AttributeAstNodeId)
					{
						context.Location = VBContextLocations.Attribute;
						return;
					}
					context.Location = VBContextLocations.ExpressionStart;
					return;

				case Tk.ByKeyword:
					if (context.SnapshotOffset.Offset <= relevantToken.EndOffset)
						return;

					reader.GoToPreviousToken(t => IsSignificantToken(t));
					relevantToken = reader.Token;
					if (relevantToken == null || relevantToken.Id != Tk.OrderKeyword)
						return;

					context.Location = VBContextLocations.ExpressionStart;
					return;

				case Tk.AsKeyword:
					context.Location = VBContextLocations.Type;
					return;

				case Tk.CaseKeyword:
					if (context.SnapshotOffset.Offset <= relevantToken.EndOffset)
						return;

					reader.GoToPreviousToken(t => IsSignificantToken(t));
					relevantToken = reader.Token;
					if (relevantToken == null || relevantToken.Id != Tk.SelectKeyword)
						return;

					context.Location = VBContextLocations.ExpressionStart;
					return;

				case Tk.ErrorKeyword:
					if (context.SnapshotOffset.Offset <= relevantToken.EndOffset)
						return;

					reader.GoToPreviousToken(t => IsSignificantToken(t));
					relevantToken = reader.Token;
					if (relevantToken != null && relevantToken.Id == Tk.OnKeyword)
						return;

					context.Location = VBContextLocations.ExpressionStart;
					return;

				case Tk.ImportsKeyword:
					if (context.SnapshotOffset.Offset <= relevantToken.EndOffset)
						return;

					context.Location = VBContextLocations.UsingDirectiveNamespaceOrType;
					return;

				case Tk.NewKeyword:
					// A target that is not a plain qualified name means the caret is past the type
					// being created.
					if (context.SnapshotOffset.Offset <= relevantToken.EndOffset || (context.TargetExpression != null && !IsQualifiedName(context.TargetExpression)))
						return;

					context.Location = VBContextLocations.ObjectCreationExpressionType;
					return;

				// "Imports X =" is an alias directive, so what follows is a namespace or type. Any
				// other "=" begins an expression.
				case Tk.EqualityToken:
					reader.GoToPreviousToken(t => IsSignificantToken(t));
					relevantToken = reader.Token;
					if (relevantToken != null && relevantToken.Id == Tk.IdentifierToken)
					{
						reader.GoToPreviousToken(t => IsSignificantToken(t));
						relevantToken = reader.Token;
						if (relevantToken != null && relevantToken.Id == Tk.ImportsKeyword)
						{
							context.Location = VBContextLocations.UsingDirectiveAliasedNamespaceOrType;
							return;
						}
					}
					context.Location = VBContextLocations.ExpressionStart;
					return;

				case Tk.IsKeyword:
				case Tk.IsNotKeyword:
				case Tk.TypeOfIsKeyword:
				case Tk.AddHandlerKeyword:
				case Tk.AddressOfKeyword:
				case Tk.AndKeyword:
				case Tk.AndAlsoKeyword:
				case Tk.CallKeyword:
				case Tk.EachKeyword:
				case Tk.ElseIfKeyword:
				case Tk.EraseKeyword:
				case Tk.ForKeyword:
				case Tk.IfKeyword:
				case Tk.InKeyword:
				case Tk.LikeKeyword:
				case Tk.ModKeyword:
				case Tk.NextKeyword:
				case Tk.NotKeyword:
				case Tk.OrKeyword:
				case Tk.OrElseKeyword:
				case Tk.RaiseEventKeyword:
				case Tk.RemoveHandlerKeyword:
				case Tk.ReturnKeyword:
				case Tk.SelectKeyword:
				case Tk.SyncLockKeyword:
				case Tk.ThrowKeyword:
				case Tk.ToKeyword:
				case Tk.TypeOfKeyword:
				case Tk.UntilKeyword:
				case Tk.WhereKeyword:
				case Tk.WhileKeyword:
				case Tk.WithKeyword:
				case Tk.XorKeyword:
					if (context.SnapshotOffset.Offset <= relevantToken.EndOffset)
						return;

					context.Location = VBContextLocations.ExpressionStart;
					return;

				default:
					if (context.Location == null && context.ContainingAstNode != null && context.ContainingAstNode.Id == AttributeAstNodeId)
						context.Location = VBContextLocations.Attribute;
					return;
			}
		}

		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private void UpdateTargetExpression(DotNetCodeContext context, ITextSnapshotReader reader)
		{
			IToken token = reader.Token;
			if (token == null)
				return;

			// Comments, literals, documentation comments and preprocessor lines get a fixed
			// location and no target expression. This only applies when the caret is inside the
			// token; at its start the caret still belongs to the preceding code.
			switch (token.LexicalStateId)
			{
				case DefaultLexicalStateId:
					switch (token.Id)
					{
						case Tk.LineTerminatorToken:
							IToken previousToken = reader.PeekTokenReverse();
							if (previousToken != null)
							{
								switch (previousToken.Id)
								{
									case Tk.CommentStartToken:
									case Tk.CommentTextToken:
										context.Location = VBContextLocations.Comment;
										return;
								}
							}
							break;
						case Tk.CommentStartToken:
						case Tk.CommentTextToken:
							if (!reader.IsAtTokenStart)
							{
								context.Location = VBContextLocations.Comment;
								return;
							}
							break;
						case Tk.CharacterLiteralToken:
							if (!reader.IsAtTokenStart)
							{
								context.Location = VBContextLocations.LiteralCharacter;
								return;
							}
							break;
						case Tk.StringLiteralToken:
							if (!reader.IsAtTokenStart)
							{
								context.Location = VBContextLocations.LiteralString;
								return;
							}
							break;
					}
					break;
				case DocumentationCommentLexicalStateId:
					context.Location = VBContextLocations.DocumentationComment;
					return;
				case PreprocessorDirectiveLexicalStateId:
					context.Location = VBContextLocations.PreprocessorDirective;
					return;
			}

			// With the caret at the start of a punctuation, operator or literal token, the word
			// just before it is the target. The reader steps back one character so that it sits
			// inside that word.
			if (context.Kind == DotNetContextKind.SelfAndSiblings && reader.IsAtTokenStart)
			{
				switch (token.Id)
				{
					case Tk.InvalidToken:
					case Tk.WhitespaceToken:
					case Tk.LineTerminatorToken:
					case Tk.LineContinuationToken:
					case Tk.OpenParenthesisToken:
					case Tk.CloseParenthesisToken:
					case Tk.OpenCurlyBraceToken:
					case Tk.CloseCurlyBraceToken:
					case Tk.OpenSquareBraceToken:
					case Tk.CloseSquareBraceToken:
					case Tk.CommaToken:
					case Tk.DotToken:
					case Tk.ExclamationPointToken:
					case Tk.ColonEqualsToken:
					case Tk.NumberSignToken:
					case Tk.QuestionMarkToken:
					case Tk.AtSignToken:
					case Tk.DollarSignToken:
					case Tk.CommentStartToken:
					case Tk.CommentTextToken:
					case Tk.ColonToken:
					case Tk.IntegerNumberToken:
					case Tk.RealNumberToken:
					case Tk.DecimalNumberToken:
					case Tk.DateLiteralToken:
					case Tk.CharacterLiteralToken:
					case Tk.StringLiteralToken:
					case Tk.InterpolatedStringStartToken:
					case Tk.InterpolatedStringTextToken:
					case Tk.InterpolatedStringEndToken:
					case Tk.AdditionToken:
					case Tk.SubtractionToken:
					case Tk.MultiplicationToken:
					case Tk.DivisionToken:
					case Tk.IntegerDivisionToken:
					case Tk.ExponentiationToken:
					case Tk.ConcatenationToken:
					case Tk.LessThanToken:
					case Tk.EqualityToken:
					case Tk.GreaterThanToken:
					case Tk.LessThanOrEqualToken:
					case Tk.GreaterThanOrEqualToken:
					case Tk.InequalityToken:
					case Tk.ShiftLeftToken:
					case Tk.ShiftRightToken:
					case Tk.AdditionAssignmentToken:
					case Tk.SubtractionAssignmentToken:
					case Tk.MultiplicationAssignmentToken:
					case Tk.DivisionAssignmentToken:
					case Tk.IntegerDivisionAssignmentToken:
					case Tk.ExponentiationAssignmentToken:
					case Tk.ConcatenationAssignmentToken:
					case Tk.ShiftLeftAssignmentToken:
					case Tk.ShiftRightAssignmentToken:
						IToken precedingToken = reader.PeekTokenReverse();
						if (precedingToken != null)
						{
							switch (precedingToken.Id)
							{
								case Tk.IdentifierToken:
								case Tk.GlobalKeyword:
								case Tk.MeKeyword:
									token = precedingToken;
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

			InitializeTargetRange(context, reader, token);

			int expressionEndOffset = token != null ? token.EndOffset : reader.Offset;

			// For SelfAndSiblings the whole expression ending at the caret is used, not just the
			// token at the caret.
			if (context.Kind == DotNetContextKind.SelfAndSiblings)
				token = FindExpressionStartToken(reader, out expressionEndOffset);

			if (token == null)
				return;

			switch (token.Id)
			{
				case Tk.OpenParenthesisToken:
					if (context.Kind != DotNetContextKind.SelfAndSiblings)
						return;

					SetTargetExpression(context, ParseExpression(reader.Snapshot.GetSubstring(new TextRange(token.StartOffset, expressionEndOffset))), new TextSnapshotOffset(reader.Snapshot, token.StartOffset));
					return;

				case Tk.IdentifierToken:
					UpdateMemberAccessTargetExpression(context, reader, expressionEndOffset);
					return;

				// In "Dim" the target is the type of the implicitly typed variable, and only for
				// Self contexts.
				case Tk.DimKeyword:
					if (context.Kind != DotNetContextKind.Self)
						return;

					Expression variableType = GetVariableTypeExpression(new TextSnapshotOffset(reader.Snapshot, token.StartOffset));
					if (variableType == null)
						return;

					context.TargetExpression = variableType;
					context.ContainingAstNode = variableType;
					context.Location = VBContextLocations.ImplicitLocalVariableType;
					return;

				case Tk.GlobalKeyword:
					MemberAccess memberAccess = new MemberAccess();
					memberAccess.Kind = MemberAccessKind.Global;
					SetTargetExpression(context, memberAccess, new TextSnapshotOffset(reader.Snapshot, token.StartOffset));
					return;

				case Tk.NameOfKeyword:
				case Tk.CBoolKeyword:
				case Tk.CByteKeyword:
				case Tk.CCharKeyword:
				case Tk.CDateKeyword:
				case Tk.CDblKeyword:
				case Tk.CDecKeyword:
				case Tk.CIntKeyword:
				case Tk.CLngKeyword:
				case Tk.CObjKeyword:
				case Tk.CSByteKeyword:
				case Tk.CShortKeyword:
				case Tk.CSngKeyword:
				case Tk.CStrKeyword:
				case Tk.CTypeKeyword:
				case Tk.CUIntKeyword:
				case Tk.CULngKeyword:
				case Tk.CUShortKeyword:
				case Tk.DirectCastKeyword:
				case Tk.GetTypeKeyword:
				case Tk.IfKeyword:
				case Tk.TryCastKeyword:
					SetTargetExpression(context, ParseExpression(reader.Snapshot.GetSubstring(new TextRange(token.StartOffset, expressionEndOffset))), new TextSnapshotOffset(reader.Snapshot, token.StartOffset));
					return;
			}

			// Other keywords are not parsed as they stand; they become a Global-qualified member
			// access.
			if (NameFormatter.IsKeywordTokenId(token.Id))
				SetTargetExpression(context, ParseValidPartialExpression(reader.TokenText), new TextSnapshotOffset(reader.Snapshot, token.StartOffset));
			else if (token.Id == Tk.MeKeyword || NameFormatter.IsLiteralTokenId(token.Id))
				SetTargetExpression(context, ParseExpression(reader.Snapshot.GetSubstring(new TextRange(token.StartOffset, expressionEndOffset))), new TextSnapshotOffset(reader.Snapshot, token.StartOffset));
		}

		[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Text.Languages.VB.Implementation.VBContextFactory.ParseExpression(System.String)")]
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private void UpdateMemberAccessTargetExpression(DotNetCodeContext context, ITextSnapshotReader reader, int endOffset)
		{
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

			// A following open parenthesis is either a type argument list starting with "Of" or an
			// argument list; the reader goes back to the parenthesis so the skip helpers begin
			// from it.
			if (nextToken != null && nextToken.Id == Tk.OpenParenthesisToken)
			{
				int openParenthesisOffset = nextToken.StartOffset;
				reader.GoToNextToken(t => IsSignificantToken(t));
				nextToken = reader.Token;
				// The reader was moved one token ahead only to peek at the token after the
				// parenthesis.
				reader.Offset = openParenthesisOffset;

				if (nextToken != null && nextToken.Id == Tk.OfKeyword)
				{
					if (SkipTypeArgumentList(reader))
					{
						// Math.Max keeps the end at or beyond the caret-based end, even when the
						// skip leaves the reader earlier.
						endOffset = Math.Max(endOffset, reader.Offset);
						nextToken = reader.Token;
						if (nextToken != null && nextToken.Id == Tk.OpenParenthesisToken)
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
					endOffset = Math.Max(endOffset, reader.Offset);
					isInvocation = true;
				}
			}

			// Walks back over dotted names from the identifier, moving the start of the expression
			// left for each dot and the qualifier before it.
			reader.Offset = tokenRange.StartOffset;
			while (!reader.IsAtSnapshotStart)
			{
				reader.GoToPreviousToken(t => IsSignificantToken(t));
				token = reader.Token;
				if (token == null)
					break;

				if (token.Id != Tk.DotToken)
				{
					switch (token.Id)
					{
						// A dot may sit at the start of the next line, so a line break is stepped
						// over to look for a dot before it.
						case Tk.LineTerminatorToken:
							reader.GoToPreviousToken(t => IsSignificantToken(t));
							token = reader.Token;
							break;
						case Tk.NewKeyword:
							// "New" is taken into the expression only for an invocation, so that a
							// constructor call parses as object creation.
							if (isInvocation)
								startOffset = token.StartOffset;
							break;
					}

					if (token == null || token.Id != Tk.DotToken)
						break;
				}

				startOffset = token.StartOffset;
				reader.GoToPreviousToken(t => IsSignificantToken(t));
				token = reader.Token;
				if (token == null)
					break;

				if (token.Id != Tk.IdentifierToken)
				{
					// A qualifier ending in a close parenthesis is itself a call or a
					// parenthesized expression; the whole group is skipped and the token before it
					// decides where the expression starts.
					while (token.Id == Tk.CloseParenthesisToken)
					{
						if (!SkipParenthesesReverse(reader, true))
							break;

						token = reader.Token;
						if (token == null)
							break;

						switch (token.Id)
						{
							case Tk.LineTerminatorToken:
							case Tk.OpenParenthesisToken:
							case Tk.OpenCurlyBraceToken:
							case Tk.OpenSquareBraceToken:
							case Tk.CommaToken:
							case Tk.ColonEqualsToken:
							case Tk.AdditionToken:
							case Tk.SubtractionToken:
							case Tk.MultiplicationToken:
							case Tk.DivisionToken:
							case Tk.IntegerDivisionToken:
							case Tk.ExponentiationToken:
							case Tk.ConcatenationToken:
							case Tk.LessThanToken:
							case Tk.EqualityToken:
							case Tk.GreaterThanToken:
							case Tk.LessThanOrEqualToken:
							case Tk.GreaterThanOrEqualToken:
							case Tk.InequalityToken:
							case Tk.ShiftLeftToken:
							case Tk.ShiftRightToken:
							case Tk.AdditionAssignmentToken:
							case Tk.SubtractionAssignmentToken:
							case Tk.MultiplicationAssignmentToken:
							case Tk.DivisionAssignmentToken:
							case Tk.IntegerDivisionAssignmentToken:
							case Tk.ExponentiationAssignmentToken:
							case Tk.ConcatenationAssignmentToken:
							case Tk.ShiftLeftAssignmentToken:
							case Tk.ShiftRightAssignmentToken:
								// Before the group stands an operator or separator, so the
								// expression starts just after it and includes the parenthesized
								// part.
								startOffset = token.EndOffset;
								break;

							case Tk.StringLiteralToken:
							case Tk.NameOfKeyword:
							case Tk.CBoolKeyword:
							case Tk.CByteKeyword:
							case Tk.CCharKeyword:
							case Tk.CDateKeyword:
							case Tk.CDblKeyword:
							case Tk.CDecKeyword:
							case Tk.CIntKeyword:
							case Tk.CLngKeyword:
							case Tk.CObjKeyword:
							case Tk.CSByteKeyword:
							case Tk.CShortKeyword:
							case Tk.CSngKeyword:
							case Tk.CStrKeyword:
							case Tk.CTypeKeyword:
							case Tk.CUIntKeyword:
							case Tk.CULngKeyword:
							case Tk.CUShortKeyword:
							case Tk.DirectCastKeyword:
							case Tk.GetTypeKeyword:
							case Tk.GetXmlNamespaceKeyword:
							case Tk.IfKeyword:
							case Tk.MeKeyword:
							case Tk.MyBaseKeyword:
							case Tk.TryCastKeyword:
								startOffset = token.StartOffset;
								break;

							case Tk.IdentifierToken:
								startOffset = token.StartOffset;
								// An identifier before the group means the qualifier is a call, so
								// the chain counts as an invocation.
								isInvocation = true;
								break;
						}
					}

					if (token == null)
						break;

					if (token.Id == Tk.IdentifierToken)
					{
						startOffset = token.StartOffset;
						continue;
					}

					if (token.Id != Tk.GlobalKeyword && token.Id != Tk.MyClassKeyword && token.Id != Tk.MyBaseKeyword && token.Id != Tk.MeKeyword && !NameFormatter.IsKeywordTokenId(token.Id) && !NameFormatter.IsLiteralTokenId(token.Id))
						break;

					startOffset = token.StartOffset;
					break;
				}

				startOffset = token.StartOffset;
			}

			// The text runs from the first token of the chain to the furthest end seen, so it can
			// include a whole argument list skipped forward and any type argument list before it.
			string text = reader.Snapshot.GetSubstring(new TextRange(startOffset, endOffset)).Trim();
			string expressionText = text;
			// An unclosed argument list is completed before parsing so that a half-typed call can
			// still parse as an invocation.
			if (closingText == ResourceStrings.GetStringAt(19537))
			{
				if (expressionText.EndsWith(ResourceStrings.GetStringAt(6036), StringComparison.Ordinal))
					expressionText += ResourceStrings.GetStringAt(24734);
				else if (!expressionText.EndsWith(ResourceStrings.GetStringAt(6021), StringComparison.Ordinal))
					expressionText += ResourceStrings.GetStringAt(6021);
			}

			Expression expression = ParseExpression(expressionText);
			if (expression == null && argumentListOffset.HasValue)
			{
				if (!string.IsNullOrEmpty(closingText))
				{
					// Falls back to the callee text before the argument list plus the closing
					// text, so a call whose arguments fail to parse can still give a target for
					// its method name.
					text = text.Substring(0, Math.Max(0, argumentListOffset.Value - startOffset)) + closingText;
					expression = ParseExpression(text);
				}
			}

			SetTargetExpression(context, expression, new TextSnapshotOffset(reader.Snapshot, startOffset));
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
			ICodeDocument document = snapshot.Document as ICodeDocument;
			if (document == null) return null;
			ITextSnapshotReader reader = snapshotOffset.Snapshot.GetReader(snapshotOffset.Offset);
			if (reader == null) return null;

			// Initialize the context
			DotNetCodeContext context = new DotNetCodeContext(snapshotOffset, kind);
			if (document.Language != null)
				context.ProjectAssembly = document.Language.GetService<IProjectAssembly>();

			// When the caret is not inside an argument list, the context is returned with only its
			// argument fields set, if any.
			if (kind == DotNetContextKind.ContainingInvocation && !GoToContainingInvocation(context, reader))
				return context;
			UpdateTargetExpression(context, reader);

			// Clean up
			if (context.TargetExpression == null && context.ContainingAstNode == null)
				SetTargetExpression(context, null, new TextSnapshotOffset(reader.Snapshot, (int)snapshotOffset));

			if (context.Kind == DotNetContextKind.SelfAndSiblings)
				UpdateLocation(context, reader);

			// For an invocation context the target is reset through the base class after the
			// callee expression has been found.
			if (kind == DotNetContextKind.ContainingInvocation && context.TargetExpression != null)
				DotNetContextFactoryBase.ResetTargetExpression(context);

			return context;
		}
	}
}
