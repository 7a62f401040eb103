#pragma warning disable 1591

namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using System.Globalization;
	using QuaneniaSoftware.Text.Lexing;
	using QuaneniaSoftware.Text.Lexing.Implementation;
	using QuaneniaSoftware.Text.RegularExpressions;
	using Resources2;

	/// <summary>
	/// Represents the C# (and later) lexer.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Lexer")]
	public class CSharpLexer : MergableLexerBase
	{
		private LexicalStateCollection lexicalStates = null;
		private Dictionary<string, int> keywordTokenIds = new Dictionary<string, int>();

		/// <summary>
		/// The characters that end a line.
		/// </summary>
		private readonly char[] EndOfLineCharacters = new char[] { '\n', '\u0085', '\u2028', '\u2029' };

		private static Dictionary<string, int> preprocessorDirectiveTokenIds;
		private static HashSet<string> firstContextWords;
		private static HashSet<string> secondContextWords;

		/// <summary>
		/// Initializes a new instance of the <see cref="CSharpLexer"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", MessageId = "System.String.ToLower")]
		[SuppressMessage("Microsoft.Globalization", "CA1308:NormalizeStringsToUppercase")]
		public CSharpLexer() : base()
		{
			this.KeyCore = ResourceStrings.GetStringAt(5998);
			this.LexicalStateIdProviderCore = new CSharpLexicalStateId();
			this.TokenIdProviderCore = new CSharpTokenId();

			// Load keywords
			for (int id = this.TokenIdProviderCore.MinId; id <= this.TokenIdProviderCore.MaxId; id++)
			{
				// Keyword descriptions are stored lowercased so identifier text can be looked up
				// directly.
				if (CSharpTokenId.IsKeywordClassificationType(id))
					this.keywordTokenIds.Add(this.TokenIdProviderCore.GetDescription(id).ToLowerInvariant(), id);
			}

			// Create the child lexical states
			this.lexicalStates = new LexicalStateCollection(this);

			// Create default lexical state
			ProgrammaticLexicalState defaultLexicalState = new ProgrammaticLexicalState(CSharpLexicalStateId.Default, ResourceStrings.GetStringAt(14720));
			// The default state must be set before the child states are attached to it.
			this.LexicalStates.Add(defaultLexicalState);
			this.DefaultLexicalStateCore = defaultLexicalState;

			// Create documentation comment lexical state and scopes
			ProgrammaticLexicalState documentationCommentLexicalState = new ProgrammaticLexicalState(CSharpLexicalStateId.DocumentationComment, ResourceStrings.GetStringAt(14733));
			documentationCommentLexicalState.LexicalScopes.Add(
				new ProgrammaticLexicalScope(
					new ProgrammaticLexicalScopeMatch(this.ParseDocumentationCommentStart),
					new ProgrammaticLexicalScopeMatch(this.ParseDocumentationCommentEnd)
				)
			);
			this.LexicalStates.Add(documentationCommentLexicalState);
			// Documentation comments and directives are child states entered from the default
			// state through the scopes above.
			defaultLexicalState.ChildLexicalStates.Add(documentationCommentLexicalState);

			// Create preprocessor directive lexical state and scopes
			ProgrammaticLexicalState preprocessorLexicalState = new ProgrammaticLexicalState(CSharpLexicalStateId.PreprocessorDirective, ResourceStrings.GetStringAt(14762));
			preprocessorLexicalState.LexicalScopes.Add(
				new ProgrammaticLexicalScope(
					new ProgrammaticLexicalScopeMatch(this.ParsePreprocessorDirectiveStart),
					new ProgrammaticLexicalScopeMatch(this.ParsePreprocessorDirectiveEnd)
				)
			);
			this.LexicalStates.Add(preprocessorLexicalState);
			defaultLexicalState.ChildLexicalStates.Add(preprocessorLexicalState);
		}

		/// <summary>
		/// Gets the words that may precede a keyword of the first context-dependent group.
		/// </summary>
		private static HashSet<string> FirstContextWords
		{
			get
			{
				if (firstContextWords == null)
				{
					HashSet<string> words = new HashSet<string>();
					words.Add(ResourceStrings.GetStringAt(14931));
					words.Add(ResourceStrings.GetStringAt(14936));
					words.Add(ResourceStrings.GetStringAt(14941));
					words.Add(ResourceStrings.GetStringAt(14946));
					words.Add(ResourceStrings.GetStringAt(6759));
					words.Add(ResourceStrings.GetStringAt(6016));
					words.Add(ResourceStrings.GetStringAt(6026));
					firstContextWords = words;
				}
				return firstContextWords;
			}
		}

		/// <summary>
		/// Gets the words that may precede a keyword of the second context-dependent group.
		/// </summary>
		private static HashSet<string> SecondContextWords
		{
			get
			{
				if (secondContextWords == null)
				{
					HashSet<string> words = new HashSet<string>();
					words.Add(ResourceStrings.GetStringAt(14931));
					words.Add(ResourceStrings.GetStringAt(14936));
					words.Add(ResourceStrings.GetStringAt(14941));
					words.Add(ResourceStrings.GetStringAt(14946));
					words.Add(ResourceStrings.GetStringAt(6939));
					words.Add(ResourceStrings.GetStringAt(6759));
					words.Add(ResourceStrings.GetStringAt(6016));
					words.Add(ResourceStrings.GetStringAt(6026));
					words.Add(ResourceStrings.GetStringAt(4568));
					words.Add(ResourceStrings.GetStringAt(4546));
					words.Add(ResourceStrings.GetStringAt(6558));
					secondContextWords = words;
				}
				return secondContextWords;
			}
		}

		/// <summary>
		/// Returns the word that precedes the current position of the <see cref="ITextBufferReader"/>.
		/// </summary>
		/// <param name="reader">The <see cref="ITextBufferReader"/> to read from.</param>
		/// <returns>
		/// The preceding letters, or the single preceding non-letter character if no letters precede.
		/// </returns>
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
		private string ParseBackIdentifierFromStart(ITextBufferReader reader)
		{
			string identifier = String.Empty;
			int end = reader.Offset;
			// Stops once more than 11 letters are gathered, so a long preceding word is cut short
			// rather than scanned to the start of the buffer.
			while ((!reader.IsAtStart) && (identifier.Length <= 10))
			{
				char c = reader.ReadReverse();
				// Line terminators are left out here so they fall through to the non-letter
				// branch; whitespace on the same line is skipped only while no letters have been
				// gathered yet.
				if ((Char.IsWhiteSpace(c)) && (Array.IndexOf(this.EndOfLineCharacters, c) == -1))
				{
					if (identifier.Length > 0)
						break;
				}
				else if (Char.IsLetter(c))
					identifier = c + identifier;
				else
				{
					// With no letters before it, the single punctuation or line-end character is
					// returned instead, e.g. "(" for "(async". An empty string comes back only at
					// the buffer start.
					if (identifier.Length == 0)
						identifier = c.ToString();
					break;
				}
			}

			// Restores the offset that was current on entry.
			while (reader.Offset < end)
				reader.Read();

			return identifier;
		}

		/// <summary>
		/// Returns a value indicating whether or not the specified character is an identifier part.
		/// </summary>
		/// <param name="c">The character to check.</param>
		/// <returns>
		/// <see langword="true"/> if <paramref name="c"/> is an identifier part; otherwise, <see langword="false"/>.
		/// </returns>
		private static bool IsIdentifierPart(char c)
		{
			switch (Char.GetUnicodeCategory(c))
			{
				case System.Globalization.UnicodeCategory.UppercaseLetter:
				case System.Globalization.UnicodeCategory.LowercaseLetter:
				case System.Globalization.UnicodeCategory.TitlecaseLetter:
				case System.Globalization.UnicodeCategory.ModifierLetter:
				case System.Globalization.UnicodeCategory.OtherLetter:
				case System.Globalization.UnicodeCategory.NonSpacingMark:
				case System.Globalization.UnicodeCategory.SpacingCombiningMark:
				case System.Globalization.UnicodeCategory.DecimalDigitNumber:
				case System.Globalization.UnicodeCategory.LetterNumber:
				case System.Globalization.UnicodeCategory.Format:
				case System.Globalization.UnicodeCategory.ConnectorPunctuation:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Returns a value indicating whether or not the specified character is an identifier start.
		/// </summary>
		/// <param name="c">The character to check.</param>
		/// <returns>
		/// <see langword="true"/> if <paramref name="c"/> is an identifier start; otherwise, <see langword="false"/>.
		/// </returns>
		private static bool IsIdentifierStart(char c)
		{
			switch (Char.GetUnicodeCategory(c))
			{
				case System.Globalization.UnicodeCategory.UppercaseLetter:
				case System.Globalization.UnicodeCategory.LowercaseLetter:
				case System.Globalization.UnicodeCategory.TitlecaseLetter:
				case System.Globalization.UnicodeCategory.ModifierLetter:
				case System.Globalization.UnicodeCategory.OtherLetter:
				case System.Globalization.UnicodeCategory.LetterNumber:
					return true;
				default:
					return (c == '_');
			}
		}

		/// <summary>
		/// Returns a value indicating whether or not the next non-whitespace text of the <see cref="ITextBufferReader"/> matches the specified string.
		/// </summary>
		/// <param name="reader">The <see cref="ITextBufferReader"/> to read from.</param>
		/// <param name="str">The string to compare.</param>
		/// <returns>
		/// <see langword="true"/> if <paramref name="str"/> matches; otherwise, <see langword="false"/>.
		/// </returns>
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
		private bool MatchesString(ITextBufferReader reader, string str)
		{
			bool isMatch = false;
			int index = 0;

			// Search forward until a non-whitespace character is found
			int sourceStart = reader.Offset;
			while (!reader.IsAtEnd)
			{
				char c = reader.Read();

				// Check for a match and read on to the end of the string
				if (c == str[index])
				{
					index++;
					// A partial match such as "ab" against "abc" leaves the index short and gives
					// no match.
					while ((index < str.Length) && (reader.Read() == str[index]))
						index++;
					if (index == str.Length)
						isMatch = true;
					break;
				}

				if (!Char.IsWhiteSpace(c))
					break;
			}

			// Read back to the starting position in the reader
			while (reader.Offset > sourceStart)
				reader.ReadReverse();

			return isMatch;
		}

		/// <summary>
		/// Reads the hexadecimal digits of a Unicode escape sequence from the <see cref="ITextBufferReader"/>.
		/// </summary>
		/// <param name="reader">The <see cref="ITextBufferReader"/> to read from.</param>
		/// <returns>The character that the escape sequence denotes.</returns>
		private static char ReadChar(ITextBufferReader reader)
		{
			char result = reader.Read();
			int count = (result == 'U') ? 8 : 4;
			string escapeString = String.Empty;
			while ((count > 0) && (ResourceStrings.GetStringAt(14795).IndexOf(reader.Peek()) != -1))
			{
				count--;
				escapeString += reader.Read();
			}

			// With no digits at all, a fixed fallback string is parsed in their place.
			if (escapeString.Length == 0)
				escapeString = ResourceStrings.GetStringAt(14828);

			int value = 0;
			if (Int32.TryParse(escapeString, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value))
				return (char)value;
			// Reached when parsing fails; the caller then sees '\0', which is not an identifier
			// part.
			return '\0';
		}

		#region Match Methods

		/// <summary>
		/// Parses the start of a documentation comment.
		/// </summary>
		/// <param name="reader">The <see cref="ITextBufferReader"/> to read from.</param>
		/// <param name="lexicalScope">The child <see cref="ILexicalScope"/> that is requesting the operation.</param>
		/// <returns>
		/// A <see cref="MergableLexerResult"/> object that represents the result of the parse.
		/// </returns>
		private MergableLexerResult ParseDocumentationCommentStart(ITextBufferReader reader, ILexicalScope lexicalScope)
		{
			char c = reader.Peek();
			if (c != '/')
				return MergableLexerResult.NoMatch;

			reader.Read();
			if (reader.Peek() != '/')
			{
				reader.ReadReverse();
				return MergableLexerResult.NoMatch;
			}

			reader.Read();
			if (reader.Peek() == '/')
			{
				reader.Read();
				return new MergableLexerResult(MatchType.ExactMatch, new LexicalScopeTokenData(lexicalScope, CSharpTokenId.DocumentationCommentDelimiter));
			}

			reader.ReadReverse();
			reader.ReadReverse();
			return MergableLexerResult.NoMatch;
		}

		/// <summary>
		/// Parses the end of a documentation comment.
		/// </summary>
		/// <param name="reader">The <see cref="ITextBufferReader"/> to read from.</param>
		/// <param name="lexicalScope">The child <see cref="ILexicalScope"/> that is requesting the operation.</param>
		/// <returns>
		/// A <see cref="MergableLexerResult"/> object that represents the result of the parse.
		/// </returns>
		private MergableLexerResult ParseDocumentationCommentEnd(ITextBufferReader reader, ILexicalScope lexicalScope)
		{
			char[] endOfLineCharacters = this.EndOfLineCharacters;
			if (Array.IndexOf(endOfLineCharacters, reader.Peek()) == -1)
				return MergableLexerResult.NoMatch;

			reader.Read();
			return new MergableLexerResult(MatchType.ExactMatch, new LexicalScopeTokenData(lexicalScope, CSharpTokenId.LineTerminator));
		}

		/// <summary>
		/// Parses the start of a preprocessor directive.
		/// </summary>
		/// <param name="reader">The <see cref="ITextBufferReader"/> to read from.</param>
		/// <param name="lexicalScope">The child <see cref="ILexicalScope"/> that is requesting the operation.</param>
		/// <returns>
		/// A <see cref="MergableLexerResult"/> object that represents the result of the parse.
		/// </returns>
		private MergableLexerResult ParsePreprocessorDirectiveStart(ITextBufferReader reader, ILexicalScope lexicalScope)
		{
			if ((reader.Peek() != '#') || (!reader.IsWhitespaceOnlyBeforeOnLine))
				return MergableLexerResult.NoMatch;

			reader.Read();
			int start = reader.Offset;
			while ((!reader.IsAtEnd) && (Char.IsLetter(reader.Peek())))
				reader.Read();

			// -2 means no match yet. It must stay out of the range of real token ids.
			int tokenId = -2;
			if (reader.Offset != start)
			{
				string directive = reader.GetSubstring(start, reader.Offset - start);
				if (directive != null)
				{
					// Built on first use and then shared by every instance.
					if (preprocessorDirectiveTokenIds == null)
					{
						Dictionary<string, int> tokenIds = new Dictionary<string, int>(12);
						tokenIds.Add(ResourceStrings.GetStringAt(14833), CSharpTokenId.PreprocessorDirectiveKeywordDefine);
						tokenIds.Add(ResourceStrings.GetStringAt(14842), CSharpTokenId.PreprocessorDirectiveKeywordElIf);
						tokenIds.Add(ResourceStrings.GetStringAt(6365), CSharpTokenId.PreprocessorDirectiveKeywordElse);
						tokenIds.Add(ResourceStrings.GetStringAt(14851), CSharpTokenId.PreprocessorDirectiveKeywordEndIf);
						tokenIds.Add(ResourceStrings.GetStringAt(14860), CSharpTokenId.PreprocessorDirectiveKeywordEndRegion);
						tokenIds.Add(ResourceStrings.GetStringAt(14873), CSharpTokenId.PreprocessorDirectiveKeywordError);
						tokenIds.Add(ResourceStrings.GetStringAt(6454), CSharpTokenId.PreprocessorDirectiveKeywordIf);
						tokenIds.Add(ResourceStrings.GetStringAt(14882), CSharpTokenId.PreprocessorDirectiveKeywordLine);
						tokenIds.Add(ResourceStrings.GetStringAt(14891), CSharpTokenId.PreprocessorDirectiveKeywordPragma);
						tokenIds.Add(ResourceStrings.GetStringAt(14900), CSharpTokenId.PreprocessorDirectiveKeywordRegion);
						tokenIds.Add(ResourceStrings.GetStringAt(14909), CSharpTokenId.PreprocessorDirectiveKeywordUndef);
						tokenIds.Add(ResourceStrings.GetStringAt(14918), CSharpTokenId.PreprocessorDirectiveKeywordWarning);
						preprocessorDirectiveTokenIds = tokenIds;
					}

					int id;
					if (preprocessorDirectiveTokenIds.TryGetValue(directive, out id))
						tokenId = id;
				}
			}

			if (tokenId != -2)
				return new MergableLexerResult(MatchType.ExactMatch, new LexicalScopeTokenData(lexicalScope, tokenId));

			// Read back to before the '#' character
			while (reader.Offset >= start)
				reader.ReadReverse();

			return MergableLexerResult.NoMatch;
		}

		/// <summary>
		/// Parses the end of a preprocessor directive.
		/// </summary>
		/// <param name="reader">The <see cref="ITextBufferReader"/> to read from.</param>
		/// <param name="lexicalScope">The child <see cref="ILexicalScope"/> that is requesting the operation.</param>
		/// <returns>
		/// A <see cref="MergableLexerResult"/> object that represents the result of the parse.
		/// </returns>
		private MergableLexerResult ParsePreprocessorDirectiveEnd(ITextBufferReader reader, ILexicalScope lexicalScope)
		{
			char[] endOfLineCharacters = this.EndOfLineCharacters;
			if (Array.IndexOf(endOfLineCharacters, reader.Peek()) == -1)
				return MergableLexerResult.NoMatch;

			reader.Read();
			return new MergableLexerResult(MatchType.ExactMatch, new LexicalScopeTokenData(lexicalScope, CSharpTokenId.LineTerminator));
		}

		/// <summary>
		/// Returns the token identifier for the specified identifier.
		/// </summary>
		/// <param name="reader">The <see cref="ITextBufferReader"/> to read from.</param>
		/// <param name="c">The starting character for the identifier.</param>
		/// <returns>The token identifier of the keyword or identifier.</returns>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		[SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", MessageId = "System.Char.ToLower(System.Char)")]
		private int ParseIdentifier(ITextBufferReader reader, char c)
		{
			int start = reader.Offset - 1;

			// Read to the end of the identifier, including any Unicode escapes (\u) that
			// denote identifier parts
			while (!reader.IsAtEnd)
			{
				char c2 = reader.Read();
				if (CSharpLexer.IsIdentifierPart(c2))
					continue;
				if ((c2 == '\\') && (Char.ToLowerInvariant(reader.Peek()) == 'u'))
				{
					c2 = ReadChar(reader);
					if (CSharpLexer.IsIdentifierPart(c2))
						continue;
				}
				reader.ReadReverse();
				break;
			}

			// Check to see if the identifier is a keyword
			int result;
			// Only identifiers starting with an ASCII lowercase letter are looked up. An '@'
			// prefix or an escaped first letter therefore always gives a plain identifier. The
			// lookup uses the raw text, so escapes inside a word are not decoded for it.
			if ((c >= 'a') && (c <= 'z') && (this.keywordTokenIds.TryGetValue(reader.GetSubstring(start, reader.Offset - start), out result)))
			{
				switch (result)
				{
					// These keywords count only when a particular string follows them and the word
					// before them belongs to the first context set. Otherwise they fall through to
					// identifier.
					case CSharpTokenId.ContextualKeywordAdd:
					case CSharpTokenId.ContextualKeywordRemove:
						if (this.MatchesString(reader, ResourceStrings.GetStringAt(6759)))
						{
							// Push/Pop keeps the jump back to the start from disturbing the offset
							// at the end of the identifier, which is what becomes the token end.
							reader.Push();
							try
							{
								reader.Offset = start;
								string keyword = this.ParseBackIdentifierFromStart(reader);
								if ((keyword != null) && (FirstContextWords.Contains(keyword)))
									return result;
							}
							finally
							{
								reader.Pop();
							}
						}
						break;
					// Same check, but either of two following strings is accepted and the
					// preceding word is tested against the larger second set.
					case CSharpTokenId.ContextualKeywordGet:
					case CSharpTokenId.ContextualKeywordSet:
						if (this.MatchesString(reader, ResourceStrings.GetStringAt(6759)) || this.MatchesString(reader, ResourceStrings.GetStringAt(6939)))
						{
							reader.Push();
							try
							{
								reader.Offset = start;
								string keyword = this.ParseBackIdentifierFromStart(reader);
								if ((keyword != null) && (SecondContextWords.Contains(keyword)))
									return result;
							}
							finally
							{
								reader.Pop();
							}
						}
						break;
					// This keyword counts only when one of two given strings follows it. No
					// preceding word is checked.
					case CSharpTokenId.ContextualKeywordYield:
						if (this.MatchesString(reader, ResourceStrings.GetStringAt(6263)) || this.MatchesString(reader, ResourceStrings.GetStringAt(5712)))
							return result;
						break;
					default:
						return result;
				}
			}

			// Default identifier token, also used for keyword text whose context did not match.
			return CSharpTokenId.Identifier;
		}

		/// <summary>
		/// Parses a multi-line comment.
		/// </summary>
		/// <param name="reader">The <see cref="ITextBufferReader"/> to read from.</param>
		/// <returns>The token identifier of the comment.</returns>
		private static int ParseMultiLineComment(ITextBufferReader reader)
		{
			// Consumes the '*' after the '/' that the caller already read.
			reader.Read();

			// Find the end of the comment
			while (reader.Offset < reader.Length)
			{
				if (reader.Peek() == '*')
				{
					// A '*' as the very last character is consumed and ends the comment.
					if (reader.Offset + 1 >= reader.Length)
					{
						reader.Read();
						break;
					}
					if (reader.Peek(2) == '/')
					{
						reader.Read();
						reader.Read();
						break;
					}
				}
				reader.Read();
			}

			return CSharpTokenId.CommentMultiLine;
		}

		/// <summary>
		/// Parses a numeric literal.
		/// </summary>
		/// <param name="reader">The <see cref="ITextBufferReader"/> to read from.</param>
		/// <param name="firstChar">The first character of the number, which has already been read.</param>
		/// <returns>The token identifier of the numeric literal.</returns>
		[SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", MessageId = "System.Char.ToLower(System.Char)")]
		private static int ParseNumericLiteral(ITextBufferReader reader, char firstChar)
		{
			int result = CSharpTokenId.LiteralDecimalInteger;

			// Hexadecimal numbers start with a 0x prefix
			if ((firstChar == '0') && (Char.ToLowerInvariant(reader.Peek()) == 'x'))
			{
				reader.Read();
				// Hex digits run until the first character outside the allowed set. "0x" with no
				// digits is still a hex token.
				while (ResourceStrings.GetStringAt(14795).IndexOf(reader.Peek()) != -1)
					reader.Read();

				result = CSharpTokenId.LiteralHexadecimalInteger;
			}
			else
			{
				// Read the integral digits
				if (firstChar != '.')
				{
					while (Char.IsNumber(reader.Peek()))
						reader.Read();
				}

				// If the first part of the floating-point number was a "." or if a "." is after the first part of the number 
				if ((firstChar == '.') || (reader.Peek() == '.'))
				{
					result = CSharpTokenId.LiteralReal;

					// Read past the "." if one was not at the start of the number
					if (firstChar != '.')
						reader.Read();

					// If a number follows the "." then read to the end of it
					if (Char.IsNumber(reader.Peek()))
					{
						while (Char.IsNumber(reader.Peek()))
							reader.Read();
					}
					// Otherwise, read back to the "." and remove it from the result
					else
					{
						reader.ReadReverse();
						result = CSharpTokenId.LiteralDecimalInteger;
					}
				}

				// Check for an optional exponent
				if (Char.ToLowerInvariant(reader.Peek()) == 'e')
				{
					result = CSharpTokenId.LiteralReal;

					// Read past the exponent marker and an optional character following it
					reader.Read();
					if (ResourceStrings.GetStringAt(14951).IndexOf(reader.Peek()) != -1)
						reader.Read();

					// Read to the end of the number which should be all digits
					while (Char.IsNumber(reader.Peek()))
						reader.Read();
				}

				// Check for an optional suffix character at the end of the number
				if (ResourceStrings.GetStringAt(14956).IndexOf(reader.Peek()) != -1)
				{
					result = CSharpTokenId.LiteralReal;
					reader.Read();
				}
			}

			// Integer suffixes u, l, ul and lu are accepted in any case, but only on integer and
			// hex literals.
			switch (result)
			{
				case CSharpTokenId.LiteralDecimalInteger:
				case CSharpTokenId.LiteralHexadecimalInteger:
					// Check for an optional u.. (unsigned) postfix
					char nextChar = Char.ToLowerInvariant(reader.Peek());
					if (nextChar == 'u')
					{
						reader.Read();
						nextChar = Char.ToLowerInvariant(reader.Peek());
						if (nextChar == 'l')
							reader.Read();
					}
					// Otherwise, check for an l.. postfix
					else if (Char.ToLowerInvariant(reader.Peek()) == 'l')
					{
						reader.Read();
						if (Char.ToLowerInvariant(reader.Peek()) == 'u')
							reader.Read();
					}
					break;
			}

			return result;
		}

		/// <summary>
		/// Parses a character literal.
		/// </summary>
		/// <param name="reader">The <see cref="ITextBufferReader"/> to read from.</param>
		/// <returns>The token identifier of the character literal.</returns>
		private int ParseCharacterLiteral(ITextBufferReader reader)
		{
			bool result = false;
			while (reader.Offset < reader.Length)
			{
				char c = reader.Read();
				switch (c)
				{
					case '\'':
						result = true;
						break;
					case '\\':
						// A backslash escapes the next character unless it is a line terminator,
						// so '\'' does not close the literal early.
						if (Array.IndexOf(this.EndOfLineCharacters, reader.Peek()) == -1)
							reader.Read();
						break;
					case '\n':
					case '\u0085':
					case '\u2028':
					case '\u2029':
						reader.ReadReverse();
						result = true;
						break;
				}
				if (result)
					break;
			}

			return CSharpTokenId.LiteralCharacter;
		}

		#region ParseShortHandStringLiteral Method

		/// <summary>
		/// Parses a short-hand string literal.
		/// </summary>
		/// <param name="reader">The <see cref="ITextBufferReader"/> to read from.</param>
		/// <returns>The token identifier of the string literal.</returns>
		private int ParseShortHandStringLiteral(ITextBufferReader reader)
		{
			bool result = false;
			while ((!reader.IsAtEnd))
			{
				char c = reader.Read();
				switch (c)
				{
					case '"':
						result = true;
						break;
					case '\\':
						if (Array.IndexOf(this.EndOfLineCharacters, reader.Peek()) == -1)
							reader.Read();
						break;
					case '\n':
					case '\u0085':
					case '\u2028':
					case '\u2029':
						//Characters 0x0085, 0x2028 and 0x2029 are System.Char values
						//that represent Unicode "new line" characters.
						reader.ReadReverse();
						result = true;
						break;
				}
				if (result)
					break;
			}
			
			return CSharpTokenId.LiteralString;
		}

		#endregion

		#region ParseStringLiteral Method

		/// <summary>
		/// Parses a verbatim string literal.
		/// </summary>
		/// <param name="reader">The <see cref="ITextBufferReader"/> to read from.</param>
		/// <returns>The token identifier of the string literal.</returns>
		private static int ParseStringLiteral(ITextBufferReader reader)
		{
			while (reader.Offset < reader.Length)
			{
				if (reader.Read() == '"')
				{
					if (reader.Peek() != '"')
						break;
					reader.Read();
				}
			}

			return CSharpTokenId.LiteralVerbatimString;
		}

		#endregion

		/// <summary>
		/// Returns an enumeration of all lexical state transitions, regardless of direction.
		/// </summary>
		/// <returns>A collection of <see cref="ILexicalStateTransition"/> objects.</returns>
		public override IEnumerable<ILexicalStateTransition> GetAllLexicalStateTransitions()
		{
			return this.lexicalStates.GetAllLexicalStateTransitions();
		}

		/// <summary>
		/// Gets the next <see cref="MergableLexerResult"/> from a specified <see cref="ITextBufferReader"/>.
		/// </summary>
		/// <param name="reader">The <see cref="ITextBufferReader"/> to read from.</param>
		/// <param name="lexicalState">The current <see cref="ILexicalState"/> in the lexical tree from which a token is read.</param>
		/// <returns>
		/// A <see cref="MergableLexerResult"/> that represents the next token, if a match is determined; otherwise, <see cref="MergableLexerResult.NoMatch"/>.
		/// </returns>
		[SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")]
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public override MergableLexerResult GetNextToken(ITextBufferReader reader, ILexicalState lexicalState)
		{
			if (reader == null)
			{
				string msg = ResourceStrings.GetStringAt(14965);
				throw new ArgumentNullException(msg);
			}
			if (lexicalState == null)
			{
				string msg = ResourceStrings.GetStringAt(14974);
				throw new ArgumentNullException(msg);
			}

			// -2 marks no match. On no match the first read is undone before returning, so the
			// reader is left where it began.
			int result = -2; // No match found yet
			char firstChar = reader.Read();
			switch (lexicalState.Id)
			{
				case CSharpLexicalStateId.DocumentationComment:
					// Documentation comment: read an XML tag or the text up to the next tag
					switch (firstChar)
					{
						// A line terminator gives no match here so the reader is rewound and the
						// scope end can consume it.
						case '\n':
						case '\u0085':
						case '\u2028':
						case '\u2029':
							break;
						case '<':
							// A tag runs to '>' or stops before the line end if it is not closed
							// on that line.
							while ((!reader.IsAtEnd) && (Array.IndexOf(this.EndOfLineCharacters, reader.Peek()) == -1))
							{
								if (reader.Read() == '>')
									break;
							}
							result = CSharpTokenId.DocumentationCommentTag;
							break;
						default:
							while ((!reader.IsAtEnd) && (reader.Peek() != '<') && (Array.IndexOf(this.EndOfLineCharacters, reader.Peek()) == -1))
								reader.Read();
							result = CSharpTokenId.DocumentationCommentText;
							break;
					}
					break;

				case CSharpLexicalStateId.PreprocessorDirective:
					// Preprocessor directive: read to the end of the line or to a trailing comment
					if (Array.IndexOf(this.EndOfLineCharacters, firstChar) != -1)
						break;

					if ((firstChar == '/') && (!reader.IsAtEnd) && (reader.Peek() == '/'))
					{
						result = this.ParseSingleLineComment(reader);
						break;
					}

					while ((!reader.IsAtEnd) && (Array.IndexOf(this.EndOfLineCharacters, reader.Peek()) == -1))
					{
						reader.Read();
						// Stops before "//" so the trailing comment is lexed as its own token on
						// the next call.
						if ((!reader.IsAtEnd) && (reader.Peek() == '/') && (reader.PeekReverse() == '/'))
						{
							reader.ReadReverse();
							break;
						}
					}
					result = CSharpTokenId.PreprocessorDirectiveText;
					break;

				case CSharpLexicalStateId.Default:
					// If it is an identifier start...
					if (CSharpLexer.IsIdentifierStart(firstChar))
					{
						result = this.ParseIdentifier(reader, firstChar);
					}
					// Test for whitespace other than line terminators
					else if ((Array.IndexOf(this.EndOfLineCharacters, firstChar) == -1) && (Char.IsWhiteSpace(firstChar)))
					{
						while ((Array.IndexOf(this.EndOfLineCharacters, reader.Peek()) == -1) && (Char.IsWhiteSpace(reader.Peek())))
							reader.Read();
						result = CSharpTokenId.Whitespace;
					}
					else
					{
						// Grab the current character
						char c = firstChar;

						//
						// Test for basic syntax characters...
						//
						switch (c)
						{
							case '\n':
							case '\u0085':
							case '\u2028': // Unicode line separator
							case '\u2029': // Unicode paragraph separator
								result = CSharpTokenId.LineTerminator;
								break;
							case '.':
								// ".5" starts a number, while "." followed by anything else is the
								// member access token.
								char nextChar = reader.Peek();
								if ((nextChar >= '0') && (nextChar <= '9'))
									result = ParseNumericLiteral(reader, c);
								else
									result = CSharpTokenId.Dot;
								break;
							case ',':
								result = CSharpTokenId.Comma;
								break;
							case '(':
								result = CSharpTokenId.OpenParenthesis;
								break;
							case ')':
								result = CSharpTokenId.CloseParenthesis;
								break;
							case '[':
								result = CSharpTokenId.OpenSquareBrace;
								break;
							case ']':
								result = CSharpTokenId.CloseSquareBrace;
								break;
							case ';':
								result = CSharpTokenId.SemiColon;
								break;
							case '{':
								result = CSharpTokenId.OpenCurlyBrace;
								break;
							case '}':
								result = CSharpTokenId.CloseCurlyBrace;
								break;

							case '/':
								result = CSharpTokenId.OperatorDivision;
								switch (reader.Peek())
								{
									case '/':
										result = this.ParseSingleLineComment(reader);
										break;
									case '*':
										result = ParseMultiLineComment(reader);
										break;
									case '=':
										reader.Read();
										result = CSharpTokenId.OperatorDivisionAssignment;
										break;
								}
								break;

							case '"':
								result = this.ParseShortHandStringLiteral(reader);
								break;

							case '\'':
								result = this.ParseCharacterLiteral(reader);
								break;

							case '=':
								result = CSharpTokenId.OperatorAssignment;
								switch (reader.Peek())
								{
									case '=':
										reader.Read();
										result = CSharpTokenId.OperatorEquality;
										break;
									case '>':
										reader.Read();
										result = CSharpTokenId.Lambda;
										break;
								}
								break;

							case '!':
								if (reader.Peek() == '=')
								{
									reader.Read();
									result = CSharpTokenId.OperatorInequality;
								}
								else
								{
									result = CSharpTokenId.OperatorNegation;
								}
								break;

							case ':':
								if (reader.Peek() == ':')
								{
									reader.Read();
									result = CSharpTokenId.NamespaceAliasQualifier;
								}
								else
								{
									result = CSharpTokenId.Colon;
								}
								break;

							case '+':
								result = CSharpTokenId.OperatorAddition;
								switch (reader.Peek())
								{
									case '+':
										reader.Read();
										result = CSharpTokenId.OperatorIncrement;
										break;
									case '=':
										reader.Read();
										result = CSharpTokenId.OperatorAdditionAssignment;
										break;
								}
								break;
					
							case '-':
								result = CSharpTokenId.OperatorSubtraction;
								switch (reader.Peek())
								{
									case '-':
										reader.Read();
										result = CSharpTokenId.OperatorDecrement;
										break;
									case '=':
										reader.Read();
										result = CSharpTokenId.OperatorSubtractionAssignment;
										break;
									case '>':
										reader.Read();
										result = CSharpTokenId.OperatorPointerDereference;
										break;
								}
								break;

							case '<':
								result = CSharpTokenId.OperatorLessThan;
								switch (reader.Peek())
								{
									case '=':
										reader.Read();
										result = CSharpTokenId.OperatorLessThanOrEqual;
										break;
									case '<':
										reader.Read();
										if (reader.Peek() == '=')
										{
											reader.Read();
											result = CSharpTokenId.OperatorLeftShiftAssignment;
										}
										else
										{
											result = CSharpTokenId.OperatorLeftShift;
										}
										break;
								}
								break;

							case '>':
								result = CSharpTokenId.OperatorGreaterThan;
								if (reader.Peek() == '=')
								{
									reader.Read();
									result = CSharpTokenId.OperatorGreaterThanOrEqual;
								}
								break;

							case '*':
								if (reader.Peek() == '=')
								{
									reader.Read();
									result = CSharpTokenId.OperatorMultiplicationAssignment;
								}
								else
								{
									result = CSharpTokenId.OperatorMultiplication;
								}
								break;

							case '%':
								if (reader.Peek() == '=')
								{
									reader.Read();
									result = CSharpTokenId.OperatorModulusAssignment;
								}
								else
								{
									result = CSharpTokenId.OperatorModulus;
								}
								break;

							case '&':
								result = CSharpTokenId.OperatorBitwiseAnd;
								switch (reader.Peek())
								{
									case '&':
										reader.Read();
										result = CSharpTokenId.OperatorConditionalAnd;
										break;
									case '=':
										reader.Read();
										result = CSharpTokenId.OperatorBitwiseAndAssignment;
										break;
								}
								break;

							case '|':
								result = CSharpTokenId.OperatorBitwiseOr;
								switch (reader.Peek())
								{
									case '=':
										reader.Read();
										result = CSharpTokenId.OperatorBitwiseOrAssignment;
										break;
									case '|':
										reader.Read();
										result = CSharpTokenId.OperatorConditionalOr;
										break;
								}
								break;

							case '^':
								if (reader.Peek() == '=')
								{
									reader.Read();
									result = CSharpTokenId.OperatorExclusiveOrAssignment;
								}
								else
								{
									result = CSharpTokenId.OperatorExclusiveOr;
								}
								break;

							case '?':
								if (reader.Peek() == '?')
								{
									reader.Read();
									result = CSharpTokenId.OperatorNullCoalescing;
								}
								else
								{
									result = CSharpTokenId.QuestionMark;
								}
								break;

							case '~':
								result = CSharpTokenId.OperatorOnesComplement;
								break;

							case '@':
								// @" starts a verbatim string and @ident a verbatim identifier,
								// which is never looked up as a keyword. A bare '@' is not matched
								// and gets rewound.
								if (reader.Peek() == '"')
								{
									reader.Read();
									result = ParseStringLiteral(reader);
								}
								else if (CSharpLexer.IsIdentifierStart(reader.Peek()))
								{
									result = this.ParseIdentifier(reader, c);
								}
								break;

							case '\\':
								if (Char.ToLowerInvariant(reader.Peek()) == 'u')
								{
									c = ReadChar(reader);
									if (CSharpLexer.IsIdentifierStart(c))
										result = this.ParseIdentifier(reader, c);
								}
								break;

							default:
								// Handle numerics at the end
								if ((c >= '0') && (c <= '9'))
								{
									result = ParseNumericLiteral(reader, c);
								}
								break;
						}
					}
					break;
			}
			if (result != -2)
				return new MergableLexerResult(MatchType.ExactMatch, new LexicalStateTokenData(lexicalState, result));

			reader.ReadReverse();
			return MergableLexerResult.NoMatch;
		}

		/// <summary>
		/// Gets the <see cref="LexicalStateCollection"/> containing additional <see cref="ILexicalState"/> items for the lexer.
		/// </summary>
		/// <value>The <see cref="LexicalStateCollection"/> containing <see cref="ILexicalState"/> items for the lexer.</value>
		public ILexicalStateCollection LexicalStates
		{
			get
			{
				return this.lexicalStates;
			}
		}
		
		#endregion

		/// <summary>
		/// Parses a single-line comment up to the end of the line.
		/// </summary>
		/// <param name="reader">The <see cref="ITextBufferReader"/> to read from.</param>
		/// <returns>The token identifier of the comment.</returns>
		private int ParseSingleLineComment(ITextBufferReader reader)
		{
			// Stops before the line terminator, leaving it to be lexed separately or to end a
			// directive or documentation scope.
			char[] endOfLineArray = this.EndOfLineCharacters;
			while ((!reader.IsAtEnd) && (Array.IndexOf(endOfLineArray, reader.Peek()) == -1))
				reader.Read();

			return CSharpTokenId.CommentSingleLine;
		}
	}
}

#pragma warning restore 1591
