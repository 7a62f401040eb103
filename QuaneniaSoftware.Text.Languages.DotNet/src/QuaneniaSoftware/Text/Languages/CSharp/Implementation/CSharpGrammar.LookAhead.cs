/*
 * Predicates that peek at upcoming tokens through an IParserState to choose between grammar
 * alternatives. The simple ones read fixed look-ahead positions, usually asking whether
 * ExpressionRule can match the next token and then testing the token at position 2. The others
 * call Push on the token reader, step forward with Advance, MatchProduction and ExpressionRule,
 * and call Pop in a finally block, so Pop runs on every return path. Some build on others:
 * IsGenericTypeArgumentsAhead calls IsFollowedByCloseOrSeparator, and two predicates rely on
 * IsTupleOrArrayAhead.
 */
namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation {
  using System.Collections.Generic;
  using System.Linq;
  using QuaneniaSoftware.Text;
  using QuaneniaSoftware.Text.Implementation;
  using QuaneniaSoftware.Text.Languages.CSharp;
  using QuaneniaSoftware.Text.Languages.DotNet;
  using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
  using QuaneniaSoftware.Text.Lexing;
  using QuaneniaSoftware.Text.Parsing.LLParser;

  public partial class CSharpGrammar : DotNetGrammarBase {

    /// <summary>
    /// Accepts an identifier whose text equals one of seven resource strings, or the event or
    /// return keyword, but only when the token at look-ahead position 2 is a colon. An identifier
    /// with null text, or any other token, gives false.
    /// </summary>
    private bool IsKeywordThenIdentifier(IParserState e) {
      int tokenId = e.TokenReader.LookAheadToken.Id;
      if (tokenId == CSharpTokenId.Identifier) {
        string tokenText = e.TokenReader.GetTokenText(e.TokenReader.LookAheadToken);
        if (tokenText == null)
          return false;
        if (tokenText != Resources2.ResourceStrings.GetStringAt(5766)
            && tokenText != Resources2.ResourceStrings.GetStringAt(5779)
            && tokenText != Resources2.ResourceStrings.GetStringAt(5663)
            && tokenText != Resources2.ResourceStrings.GetStringAt(5681)
            && tokenText != Resources2.ResourceStrings.GetStringAt(5690)
            && tokenText != Resources2.ResourceStrings.GetStringAt(5699)
            && tokenText != Resources2.ResourceStrings.GetStringAt(5721))
          return false;
      }
      else if (tokenId != CSharpTokenId.KeywordEvent && tokenId != CSharpTokenId.KeywordReturn) {
        return false;
      }
      return e.TokenReader.GetLookAheadToken(2).Id == CSharpTokenId.Colon;
    }

    /// <summary>
    /// True for an open parenthesis, then a MatchProduction match, then a close parenthesis, when
    /// the token after that can be matched by the grammar's nonterminal named by resource string
    /// 5955. If no such nonterminal exists, the result is false.
    /// </summary>
    private bool IsParenthesizedTypeAhead(IParserState e) {
      ITokenReader reader = e.TokenReader;
      if (reader.LookAheadToken.Id != CSharpTokenId.OpenParenthesis)
        return false;
      // The Advance calls below run between Push and Pop, and the finally block makes Pop run
      // after the early false returns as well.
      reader.Push();
      try {
        reader.Advance();
        if (!this.MatchProduction(e))
          return false;
        if (reader.LookAheadToken.Id != CSharpTokenId.CloseParenthesis)
          return false;
        reader.Advance();
        QuaneniaSoftware.Text.Parsing.LLParser.Implementation.NonTerminal nonTerminal;
        return e.Parser.Grammar.NonTerminals.TryGetValue(Resources2.ResourceStrings.GetStringAt(5955), out nonTerminal) && nonTerminal.CanMatch(e);
      } finally {
        reader.Pop();
      }
    }

    private bool MatchesFirstNonTerminal(IParserState e) {
      {
        // A match followed by the in keyword at position 2 rules this alternative out before the
        // nonterminal is tried.
        if (this.ExpressionRule.CanMatch(e) && e.TokenReader.GetLookAheadToken(2).Id == CSharpTokenId.KeywordIn)
          return false;
        {
          // Only the first nonterminal returned for resource string 5976 is consulted, and finding
          // none gives false.
          QuaneniaSoftware.Text.Parsing.LLParser.Implementation.NonTerminal terminal = DotNetGrammarBase.GetNonTerminals(e, new string[] { Resources2.ResourceStrings.GetStringAt(5976) }).FirstOrDefault<QuaneniaSoftware.Text.Parsing.LLParser.Implementation.NonTerminal>();
          if (terminal != null && terminal.CanMatch(e))
            return true;
        }
        return false;
      }
    }

    /// <summary>
    /// True when ExpressionRule can match the next token and an open parenthesis sits at position
    /// 2.
    /// </summary>
    private bool IsParenAfterMatch(IParserState e) {
      return this.ExpressionRule.CanMatch(e) && e.TokenReader.GetLookAheadToken(2).Id == CSharpTokenId.OpenParenthesis;
    }

    private bool IsEndOfLineBreak(IParserState e) {
      if (this.ExpressionRule.CanMatch(e)) {
        switch (e.TokenReader.GetLookAheadToken(2).Id) {
          case CSharpTokenId.CloseCurlyBrace:
          case CSharpTokenId.Comma:
          case CSharpTokenId.SemiColon:
          case CSharpTokenId.OperatorAssignment:
            return true;
          default:
            if (e.TokenReader.GetLookAheadToken(1).StartPosition.Line != e.TokenReader.GetLookAheadToken(2).StartPosition.Line && e.TokenReader.GetLookAheadToken(2).Id != CSharpTokenId.OpenCurlyBrace)
              return true;
            break;
        }
      }
      return false;
    }

    /// <summary>
    /// Needs an open square bracket next, then compares the text at position 2 with resource
    /// strings 5766 and 5779, two of the strings IsKeywordThenIdentifier also accepts.
    /// </summary>
    private bool IsPredefinedValueKeyword(IParserState e) {
      if (e.TokenReader.LookAheadToken.Id != CSharpTokenId.OpenSquareBrace)
        return false;
      string tokenText = e.TokenReader.GetTokenText(e.TokenReader.GetLookAheadToken(2));
      if (tokenText == null)
        return false;
      return tokenText == Resources2.ResourceStrings.GetStringAt(5766) || tokenText == Resources2.ResourceStrings.GetStringAt(5779);
    }

    /// <summary>
    /// Gives true while tokens remain and the next one is not a close brace, so it is false both at
    /// end of input and before a closing brace.
    /// </summary>
    private bool IsEndOfTokens(IParserState e) {
      return !e.TokenReader.IsAtEnd && e.TokenReader.LookAheadToken.Id != CSharpTokenId.CloseCurlyBrace;
    }

    /// <summary>
    /// Called directly and from IsGenericTypeArgumentsAhead, where it picks the untyped parameter
    /// branch.
    /// </summary>
    private bool IsFollowedByCloseOrSeparator(IParserState e) {
      if (this.ExpressionRule.CanMatch(e)) {
        switch (e.TokenReader.GetLookAheadToken(2).Id) {
          case CSharpTokenId.CloseParenthesis:
          case CSharpTokenId.Comma:
            return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Recognizes a lambda head: either a single matched token followed by the lambda arrow, or an
    /// optional async, a parenthesized parameter list and then the arrow.
    /// </summary>
    private bool IsGenericTypeArgumentsAhead(IParserState e) {
      ITokenReader reader = e.TokenReader;
      // The single-parameter form is tested without Push, using fixed look-ahead positions only.
      if (this.ExpressionRule.CanMatch(e))
        return reader.GetLookAheadToken(2).Id == CSharpTokenId.Lambda;

      switch (reader.LookAheadToken.Id) {
        case CSharpTokenId.OpenParenthesis:
        case CSharpTokenId.ContextualKeywordAsync:
          break;
        default:
          return false;
      }

      reader.Push();
      try {
        // The async modifier is skipped so the same checks below apply with or without it.
        if (reader.LookAheadToken.Id == CSharpTokenId.ContextualKeywordAsync)
          reader.Advance();

        // After async, a bare single parameter needs only the arrow right after it.
        if (this.ExpressionRule.CanMatch(e)) {
          reader.Advance();
          return reader.LookAheadToken.Id == CSharpTokenId.Lambda;
        }

        if (reader.LookAheadToken.Id != CSharpTokenId.OpenParenthesis)
          return false;
        reader.Advance();

        // An empty list goes straight to the close-parenthesis check.
        if (e.TokenReader.LookAheadToken.Id != CSharpTokenId.CloseParenthesis) {
          // Untyped parameters: each must be a single matched token, with commas between them.
          if (this.IsFollowedByCloseOrSeparator(e)) {
            if (this.ExpressionRule.CanMatch(e)) {
              reader.Advance();
              while (reader.LookAheadToken.Id == CSharpTokenId.Comma) {
                reader.Advance();
                if (!this.ExpressionRule.CanMatch(e))
                  return false;
                reader.Advance();
              }
            }
          }
          else {
            // Typed parameters: the first pass consumes no comma. Each entry allows an out or ref
            // prefix, then needs a MatchProduction match followed by a matched name token.
            bool first = true;
            while (first || reader.LookAheadToken.Id == CSharpTokenId.Comma) {
              if (!first)
                reader.Advance();
              first = false;

              int modifierId = reader.LookAheadToken.Id;
              if (modifierId == CSharpTokenId.KeywordOut || modifierId == CSharpTokenId.KeywordRef)
                reader.Advance();
              if (!this.MatchProduction(e))
                return false;
              if (!this.ExpressionRule.CanMatch(e))
                return false;
              reader.Advance();
            }
          }
        }

        // Both branches leave the reader at the expected close parenthesis, and the lambda arrow
        // must follow it.
        if (reader.LookAheadToken.Id != CSharpTokenId.CloseParenthesis)
          return false;
        reader.Advance();
        return reader.LookAheadToken.Id == CSharpTokenId.Lambda;
      } finally {
        reader.Pop();
      }
    }

    /// <summary>
    /// True when ExpressionRule can match the next token and a colon sits at position 2.
    /// </summary>
    private bool IsColonAfterMatch(IParserState e) {
      return this.ExpressionRule.CanMatch(e) && e.TokenReader.GetLookAheadToken(2).Id == CSharpTokenId.Colon;
    }

    /// <summary>
    /// Accepts the var keyword or a MatchProduction match, then requires ExpressionRule to match
    /// the token that follows.
    /// </summary>
    private bool IsTokenPairMatch(IParserState e) {
      {
        e.TokenReader.Push();
        try {
          if (e.TokenReader.LookAheadToken.Id == CSharpTokenId.ContextualKeywordVar)
            e.TokenReader.Advance();
          else if (!this.MatchProduction(e))
            return false;
          return this.ExpressionRule.CanMatch(e);
        } finally {
          e.TokenReader.Pop();
        }
      }
    }

    /// <summary>
    /// Runs IsTupleOrArrayAhead between Push and Pop. It then gives true for an identifier current
    /// token followed by the namespace alias qualifier, or for a dot as the next token.
    /// </summary>
    private bool IsLabelOrColonAhead(IParserState e) {
      {
        e.TokenReader.Push();
        try {
          if (!this.IsTupleOrArrayAhead(e))
            return false;
          if (e.TokenReader.Token.Id == CSharpTokenId.Identifier && e.TokenReader.LookAheadToken.Id == CSharpTokenId.NamespaceAliasQualifier)
            return true;
          return e.TokenReader.LookAheadToken.Id == CSharpTokenId.Dot;
        } finally {
          e.TokenReader.Pop();
        }
      }
    }

    /// <summary>
    /// Requires a dot, then IsTupleOrArrayAhead starting from the token after it, and then another
    /// dot.
    /// </summary>
    private bool IsTupleOrArrayBetweenDots(IParserState e) {
      if (e.TokenReader.LookAheadToken.Id != CSharpTokenId.Dot)
        return false;
      {
        e.TokenReader.Push();
        try {
          e.TokenReader.Advance();
          return this.IsTupleOrArrayAhead(e) && e.TokenReader.LookAheadToken.Id == CSharpTokenId.Dot;
        } finally {
          e.TokenReader.Pop();
        }
      }
    }

    /// <summary>
    /// Same shape as IsColonAfterMatch, but with an assignment operator at position 2.
    /// </summary>
    private bool IsSecondTokenKindAfterMatch(IParserState e) {
      return this.ExpressionRule.CanMatch(e) && e.TokenReader.GetLookAheadToken(2).Id == CSharpTokenId.OperatorAssignment;
    }

    /// <summary>
    /// Same test as IsColonAfterMatch: a match followed by a colon at position 2.
    /// </summary>
    private bool IsSecondIdentifierAfterMatch(IParserState e) {
      return this.ExpressionRule.CanMatch(e) && e.TokenReader.GetLookAheadToken(2).Id == CSharpTokenId.Colon;
    }
  }
}
