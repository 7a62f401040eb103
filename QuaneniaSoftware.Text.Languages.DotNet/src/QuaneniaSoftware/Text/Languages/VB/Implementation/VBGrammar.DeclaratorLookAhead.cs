/*
 * Lookahead predicates for the Visual Basic grammar test whether the coming tokens form a
 * declarator, a typed argument list, an attribute block, a type name or a parenthesized group.
 * IsAggregateOrFromBeforeDeclarator and CanMatchTypedArguments wrap their scans in reader Push and
 * Pop, so the reader position is restored. The attribute, type-name, group and argument-list
 * matchers advance the shared reader directly and leave it moved whether they return true or
 * false. They call one another: an attribute block holds attributes, each attribute starts with a
 * type name, and both may skip parenthesized groups.
 */
#define CODE_ANALYSIS

using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
namespace QuaneniaSoftware.Text.Languages.VB.Implementation {
	/// <summary>Represents a Visual Basic grammar.</summary>
	public partial class VBGrammar : DotNetGrammarBase {
		/// <summary>Initializes a new instance of the VBGrammar class.</summary>
		public VBGrammar() : this(new VBGrammarOptions()) { }

		/// <summary>
		/// Only the Aggregate or From keyword qualifies; for example, From, a line terminator, then
		/// x gives true when the declarator symbol can match x.
		/// </summary>
		private bool IsAggregateOrFromBeforeDeclarator(IParserState state) {
			int tokenId = state.TokenReader.LookAheadToken.Id;
			if (tokenId != VBTokenId.ContextualKeywordAggregate && tokenId != VBTokenId.ContextualKeywordFrom)
				return false;

			ITokenReader reader = state.TokenReader;
			reader.Push();
			try {
				reader.Advance();
				// A single line terminator between the Aggregate or From keyword and the declarator
				// is allowed.
				if (reader.LookAheadToken.Id == VBTokenId.LineTerminator)
					reader.Advance();
				return DeclaratorSymbol.CanMatch(state);
			}
			finally {
				reader.Pop();
			}
		}

		/// <summary>
		/// The declarator is tested at the current token, and the token after it decides the
		/// result, with any run of open parentheses or question marks skipped first. For example,
		/// x?, then As gives true, and x, then + gives false.
		/// </summary>
		private bool CanMatchTypedArguments(IParserState state) {
			if (DeclaratorSymbol.CanMatch(state) == false)
				return false;

			ITokenReader reader = state.TokenReader;
			reader.Push();
			try {
				reader.Advance();
				while (!reader.IsAtEnd) {
					switch (reader.LookAheadToken.Id) {
						case VBTokenId.OpenParenthesis:
						case VBTokenId.QuestionMark:
							reader.Advance();
							break;
						case VBTokenId.CloseParenthesis:
						case VBTokenId.Comma:
						case VBTokenId.KeywordAs:
						case VBTokenId.OperatorEquality:
							// A close parenthesis, comma, As or equals sign after the
							// declarator means a typed argument list.
							return true;
						default:
							return false;
					}
				}
			}
			finally {
				reader.Pop();
			}

			// Reached only when input ends during the scan.
			return false;
		}

		/// <summary>
		/// This needs the attribute symbol to match, and the last recorded AST match to be a
		/// non-empty node whose label equals the resource string.
		/// </summary>
		private bool IsAttributeApplied(IParserState state) {
			if (AttributeSymbol.CanMatch(state) == false)
				return false;
			if (state.AstNodeBuilder == null || state.AstNodeBuilder.Matches == null)
				return false;

			IAstNodeMatch lastMatch = state.AstNodeBuilder.Matches.LastOrDefault();
			return lastMatch != null && lastMatch.Node != null && lastMatch.Node.Length > 0
				&& lastMatch.Label == Resources2.ResourceStrings.GetStringAt(5985);
		}

		private bool MatchesAttribute(IParserState state) {
			ITokenReader reader = state.TokenReader;
			// When IsSpecialKeywordStart reports true, two tokens are skipped before the type
			// name.
			if (IsSpecialKeywordStart(state)) {
				reader.Advance();
				reader.Advance();
			}

			if (MatchesTypeName(state) == false)
				return false;
			if (reader.LookAheadToken.Id == VBTokenId.OpenParenthesis && !SkipParenthesizedGroup(state))
				return false;

			return true;
		}

