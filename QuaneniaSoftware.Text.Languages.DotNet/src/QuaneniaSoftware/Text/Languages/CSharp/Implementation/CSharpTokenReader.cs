using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;

namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation
{
	/// <summary>
	/// Reads and preprocesses C# tokens.  The preprocessing merges consecutive documentation comment line token matches and handles preprocessor directives.
	/// </summary>
	public class CSharpTokenReader : MergableTokenReader
	{
		/// <summary>
		/// Null means no documentation comment is being collected; once set it spans from the first
		/// marker to the last text token merged so far.
		/// </summary>
		private TextRange? docCommentRange = null;
		private StringBuilder docCommentText = new StringBuilder();
		private Stack<DocumentationComment> documentationCommentsStack = null;
		private IList<PreprocessorDirective> preprocessorDirectives = null;
		 
		/// <summary>
		/// Initializes a new instance of the <see cref="CSharpTokenReader"/> class.
		/// </summary>
		/// <param name="reader">The <see cref="ITextBufferReader"/> to read tokens from.</param>
		/// <param name="rootLexer">The root <see cref="IMergableLexer"/> to tokenize text with.</param>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Lexer")]
		public CSharpTokenReader(ITextBufferReader reader, IMergableLexer rootLexer) : base(reader, rootLexer) {
		}

		/// <summary>
		/// Gets the preprocessor directives encountered while processing the token stream. 
		/// </summary>
		internal IList<PreprocessorDirective> PreprocessorDirectives {
			get {
				if (preprocessorDirectives == null)
					preprocessorDirectives = new List<PreprocessorDirective>();
				return preprocessorDirectives;
			}
		}

		/// <summary>
		/// Pops the topmost documentation comment from the stack.
		/// </summary>
		internal DocumentationComment PopDocumentationComment() {
			if ((this.documentationCommentsStack != null) && (this.documentationCommentsStack.Count > 0))
				return this.documentationCommentsStack.Pop();
			else
				return null;
		}

		/// <summary>
		/// Pushes the current documentation comment onto the stack.
		/// </summary>
		internal void PushDocumentationComment() {
			if (this.documentationCommentsStack == null)
				this.documentationCommentsStack = new Stack<DocumentationComment>();
			// Pushes null when no comment has been collected, so a later pop can return null even
			// when the stack is not empty.
			this.documentationCommentsStack.Push(this.BuildDocumentationComment());
		}

		/// <summary>
		/// Creates a new <see cref="DocumentationComment"/> from the merged text buffer.
		/// </summary>
		internal DocumentationComment BuildDocumentationComment() {
			if (this.docCommentRange != null) {
				string text = this.docCommentText.ToString();
				DocumentationComment result = new DocumentationComment { Text = text, StartOffset = this.docCommentRange.Value.StartOffset, EndOffset = this.docCommentRange.Value.EndOffset };
				// Clearing the text and range here lets the next documentation comment start
				// empty.
				this.docCommentText.Remove(0, this.docCommentText.Length);
				this.docCommentRange = null;
				return result;
			}

			return null;
		}

		/// <summary>
		/// Returns the next <see cref="IToken"/> in the token stream.
		/// </summary>
		/// <returns>A <see cref="IToken"/>.</returns>
		protected override IToken GetNextToken() {
			IToken token = base.GetNextToken();
			// Loops until it reaches a token the parser should see; each skipped kind fetches the
			// next token and continues.
			while (!base.IsAtEnd) {
				int tokenId = token.Id;
				
				switch (tokenId) {
					//
					// Special handling for whitespace/comments, removing the ones that can be ignored
					//

					case (int)CSharpTokenType.Whitespace:
					case (int)CSharpTokenType.EndOfLine:
					case (int)CSharpTokenType.SingleLineCommentStart:
					case (int)CSharpTokenType.SingleLineCommentText:
					case (int)CSharpTokenType.MultiLineCommentStart:
					case (int)CSharpTokenType.MultiLineCommentText:
						token = base.GetNextToken();
						continue;

					case (int)CSharpTokenType.SingleLineDocCommentMarker:
						// Comments are only collected at stack level zero, so text inside nested
						// lexer states is skipped.
						if ((this.StackLevel == 0) && (token != null)) {
							// Only the first marker sets the start, so consecutive comment lines
							// merge into one range.
							if (this.docCommentRange == null)
								this.docCommentRange = token.TextRange;

							// Extract this and subsequent doc comments into an internal StringBuilder
							token = base.GetNextToken();
							while (token != null) {
								tokenId = token.Id;
								// Stops at end of line or an invalid token; that token is not
								// consumed here and is examined again by the outer switch.
								if ((tokenId == (int)CSharpTokenType.EndOfLine) || (tokenId == (int)CSharpTokenType.Invalid))
									break;
								this.docCommentRange = new TextRange(this.docCommentRange.Value.StartOffset, token.EndOffset);
								this.docCommentText.Append(this.GetTokenText(token));
								token = base.GetNextToken();
							}

							// A separator from the resource table is appended after each line so
							// merged lines stay apart.
							this.docCommentText.Append(Resources2.ResourceStrings.GetStringAt(15138));
						}
						else {
							// Just move on and skip this comment
							token = base.GetNextToken();
						}
						continue;

					//
					// Special handling for preprocessor directive skipped text (this is text that is skipped, like other #if blocks)
					//

					case (int)CSharpTokenType.PreprocessorDirectiveSkippedText:
						token = base.GetNextToken();
						continue;
					
					case (int)CSharpTokenType.PreprocessorDirectiveStart:
					case (int)CSharpTokenType.PreprocessorDirectiveKeyword:
					case (int)CSharpTokenType.PreprocessorDirectiveEnd:
					case (int)CSharpTokenType.PreprocessorDirectiveTokenMergableWhitespace:
					case (int)CSharpTokenType.PreprocessorDirectiveTokenInlineComment:
					case (int)CSharpTokenType.PreprocessorDirectiveTokenIdentifier:
					case (int)CSharpTokenType.PreprocessorDirectiveTokenDefine:
					case (int)CSharpTokenType.PreprocessorDirectiveTokenUndef:
					case (int)CSharpTokenType.PreprocessorDirectiveTokenError:
					case (int)CSharpTokenType.PreprocessorDirectiveTokenWarning:
						token = base.GetNextToken();
						continue;

					//
					// Special handling for preprocessor directives
					//

					case ((int)CSharpTokenType.PreprocessorDirectiveTokenRegion):
						// Regions are recorded only at stack level zero, with the end offset left
						// unset until a matching endregion is found.
						if (this.StackLevel == 0) {
							RegionPreprocessorDirective directive = new RegionPreprocessorDirective();
							directive.StartOffset = token.StartOffset;
							this.PreprocessorDirectives.Add(directive);
						}
						token = base.GetNextToken();
						continue;

					case ((int)CSharpTokenType.PreprocessorDirectiveTokenEndRegion):
						if (this.StackLevel == 0) {
							// Find the most-recent RegionPreprocessorDirective and set its EndOffset
							for (int i = this.PreprocessorDirectives.Count - 1; i >= 0; i--) {
								PreprocessorDirective item = this.PreprocessorDirectives[i];
								if (item.Id == DotNetAstNodeId.RegionPreprocessorDirective) {
									if (!item.EndOffset.HasValue) {
										item.EndOffset = token.EndOffset;
										break;
									}
								}
							}
						}
						token = base.GetNextToken();
						continue;
				}
				// Any token not handled above is returned to the parser.
				break;
			}

			return token;
		}
	}
}
