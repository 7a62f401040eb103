#define CODE_ANALYSIS

using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
namespace QuaneniaSoftware.Text.Languages.VB.Implementation {
	/// <summary>Represents a Visual Basic grammar.</summary>
	public partial class VBGrammar : DotNetGrammarBase {
		private const int LineTerminatorTokenId = 11001;
		private const int OpenParenthesisTokenId = 11003;
		private const int CloseParenthesisTokenId = 11004;
		private const int CommaTokenId = 11009;
		private const int DotTokenId = 11010;
		private const int QuestionMarkTokenId = 11014;
		private const int OptionalDeclaratorFirstTokenId = 11032;
		private const int OptionalDeclaratorSecondTokenId = 11041;
		private const int AsTokenId = 11061;
		private const int BooleanTokenId = 11062;
		private const int ByteTokenId = 11064;
		private const int CharTokenId = 11075;
		private const int DateTokenId = 11090;
		private const int DecimalTokenId = 11091;
		private const int DoubleTokenId = 11098;
		private const int GlobalTokenId = 11117;
		private const int IntegerTokenId = 11126;
		private const int LongTokenId = 11133;
		private const int ObjectTokenId = 11150;
		private const int OfTokenId = 11151;
		private const int SByteTokenId = 11174;
		private const int ShortTokenId = 11179;
		private const int SingleTokenId = 11180;
		private const int StringTokenId = 11184;
		private const int UIntegerTokenId = 11195;
		private const int ULongTokenId = 11196;
		private const int UShortTokenId = 11198;
		private const int AsClauseOpenTokenId = 11216;
		private const int AlternateCloseTokenId = 11217;
		private const int AsClauseCloseTokenId = 11218;

		/// <summary>Initializes a new instance of the VBGrammar class.</summary>
		public VBGrammar() : this(new VBGrammarOptions()) { }

		private bool CanMatchOptionalDeclarator(IParserState state) {
			int tokenId = state.TokenReader.LookAheadToken.Id;
			if (tokenId != OptionalDeclaratorFirstTokenId && tokenId != OptionalDeclaratorSecondTokenId)
				return false;

			ITokenReader reader = state.TokenReader;
			// Push saves the reader position and the Pop in finally restores it, so this
			// look-ahead never consumes input, even if DeclaratorSymbol throws.
			reader.Push();
			try {
				reader.Advance();
				// A single line terminator between the optional declarator and the declarator is
				// allowed.
				if (reader.LookAheadToken.Id == LineTerminatorTokenId)
					reader.Advance();
				return DeclaratorSymbol.CanMatch(state);
			}
			finally {
				reader.Pop();
			}
		}

