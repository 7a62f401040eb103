/*
 * Tokenizes Visual Basic source text one token at a time for a mergable lexer framework.
 * GetNextToken reads one character and chooses a scanning path based on the current lexical state.
 * The scanning helpers then advance the reader past the token and return its token id. If nothing
 * matches, GetNextToken un-reads that character and reports no match. The default state has child
 * states for imports, XML namespace imports (nested under imports), documentation comments and
 * preprocessor lines, and each child is entered and left through a pair of scope delegates defined
 * here. The constructor fills two keyword dictionaries that later identifier scanning relies on.
 * Several helpers look backward through the text to judge context and then restore the reader's
 * offset.
 */
#define CODE_ANALYSIS

namespace QuaneniaSoftware.Text.Languages.VB.Implementation {
	using System;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using System.Globalization;
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Lexing;
	using QuaneniaSoftware.Text.Lexing.Implementation;
	using QuaneniaSoftware.Text.RegularExpressions;

	/// <summary>
	/// Represents a lexer for VB.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Lexer")]
	public partial class VBLexer : MergableLexerBase {

		// Lexical state ids
		private const int	DefaultStateId = 11000;
		private const int	ImportsStateId = 11001;
		private const int	XMLNamespaceImportStateId = 11002;
		private const int	DocumentationCommentStateId = 11003;
		private const int	PreprocessorStateId = 11004;

		// Token ids
		private const int	WhiteSpaceTokenId = 11000;
		private const int	LineTerminatorTokenId = 11001;
		private const int	LineContinuationTokenId = 11002;
		private const int	OpenParenthesisTokenId = 11003;
		private const int	CloseParenthesisTokenId = 11004;
		private const int	OpenCurlyBraceTokenId = 11005;
		private const int	CloseCurlyBraceTokenId = 11006;
		private const int	CommaTokenId = 11009;
		private const int	DotTokenId = 11010;
		private const int	ColonTokenId = 11011;
		private const int	ColonEqualsTokenId = 11012;
		private const int	ExclamationTokenId = 11013;
		private const int	QuestionMarkTokenId = 11014;
		private const int	DotAtTokenId = 11015;
		private const int	EllipsisTokenId = 11016;
		private const int	CommentTokenId = 11017;
		private const int	RemCommentTokenId = 11018;
		private const int	DocumentationCommentStartTokenId = 11019;
		private const int	DocumentationCommentTagTokenId = 11020;
		private const int	DocumentationCommentTextTokenId = 11021;
		private const int	IntegerNumberTokenId = 11022;
		private const int	HexadecimalNumberTokenId = 11023;
		private const int	OctalNumberTokenId = 11024;
		private const int	RealNumberTokenId = 11025;
		private const int	CharacterLiteralTokenId = 11026;
		private const int	StringLiteralTokenId = 11027;
		private const int	DateLiteralTokenId = 11028;
		private const int	XMLLiteralTokenId = 11029;
		private const int	AlternateStringTokenId = 11030;
		private const int	IdentifierTokenId = 11031;
		/// <summary>
		/// Keyword id that counts as a keyword only when a particular text follows it;
		/// ScanForVBLiteral returns IdentifierTokenId for it otherwise.
		/// </summary>
		private const int	ContextKeywordTokenId = 11037;
		private const int	DollarSuffixedNameTokenId = 11049;
		/// <summary>
		/// Together with KeywordMaxTokenId this bounds the inclusive id range that
		/// IsXMLLiteralStart accepts as a keyword before a '&lt;'.
		/// </summary>
		private const int	KeywordMinTokenId = 11056;
		private const int	ImportsKeywordTokenId = 11123;
		private const int	KeywordMaxTokenId = 11208;
		private const int	AmpersandTokenId = 11209;
		private const int	MultiplyTokenId = 11210;
		private const int	PlusTokenId = 11211;
		private const int	MinusTokenId = 11212;
		private const int	DivideTokenId = 11213;
		private const int	IntegerDivideTokenId = 11214;
		private const int	ExponentTokenId = 11215;
		private const int	LessThanTokenId = 11216;
		private const int	EqualsTokenId = 11217;
		private const int	GreaterThanTokenId = 11218;
		private const int	LessThanEqualsTokenId = 11219;
		private const int	GreaterThanEqualsTokenId = 11220;
		private const int	InequalityTokenId = 11221;
		private const int	ShiftLeftTokenId = 11222;
		private const int	ShiftRightTokenId = 11223;
		private const int	AmpersandEqualsTokenId = 11224;
		private const int	MultiplyEqualsTokenId = 11225;
		private const int	PlusEqualsTokenId = 11226;
		private const int	MinusEqualsTokenId = 11227;
		private const int	DivideEqualsTokenId = 11228;
		private const int	IntegerDivideEqualsTokenId = 11229;
		private const int	ExponentEqualsTokenId = 11230;
		private const int	ShiftLeftEqualsTokenId = 11231;
		private const int	ShiftRightEqualsTokenId = 11232;
		/// <summary>
		/// Returned for the body of a preprocessor line; the directive ids themselves (11233 to
		/// 11242) come from preprocessorDirectiveTokenIds, filling the gap between 11232 and 11243.
		/// </summary>
		private const int	PreprocessorTextTokenId = 11243;

		// Fields
		private LexicalStateCollection	lexicalStateCollection;
		/// <summary>
		/// Keys are keyword descriptions upper-cased with the invariant culture, so lookups here
		/// ignore case.
		/// </summary>
		private Dictionary<string, int>	keywordIdCollectionUpper = new Dictionary<string, int>();
		/// <summary>
		/// Keys keep the description's exact case; a miss here after a hit in the upper-case
		/// dictionary marks the keyword as mixed case.
		/// </summary>
		private Dictionary<string, int>	keywordIdCollectionWithCase = new Dictionary<string, int>();

