using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Lexing;

namespace QuaneniaSoftware.Text {

	public interface ITextSnapshotReaderOptions {
		int InitialTokenLoadBufferLength { get; set; }
		TextScanDirection? PrimaryScanDirection { get; set; }
	}

	public interface ITextSnapshotReader {
		ITextBufferReader BufferReader { get; }
		char Character { get; }
		bool IsAtSnapshotEnd { get; }
		bool IsAtSnapshotStart { get; }
		bool IsAtTokenStart { get; }
		bool IsCharacterLineTerminator { get; }
		bool IsCharacterWhitespace { get; }
		ISyntaxLanguage Language { get; }
		int Offset { get; set; }
		ITextSnapshotReaderOptions Options { get; }
		ITextSnapshot Snapshot { get; }
		ITextSnapshotLine SnapshotLine { get; }
		IToken Token { get; }
		string TokenText { get; }
		void GoToCurrentSnapshotLineStart();
		void GoToCurrentTokenStart();
		bool GoToNextSnapshotLineStart();
		bool GoToNextToken();
		bool GoToNextToken(Predicate<IToken> predicate);
		bool GoToNextTokenWithId(params int[] tokenIds);
		bool GoToPreviousMatchingTokenById(int closeTokenId, int openTokenId);
		bool GoToPreviousSnapshotLineEnd();
		bool GoToPreviousToken();
		bool GoToPreviousToken(int count);
		bool GoToPreviousToken(Predicate<IToken> predicate);
		bool GoToPreviousTokenWithId(params int[] tokenIds);
		char PeekCharacter();
		char PeekCharacterReverse();
		IToken PeekToken();
		IToken PeekTokenReverse();
		char ReadCharacter();
		char ReadCharacterReverse();
		IToken ReadToken();
		IToken ReadTokenReverse();
	}
}

namespace QuaneniaSoftware.Text.Implementation {

	/// <summary>
	/// Reads the characters and the tokens of a snapshot.
	/// </summary>
	internal class TextSnapshotReader : ITextSnapshotReader {
		private class ReaderOptions : ITextSnapshotReaderOptions {
			public int InitialTokenLoadBufferLength { get; set; }
			public TextScanDirection? PrimaryScanDirection { get; set; }
		}

		private TextSnapshot snapshot;
		private int offset;
		private ReaderOptions options = new ReaderOptions();

		public TextSnapshotReader(TextSnapshot snapshot, int offset) {
			this.snapshot = snapshot;
			this.Offset = offset;
		}

		public ITextSnapshot Snapshot { get { return snapshot; } }
		public ITextSnapshotReaderOptions Options { get { return options; } }

		public int Offset {
			get { return offset; }
			// Offsets are clamped to the range from 0 to the snapshot length.
			set { offset = Math.Max(0, Math.Min(snapshot.Length, value)); }
		}

		public ISyntaxLanguage Language {
			get {
				ICodeDocument document = snapshot.Document as ICodeDocument;
				return (document != null) ? document.Language : null;
			}
		}

		public ITextBufferReader BufferReader {
			get {
				// Each call returns a new reader at this offset; moving it does not move this
				// reader.
				SnapshotBufferReader reader = new SnapshotBufferReader(snapshot);
				reader.Offset = offset;
				return reader;
			}
		}

		public char Character { get { return this.PeekCharacter(); } }
		public bool IsAtSnapshotEnd { get { return offset >= snapshot.Length; } }
		public bool IsAtSnapshotStart { get { return offset <= 0; } }
		public bool IsCharacterLineTerminator { get { char c = this.Character; return c == '\n' || c == '\r'; } }
		public bool IsCharacterWhitespace { get { return char.IsWhiteSpace(this.Character); } }
		public ITextSnapshotLine SnapshotLine { get { return snapshot.Lines[snapshot.Lines.IndexOf(offset)]; } }

		public char PeekCharacter() { return offset < snapshot.Length ? snapshot[offset] : '\0'; }
		public char PeekCharacterReverse() { return offset > 0 ? snapshot[offset - 1] : '\0'; }

		public char ReadCharacter() {
			char c = this.PeekCharacter();
			// At the end this returns '\0' and the clamp keeps the offset at the snapshot length.
			this.Offset = offset + 1;
			return c;
		}

		public char ReadCharacterReverse() {
			if (offset <= 0)
				return '\0';
			return snapshot[--offset];
		}

		public void GoToCurrentSnapshotLineStart() { offset = this.SnapshotLine.StartOffset; }

		public bool GoToNextSnapshotLineStart() {
			int line = snapshot.Lines.IndexOf(offset);
			if (line + 1 >= snapshot.Lines.Count)
				return false;
			offset = snapshot.Lines[line + 1].StartOffset;
			return true;
		}

		public bool GoToPreviousSnapshotLineEnd() {
			int line = snapshot.Lines.IndexOf(offset);
			if (line <= 0)
				return false;
			offset = snapshot.Lines[line - 1].EndOffset;
			return true;
		}

