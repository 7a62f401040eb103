/*
 * Lookahead predicates for the VB grammar that decide, from the tokens ahead of the parser state's
 * token reader, whether a rule should be tried. Several combine grammar symbols (modifierRule,
 * DeclaratorSymbol, TypeNameSymbol, nonTerminalK) by asking their CanMatch about the current
 * lookahead after stepping over some tokens. Others chain together: CanMatchSkippingModifiers goes
 * through IsNextTokenInSet, which calls IsNextExpressionStart, and MatchesOptionalBracketedList
 * calls IsNextKeywordText. Every method here that calls Advance does so between Push and a Pop in
 * a finally block, so the scan is undone whether it returns or throws.
 */
using System;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Languages.VB;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
using QuaneniaSoftware.Text.Lexing;

namespace QuaneniaSoftware.Text.Languages.VB.Implementation
{
	/// <summary>
	/// Represents a VB.NET language grammar.
	/// </summary>
	public partial class VBGrammar : DotNetGrammarBase
	{
		/// <summary>
		/// Returns false when IsNextTokenInSet rejects the lookahead; with only KeywordEnd in the
		/// set, that happens at end of input or when a KeywordEnd is not followed by a line end, a
		/// Colon or nothing. For example, KeywordEnd then LineTerminator passes this check, and
		/// modifierRule is then asked about the KeywordEnd itself.
		/// </summary>
		private bool CanMatchSkippingModifiers(IParserState e)
		{
			if (!this.IsNextTokenInSet(e, true, new int[] { VBTokenId.KeywordEnd })) return false;
			IToken t = e.TokenReader.LookAheadToken;
			bool isSkippable = (t.Id == VBTokenId.LineTerminator) || (t.Id == VBTokenId.Colon);
			// With no leading LineTerminator or Colon, the check runs on the current lookahead, so
			// the position does not need saving.
			if (!isSkippable) return (this.modifierRule as Symbol).CanMatch(e);

			bool b;
			// Saves the position so the skip loop below can be undone by the Pop in finally.
			e.TokenReader.Push();
			try
			{
				// Skips a run of tokens with id LineTerminator or Colon and then asks modifierRule about
				// the first token after that run.
				for (e.TokenReader.Advance(); (e.TokenReader.LookAheadToken.Id == VBTokenId.LineTerminator) || (e.TokenReader.LookAheadToken.Id == VBTokenId.Colon); e.TokenReader.Advance())
				{
				}
				b = (this.modifierRule as Symbol).CanMatch(e);
			}
			finally
			{
				e.TokenReader.Pop();
			}
			return b;
		}

		/// <summary>
		/// True when the next two tokens are LiteralDecimalInteger then KeywordTo and the integer's
		/// text equals resource string 14828; string == makes the comparison ordinal and
		/// case-sensitive.
		/// </summary>
		private bool MatchesKeywordSequence(IParserState e)
		{
			return (e.TokenReader.AreNext(new int[] { VBTokenId.LiteralDecimalInteger, VBTokenId.KeywordTo })) && (e.TokenReader.GetTokenText(e.TokenReader.LookAheadToken) == Resources2.ResourceStrings.GetStringAt(14828));
		}