		/// <summary>
		/// Initializes a new instance of the <see cref="VBLexer"/> class.
		/// </summary>
		public VBLexer() {
			
			// Initialize the lexer
			base.KeyCore = Resources2.ResourceStrings.GetStringAt(25662);
			base.LexicalStateIdProviderCore = new VBLexicalStateId();
			base.TokenIdProviderCore = new VBTokenId();
			
			// Initialize keyword lookup collections
			int	tokenId;
			// Walks every id from MinId to MaxId inclusive; because Dictionary.Add throws on a
			// duplicate key, two keyword ids with equal descriptions (or descriptions equal after
			// upper-casing) would make construction fail.
			for (tokenId = ((IIdProvider)base.TokenIdProviderCore).MinId; tokenId <= ((IIdProvider)base.TokenIdProviderCore).MaxId; tokenId++)
				if (VBTokenId.IsKeywordClassificationType(tokenId)) {
					string tagName = ((IIdProvider)base.TokenIdProviderCore).GetDescription(tokenId);

					this.keywordIdCollectionUpper.Add(tagName.ToUpperInvariant(), tokenId);
					this.keywordIdCollectionWithCase.Add(tagName, tokenId);
				}

			// Create collection of states and default state
			this.lexicalStateCollection = new LexicalStateCollection(this);

			// The default state has no scope of its own; it is the root from which every other
			// state is reached.
			ProgrammaticLexicalState	defaultState = new ProgrammaticLexicalState(DefaultStateId, Resources2.ResourceStrings.GetStringAt(14720));
			this.LexicalStates.Add(defaultState);
			// Must be set before the lexer is used, since the framework starts lexing in
			// DefaultLexicalStateCore.
			base.DefaultLexicalStateCore = defaultState;
			
			ProgrammaticLexicalState	importsState = new ProgrammaticLexicalState(ImportsStateId, Resources2.ResourceStrings.GetStringAt(39186));
			// The begin delegate decides when the state is entered and the end delegate when it is
			// left; both must consume the text they match and return a scope token.
			importsState.LexicalScopes.Add(new ProgrammaticLexicalScope(new ProgrammaticLexicalScopeMatch(GetNextToken_Imports_BeginScope), new ProgrammaticLexicalScopeMatch(GetNextToken_Imports_ScopeEnd)));
			this.LexicalStates.Add(importsState);
			// Registering the imports state as a child of the default state is what lets its begin
			// delegate be tried while in the default state.
			defaultState.ChildLexicalStates.Add(importsState);
			
			ProgrammaticLexicalState	xmlNamespaceImportState = new ProgrammaticLexicalState(XMLNamespaceImportStateId, Resources2.ResourceStrings.GetStringAt(39211));
			xmlNamespaceImportState.LexicalScopes.Add(new ProgrammaticLexicalScope(new ProgrammaticLexicalScopeMatch(GetNextToken_XMLNamespaceImport_BeginScope), new ProgrammaticLexicalScopeMatch(GetNextToken_XMLNamespaceImport_ScopeEnd)));
			this.LexicalStates.Add(xmlNamespaceImportState);
			// The XML namespace import state is only reachable from inside an imports line, never
			// from the default state directly.
			importsState.ChildLexicalStates.Add(xmlNamespaceImportState);
			
			ProgrammaticLexicalState	documentationCommentState = new ProgrammaticLexicalState(DocumentationCommentStateId, Resources2.ResourceStrings.GetStringAt(14733));
			documentationCommentState.LexicalScopes.Add(new ProgrammaticLexicalScope(new ProgrammaticLexicalScopeMatch(GetNextToken_DocumentationComment_BeginScope), new ProgrammaticLexicalScopeMatch(GetNextToken_DocumentationComment_ScopeEnd)));
			this.LexicalStates.Add(documentationCommentState);
			defaultState.ChildLexicalStates.Add(documentationCommentState);
			
			ProgrammaticLexicalState	preprocessorState = new ProgrammaticLexicalState(PreprocessorStateId, Resources2.ResourceStrings.GetStringAt(14762));
			preprocessorState.LexicalScopes.Add(new ProgrammaticLexicalScope(new ProgrammaticLexicalScopeMatch(GetNextToken_Preprocessor_BeginScope), new ProgrammaticLexicalScopeMatch(GetNextToken_Preprocessor_ScopeEnd)));
			this.LexicalStates.Add(preprocessorState);
			// Documentation comments and preprocessor lines both start from the default state
			// only.
			defaultState.ChildLexicalStates.Add(preprocessorState);
		}
		
		#region Scanning Methods
		
		/// <summary>
		/// Scans an XML comment, CDATA section or declaration that follows '&lt;'.
		/// </summary>
		private static void ScanXMLCommentOrDeclaration(ITextBufferReader reader) {
			// Consumes the '!' that follows '<'; callers call this only when Peek returned '!'.
			reader.Read();
			// For this prefix the two extra reads skip the rest of the opening marker, and the
			// loop then looks for two dashes directly followed by '>'.
			if (IsTextAhead(reader, Resources2.ResourceStrings.GetStringAt(6814), false)) {
				reader.Read();
				reader.Read();
				// Capped at 2 so a run such as '--->' still closes: the three dashes leave the
				// count at 2 and the '>' then ends the scan.
				int	dashCount = 0;
				while (!reader.IsAtEnd) {
					char	c = reader.Read();
					// Check for end
					if (c == '-')
						dashCount = Math.Min(2, dashCount + 1);
					else if ((c == '>') && (dashCount == 2))
						return;
					else
						dashCount = 0;
				}
				// An unterminated section consumes the text up to the end of the buffer.
				return;
			}

			// This prefix is not consumed first; the loop reads through it and ends at two ']'
			// characters directly followed by '>'.
			if (IsTextAhead(reader, Resources2.ResourceStrings.GetStringAt(39252), false)) {
				int	bracketCount = 0;
				while (!reader.IsAtEnd) {
					char	c = reader.Read();
					// Check for end
					if (c == ']')
						bracketCount = Math.Min(2, bracketCount + 1);
					else if ((c == '>') && (bracketCount == 2))
						return;
					else
						bracketCount = 0;
				}
				return;
			}

			// Anything else after '<!' is scanned like an ordinary tag up to its '>'.
			ScanXMLTag(reader);
		}

		/// <summary>
		/// Scans an embedded expression that follows '&lt;', including nested embedded expressions.
		/// </summary>
		private static void ScanXMLEmbeddedExpression(ITextBufferReader reader) {
			// Consumes the '%' after '<'; depth starts at 1 for this opening.
			reader.Read();
			bool	wasPercent = false;
			// Nested openings raise depth, so with '<%= a <%= b %> %>' the first '%>' brings depth
			// back to 1 and only the second returns.
			int	depth = 1;
			while (!reader.IsAtEnd) {
				char	c = reader.Read();
				if (c == '%') {
					wasPercent = true;
					continue;
				}
				// The '%' and '>' must be adjacent, because every other character clears
				// wasPercent.
				if ((c == '>') && wasPercent) {
					if (--depth <= 0)
						return;
				} else if ((c == '<') && !reader.IsAtEnd && (reader.Read() == '%'))
					depth++;
				// Reached for any character other than '%' (including the '%' consumed after a
				// nested '<'), so a '%' separated from '>' never closes the expression.
				wasPercent = false;
			}
		}

		/// <summary>
		/// Scans an XML processing instruction that follows '&lt;'.
		/// </summary>
		/// <returns><c>true</c> if the processing instruction is an XML declaration; otherwise, <c>false</c>.</returns>
		private static bool ScanXMLProcessingInstruction(ITextBufferReader reader) {
			// Consumes the '?' after '<'; whether this is a declaration is decided from the text
			// right after it, before the body is scanned.
			reader.Read();
			bool	isDeclaration = IsTextAhead(reader, Resources2.ResourceStrings.GetStringAt(39265), false);

			// Parse until '?>'
			bool	wasQuestionMark = false;
			while (!reader.IsAtEnd) {
				char	c = reader.Read();
				// A '?' keeps the flag set, so '??>' still ends the instruction on its final '>'.
				if (c == '?')
					wasQuestionMark = true;
				else {
					if ((c == '>') && wasQuestionMark)
						break;
					wasQuestionMark = false;
				}
			}

			// The declaration flag is returned even when the end of the buffer was reached without
			// '?>'.
			return isDeclaration;
		}

		/// <summary>
		/// Scans an XML tag up to and including its closing '&gt;'.
		/// </summary>
		/// <returns><c>false</c> if the tag is closed by '/&gt;'; otherwise, <c>true</c>.</returns>
		private static bool ScanXMLTag(ITextBufferReader reader) {
			// Tracks whether the most recent '/' was directly followed by '>'; a later '/' not
			// before '>' sets it back to true.
			bool	hasContent = true;
			while (!reader.IsAtEnd) {
				char	c = reader.Read();
				// Peek does not consume, so the '>' is still read by the next iteration, which
				// then returns false for a self-closing tag.
				if (c == '/')
					hasContent = (reader.Peek() != '>');
				else if (c == '>')
					return hasContent;
				else if ((c == '<') && IsTextAhead(reader, Resources2.ResourceStrings.GetStringAt(6889), false))
					ScanXMLEmbeddedExpression(reader);
			}
			// Without a closing '>' the tag runs to the end of the buffer and counts as having
			// content.
			return hasContent;
		}
		
