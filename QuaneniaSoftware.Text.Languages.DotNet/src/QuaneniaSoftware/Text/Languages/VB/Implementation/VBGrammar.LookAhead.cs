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
		/// Lookahead only: every token read here sits between Push and Pop, so the reader is back
		/// at its start position when the method returns.
		/// </summary>
		private bool CanMatchSkippingModifiers(IParserState e)
		{
			if (!this.IsNextTokenInSet(e, true, new int[] { 11102 })) return false;
			IToken t = e.TokenReader.LookAheadToken;
			bool isSkippable = (t.Id == 11001) || (t.Id == 11011);
			if (!isSkippable) return (this.modifierRule as Symbol).CanMatch(e);

			bool b;
			e.TokenReader.Push();
			try
			{
				// Skips a run of tokens with id 11001 or 11011 and then asks modifierRule about
				// the first token after that run.
				for (e.TokenReader.Advance(); (e.TokenReader.LookAheadToken.Id == 11001) || (e.TokenReader.LookAheadToken.Id == 11011); e.TokenReader.Advance())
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

		private bool MatchesKeywordSequence(IParserState e)
		{
			return (e.TokenReader.AreNext(new int[] { 11022, 11190 })) && (e.TokenReader.GetTokenText(e.TokenReader.LookAheadToken) == Resources2.ResourceStrings.GetStringAt(14828));
		}

		private bool MatchesParenthesizedArguments(IParserState e)
		{
			ITokenReader reader = e.TokenReader;
			if (reader.LookAheadToken.Id != 11121) return false;
			reader.Push();
			try
			{
				reader.Advance();
				if (reader.LookAheadToken.Id != 11003) return false;
				reader.Advance();

				// braceDepth counts 11005/11006 pairs and parenDepth 11003/11004 pairs; if either goes
				// negative there are more closers than openers, so the scan stops with false.
				int braceDepth = 0;
				int parenDepth = 0;
				while (!reader.IsAtEnd)
				{
					switch (reader.LookAheadToken.Id)
					{
						case 11005:
							braceDepth++;
							break;

						case 11006:
							braceDepth--;
							if (braceDepth < 0) return false;
							break;

						case 11003:
							parenDepth++;
							break;

						case 11004:
							parenDepth--;
							if (parenDepth < 0) return false;
							break;

						case 11009:
							// A token 11009 only matches at paren depth zero, so one nested inside
							// an inner 11003/11004 pair is skipped.
							if (parenDepth == 0) return true;
							break;
					}

					reader.Advance();
				}

				// Reached when the input ends before a depth-zero 11009 turns up.
				return false;
			}
			finally
			{
				reader.Pop();
			}
		}

		/// <summary>
		/// Static because it uses no grammar symbols, only raw token ids.
		/// </summary>
		private static bool IsNextAfterToken(IParserState e, int id)
		{
			int tokenId = e.TokenReader.LookAheadToken.Id;
			if ((tokenId == 11001) || (tokenId == 11011))
			{
				e.TokenReader.Push();
				try
				{
					for (e.TokenReader.Advance(); (e.TokenReader.LookAheadToken.Id == 11001) || (e.TokenReader.LookAheadToken.Id == 11011); e.TokenReader.Advance())
					{
					}
					// Returns from inside the try on purpose; the finally still pops the reader
					// before the result reaches the caller.
					return e.TokenReader.AreNext(new int[] { 11102, id });
				}
				finally
				{
					e.TokenReader.Pop();
				}
			}
			return e.TokenReader.AreNext(new int[] { 11102, id });
		}

		private bool IsNextExpressionStart(IParserState e)
		{
			if (e.TokenReader.LookAheadToken.Id != 11102) return false;
			int id = e.TokenReader.GetLookAheadToken(2).Id;
			// An id of -1 at the second lookahead position counts as a match, so an 11102 at the
			// very end of input is accepted.
			return (id == -1) || (id == 11001) || (id == 11011);
		}

		private bool MatchesQualifiedTextPair(IParserState e)
		{
			IToken lh = e.TokenReader.LookAheadToken;
			int id = lh.Id;
			if (id == 11022)
			{
				return e.TokenReader.GetTokenText(lh) == Resources2.ResourceStrings.GetStringAt(14828);
			}
			else if (id == 11212)
			{
				return e.TokenReader.GetTokenText(e.TokenReader.GetLookAheadToken(2)) == Resources2.ResourceStrings.GetStringAt(25652);
			}

			return false;
		}

		private bool IsSpecificOperatorNext(IParserState e)
		{
			if (!(this.DeclaratorSymbol as Symbol).CanMatch(e)) return false;
			bool b;
			ITokenReader t = e.TokenReader;
			ITokenReader tr = t;
			tr.Push();
			try
			{
				t.Advance();
				int id = t.LookAheadToken.Id;
				b = (id == 11061) || (id == 11217);
			}
			finally
			{
				tr.Pop();
			}
			return b;
		}

		private bool MatchesOptionalBracketedList(IParserState e)
		{
			ITokenReader t = e.TokenReader;
			ITokenReader tr = t;
			tr.Push();
			try
			{
				if (this.IsNextKeywordText(e)) t.Advance();
				if (t.LookAheadToken.Id != 11010) return false;
				t.Advance();
				// CanMatch checks only the current lookahead token, so one Advance afterward steps
				// past a type name that is a single token.
				if (!(this.TypeNameSymbol as Symbol).CanMatch(e)) return false;
				t.Advance();

				return t.LookAheadToken.Id == 11217;
			}
			finally
			{
				tr.Pop();
			}
		}

		private bool IsNextKeywordText(IParserState e)
		{
			// The text check ignores case, unlike the exact comparison in MatchesKeywordSequence.
			return (e.TokenReader.AreNext(new int[] { 11031, 11010 }))
				&& (string.Compare(e.TokenReader.GetTokenText(e.TokenReader.LookAheadToken), Resources2.ResourceStrings.GetStringAt(25657), StringComparison.OrdinalIgnoreCase) == 0);
		}

		private bool IsNextTokenInSet(IParserState e, bool checkIdentifier, params int[] tokenIds)
		{
			// At end of input this is false even when tokenIds is null.
			if (e.TokenReader.IsAtEnd) return false;
			if (tokenIds == null) return true;
			int index = Array.IndexOf(tokenIds, e.TokenReader.LookAheadToken.Id);
			// This is inverted: an id not in the set gives true, and an id in the set gives false
			// unless it is 11102 and checkIdentifier is set.
			if (index == -1) return true;
			if ((checkIdentifier) && (tokenIds[index] == 11102)) return this.IsNextExpressionStart(e);
			return false;
		}

		private bool IsLookAheadNotModifier(IParserState e)
		{
			int id = e.TokenReader.LookAheadToken.Id;
			if (id == 11188)
			{
				id = e.TokenReader.GetLookAheadToken(2).Id;
				return id != 11001 && id != 11011;
			}
			return false;
		}

		private bool CanMatchAfterOptionalToken(IParserState e)
		{
			int id = e.TokenReader.LookAheadToken.Id;
			if (id == 11001)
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
			if (lh.Id == 11014)
			{
				IToken t = e.TokenReader.Token;
				// The previous token must end exactly where the lookahead token starts, so any
				// whitespace between them makes this false.
				return (t != null && t.EndOffset == lh.StartOffset);
			}
			return false;
		}

		private bool IsTrailingExpressionToken(IParserState e)
		{
			ITokenReader t = e.TokenReader;
			ITokenReader tr = t;
			tr.Push();
			try
			{
				// Each pass relies on MatchesAsClause moving the reader, because this loop never
				// advances on its own.
				while (t.LookAheadToken.Id == 11216)
				{
					if (!this.MatchesAsClause(e)) return false;
				}
				while (!t.IsAtEnd)
				{
					switch (t.LookAheadToken.Id)
					{
						case 11093:
						case 11112:
						case 11139:
						case 11149:
						case 11158:
						case 11159:
						case 11160:
						case 11163:
						case 11165:
						case 11166:
						case 11168:
						case 11177:
						case 11178:
						case 11207:
							break;

						case 11114:
						case 11176:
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

		private bool MatchesArgumentList(IParserState e)
		{
			ITokenReader t = e.TokenReader;
			ITokenReader tr = t;
			tr.Push();
			try
			{
				switch (t.LookAheadToken.Id)
				{
					case 11117:
						t.Advance();
						if (t.LookAheadToken.Id != 11010) return false;
						t.Advance();
						if (!(this.TypeNameSymbol as Symbol).CanMatch(e)) return false;
						t.Advance();
						break;
					default:
						if (!(this.DeclaratorSymbol as Symbol).CanMatch(e)) return false;
						t.Advance();
						break;
				}
				// A token 11003 after a name is accepted only when MatchesEmptyArgumentList
				// succeeds.
				if ((t.LookAheadToken.Id == 11003) && (!MatchesEmptyArgumentList(e))) return false;
				while (t.LookAheadToken.Id == 11010)
				{
					t.Advance();
					if (!(this.TypeNameSymbol as Symbol).CanMatch(e)) return false;
					t.Advance();
					if ((t.LookAheadToken.Id == 11003) && (!MatchesEmptyArgumentList(e))) return false;
				}
				// The list counts only if it is followed directly by a token 11004.
				return t.LookAheadToken.Id == 11004;
			}
			finally
			{
				tr.Pop();
			}
		}
	}
}
