/*
 * Lets a debugger drive a token reader from another application domain. Each call, including Push,
 * Pop and the error-state setter, is forwarded to the wrapped reader, and tokens it hands out are
 * wrapped in TokenWrapper before being returned.
 */
using global::System;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Parsing.LLParser;

namespace App.Lexing {

  internal class DebuggableTokenReader : MarshalByRefObject, ITokenReader {

		/// <summary>
		/// All state lives in the wrapped reader and this class keeps none, so the position, stack
		/// level and error state seen here are those of the inner reader.
		/// </summary>
		private ITokenReader _tokenReader;

		public DebuggableTokenReader(ITokenReader tokenReader) {
			if (tokenReader == null) throw new ArgumentNullException("tokenReader");
			_tokenReader = tokenReader;
		}

		public void Advance() {
			ITokenReader tokenReader = _tokenReader;
			tokenReader.Advance();
		}

		public bool AdvanceTo(int tokenKey) {
			ITokenReader tokenReader = _tokenReader;
			return tokenReader.AdvanceTo(tokenKey);
		}

		public bool AdvanceTo(params int[] tokenKeys) {
			ITokenReader tokenReader = _tokenReader;
			return tokenReader.AdvanceTo(tokenKeys);
		}

		public bool AreNext(params int[] tokenKeys) {
			ITokenReader tokenReader = _tokenReader;
			return tokenReader.AreNext(tokenKeys);
		}

		public IToken GetLookAheadToken(int count) {
			ITokenReader tokenReader = _tokenReader;
			// The look-ahead count is passed through unchanged; this class adds no range check of
			// its own.
			IToken token = tokenReader.GetLookAheadToken(count);
			return new TokenWrapper(token);
		}

		public string GetTokenText(IToken token) {
			ITokenReader tokenReader = _tokenReader;
			return tokenReader.GetTokenText(token);
		}

		public void Initialize() {
			ITokenReader tokenReader = _tokenReader;
			tokenReader.Initialize();
		}

		public bool IsAtEnd {
			get {
				ITokenReader tokenReader = _tokenReader;
				return tokenReader.IsAtEnd;
			}
		}

		public bool IsParserInErrorState {
			get {
				ITokenReader tokenReader = _tokenReader;
				return tokenReader.IsParserInErrorState;
			}
			set {
				ITokenReader tokenReader = _tokenReader;
				// Writing here changes the inner reader's error state, so every other holder of
				// that reader sees the change.
				tokenReader.IsParserInErrorState = value;
			}
		}

		public IToken LookAheadToken {
			get {
				ITokenReader tokenReader = _tokenReader;
				IToken token = tokenReader.LookAheadToken;
				// A null token passes through as null; otherwise a new wrapper is created on each
				// read.
				return (token != null) ? new TokenWrapper(token) : null;
			}
		}

		public int Offset {
			get {
				ITokenReader tokenReader = _tokenReader;
				return tokenReader.Offset;
			}
		}

		public QuaneniaSoftware.Text.TextPosition OffsetToPosition(int offset) {
			ITokenReader tokenReader = _tokenReader;
			return tokenReader.OffsetToPosition(offset);
		}

		/// <summary>
		/// Push and Pop go straight to the inner reader, so their pairing and the StackLevel value
		/// reflect that reader's own stack.
		/// </summary>
		public bool Pop() {
			ITokenReader tokenReader = _tokenReader;
			return tokenReader.Pop();
		}

		public void Push() {
			ITokenReader tokenReader = _tokenReader;
			tokenReader.Push();
		}

		public int StackLevel {
			get {
				ITokenReader tokenReader = _tokenReader;
				return tokenReader.StackLevel;
			}
		}

		public IToken Token {
			get {
				ITokenReader tokenReader = _tokenReader;
				IToken token = tokenReader.Token;
				return (token != null) ? new TokenWrapper(token) : null;
			}
		}
	}
}
