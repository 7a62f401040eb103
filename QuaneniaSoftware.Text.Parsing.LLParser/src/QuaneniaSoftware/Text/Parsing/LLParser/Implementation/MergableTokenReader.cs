using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Lexing.Implementation;
using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {
	/// <summary>
	/// A mergable lexer token reader.
	/// </summary>
	public class MergableTokenReader : TokenReaderBase {

		// Member variables
		private MergableLexerCoordinator lexerCoordinator;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="MergableTokenReader"/> class.
		/// </summary>
		/// <param name="reader">The <see cref="ITextBufferReader"/> from which to read.</param>
		/// <param name="rootLexer">The <see cref="IMergableLexer"/> that is providing the tokens.</param>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Lexer")]
		public MergableTokenReader(ITextBufferReader reader, IMergableLexer rootLexer) : base(reader) {
			// The coordinator reads from the same text reader the base class saves and restores.
			this.lexerCoordinator = MergableLexerCoordinator.Create(reader, rootLexer);
		}

		/// <summary>
		/// Gets the next token.
		/// </summary>
		/// <returns>The next token.</returns>
		protected override IToken GetNextToken() {
			// The coordinator supplies tokens from the root lexer and any lexers merged into it.
			return this.lexerCoordinator.GetNextToken();
		}
		
		/// <summary>
		/// Pops the current parser instance's state from the stack.
		/// </summary>
		/// <remarks>
		/// A token reader uses the "push" and "pop" methodology to save states when needed.  For example,
		/// an <see cref="LLParser"/> maintains a stack to push its intended path before deciding which
		/// will be used.  If the intended path is decided against, the "pop" restores the previous
		/// relevant states of the parser instance.  The base class will automatically handle the parser state of
		/// <see cref="TokenReaderBase.IsAtEnd"/>, <see cref="TokenReaderBase.IsParserInErrorState"/>, <see cref="TokenReaderBase.LookAheadToken"/>, and <see cref="TokenReaderBase.Token"/>.
		/// Any additional states stored in <see cref="TokenReaderBase.Push"/> should be restored in <see cref="TokenReaderBase.Pop"/>.
		/// </remarks>
		/// <seealso cref="TokenReaderBase.Push"/>
		public sealed override bool Pop() {
			// The coordinator is popped only when the base had a state to restore, which keeps its
			// stack the same depth as the base stack.
			if (base.Pop()) {
				this.lexerCoordinator.Pop();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Pushes the current parser instance's state onto the stack.
		/// </summary>
		/// <remarks>
		/// A token reader uses the "push" and "pop" methodology to save states when needed.  For example,
		/// an <see cref="LLParser"/> maintains a stack to push its intended path before deciding which
		/// will be used.  If the intended path is decided against, the "pop" restores the previous
		/// relevant states of the parser instance.  The base class will automatically handle the parser state of
		/// <see cref="TokenReaderBase.IsAtEnd"/>, <see cref="TokenReaderBase.IsParserInErrorState"/>, <see cref="TokenReaderBase.LookAheadToken"/>, and <see cref="TokenReaderBase.Token"/>.
		/// Any additional states stored in <see cref="TokenReaderBase.Push"/> should be restored in <see cref="TokenReaderBase.Pop"/>.
		/// </remarks>
		/// <seealso cref="TokenReaderBase.Pop"/>
		public sealed override void Push() {
			// Both stacks are pushed together so that a later Pop restores the token fields, the
			// text reader and the coordinator to one consistent point.
			base.Push();
			this.lexerCoordinator.Push();
		}

	}

}