		/// <summary>
		/// Returns whether the specified lowercase text follows the reader's Offset.  The reader's Offset is not changed.
		/// </summary>
		private static bool IsTextAhead(ITextBufferReader reader, string text, bool skipWhiteSpace) {
			// The text argument must already be lowercase, because each input character is lowered
			// before it is compared.
			int	startOffset = reader.Offset;
			bool	result = false;
			int	index = 0;

			// With skipWhiteSpace, leading whitespace is passed over until the first character of
			// text is met; any other mismatch ends the search with false.
			while (!reader.IsAtEnd) {
				char	c = char.ToLowerInvariant(reader.Read());
				// Once the first character matches, the rest must follow contiguously: for text
				// "ab" the input "  AB" gives true when skipping whitespace, but false without
				// skipping because ' ' is not 'a'.
				if (c == text[index]) {
					for (index++; (index < text.Length) && (char.ToLowerInvariant(reader.Read()) == text[index]); index++) {
					}
					result = (index == text.Length);
					break;
				}
				if (!skipWhiteSpace || !char.IsWhiteSpace(c))
					break;
			}

			// Steps back one character at a time until the offset is where it was, so the check
			// never moves the reader.
			while (reader.Offset > startOffset)
				reader.ReadReverse();

			return result;
		}
		
		/// <summary>
		/// Returns whether the '&lt;' before the reader's Offset starts an XML literal, judged by the code that precedes it.
		/// The reader's Offset is not changed.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private bool IsXMLLiteralStart(ITextBufferReader reader, bool checkNextChar) {
			// With checkNextChar, the character after '<' must be a letter or one of the
			// characters in a resource string; otherwise it cannot start an XML literal.
			if (checkNextChar && !char.IsLetter(reader.Peek()) && (Resources2.ResourceStrings.GetStringAt(39270).IndexOf(reader.Peek()) == -1))
				return false;

			// Push saves the offset and the Pop in the finally block restores it on every return
			// path, including returns from inside the switch.
			reader.Push();
			try {
				// Steps back over the '<' itself so the loop examines only what precedes it.
				reader.ReadReverse();
				while (!reader.IsAtStart) {
					char	c = reader.ReadReverse();
					switch (c) {
						case '(':
						case ',':
							// Pop then Push puts the reader back just after '<' while keeping a
							// saved position for the finally block to restore.
							reader.Pop();
							reader.Push();
							ScanXMLTag(reader);
							// After '(' or ',' the tag is scanned forward, and the '<' counts as
							// an XML literal unless one of four resource texts follows the tag,
							// skipping whitespace.
							if (IsTextAhead(reader, Resources2.ResourceStrings.GetStringAt(39279), true) ||
								IsTextAhead(reader, Resources2.ResourceStrings.GetStringAt(39288), true) ||
								IsTextAhead(reader, Resources2.ResourceStrings.GetStringAt(39297), true) ||
								IsTextAhead(reader, Resources2.ResourceStrings.GetStringAt(39310), true))
								return false;
							return true;
						// A preceding operator character means an expression is expected here, so
						// '<' starts an XML literal.
						case '&':
						case '*':
						case '+':
						case '-':
						case '.':
						case '/':
						case '<':
						case '=':
						case '\\':
						case '^':
							return true;
						// A preceding '>' or '|' means '<' is not treated as an XML literal.
						case '>':
						case '|':
							return false;
						// At a line break, the search continues onto the previous line only when
						// that line's last non-whitespace character is '_'.
						case '\n':
							// Only a line continuation lets the expression go on from the previous line
							while (!reader.IsAtStart) {
								c = reader.ReadReverse();
								if (c == '\n')
									return false;
								// The recursive call passes false because the character after '<'
								// was already checked, and it applies the same rules to the text
								// before the '_'.
								if (!char.IsWhiteSpace(c))
									return (c == '_') && IsXMLLiteralStart(reader, false);
							}
							return false;
					}

					// Whitespace between the '<' and the preceding token is skipped.
					if (char.IsWhiteSpace(c))
						continue;
					if (!char.IsLetter(c))
						return false;

					// Check for VB keyword
					int	wordStart = reader.Offset;
					// After ReadReverse the offset sits on the letter just read, so the word ends
					// one past it.
					int	wordEnd = reader.Offset + 1;
					while (!reader.IsAtStart) {
						if (!char.IsLetter(reader.ReadReverse()))
							break;
						wordStart--;
					}

					// wordStart was decremented once per letter read backward, so for 'Return <x'
					// the substring covers all six letters of 'Return'.
					string	text = reader.GetSubstring(wordStart, wordEnd - wordStart);
					int	keywordID;
					// Only keywords inside the KeywordMin..KeywordMax range count, and one keyword
					// given by a resource string is excluded; any other word is taken as an
					// operand, so '<' is a comparison.
					if (this.keywordIdCollectionUpper.TryGetValue(text.ToUpperInvariant(), out keywordID) && (keywordID >= KeywordMinTokenId) && (keywordID <= KeywordMaxTokenId))
						return (text.ToUpperInvariant() != Resources2.ResourceStrings.GetStringAt(39327));
					return false;
				}
			}
			finally {
				reader.Pop();
			}

			// Reached when only whitespace precedes '<' back to the start of the buffer.
			return false;
		}

		/// <summary>
		/// Returns whether a comment starts on the current line before the reader's Offset.
		/// </summary>
		private static bool IsLineCommentBefore(ITextBufferReader reader) {
			// The reader is not restored: it ends at endOffset or, on an early true, before it, so
			// callers must reset the offset themselves.
			int	endOffset = reader.Offset;

			// Move to the start of the line
			while (!reader.IsAtStart && (reader.PeekReverse() != '\n'))
				reader.ReadReverse();

			// Scans forward from the start of the current line up to the original offset.
			while (reader.Offset < endOffset) {
				char	c = reader.Read();
				// An apostrophe outside a quoted string starts a comment.
				if (c == '\'')
					return true;
				// Characters inside a double-quoted string are skipped so an apostrophe within it
				// is ignored.
				if (c == '"') {
					while ((reader.Offset < endOffset) && (reader.Read() != '"')) {
					}
				} else if (((c == 'R') || (c == 'r')) && (reader.Offset < endOffset)) {
					// Letters are compared one at a time case-insensitively, and each read checks
					// endOffset first, so text at or past the original offset never counts.
					char	second = reader.Read();
					if (((second == 'E') || (second == 'e')) && (reader.Offset < endOffset)) {
						char	third = reader.Read();
						if (((third == 'M') || (third == 'm')) && (reader.Offset < endOffset) && char.IsWhiteSpace(reader.Read()))
							return true;
					}
				}
			}

			// Reaching the original offset without finding an apostrophe or the R-E-M-whitespace
			// sequence means the line has no comment yet.
			return false;
		}

		/// <summary>
		/// Advances the reader's Offset past a double-quoted value.
		/// </summary>
		private static int ScanXMLDoubleQuotedValue(ITextBufferReader reader) {
			// Stops after the closing quote, or before a line break or the end of the buffer, so
			// an unclosed value never spans lines.
			while (!reader.IsAtEnd && (reader.Peek() != '\n')) {
				if (reader.Read() == '"')
					break;
			}
			return StringLiteralTokenId;
		}

		/// <summary>
		/// Advances the reader's Offset past a single-quoted value.
		/// </summary>
		private static int ScanXMLSingleQuotedValue(ITextBufferReader reader) {
			// Same rule as the double-quoted scan, ending at an apostrophe instead.
			while (!reader.IsAtEnd && (reader.Peek() != '\n')) {
				if (reader.Read() == '\'')
					break;
			}
			return StringLiteralTokenId;
		}

		/// <summary>
		/// Advances the reader's Offset past an XML literal that follows '&lt;'.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private static int ScanXMLLiteral(ITextBufferReader reader) {
			// isContentSkipped means only the opening tag is scanned; isDocument enables prolog
			// and trailing-item handling.
			bool	isContentSkipped = false;
			bool	isDocument = false;

