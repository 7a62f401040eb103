using QuaneniaSoftware.Text.Lexing;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Localization;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Implementation {

	/// <summary>
	/// Provides the base implementation of a token reader.
	/// </summary>
	public abstract class TokenReaderBase : ITokenReader {

		// Member variables
		private bool isAtEnd;
		/// <summary>
		/// Cleared by every Advance, so callers must set it again after advancing if the error
		/// state should persist.
		/// </summary>
		private bool isParserInErrorState;
		private IToken lookAheadToken;
		/// <summary>
		/// Created on the first Push; a null stack means no state has ever been saved and
		/// StackLevel reports zero.
		/// </summary>
		private Stack<SavedState> stateStack;
		private ITextBufferReader reader;
		private IToken token;

		/// <summary>
		/// Initializes a new instance of the <see cref="TokenReaderBase"/> class.
		/// </summary>
		/// <param name="reader">The <see cref="ITextBufferReader"/> from which to read.</param>
		protected TokenReaderBase(ITextBufferReader reader) {
			if (reader == null)
				throw new ArgumentNullException(ResourceStore.LoadString(2578));
			this.reader = reader;
		}

		/// <summary>
		/// Gets the next token.
		/// </summary>
		/// <returns>The next token.</returns>
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
		protected abstract IToken GetNextToken();

		/// <summary>
		/// Advances to the next token.
		/// </summary>
		public void Advance() {
			if (this.isAtEnd)
				return;

			// Moving to a new token leaves any error state behind, which makes Offset report the
			// end of the current token again.
			this.isParserInErrorState = false;
			this.token = this.lookAheadToken;
			// The look-ahead is always read one token ahead, so Token holds what was the
			// look-ahead before this call.
			this.lookAheadToken = this.GetNextToken();
			// A derived reader must return a token on every call, including at the end, so null is
			// treated as a broken reader.
			if (this.lookAheadToken == null)
				throw new InvalidOperationException();
			// A token ID of -1 marks the end of input; once it is the look-ahead, further Advance
			// calls do nothing.
			if (this.lookAheadToken.Id == -1)
				this.isAtEnd = true;
		}

		/// <summary>
		/// Advances until the look-ahead token has the specified ID.
		/// </summary>
		/// <param name="tokenId">The token ID to find.</param>
		/// <returns><c>true</c> if a matching token was found; otherwise, <c>false</c>.</returns>
		public bool AdvanceTo(int tokenId) {
			// The search starts after the current look-ahead, so a look-ahead that already matches
			// is skipped past.
			this.Advance();
			// Stops with the matching token as the look-ahead; at the end, false is returned with
			// the end token as look-ahead.
			while (this.lookAheadToken.Id != tokenId) {
				if (this.isAtEnd)
					return false;
				this.Advance();
			}
			return true;
		}

		/// <summary>
		/// Advances until the look-ahead token has one of the specified IDs.
		/// </summary>
		/// <param name="tokenIds">The token IDs to find.</param>
		/// <returns><c>true</c> if a matching token was found; otherwise, <c>false</c>.</returns>
		public bool AdvanceTo(params int[] tokenIds) {
			if (tokenIds == null)
				throw new ArgumentNullException(ResourceStore.LoadString(2587));

			this.Advance();
			// An empty array never matches, so this advances to the end and returns false.
			while (Array.IndexOf<int>(tokenIds, this.lookAheadToken.Id) == -1) {
				if (this.isAtEnd)
					return false;
				this.Advance();
			}
			return true;
		}

		/// <summary>
		/// Returns whether the upcoming tokens have the specified IDs, in order.
		/// </summary>
		/// <param name="tokenIds">The token IDs to examine.</param>
		/// <returns><c>true</c> if the upcoming tokens match; otherwise, <c>false</c>.</returns>
		public bool AreNext(params int[] tokenIds) {
			// A null list counts as matching, the same as an empty one.
			if (tokenIds == null)
				return true;

			// Longer sequences are checked by advancing under a saved state, so each token is read
			// once instead of rereading from the look-ahead for every position.
			if (tokenIds.Length > 2) {
				this.Push();
				try {
					for (int index = 0; index < tokenIds.Length; index++) {
						// Every exit from this loop, including the early false, passes through the
						// Pop in finally, so the position is unchanged afterwards.
						if (this.LookAheadToken.Id != tokenIds[index])
							return false;
						this.Advance();
					}
				}
				finally {
					this.Pop();
				}
				return true;
			}

			for (int index = 0; index < tokenIds.Length; index++) {
				// Index 0 maps to count 1, the current look-ahead; index 1 maps to count 2, the
				// token after it.
				if (this.GetLookAheadToken(index + 1).Id != tokenIds[index])
					return false;
			}
			return true;
		}

		/// <summary>
		/// Gets the token the specified number of tokens ahead.
		/// </summary>
		/// <param name="count">The number of tokens to look ahead.</param>
		/// <returns>The <see cref="IToken"/> that was found.</returns>
		public IToken GetLookAheadToken(int count) {
			// Zero, negative and one all return the current look-ahead.
			if (count <= 1)
				return this.lookAheadToken;

			// Tokens are drawn straight from GetNextToken without Advance, so only the saved state
			// and the underlying reader need restoring afterwards.
			this.Push();
			IToken result = null;
			// For count 3 this reads two tokens past the look-ahead and keeps the last one.
			while (--count > 0)
				result = this.GetNextToken();
			this.Pop();
			return result;
		}

		/// <summary>
		/// Gets the text of the specified token.
		/// </summary>
		/// <param name="targetToken">The <see cref="IToken"/> to examine.</param>
		/// <returns>The text of the token.</returns>
		public string GetTokenText(IToken targetToken) {
			if (targetToken == null)
				throw new ArgumentNullException(ResourceStore.LoadString(2600));
			return this.reader.GetSubstring(targetToken.StartOffset, targetToken.Length);
		}

		/// <summary>
		/// Initializes the reader by reading the first look-ahead token if needed.
		/// </summary>
		public void Initialize() {
			// Lets Initialize be called more than once; only the first call reads the first token,
			// which leaves Token null.
			if (this.lookAheadToken == null)
				this.Advance();
		}

		/// <summary>
		/// Gets whether the reader is at the end of the document.
		/// </summary>
		/// <value>A <see cref="Boolean"/>.</value>
		public bool IsAtEnd {
			get { return this.isAtEnd; }
		}

		/// <summary>
		/// Gets or sets whether the parser is in an error state.
		/// </summary>
		/// <value>A <see cref="Boolean"/>.</value>
		public bool IsParserInErrorState {
			get { return this.isParserInErrorState; }
			set { this.isParserInErrorState = value; }
		}

		/// <summary>
		/// Gets the look-ahead token.
		/// </summary>
		/// <value>An <see cref="IToken"/>.</value>
		public IToken LookAheadToken {
			get { return this.lookAheadToken; }
		}

		/// <summary>
		/// Gets the current offset of the reader.
		/// </summary>
		/// <value>The current offset.</value>
		public int Offset {
			get {
				// In the normal state the offset sits just past the consumed token; in the error
				// state, or before any token is consumed, it sits at the start of the look-ahead.
				if (!this.isParserInErrorState && this.token != null)
					return this.token.EndOffset;
				if (this.lookAheadToken == null)
					return 0;
				return this.lookAheadToken.StartOffset;
			}
		}

		/// <summary>
		/// Converts an offset to a <see cref="TextPosition"/>.
		/// </summary>
		/// <param name="offset">The offset to convert.</param>
		/// <returns>The <see cref="TextPosition"/> of the offset.</returns>
		public TextPosition OffsetToPosition(int offset) {
			// The reader's position is saved and restored so that converting an offset never moves
			// where tokens are read from.
			this.reader.Push();
			try {
				this.reader.Offset = offset;
				return this.reader.Position;
			}
			finally {
				this.reader.Pop();
			}
		}

		/// <summary>
		/// Pops the current parser instance's state from the stack.
		/// </summary>
		/// <returns><c>true</c> if a state was restored; otherwise, <c>false</c>.</returns>
		public virtual bool Pop() {
			// Popping with no saved state is ignored and returns false rather than throwing.
			if (this.stateStack == null || this.stateStack.Count <= 0)
				return false;

			// Restores the text reader together with the token fields so that the next
			// GetNextToken continues from the restored position.
			this.reader.Pop();
			SavedState state = this.stateStack.Pop();
			this.isAtEnd = state.savedAtEnd;
			this.isParserInErrorState = state.savedInErrorState;
			this.lookAheadToken = state.savedLookAhead;
			this.token = state.savedCurrent;
			return true;
		}

		/// <summary>
		/// Pushes the current parser instance's state onto the stack.
		/// </summary>
		public virtual void Push() {
			if (this.stateStack == null)
				this.stateStack = new Stack<SavedState>();

			// Each Push saves the text reader too, so each Push must be matched by exactly one Pop
			// to keep both stacks aligned.
			this.reader.Push();
			SavedState state = new SavedState();
			state.savedAtEnd = this.isAtEnd;
			state.savedInErrorState = this.isParserInErrorState;
			state.savedLookAhead = this.lookAheadToken;
			state.savedCurrent = this.token;
			this.stateStack.Push(state);
		}

		/// <summary>
		/// Gets the number of states on the stack.
		/// </summary>
		/// <value>The number of saved states.</value>
		public int StackLevel {
			get {
				if (this.stateStack == null)
					return 0;
				return this.stateStack.Count;
			}
		}

		/// <summary>
		/// Gets the current token.
		/// </summary>
		/// <value>An <see cref="IToken"/>.</value>
		public IToken Token {
			get { return this.token; }
		}

		/// <summary>
		/// Holds a saved reader state.
		/// </summary>
		private class SavedState {
			public bool savedAtEnd;
			public bool savedInErrorState;
			public IToken savedLookAhead;
			public IToken savedCurrent;
		}

	}

}