		private bool CanMatchTypedArguments(IParserState state) {
			if (DeclaratorSymbol.CanMatch(state) == false)
				return false;

			ITokenReader reader = state.TokenReader;
			reader.Push();
			try {
				// Skips the declarator already accepted above, then consumes any run of open
				// parentheses or question marks before deciding.
				reader.Advance();
				while (!reader.IsAtEnd) {
					switch (reader.LookAheadToken.Id) {
						case OpenParenthesisTokenId:
						case QuestionMarkTokenId:
							reader.Advance();
							break;
						case CloseParenthesisTokenId:
						case CommaTokenId:
						case AsTokenId:
						case AlternateCloseTokenId:
							// A close parenthesis, comma, As or alternate close after the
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

			// Input ran out before a deciding token was found.
			return false;
		}

		private bool IsAttributeApplied(IParserState state) {
			if (AttributeSymbol.CanMatch(state) == false)
				return false;
			// Without recorded matches there is nothing to show that an attribute was applied.
			if (state.AstNodeBuilder == null || state.AstNodeBuilder.Matches == null)
				return false;

			// Only the last match counts; it must be non-empty and carry the expected label.
			IAstNodeMatch lastMatch = state.AstNodeBuilder.Matches.LastOrDefault();
			return lastMatch != null && lastMatch.Node != null && lastMatch.Node.Length > 0
				&& lastMatch.Label == Resources2.ResourceStrings.GetStringAt(5985);
		}

		private bool MatchesArrayDeclaration(IParserState state) {
			ITokenReader reader = state.TokenReader;
			// When a special keyword starts the declaration, it and the token after it are
			// consumed before the declarator list is checked.
			if (IsSpecialKeywordStart(state)) {
				reader.Advance();
				reader.Advance();
			}

			if (MatchesDeclaratorList(state) == false)
				return false;
			if (reader.LookAheadToken.Id == OpenParenthesisTokenId && !SkipParenthesizedGroup(state))
				return false;

			return true;
		}

		/// <summary>
		/// This method and the helpers it calls advance the reader without restoring it, so callers
		/// must save and restore the position themselves.
		/// </summary>
		private bool MatchesAsClause(IParserState state) {
			ITokenReader reader = state.TokenReader;
			if (reader.LookAheadToken.Id != AsClauseOpenTokenId)
				return false;
			reader.Advance();
			if (MatchesArrayDeclaration(state) == false)
				return false;

			while (reader.LookAheadToken.Id == CommaTokenId) {
				reader.Advance();
				if (MatchesArrayDeclaration(state) == false)
					return false;
			}

			// One line terminator is allowed before the closing token and one after it.
			if (reader.LookAheadToken.Id == LineTerminatorTokenId)
				reader.Advance();
			if (reader.LookAheadToken.Id != AsClauseCloseTokenId)
				return false;
			reader.Advance();
			if (reader.LookAheadToken.Id == LineTerminatorTokenId)
				reader.Advance();

			return true;
		}

		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private bool MatchesDeclaratorList(IParserState state) {
			ITokenReader reader = state.TokenReader;
			switch (reader.LookAheadToken.Id) {
				case BooleanTokenId:
				case ByteTokenId:
				case CharTokenId:
				case DateTokenId:
				case DecimalTokenId:
				case DoubleTokenId:
				case IntegerTokenId:
				case LongTokenId:
				case ObjectTokenId:
				case SByteTokenId:
				case ShortTokenId:
				case SingleTokenId:
				case StringTokenId:
				case UIntegerTokenId:
				case ULongTokenId:
				case UShortTokenId:
					// Intrinsic type keywords are whole type names, so the reader is advanced
					// past them and no further segments are read.
					reader.Advance();
					return true;
			}

			// A Global-qualified name needs a dot followed by a type name.
			if (reader.LookAheadToken.Id == GlobalTokenId) {
				reader.Advance();
				if (reader.LookAheadToken.Id != DotTokenId)
					return false;
				reader.Advance();
				if (TypeNameSymbol.CanMatch(state) == false)
					return false;
			}
			else if (DeclaratorSymbol.CanMatch(state) == false) {
				return false;
			}

			// Moves past the first name segment, which is still the look-ahead token after
			// CanMatch.
			reader.Advance();
			if (reader.LookAheadToken.Id == OpenParenthesisTokenId && !SkipParenthesizedGroup(state))
				return false;

			// Each further dotted segment may have its own parenthesised group, as in "A(Of
			// T).B(Of U)".
			while (reader.LookAheadToken.Id == DotTokenId) {
				reader.Advance();
				if (TypeNameSymbol.CanMatch(state) == false)
					return false;
				reader.Advance();
				if (reader.LookAheadToken.Id == OpenParenthesisTokenId && !SkipParenthesizedGroup(state))
					return false;
			}

			return true;
		}

		private static bool SkipParenthesizedGroup(IParserState state) {
			ITokenReader reader = state.TokenReader;
			if (reader.LookAheadToken.Id != OpenParenthesisTokenId)
				return false;

			// depth starts at 0 and the opening token itself raises it to 1, so the group ends at
			// the close parenthesis that brings it back to 0; nested pairs such as "(a(b))" are
			// skipped whole.
			int depth = 0;
			while (!reader.IsAtEnd) {
				switch (reader.LookAheadToken.Id) {
					case OpenParenthesisTokenId:
						depth++;
						break;
					case CloseParenthesisTokenId:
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

		private static bool MatchesEmptyArgumentList(IParserState state) {
			ITokenReader reader = state.TokenReader;
			if (reader.LookAheadToken.Id != OpenParenthesisTokenId)
				return false;
			reader.Advance();
			if (reader.LookAheadToken.Id != OfTokenId)
				return false;
			reader.Advance();

			// Only commas may follow Of, so "(Of)" and "(Of ,,)" match but "(Of T)" does not.
			while (reader.LookAheadToken.Id == CommaTokenId)
				reader.Advance();

			if (reader.LookAheadToken.Id != CloseParenthesisTokenId)
				return false;
			reader.Advance();

			return true;
		}
	}
}