		/// <summary>
		/// Requires KeywordIf followed by OpenParenthesis, then scans for a Comma at the outermost
		/// parenthesis level. For example, If(a, b) gives true at the first comma, while If(f(x,
		/// y)) skips the nested comma, then drops parenDepth to -1 at the final CloseParenthesis
		/// and gives false.
		/// </summary>
		private bool MatchesParenthesizedArguments(IParserState e)
		{
			ITokenReader reader = e.TokenReader;
			if (reader.LookAheadToken.Id != VBTokenId.KeywordIf) return false;
			reader.Push();
			try
			{
				reader.Advance();
				if (reader.LookAheadToken.Id != VBTokenId.OpenParenthesis) return false;
				// The scan starts after the opening parenthesis, so parenDepth 0 means directly
				// inside it.
				reader.Advance();

				// braceDepth counts OpenCurlyBrace/CloseCurlyBrace pairs and parenDepth OpenParenthesis/CloseParenthesis pairs; if either goes
				// negative there are more closers than openers, so the scan stops with false.
				int braceDepth = 0;
				int parenDepth = 0;
				while (!reader.IsAtEnd)
				{
					switch (reader.LookAheadToken.Id)
					{
						case VBTokenId.OpenCurlyBrace:
							braceDepth++;
							break;

						case VBTokenId.CloseCurlyBrace:
							braceDepth--;
							if (braceDepth < 0) return false;
							break;

						case VBTokenId.OpenParenthesis:
							parenDepth++;
							break;

						case VBTokenId.CloseParenthesis:
							parenDepth--;
							if (parenDepth < 0) return false;
							break;

						case VBTokenId.Comma:
							// A token Comma only matches at paren depth zero, so one nested inside
							// an inner OpenParenthesis/CloseParenthesis pair is skipped.
							if (parenDepth == 0) return true;
							break;
					}

					reader.Advance();
				}

				// Reached when the input ends before a depth-zero Comma turns up.
				return false;
			}
			finally
			{
				reader.Pop();
			}
		}

		/// <summary>
		/// Steps over any run of LineTerminator or Colon tokens, then checks for KeywordEnd
		/// followed by the given id. For example, with id KeywordIf, a line break followed by End
		/// If gives true.
		/// </summary>
		private static bool IsNextAfterToken(IParserState e, int id)
		{
			int tokenId = e.TokenReader.LookAheadToken.Id;
			if ((tokenId == VBTokenId.LineTerminator) || (tokenId == VBTokenId.Colon))
			{
				e.TokenReader.Push();
				try
				{
					for (e.TokenReader.Advance(); (e.TokenReader.LookAheadToken.Id == VBTokenId.LineTerminator) || (e.TokenReader.LookAheadToken.Id == VBTokenId.Colon); e.TokenReader.Advance())
					{
					}
					return e.TokenReader.AreNext(new int[] { VBTokenId.KeywordEnd, id });
				}
				finally
				{
					e.TokenReader.Pop();
				}
			}
			// With no separator ahead, the check runs at the current position without saving it.
			return e.TokenReader.AreNext(new int[] { VBTokenId.KeywordEnd, id });
		}

		/// <summary>
		/// True only for a KeywordEnd that stands alone, followed by a line end, a Colon or
		/// nothing.
		/// </summary>
		private bool IsNextExpressionStart(IParserState e)
		{
			if (e.TokenReader.LookAheadToken.Id != VBTokenId.KeywordEnd) return false;
			int id = e.TokenReader.GetLookAheadToken(2).Id;
			// An id of -1 at the second lookahead position counts as a match, so a KeywordEnd at the
			// very end of input is accepted.
			return (id == -1) || (id == VBTokenId.LineTerminator) || (id == VBTokenId.Colon);
		}

		/// <summary>
		/// A LiteralDecimalInteger lookahead is compared by its own text with resource 14828, and
		/// an OperatorSubtraction by the text of the token after it with resource 25652. Any other
		/// token gives false.
		/// </summary>
		private bool MatchesQualifiedTextPair(IParserState e)
		{
			IToken lh = e.TokenReader.LookAheadToken;
			int id = lh.Id;
			if (id == VBTokenId.LiteralDecimalInteger)
			{
				return e.TokenReader.GetTokenText(lh) == Resources2.ResourceStrings.GetStringAt(14828);
			}
			else if (id == VBTokenId.OperatorSubtraction)
			{
				return e.TokenReader.GetTokenText(e.TokenReader.GetLookAheadToken(2)) == Resources2.ResourceStrings.GetStringAt(25652);
			}

			return false;
		}