			// An XML literal directly after a dot has no content to scan
			reader.Push();
			try {
				// Skips the '<' and looks back over whitespace on the same line only; a line break
				// or any other non-whitespace ends the search.
				reader.ReadReverse();
				while (!reader.IsAtStart) {
					char	c = reader.ReadReverse();
					if (c == '.') {
						isContentSkipped = true;
						break;
					}
					if ((c == '\n') || !char.IsWhiteSpace(c))
						break;
				}
			}
			finally {
				reader.Pop();
			}

			// The reader sits just after '<', so this character decides the kind of literal.
			char	next = reader.Peek();
			if (next == '!') {
				ScanXMLCommentOrDeclaration(reader);
				return XMLLiteralTokenId;
			}

			// For anything other than '!' or '?', a resource text after '<' also marks the content
			// as skipped.
			if (next == '?') {
				// A processing instruction that is not an XML declaration is a complete token on
				// its own.
				if (!ScanXMLProcessingInstruction(reader))
					return XMLLiteralTokenId;
				isDocument = true;

				// Skip the prolog up to the root element
				while (!reader.IsAtEnd) {
					// Whitespace, comments and processing instructions are allowed before the root
					// element.
					char	c = reader.Read();
					if (c == '<') {
						char	afterLessThan = reader.Peek();
						// Only '<!' followed by a particular resource text is treated as a
						// skippable comment here.
						if ((afterLessThan == '!') && IsTextAhead(reader, Resources2.ResourceStrings.GetStringAt(39609), false)) {
							ScanXMLCommentOrDeclaration(reader);
							continue;
						}
						// An embedded expression in place of the root element ends the token right
						// after that expression.
						if (afterLessThan == '%') {
							ScanXMLEmbeddedExpression(reader);
							return XMLLiteralTokenId;
						}
						if (afterLessThan == '?') {
							ScanXMLProcessingInstruction(reader);
							continue;
						}
						// A letter or one of the resource characters starts the root element,
						// whose tag is scanned next with the reader just after its '<'.
						if (char.IsLetter(reader.Peek()) || (Resources2.ResourceStrings.GetStringAt(39270).IndexOf(reader.Peek()) != -1))
							break;
						// Un-reads the '<' so the token ends before an unexpected construct.
						reader.ReadReverse();
						return XMLLiteralTokenId;
					}
					// Un-reads any other non-whitespace character so it is left for the next
					// token.
					if (!char.IsWhiteSpace(c)) {
						reader.ReadReverse();
						return XMLLiteralTokenId;
					}
				}
			} else
				isContentSkipped |= IsTextAhead(reader, Resources2.ResourceStrings.GetStringAt(39614), false);

			// Scan the element and its content up to the matching end tag
			if (ScanXMLTag(reader) && !isContentSkipped) {
				// The root element's opening tag was not self-closing, so one end tag is needed;
				// for '<a><b/><c></c></a>', '<b/>' leaves depth 1, '<c>' raises it to 2, '</c'
				// lowers it to 1, and '</a' reaches 0 and closes.
				int	depth = 1;
				bool	isClosed = false;
				while (!isClosed && !reader.IsAtEnd) {
					// Text content between tags is consumed without inspection.
					if (reader.Read() != '<')
						continue;
					switch (reader.Peek()) {
						case '?':
							ScanXMLProcessingInstruction(reader);
							break;
						case '!':
							ScanXMLCommentOrDeclaration(reader);
							break;
						case '/':
							// An end tag above depth 0 is not scanned here; its name and '>' are
							// consumed by the character loop.
							if (--depth <= 0) {
								ScanXMLTag(reader);
								isClosed = true;
							}
							break;
						case '%':
							ScanXMLEmbeddedExpression(reader);
							break;
						default:
							// Only tags that are not self-closing raise the depth.
							if (ScanXMLTag(reader))
								depth++;
							break;
					}
				}
			}

			// A document may be followed by comments and processing instructions
			if (isDocument) {
				// Marks the end of the last complete trailing item, so trailing whitespace before
				// unrelated text is given back.
				int	endOffset = reader.Offset;
				while (!reader.IsAtEnd) {
					char	c = reader.Read();
					// Only comments and processing instructions may follow the root element;
					// anything else ends the document.
					if (c == '<') {
						char	afterLessThan = reader.Peek();
						if ((afterLessThan == '!') && IsTextAhead(reader, Resources2.ResourceStrings.GetStringAt(39609), false))
							ScanXMLCommentOrDeclaration(reader);
						else if (afterLessThan == '?')
							ScanXMLProcessingInstruction(reader);
						else
							break;
						endOffset = reader.Offset;
					} else if (!char.IsWhiteSpace(c))
						break;
				}

				// Rewinds to the last accepted item.
				while (reader.Offset > endOffset)
					reader.ReadReverse();
			}