		// Index of the token containing the offset, or of the first token after it when none does.
		private int FindTokenIndex(int target) {
			List<IToken> tokens = snapshot.Tokens;
			int low = 0, high = tokens.Count - 1;
			while (low <= high) {
				int middle = (low + high) / 2;
				if (tokens[middle].EndOffset <= target)
					low = middle + 1;
				else if (tokens[middle].StartOffset > target)
					high = middle - 1;
				else
					return middle;
			}
			// Relies on the tokens being sorted and not overlapping; low is then the first token
			// starting after the target, or Count when past the last token.
			return low;
		}

		private IToken GetToken(int index) {
			return (index >= 0 && index < snapshot.Tokens.Count) ? snapshot.Tokens[index] : null;
		}

		public IToken Token {
			get {
				IToken token = this.GetToken(this.FindTokenIndex(offset));
				// Null when the offset falls in a gap between tokens or lies past the last one.
				return (token != null && token.StartOffset <= offset) ? token : null;
			}
		}

		public string TokenText {
			get {
				IToken token = this.Token;
				return (token != null) ? snapshot.GetSubstring(token.StartOffset, token.Length) : null;
			}
		}

		public bool IsAtTokenStart {
			get {
				IToken token = this.Token;
				// Also true where no token covers the offset.
				return token == null || token.StartOffset == offset;
			}
		}

		public void GoToCurrentTokenStart() {
			IToken token = this.Token;
			if (token != null)
				offset = token.StartOffset;
		}

		// Index of the token before the current one (or before the offset when between tokens).
		private int PreviousTokenIndex() {
			return this.FindTokenIndex(offset) - 1;
		}

		public IToken PeekToken() {
			// Inside a token this is the token after it; in a gap it is the first token after the
			// gap.
			return this.GetToken(this.Token != null ? this.FindTokenIndex(offset) + 1 : this.FindTokenIndex(offset));
		}

		public IToken PeekTokenReverse() {
			IToken token = this.Token;
			// Inside a token, past its start, the current token is the one before the offset.
			if (token != null && token.StartOffset < offset)
				return token;
			return this.GetToken(this.PreviousTokenIndex());
		}

		public IToken ReadToken() {
			// In a gap this reads the next token, moving the offset to that token's end.
			IToken token = this.Token ?? this.GetToken(this.FindTokenIndex(offset));
			if (token != null)
				offset = token.EndOffset;
			return token;
		}

		public IToken ReadTokenReverse() {
			IToken token = this.PeekTokenReverse();
			if (token != null)
				offset = token.StartOffset;
			return token;
		}

		public bool GoToNextToken() {
			IToken token = this.PeekToken();
			if (token == null) {
				// Having no next token moves the reader to the snapshot end, which the WithId
				// search undoes when it fails.
				offset = snapshot.Length;
				return false;
			}
			offset = token.StartOffset;
			return true;
		}

		public bool GoToNextToken(Predicate<IToken> predicate) {
			while (this.GoToNextToken())
				if (predicate(this.Token))
					return true;
			return false;
		}

		/// <summary>
		/// From inside a token this moves to the token before it, not to the current token's start.
		/// </summary>
		public bool GoToPreviousToken() {
			IToken token = this.GetToken(this.PreviousTokenIndex());
			if (token == null)
				return false;
			offset = token.StartOffset;
			return true;
		}

		public bool GoToPreviousToken(int count) {
			for (int index = 0; index < count; index++)
				if (!this.GoToPreviousToken())
					return false;
			return true;
		}

		public bool GoToPreviousToken(Predicate<IToken> predicate) {
			while (this.GoToPreviousToken())
				if (predicate(this.Token))
					return true;
			return false;
		}

		public bool GoToNextTokenWithId(params int[] tokenIds) {
			int start = offset;
			if (this.GoToNextToken(token => Array.IndexOf(tokenIds, token.Id) >= 0))
				return true;
			// A failed search would leave the reader at the snapshot start or end, so the start
			// offset is restored.
			offset = start;
			return false;
		}

		public bool GoToPreviousTokenWithId(params int[] tokenIds) {
			int start = offset;
			if (this.GoToPreviousToken(token => Array.IndexOf(tokenIds, token.Id) >= 0))
				return true;
			offset = start;
			return false;
		}

		public bool GoToPreviousMatchingTokenById(int closeTokenId, int openTokenId) {
			int start = offset;
			int depth = 0;
			// Each close token seen raises the depth and each open token lowers it; an open token
			// found at depth 0 is the match. Going back over "( x ( y )", the ")" gives depth 1,
			// the inner "(" returns it to 0, and the outer "(" matches.
			while (this.GoToPreviousToken()) {
				int id = this.Token.Id;
				if (id == closeTokenId)
					depth++;
				else if (id == openTokenId && depth-- == 0)
					return true;
			}
			offset = start;
			return false;
		}
	}
}