		private bool IsSpecificOperatorNext(IParserState e)
		{
			// The reader steps over a single token below, so the declarator is taken to be one
			// token long before KeywordAs or OperatorEquality is checked.
			if (!(this.DeclaratorSymbol as Symbol).CanMatch(e)) return false;
			bool b;
			ITokenReader t = e.TokenReader;
			// t and tr refer to the same reader, so Push and Pop through tr bracket the advances
			// made through t.
			ITokenReader tr = t;
			tr.Push();
			try
			{
				t.Advance();
				int id = t.LookAheadToken.Id;
				b = (id == VBTokenId.KeywordAs) || (id == VBTokenId.OperatorEquality);
			}
			finally
			{
				tr.Pop();
			}
			return b;
		}

		/// <summary>
		/// Accepts an optional Identifier, then Dot, one token that TypeNameSymbol can match, and
		/// OperatorEquality. For example, ".Name =" gives true, and so does the same pattern
		/// preceded by an identifier that IsNextKeywordText accepts.
		/// </summary>
		private bool MatchesOptionalBracketedList(IParserState e)
		{
			ITokenReader t = e.TokenReader;
			ITokenReader tr = t;
			tr.Push();
			try
			{
				// Only the identifier is skipped here; the Dot after it is the one checked next.
				if (this.IsNextKeywordText(e)) t.Advance();
				if (t.LookAheadToken.Id != VBTokenId.Dot) return false;
				t.Advance();
				if (!(this.TypeNameSymbol as Symbol).CanMatch(e)) return false;
				t.Advance();

				return t.LookAheadToken.Id == VBTokenId.OperatorEquality;
			}
			finally
			{
				tr.Pop();
			}
		}

		/// <summary>
		/// True when the next tokens are Identifier then Dot and the identifier's text equals
		/// resource 25657, ignoring case.
		/// </summary>
		private bool IsNextKeywordText(IParserState e)
		{
			return (e.TokenReader.AreNext(new int[] { VBTokenId.Identifier, VBTokenId.Dot }))
				&& (string.Compare(e.TokenReader.GetTokenText(e.TokenReader.LookAheadToken), Resources2.ResourceStrings.GetStringAt(25657), StringComparison.OrdinalIgnoreCase) == 0);
		}

		private bool IsNextTokenInSet(IParserState e, bool checkIdentifier, params int[] tokenIds)
		{
			if (e.TokenReader.IsAtEnd) return false;
			// A null tokenIds accepts any token as long as input has not ended.
			if (tokenIds == null) return true;
			int index = Array.IndexOf(tokenIds, e.TokenReader.LookAheadToken.Id);
			// This is inverted: an id not in the set gives true, and an id in the set gives false
			// unless it is KeywordEnd and checkIdentifier is set.
			if (index == -1) return true;
			if ((checkIdentifier) && (tokenIds[index] == VBTokenId.KeywordEnd)) return this.IsNextExpressionStart(e);
			return false;
		}

		private bool IsLookAheadNotModifier(IParserState e)
		{
			// True only for KeywordThen followed by something other than LineTerminator or Colon,
			// that is, Then with more code after it before the line or statement ends.
			int id = e.TokenReader.LookAheadToken.Id;
			if (id == VBTokenId.KeywordThen)
			{
				id = e.TokenReader.GetLookAheadToken(2).Id;
				return id != VBTokenId.LineTerminator && id != VBTokenId.Colon;
			}
			return false;
		}

		private bool CanMatchAfterOptionalToken(IParserState e)
		{
			int id = e.TokenReader.LookAheadToken.Id;
			// Only one LineTerminator is stepped over before nonTerminalK is asked; a second one
			// stays in front of it.
			if (id == VBTokenId.LineTerminator)
			{
				e.TokenReader.Push();
				try
				{
					e.TokenReader.Advance();
					return (this.nonTerminalK as Symbol).CanMatch(e);
				}
				finally
				{
					e.TokenReader.Pop();
				}
			}
			return (this.nonTerminalK as Symbol).CanMatch(e);
		}