			return XMLLiteralTokenId;
		}
		
		#endregion
		
		#region MergableLexerBase Overrides
		
		/// <summary>
		/// Returns a collection of transitions between lexical states.
		/// </summary>
		public override IEnumerable<ILexicalStateTransition> GetAllLexicalStateTransitions() {
			// The transitions come from the states and scopes registered in the constructor.
			return this.lexicalStateCollection.GetAllLexicalStateTransitions();
		}

		/// <summary>
		/// Returns the next token starting at the specified reader's Offset.
		/// </summary>
		/// <param name="reader">An <see cref="ITextBufferReader"/> for reading the text.</param>
		/// <param name="lexicalState">The current lexical state.</param>
		/// <returns>
		/// An <see cref="MergableLexerResult"/> object.
		/// </returns>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		[SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")]
		public override MergableLexerResult GetNextToken(ITextBufferReader reader, ILexicalState lexicalState) {
			// Both arguments are required; a null reader or state throws before anything is read.
			if (reader == null)
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(14965));
			if (lexicalState == null)
				throw new ArgumentNullException(Resources2.ResourceStrings.GetStringAt(14974));

			// -2 marks that no token was recognized; any other value is returned as the token id.
			int			tokenId = -2;
			bool			isMixedCase = false;
			
			// Read the first character of the run
			char			firstByte = reader.Read();
			// Decide which handler to call based on the state on the passed in string
			switch (lexicalState.Id) {
				// Inside a documentation comment the text is split into tag tokens and text
				// tokens.
				case DocumentationCommentStateId:
					switch (firstByte) {
						// A line break is not matched here, leaving it for the documentation
						// comment scope end, which consumes it as LineTerminatorTokenId.
						case '\n':
							break;
						// A tag runs through its '>' or stops before the line break, so an
						// unclosed tag cannot span lines.
						case '<':
							while (!reader.IsAtEnd && (reader.Peek() != '\n')) {
								if (reader.Read() == '>')
									break;
							}
							tokenId = DocumentationCommentTagTokenId;
							break;
						// Text runs until the next '<' or line break.
						default:
							while (!reader.IsAtEnd && (reader.Peek() != '<') && (reader.Peek() != '\n'))
								reader.Read();
							tokenId = DocumentationCommentTextTokenId;
							break;
					}
					break;
				// In a preprocessor line, an apostrophe starts a comment that runs to the end of
				// the line.
				case PreprocessorStateId:
					if (firstByte != '\n') {
						if (firstByte == '\'')
							tokenId = ScanForVBComment(reader);
						else {
							// Tracks whether the last non-whitespace character seen was '_', so a
							// line break after it is consumed and the text continues on the next
							// line.
							bool	isLineContinued = false;
							while (!reader.IsAtEnd) {
								char	c = reader.Peek();
								// For 'A _' followed by a break and 'B', the '_' sets the flag,
								// the space keeps it, the break is consumed, and 'B' clears it.
								if (c == '_')
									isLineContinued = true;
								else if (c == '\n') {
									if (!isLineContinued)
										break;
								} else if (c == '\'')
									break;
								else if (!char.IsWhiteSpace(c))
									isLineContinued = false;
								// Every character that did not stop the loop is consumed,
								// including the continued line break.
								reader.Read();
							}
							tokenId = PreprocessorTextTokenId;
						}
					}
					break;
				// The imports state shares the default scanning rules; only its handling of line
				// breaks differs.
				case DefaultStateId:
				case ImportsStateId:
					// Scan Identifier or Keyword
					if (Char.IsLetter(firstByte) || (firstByte == '_')) {
						// Steps back over the first character to see whether '@' precedes it, then
						// reads it again in either branch.
						reader.ReadReverse();
						if (reader.PeekReverse() == '@') {
							reader.Read();
							tokenId = ScanForVBAlternateStringToken(reader);
						} else {
							reader.Read();
							tokenId = ScanForVBLiteral(reader, firstByte, false, ref isMixedCase);
						}
					} else if ((firstByte != '\n') && char.IsWhiteSpace(firstByte)) {
						// A whitespace run never includes a line break, so line breaks stay
						// separate tokens.
						while ((reader.Peek() != '\n') && char.IsWhiteSpace(reader.Peek()))
							reader.Read();
						tokenId = WhiteSpaceTokenId;
					} else {
						// The remaining characters are numbers, punctuation and operators; those
						// not listed produce no match.
						tokenId = -2;

						// Scan Number or Punctuation
						switch (firstByte) {
							case '\n':
								// In the imports state the line break is left unmatched so the
								// imports scope end consumes it and closes the state.
								if (lexicalState.Id == DefaultStateId)
									tokenId = LineTerminatorTokenId;
								break;
							case '.':
								tokenId = DotTokenId;
								// After '.', a digit makes a real number, '...' an ellipsis, and
								// '.@' (also across one line break) a DotAt token.
								char dotSecondChar = reader.Peek();
								if ((dotSecondChar >= '0') && (dotSecondChar <= '9')) {
									tokenId = ScanForVBNumeric(reader, firstByte, false, false);
								} else if (dotSecondChar == '.') {
									reader.Read();
									if (reader.Peek() == '.') {
										reader.Read();
										tokenId = EllipsisTokenId;
										break;
									}
									// Only two dots: the second is un-read so the token is a
									// single dot and the next call scans the second dot.
									reader.ReadReverse();
								} else if (dotSecondChar == '@') {
									reader.Read();
									tokenId = DotAtTokenId;
								} else if (dotSecondChar == '\n') {
									// The line break is consumed only when '@' follows it;
									// otherwise it is un-read.
									reader.Read();
									if (reader.Peek() == '@') {
										reader.Read();
										tokenId = DotAtTokenId;
									} else
										reader.ReadReverse();
								}
								break;
							case ',':
								tokenId = CommaTokenId;
								break;
							case '(':
								tokenId = OpenParenthesisTokenId;
								break;
							case ')':
								tokenId = CloseParenthesisTokenId;
								break;
							case '{':
								tokenId = OpenCurlyBraceTokenId;
								break;
							case '}':
								tokenId = CloseCurlyBraceTokenId;
								break;
							case '[':
								// A bracketed name must start with a letter or underscore; a lone
								// '[' produces no match. The Read consumes the name's first
								// character and passes it as startChar.
								if (char.IsLetter(reader.Peek()) || reader.Peek() == '_') {
									tokenId = ScanForVBLiteral(reader, reader.Read(), true, ref isMixedCase);
								}
								break;
							case '"':
								tokenId = ScanForVBString(reader);
								break;
							case '\\':
								if (reader.Peek() == '=') {
									reader.Read();
									tokenId = IntegerDivideEqualsTokenId;
								} else
									tokenId = IntegerDivideTokenId;
								break;
							case '^':
								if (reader.Peek() == '=') {
									reader.Read();
									tokenId = ExponentEqualsTokenId;
								} else
									tokenId = ExponentTokenId;
								break;
							// An apostrophe comment runs to the end of the line, excluding the
							// line break.
							case '\'':
								tokenId = ScanForVBComment(reader);
								break;
							case '!':
								tokenId = ExclamationTokenId;
								break;
							case '?':
								tokenId = QuestionMarkTokenId;
								break;
							case '#':
								// '#' starts a date literal only if a digit or a whitespace
								// character other than a line break follows; otherwise no match.
								if (!char.IsNumber(reader.Peek()) && (!char.IsWhiteSpace(reader.Peek()) || (reader.Peek() == '\n')))
									break;
								tokenId = ScanForVBDateLiteral(reader);
								break;
							// '&' defaults to the ampersand operator and is upgraded by the
							// character that follows.
							case '&':
								tokenId = AmpersandTokenId;
								switch (reader.Peek()) {
									case 'H':
									case 'h':
										reader.Read();
										char	hexChar = reader.Peek();
										// The candidate digit set is the same resource string used
										// by the hexadecimal branch of ScanForVBNumeric; if the
										// next character is not in it, the 'H' is un-read and only
										// '&' is returned.
										if (Resources2.ResourceStrings.GetStringAt(14795).IndexOf(hexChar) != -1)
											tokenId = ScanForVBNumeric(reader, hexChar, true, false);
										else
											reader.ReadReverse();
										break;
									case 'O':
									case 'o':
										reader.Read();
										char	octalChar = reader.Peek();
										// Octal needs a digit from 0 to 7 after 'O'; otherwise the
										// 'O' is un-read in the same way.
										if ((octalChar >= '0') && (octalChar <= '7'))
											tokenId = ScanForVBNumeric(reader, octalChar, false, true);
										else
											reader.ReadReverse();
										break;
									case '=':
										reader.Read();
										tokenId = AmpersandEqualsTokenId;
										break;
								}
								break;
							case '*':		
								if (reader.Peek() == '=') {
									reader.Read();
									tokenId = MultiplyEqualsTokenId;
								} else
									tokenId = MultiplyTokenId;
								break;
							case '+':
								if (reader.Peek() == '=') {
									reader.Read();
									tokenId = PlusEqualsTokenId;
								} else
									tokenId = PlusTokenId;
								break;
							case '-':
								if (reader.Peek() == '=') {
									reader.Read();
									tokenId = MinusEqualsTokenId;
								} else
									tokenId = MinusTokenId;
								break;
							case '/':
								if (reader.Peek() == '=') {
									reader.Read();
									tokenId = DivideEqualsTokenId;
								} else
									tokenId = DivideTokenId;
								break;
							case ':':
								if (reader.Peek() == '=') {
									reader.Read();
									tokenId = ColonEqualsTokenId;
								} else
									tokenId = ColonTokenId;
								break;
							case '<':
								tokenId = LessThanTokenId;
								switch (reader.Peek()) {
									case '>':
										reader.Read();
										tokenId = InequalityTokenId;
										break;
									case '=':
										reader.Read();
										tokenId = LessThanEqualsTokenId;
										break;
									// After '<<', a '%' means an XML literal that begins with an
									// embedded expression, so the second '<' is un-read and
									// ScanXMLLiteral starts just after the first '<'.
									case '<':
										reader.Read();
										char lessThanThirdChar = reader.Peek();
										if (lessThanThirdChar == '%') {
											reader.ReadReverse();
											tokenId = ScanXMLLiteral(reader);
										} else if (lessThanThirdChar == '=') {
											reader.Read();
											tokenId = ShiftLeftEqualsTokenId;
										} else
											tokenId = ShiftLeftTokenId;
										break;
									default:
										// Steps back over the first '<' to see whether '@'
										// precedes it; the Read in the next test moves forward
										// again, and its comparison only chains the XML literal
										// check.
										reader.ReadReverse();
										if (reader.PeekReverse() == '@') {
											reader.Read();
											tokenId = ScanForVBAlternateStringToken(reader);
										} else if ((reader.Read() != '\0') && IsXMLLiteralStart(reader, true))
											tokenId = ScanXMLLiteral(reader);
										break;
								}
								break;
							case '=':
								tokenId = EqualsTokenId;
								break;
							case '>':
								tokenId = GreaterThanTokenId;
								switch (reader.Peek()) {
									case '=':
										reader.Read();
										tokenId = GreaterThanEqualsTokenId;
										break;
									case '>':
										reader.Read();
										if (reader.Peek() == '=') {
											reader.Read();
											tokenId = ShiftRightEqualsTokenId;
											break;
										}
										tokenId = ShiftRightTokenId;
										break;
								}
								break;
							default:
								// Any digit starts a decimal number; every character not handled
								// above produces no match.
								if ((firstByte >= '0') && (firstByte <= '9'))
									tokenId = ScanForVBNumeric(reader, firstByte, false, false);
								break;
						}
					}
					break;
				// In an XML namespace import, names, quoted values, '=' and whitespace are
				// separate tokens.
				case XMLNamespaceImportStateId:
					switch (firstByte) {
						// '\n' and '>' are left to the scope end delegate, which emits them and
						// leaves the state.
						case '\n':
						case '>':
							break;
						case '"':
							tokenId = ScanXMLDoubleQuotedValue(reader);
							break;
						case '\'':
							tokenId = ScanXMLSingleQuotedValue(reader);
							break;
						case '=':
							tokenId = EqualsTokenId;
							break;
						default:
							// Names may contain letters, digits, '_', ':' and '-', but cannot
							// start with a digit.
							if (char.IsLetter(firstByte) || (firstByte == '_') || (firstByte == ':') || (firstByte == '-')) {
								while (!reader.IsAtEnd && (char.IsLetterOrDigit(reader.Peek()) || (reader.Peek() == '_') || (reader.Peek() == ':') || (reader.Peek() == '-')))
									reader.Read();
								tokenId = IdentifierTokenId;
							} else if (char.IsWhiteSpace(firstByte)) {
								while ((reader.Peek() != '\n') && char.IsWhiteSpace(reader.Peek()))
									reader.Read();
								tokenId = WhiteSpaceTokenId;
							}
							break;
					}
					break;
			}

			// A mixed-case keyword is reported as a lazy match, and everything else as an exact
			// match.
			if (tokenId != -2)
				return new MergableLexerResult(isMixedCase ? MatchType.LazyMatch : MatchType.ExactMatch, new LexicalStateTokenData(lexicalState, tokenId));

			// Un-reads the first character so a no-match result leaves the reader where it
			// started.
			reader.ReadReverse();
			return MergableLexerResult.NoMatch;
		}

		#endregion

		/// <summary>
		/// Gets the collection of lexical states.
		/// </summary>
		public ILexicalStateCollection LexicalStates {
			// Exposes the same collection that the constructor fills.
			get {
				return this.lexicalStateCollection;
			}
		}
		
		#region GetNextToken Imports Scope Methods
		
		/// <summary>
		/// Gets the next scope token.
		/// </summary>
		private MergableLexerResult GetNextToken_Imports_BeginScope(ITextBufferReader reader, ILexicalScope scope) {
			const string	keyword = "IMPORTS";
			int	matchedCount = 0;
			// Compares upper-cased input with the upper-case keyword, consuming each character
			// that matches.
			while ((matchedCount < keyword.Length) && (char.ToUpperInvariant(reader.Peek()) == keyword[matchedCount])) {
				reader.Read();
				matchedCount++;
			}

			// The keyword must be complete and not followed by a letter, digit or '_', so
			// 'Importer' is rejected and its seven matched characters are un-read.
			if ((matchedCount == keyword.Length) && !char.IsLetterOrDigit(reader.Peek()) && (reader.Peek() != '_')) {
				// An exact match requires the matched text to equal a resource string; any other
				// casing gives a lazy match.
				MatchType	matchType = (reader.GetSubstring(reader.Offset - keyword.Length, keyword.Length) == Resources2.ResourceStrings.GetStringAt(25400)) ? MatchType.ExactMatch : MatchType.LazyMatch;
				return new MergableLexerResult(matchType, new LexicalScopeTokenData(scope, ImportsKeywordTokenId));
			}

			while (matchedCount-- > 0)
				reader.ReadReverse();
			return MergableLexerResult.NoMatch;
		}

		/// <summary>
		/// Gets the next scope token.
		/// </summary>
		private MergableLexerResult GetNextToken_Imports_ScopeEnd(ITextBufferReader reader, ILexicalScope scope) {
			// The imports state ends at the line break, which becomes its LineTerminatorTokenId.
			if (reader.Peek() != '\n')
				return MergableLexerResult.NoMatch;

			reader.Read();
			return new MergableLexerResult(MatchType.ExactMatch, new LexicalScopeTokenData(scope, LineTerminatorTokenId));
		}
		
		#endregion
		
		#region GetNextToken XML Namespace Import Scope Methods
		
		/// <summary>
		/// Gets the next scope token.
		/// </summary>
		private MergableLexerResult GetNextToken_XMLNamespaceImport_BeginScope(ITextBufferReader reader, ILexicalScope scope) {
			// The XML namespace import state opens at '<', which becomes its LessThanTokenId.
			if (reader.Peek() != '<')
				return MergableLexerResult.NoMatch;

			reader.Read();
			return new MergableLexerResult(MatchType.ExactMatch, new LexicalScopeTokenData(scope, LessThanTokenId));
		}

		/// <summary>
		/// Gets the next scope token.
		/// </summary>
		private MergableLexerResult GetNextToken_XMLNamespaceImport_ScopeEnd(ITextBufferReader reader, ILexicalScope scope) {
			// The state ends at either a line break or '>', and each is returned with its own
			// token id.
			char	c = reader.Peek();
			if (c == '\n') {
				reader.Read();
				return new MergableLexerResult(MatchType.ExactMatch, new LexicalScopeTokenData(scope, LineTerminatorTokenId));
			}
			if (c != '>')
				return MergableLexerResult.NoMatch;

			reader.Read();
			return new MergableLexerResult(MatchType.ExactMatch, new LexicalScopeTokenData(scope, GreaterThanTokenId));
		}
		
		#endregion
		
		#region GetNextToken Documentation Comment Scope Methods
		
		/// <summary>
		/// Gets the next scope token.
		/// </summary>
		private MergableLexerResult GetNextToken_DocumentationComment_BeginScope(ITextBufferReader reader, ILexicalScope scope) {
			// A documentation comment needs three apostrophes in a row.
			if (reader.Peek() != '\'')
				return MergableLexerResult.NoMatch;

			reader.Read();
			// For two apostrophes followed by another character, both reads are undone so the
			// reader returns to the first apostrophe and the default state can scan an ordinary
			// comment.
			if (reader.Peek() == '\'') {
				reader.Read();
				if (reader.Peek() == '\'') {
					reader.Read();
					return new MergableLexerResult(MatchType.ExactMatch, new LexicalScopeTokenData(scope, DocumentationCommentStartTokenId));
				}
				reader.ReadReverse();
			}
			reader.ReadReverse();
			return MergableLexerResult.NoMatch;
		}

		/// <summary>
		/// Gets the next scope token.
		/// </summary>
		private MergableLexerResult GetNextToken_DocumentationComment_ScopeEnd(ITextBufferReader reader, ILexicalScope scope) {
			// A documentation comment ends at the line break.
			if (reader.Peek() != '\n')
				return MergableLexerResult.NoMatch;

			reader.Read();
			return new MergableLexerResult(MatchType.ExactMatch, new LexicalScopeTokenData(scope, LineTerminatorTokenId));
		}
		
		#endregion
		
		#region GetNextToken Preprocessor Scope Methods

		/// <summary>
		/// Keys are matched ignoring case, and two-word directives are stored with one space
		/// between the words.
		/// </summary>
		private static readonly Dictionary<string, int> preprocessorDirectiveTokenIds = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase) {
			{ "Const", 11233 }, { "If", 11234 }, { "ElseIf", 11235 }, { "Else", 11236 }, { "End If", 11237 },
			{ "ExternalSource", 11238 }, { "End ExternalSource", 11239 }, { "Region", 11240 }, { "End Region", 11241 }, { "ExternalChecksum", 11242 }
		};

		private MergableLexerResult GetNextToken_Preprocessor_BeginScope(ITextBufferReader reader, ILexicalScope scope) {
			// A directive '#' must be the first non-whitespace character on its line.
			if ((reader.Peek() != '#') || (!reader.IsWhitespaceOnlyBeforeOnLine))
				return MergableLexerResult.NoMatch;

			// Saved so an unknown directive can be fully un-read.
			int start = reader.Offset;
			reader.Read();
			string directive = ReadPreprocessorWord(reader);
			// For 'End', spaces and tabs are skipped and the next word is appended with one space,
			// so '#End   Region' looks up 'End Region'.
			if (String.Equals(directive, "End", StringComparison.OrdinalIgnoreCase)) {
				while (reader.Peek() == ' ' || reader.Peek() == '\t')
					reader.Read();
				directive += " " + ReadPreprocessorWord(reader);
			}

			int tokenId;
			// On a match, the reader stays just after the directive word, and the rest of the line
			// is scanned in the preprocessor state.
			if (preprocessorDirectiveTokenIds.TryGetValue(directive, out tokenId))
				return new MergableLexerResult(MatchType.ExactMatch, new LexicalScopeTokenData(scope, tokenId));

			// An unknown directive, such as one with no letters after '#', is given back character
			// by character.
			while (reader.Offset > start)
				reader.ReadReverse();
			return MergableLexerResult.NoMatch;
		}

		private static string ReadPreprocessorWord(ITextBufferReader reader) {
			System.Text.StringBuilder word = new System.Text.StringBuilder();
			// Reads letters only, so the result is empty when '#' is followed by a non-letter.
			while ((!reader.IsAtEnd) && Char.IsLetter(reader.Peek()))
				word.Append(reader.Read());
			return word.ToString();
		}

		/// <summary>
		/// Gets the next scope token.
		/// </summary>
		private MergableLexerResult GetNextToken_Preprocessor_ScopeEnd(ITextBufferReader reader, ILexicalScope scope) {
			// A preprocessor line ends at its line break.
			if (reader.Peek() != '\n')
				return MergableLexerResult.NoMatch;

			reader.Read();
			return new MergableLexerResult(MatchType.ExactMatch, new LexicalScopeTokenData(scope, LineTerminatorTokenId));
		}
		
		#endregion

		/// <summary>
		/// Advances the reader's Offset past a VB comment.
		/// </summary>
		private static int ScanForVBComment(ITextBufferReader reader) {
			// Stops before the line break so it becomes a separate token or closes a scope.
			while (!reader.IsAtEnd)
				if (reader.Peek() == '\n')
					break;
				else
					reader.Read();

			return CommentTokenId;
		}
		
		/// <summary>
		/// Advances the reader's Offset past a VB date literal.
		/// </summary>
		private static int ScanForVBDateLiteral(ITextBufferReader reader) {
			// Consumes the character after '#' unconditionally; the caller has already checked it.
			reader.Read();
			while (!reader.IsAtEnd) {
				char	c = reader.Peek();
				if (c == '\n')
					break;
				// The closing '#' is consumed, while a line break ends the literal without being
				// consumed.
				reader.Read();
				if (c == '#')
					break;
			}

			return DateLiteralTokenId;
		}
		
		/// <summary>
		/// Advances the reader's Offset past a VB number.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private static int ScanForVBNumeric(ITextBufferReader reader, char startChar, bool isHexadecimal, bool isOctal) {
			// The decimal path already consumed startChar; for hexadecimal and octal the first
			// digit was only peeked and is read by the loops here.
			int	tokenId = IntegerNumberTokenId;
			if (isHexadecimal) {
				tokenId = HexadecimalNumberTokenId;
				// Consumes every following character found in this resource string.
				string	hexDigits = Resources2.ResourceStrings.GetStringAt(14795);
				while (hexDigits.IndexOf(reader.Peek()) != -1)
					reader.Read();
			} else if (isOctal) {
				tokenId = OctalNumberTokenId;
				while ((reader.Peek() >= '0') && (reader.Peek() <= '7'))
					reader.Read();
			} else {
				// When the number starts with '.', there is no integer part to read.
				if (startChar != '.')	// Integer portion of decimal, if there is one
					while (char.IsNumber(reader.Peek()))
						reader.Read();
				
				// A fraction is tried when the number began with '.' or the integer part is
				// followed by '.'.
				if ((startChar == '.') || (reader.Peek() == '.')) {	// Fractional portion of decimal, if there is one
					tokenId = RealNumberTokenId;
					if (startChar != '.')
						reader.Read();	// Advance past decimal point

					// A point with no digit after it is un-read and the number stays an integer,
					// so in '1.Foo' the '.' is left for the member access.
					if (char.IsNumber(reader.Peek()))
						while (char.IsNumber(reader.Peek()))
							reader.Read();
					else {
						reader.ReadReverse();
						tokenId = IntegerNumberTokenId;
					}
				}

				// An exponent makes the number real; one character from a resource set may follow
				// the 'e', then its digits.
				if (char.ToLowerInvariant(reader.Peek()) == 'e') {	// Scientific notation
					tokenId = RealNumberTokenId;
					reader.Read();	// Advance past 'E' character
					
					// At most one character from this set is taken.
					if (Resources2.ResourceStrings.GetStringAt(14951).IndexOf(reader.Peek()) != -1)
						reader.Read();
					while (char.IsNumber(reader.Peek()))
						reader.Read();
				}

				// A following character from this resource set is consumed as a suffix and makes
				// the number real.
				if (Resources2.ResourceStrings.GetStringAt(39600).IndexOf(reader.Peek()) != -1) {
					tokenId = RealNumberTokenId;
					reader.Read();
				}
			}

			// Integer-like numbers and real numbers accept different suffixes.
			switch (tokenId) {
				case IntegerNumberTokenId:
				case HexadecimalNumberTokenId:
				case OctalNumberTokenId:
					// First suffix: for '10UL', the 'U' and then the 'L' are consumed.
					switch (char.ToUpperInvariant(reader.Peek())) {
						case '%':
						case '&':
						case 'I':		// Integer
						case 'L':		// Long
						case 'S':		// Short
							reader.Read();
							break;
						case 'U':
							// UInteger, ULong, UShort
							reader.Read();
							switch (char.ToUpperInvariant(reader.Peek())) {
								case 'I':		// UInteger
								case 'L':		// ULong
								case 'S':		// UShort
									reader.Read();
									break;
								default:
									// A lone 'U' is un-read, so '5U' ends the token after '5'.
									reader.ReadReverse();
									break;
							}
							break;
					}
					
					// A second suffix character may follow; '!', '#' and '@' are only accepted
					// after decimal integers.
					switch (char.ToUpperInvariant(reader.Peek())) {
						case '%':
						case '&':
							reader.Read();
							break;
						case '!':
						case '#':
						case '@':
							if (tokenId == IntegerNumberTokenId)
								reader.Read();
							break;
					}
					break;
				// A real number accepts one suffix from '!', '#' and '@'.
				case RealNumberTokenId:
					switch (char.ToUpperInvariant(reader.Peek())) {
						case '!':
						case '#':
						case '@':
							reader.Read();
							break;
					}
					break;
			}
			return tokenId;
		}
		
		/// <summary>
		/// Advances the reader's Offset past a VB string.
		/// </summary>
		private static int ScanForVBString(ITextBufferReader reader) {
			// The reader starts just after the opening quote.
			bool	isEnd = false;

			while (reader.Offset < reader.Length) {
				char	c = reader.Read();
				// A line break ends an unterminated string and is un-read so it stays a separate
				// token.
				if (c == '\n') {
					reader.ReadReverse();
					isEnd = true;
				} else if (c == '"') {
					// A doubled quote is an escaped quote, so the string "a""b" scans as one
					// token.
					if (reader.Peek() == '"')
						reader.Read();	// Escaped quote
					else
						isEnd = true;
				}
				if (isEnd)
					break;
			}

			// "stringval"C notation for character literals
			if (!reader.IsAtEnd) {
				// A 'C' of either case right after the closing quote makes a character literal.
				if (char.ToUpperInvariant(reader.Peek()) == 'C') {
					reader.Read();
					return CharacterLiteralTokenId;
				}
			}
			return StringLiteralTokenId;
		}

		/// <summary>
		/// Advances the reader's Offset past a name that follows '@'.
		/// </summary>
		private static int ScanForVBAlternateStringToken(ITextBufferReader reader) {
			// Letters, digits, '-', '.', ':' and '_' continue the name, so 'a-b.c>' is consumed in
			// full.
			while (!reader.IsAtEnd) {
				char	c = reader.Read();
				if ((c == '-') || (c == '.') || (c == ':') || (c == '_'))
					continue;
				// '>' is consumed and ends the token.
				if (c == '>')
					return AlternateStringTokenId;
				// Any other character is un-read and left for the next token.
				if (!char.IsLetterOrDigit(c)) {
					reader.ReadReverse();
					return AlternateStringTokenId;
				}
			}

			return AlternateStringTokenId;
		}

		/// <summary>
		/// Advances the reader's Offset past a Visual Basic identifier or keyword.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private int ScanForVBLiteral(ITextBufferReader reader, char startChar, bool isBracketed, ref bool isMixedCase) {
			// Keyword lookup is turned off when a member access dot precedes the name.
			bool	checkForKeywords = true;
			// startChar has already been read, so the name starts one character before the current
			// offset.
			int	startOffset = reader.Offset - 1;
			// Counts the line breaks crossed while looking back; a continuation '_' cancels its
			// line break.
			int	lineCount = 0;

			// A preceding member access dot makes a keyword an identifier
			reader.ReadReverse();
			// The first ReadReverse un-reads startChar, and this loop then walks back over spaces
			// and tabs, and across at most one line break.
			while (!reader.IsAtStart) {
				char	c = reader.ReadReverse();
				// A dot on the same line, or one reached over a continued break, always disables
				// keywords; a dot at the end of a previous line reached over a plain break
				// disables them only if that dot is not inside a comment. For example, in 'x.'
				// followed by a break and 'Class', the name becomes an identifier.
				if (c == '.') {
					if ((lineCount <= 0) || !IsLineCommentBefore(reader))
						checkForKeywords = false;
					break;
				}
				if ((c == ' ') || (c == '\t'))
					continue;
				// A second line break, or any character other than a dot or whitespace, ends the
				// search with keywords still enabled.
				if ((c != '\n') || (lineCount++ > 0))
					break;
				// A '_' before the break continues the line; if that '_' is inside a comment, the
				// search stops.
				if (reader.PeekReverse() == '_') {
					reader.ReadReverse();
					lineCount--;
					if (IsLineCommentBefore(reader))
						break;
				}
			}
			// Restores the offset to just after startChar, because the backward search and
			// IsLineCommentBefore both moved the reader.
			reader.Offset = startOffset + 1;

			// Scan the rest of the name
			while (!reader.IsAtEnd) {
				// Letters, digits and '_' continue the name.
				char	c = reader.Read();
				if (char.IsLetterOrDigit(c) || (c == '_'))
					continue;
				// Above 255, combining marks, letter numbers, format characters and connector
				// punctuation also continue the name.
				if (c > 255) {
					switch (char.GetUnicodeCategory(c)) {
						case UnicodeCategory.NonSpacingMark:
						case UnicodeCategory.SpacingCombiningMark:
						case UnicodeCategory.LetterNumber:
						case UnicodeCategory.Format:
						case UnicodeCategory.ConnectorPunctuation:
							continue;
					}
				}
				// The first character that is not part of the name is un-read.
				reader.ReadReverse();
				break;
			}

			// A bracketed name is always an identifier, and its closing ']' is consumed only when
			// present.
			if (isBracketed) {
				if (reader.Peek() == ']')
					reader.Read();
				return IdentifierTokenId;
			}

			// A lone underscore after whitespace is a line continuation
			if ((startChar == '_') && (startOffset == reader.Offset - 1) && (startOffset > 0)) {
				// A one-character name of '_' preceded by whitespace is a line continuation;
				// startOffset > 0 guarantees there is a preceding character to check.
				reader.ReadReverse();
				bool	isLineContinuation = char.IsWhiteSpace(reader.PeekReverse());
				reader.Read();
				if (isLineContinuation)
					return LineContinuationTokenId;
			}

			// A three-character name starting with R that upper-cases to a resource string turns
			// the rest of the line into a comment.
			if ((startChar == 'R') || (startChar == 'r')) {
				if (((reader.Offset - startOffset) == 3) && (reader.GetSubstring(startOffset, reader.Offset - startOffset).ToUpperInvariant() == Resources2.ResourceStrings.GetStringAt(39586))) {
					while (!reader.IsAtEnd && (reader.Peek() != '\n'))
						reader.Read();
					return RemCommentTokenId;					// REM statement
				}
			}

			// Type characters
			if (!reader.IsAtEnd) {
				// A type character after the name makes it an identifier, so keyword lookup is
				// skipped.
				switch (reader.Peek()) {
					case '#':
					case '%':
					case '&':
					case '@':
						reader.Read();
						return IdentifierTokenId;
					// Only the name equal (ignoring case) to a resource string, with its '$', gets
					// the separate token id.
					case '$':
						reader.Read();
						if (string.Compare(reader.GetSubstring(startOffset, reader.Offset - startOffset), Resources2.ResourceStrings.GetStringAt(39591), StringComparison.OrdinalIgnoreCase) == 0)
							return DollarSuffixedNameTokenId;
						return IdentifierTokenId;
					// A '!' followed by a letter or '_' is un-read so it becomes its own
					// ExclamationTokenId and the name after it is scanned separately.
					case '!':
						reader.Read();
						char	next = reader.Peek();
						if (char.IsLetter(next) || (next == '_'))
							reader.ReadReverse();
						return IdentifierTokenId;
				}
			}

			if (checkForKeywords) {
				// Only names starting with an ASCII letter are looked up as keywords.
				if (((startChar >= 'A') && (startChar <= 'Z')) || ((startChar >= 'a') && (startChar <= 'z'))) {
					string	checkValue = reader.GetSubstring(startOffset, reader.Offset - startOffset);
					int		matchID;
					
					if (this.keywordIdCollectionUpper.TryGetValue(checkValue.ToUpperInvariant(), out matchID)) {
						// A context keyword not followed by a particular resource text (skipping
						// whitespace) is treated as an identifier.
						if ((matchID == ContextKeywordTokenId) && !IsTextAhead(reader, Resources2.ResourceStrings.GetStringAt(5672), true))
							return IdentifierTokenId;

						// If a description is stored as 'Dim', the input 'DIM' matches the
						// upper-case dictionary but not the cased one, so the keyword is returned
						// as a lazy match.
						isMixedCase = !this.keywordIdCollectionWithCase.ContainsKey(checkValue);
						return matchID;
					}
				}
			}
			
			// Reached when keywords were disabled or the name is not a keyword.
			return IdentifierTokenId;
		}
	}
}