		/// <summary>
		/// The block is a less-than sign, one or more comma-separated attributes, and a
		/// greater-than sign. A single line terminator is allowed before the greater-than sign and
		/// another after it.
		/// </summary>
		private bool MatchesAttributeBlock(IParserState state) {
			ITokenReader reader = state.TokenReader;
			if (reader.LookAheadToken.Id != VBTokenId.OperatorLessThan)
				return false;
			reader.Advance();
			if (MatchesAttribute(state) == false)
				return false;

			while (reader.LookAheadToken.Id == VBTokenId.Comma) {
				reader.Advance();
				if (MatchesAttribute(state) == false)
					return false;
			}

			if (reader.LookAheadToken.Id == VBTokenId.LineTerminator)
				reader.Advance();
			if (reader.LookAheadToken.Id != VBTokenId.OperatorGreaterThan)
				return false;
			reader.Advance();
			if (reader.LookAheadToken.Id == VBTokenId.LineTerminator)
				reader.Advance();

			return true;
		}

		/// <summary>
		/// A type name is either Global, a dot and a name, or a single declarator token. Each
		/// segment may take one parenthesized group, and more segments may follow after dots, as in
		/// Global.A(Of T).B.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private bool MatchesTypeName(IParserState state) {
			ITokenReader reader = state.TokenReader;
			switch (reader.LookAheadToken.Id) {
				case VBTokenId.KeywordBoolean:
				case VBTokenId.KeywordByte:
				case VBTokenId.KeywordChar:
				case VBTokenId.KeywordDate:
				case VBTokenId.KeywordDecimal:
				case VBTokenId.KeywordDouble:
				case VBTokenId.KeywordInteger:
				case VBTokenId.KeywordLong:
				case VBTokenId.KeywordObject:
				case VBTokenId.KeywordSByte:
				case VBTokenId.KeywordShort:
				case VBTokenId.KeywordSingle:
				case VBTokenId.KeywordString:
				case VBTokenId.KeywordUInteger:
				case VBTokenId.KeywordULong:
				case VBTokenId.KeywordUShort:
					// Intrinsic type keywords are whole type names, so the reader is advanced
					// past them and no further segments are read.
					reader.Advance();
					return true;
			}

			if (reader.LookAheadToken.Id == VBTokenId.KeywordGlobal) {
				reader.Advance();
				if (reader.LookAheadToken.Id != VBTokenId.Dot)
					return false;
				reader.Advance();
				if (TypeNameSymbol.CanMatch(state) == false)
					return false;
			}
			else if (DeclaratorSymbol.CanMatch(state) == false) {
				return false;
			}

			// Moves past the first segment, whichever branch checked it.
			reader.Advance();
			if (reader.LookAheadToken.Id == VBTokenId.OpenParenthesis && !SkipParenthesizedGroup(state))
				return false;

			while (reader.LookAheadToken.Id == VBTokenId.Dot) {
				reader.Advance();
				if (TypeNameSymbol.CanMatch(state) == false)
					return false;
				reader.Advance();
				if (reader.LookAheadToken.Id == VBTokenId.OpenParenthesis && !SkipParenthesizedGroup(state))
					return false;
			}

			return true;
		}

		/// <summary>
		/// Depth counts the open parentheses still waiting to be closed, starting at the required
		/// first one. For (a(b)), depth goes 1, 2, 1, 0, and the reader ends after the last close
		/// parenthesis.
		/// </summary>
		private static bool SkipParenthesizedGroup(IParserState state) {
			ITokenReader reader = state.TokenReader;
			if (reader.LookAheadToken.Id != VBTokenId.OpenParenthesis)
				return false;

			int depth = 0;
			while (!reader.IsAtEnd) {
				switch (reader.LookAheadToken.Id) {
					case VBTokenId.OpenParenthesis:
						depth++;
						break;
					case VBTokenId.CloseParenthesis:
						// On success the reader is moved past the matching close parenthesis;
						// if input ends first, the result is false.
						if (--depth <= 0) {
							reader.Advance();
							return true;
						}
						break;
				}
				reader.Advance();
			}

			return false;
		}

		/// <summary>
		/// Accepts an open parenthesis, Of, zero or more commas and a close parenthesis, as in (Of)
		/// or (Of ,). Any name inside makes it fail.
		/// </summary>
		private static bool MatchesEmptyArgumentList(IParserState state) {
			ITokenReader reader = state.TokenReader;
			if (reader.LookAheadToken.Id != VBTokenId.OpenParenthesis)
				return false;
			reader.Advance();
			if (reader.LookAheadToken.Id != VBTokenId.KeywordOf)
				return false;
			reader.Advance();

			while (reader.LookAheadToken.Id == VBTokenId.Comma)
				reader.Advance();

			if (reader.LookAheadToken.Id != VBTokenId.CloseParenthesis)
				return false;
			reader.Advance();

			return true;
		}
	}
}