		private bool IsAdjacentToPreviousToken(IParserState e)
		{
			IToken lh = e.TokenReader.LookAheadToken;
			// True only for a QuestionMark that starts exactly where the previously read token
			// ends; it gives false when there is no previous token.
			if (lh.Id == VBTokenId.QuestionMark)
			{
				IToken t = e.TokenReader.Token;
				return (t != null && t.EndOffset == lh.StartOffset);
			}
			return false;
		}

		/// <summary>
		/// After any attribute blocks, skips the listed modifier keywords and returns true only if
		/// the first other token is KeywordGet or KeywordSet. For example, &lt;A&gt; Private Set
		/// gives true, while Public Sub or running out of input gives false.
		/// </summary>
		private bool IsTrailingExpressionToken(IParserState e)
		{
			ITokenReader t = e.TokenReader;
			ITokenReader tr = t;
			tr.Push();
			try
			{
				// Each pass relies on MatchesAttributeBlock moving the reader, because this loop never
				// advances on its own.
				while (t.LookAheadToken.Id == VBTokenId.OperatorLessThan)
				{
					if (!this.MatchesAttributeBlock(e)) return false;
				}
				while (!t.IsAtEnd)
				{
					switch (t.LookAheadToken.Id)
					{
						case VBTokenId.KeywordDefault:
						case VBTokenId.KeywordFriend:
						case VBTokenId.KeywordMustOverride:
						case VBTokenId.KeywordNotOverridable:
						case VBTokenId.KeywordOverloads:
						case VBTokenId.KeywordOverridable:
						case VBTokenId.KeywordOverrides:
						case VBTokenId.KeywordPrivate:
						case VBTokenId.KeywordProtected:
						case VBTokenId.KeywordPublic:
						case VBTokenId.KeywordReadOnly:
						case VBTokenId.KeywordShadows:
						case VBTokenId.KeywordShared:
						case VBTokenId.KeywordWriteOnly:
							break;

						case VBTokenId.KeywordGet:
						case VBTokenId.KeywordSet:
							return true;

						default:
							return false;
					}

					t.Advance();
				}

				return false;
			}
			finally
			{
				tr.Pop();
			}
		}

		/// <summary>
		/// Looks for a dotted name closed by CloseParenthesis: either Global . Name or one
		/// DeclaratorSymbol token, then any number of . Name parts, where each name may be followed
		/// by a parenthesized group that MatchesEmptyArgumentList accepts. For example, Global.A.B)
		/// gives true and A.B + gives false.
		/// </summary>
		private bool MatchesArgumentList(IParserState e)
		{
			ITokenReader t = e.TokenReader;
			ITokenReader tr = t;
			tr.Push();
			try
			{
				switch (t.LookAheadToken.Id)
				{
					case VBTokenId.KeywordGlobal:
						t.Advance();
						if (t.LookAheadToken.Id != VBTokenId.Dot) return false;
						t.Advance();
						if (!(this.TypeNameSymbol as Symbol).CanMatch(e)) return false;
						t.Advance();
						break;
					default:
						if (!(this.DeclaratorSymbol as Symbol).CanMatch(e)) return false;
						t.Advance();
						break;
				}
				// A token OpenParenthesis after a name is accepted only when MatchesEmptyArgumentList
				// succeeds.
				if ((t.LookAheadToken.Id == VBTokenId.OpenParenthesis) && (!MatchesEmptyArgumentList(e))) return false;
				// Each pass consumes a Dot and one name token.
				while (t.LookAheadToken.Id == VBTokenId.Dot)
				{
					t.Advance();
					if (!(this.TypeNameSymbol as Symbol).CanMatch(e)) return false;
					t.Advance();
					if ((t.LookAheadToken.Id == VBTokenId.OpenParenthesis) && (!MatchesEmptyArgumentList(e))) return false;
				}
				// The list counts only if it is followed directly by a token CloseParenthesis.
				return t.LookAheadToken.Id == VBTokenId.CloseParenthesis;
			}
			finally
			{
				tr.Pop();
			}
		}
	}
}
