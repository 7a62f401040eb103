using System;
using System.Collections;
using System.Collections.Generic;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Lexing.Implementation;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Implementation {

	public class TextChangeOptions {
		public bool CheckReadOnly { get; set; }
		public TextChangeOffsetDelta OffsetDelta { get; set; }
		public bool RetainSelection { get; set; }
	}

	/// <summary>
	/// Represents an immutable version of a document's text; each snapshot knows the change that
	/// made the next one, so offsets can be translated between versions.
	/// </summary>
	public partial class TextSnapshot : ITextSnapshot {
		private string text;
		private List<int> lineStarts;
		private List<IToken> tokens;
		private SnapshotLineCollection lines;

		internal TextSnapshot(ITextDocument document, string text, int version) {
			this.Document = document;
			this.text = text;
			this.Version = version;
		}

		internal TextSnapshot Next { get; set; }

		/// <summary>
		/// Clearing the list makes the next Tokens call lex the whole text again.
		/// </summary>
		internal void ResetTokens() { tokens = null; }
		internal IList<ITextChangeOperation> NextOperations { get; set; }

		public ITextDocument Document { get; private set; }
		public int Version { get; private set; }
		public int Length { get { return text.Length; } }
		public string Text { get { return text; } }
		public char this[int offset] { get { return text[offset]; } }
		public TextSnapshotRange SnapshotRange { get { return new TextSnapshotRange(this, 0, text.Length); } }

		public ITextSnapshotLineCollection Lines {
			get {
				if (lines == null)
					lines = new SnapshotLineCollection(this);
				return lines;
			}
		}

		internal List<int> LineStarts {
			get {
				if (lineStarts == null) {
					List<int> starts = new List<int> { 0 };
					for (int index = 0; index < text.Length; index++) {
						char c = text[index];
						// Same terminator rule as the buffer reader: "\r\n" yields one line start,
						// after its '\n'.
						if (c == '\n' || (c == '\r' && (index + 1 >= text.Length || text[index + 1] != '\n')))
							starts.Add(index + 1);
					}
					lineStarts = starts;
				}
				return lineStarts;
			}
		}

		/// <summary>
		/// Gets the tokens of the whole text, as read by the document language's lexer.
		/// </summary>
		internal List<IToken> Tokens {
			get {
				if (tokens == null) {
					List<IToken> result = new List<IToken>();
					ICodeDocument codeDocument = this.Document as ICodeDocument;
					// Without a language, or with a lexer that is not mergable, the token list
					// stays empty.
					IMergableLexer lexer = (codeDocument != null && codeDocument.Language != null) ? codeDocument.Language.GetService<ILexer>() as IMergableLexer : null;
					if (lexer != null) {
						MergableLexerCoordinator coordinator = MergableLexerCoordinator.Create(new SnapshotBufferReader(this), lexer);
						// The coordinator signals the end with a token of Id -1 and length 0; a -1
						// token that has length is still kept.
						for (IToken token = coordinator.GetNextToken(); token.Id != -1 || token.Length > 0; token = coordinator.GetNextToken())
							result.Add(token);
					}
					tokens = result;
				}
				return tokens;
			}
		}

		public ITextChange CreateTextChange(TextChangeTypes type) {
			return new TextChange(this, type, null);
		}

		public ITextChange CreateTextChange(TextChangeTypes type, TextChangeOptions options) {
			return new TextChange(this, type, options);
		}

		public ITextSnapshotReader GetReader(int offset) {
			return new TextSnapshotReader(this, offset);
		}

		public string GetSubstring(int offset, int length) {
			// Offset and length are both clamped: for length 10, offset 8 and length 5 give the
			// last 2 characters, and a negative length gives an empty string.
			offset = Math.Max(0, Math.Min(text.Length, offset));
			return text.Substring(offset, Math.Max(0, Math.Min(text.Length - offset, length)));
		}

		public string GetSubstring(TextRange textRange) {
			return this.GetSubstring(textRange.FirstOffset, textRange.AbsoluteLength);
		}

		public string GetSubstring(TextRange textRange, LineTerminator lineTerminator) {
			string result = this.GetSubstring(textRange);
			switch (lineTerminator) {
				case LineTerminator.CarriageReturnNewline:
					// Collapsing "\r\n" first keeps existing pairs from becoming "\r\r\n"; a lone
					// '\r' is left alone.
					return result.Replace("\r\n", "\n").Replace("\n", "\r\n");
				case LineTerminator.Newline:
					return result.Replace("\r\n", "\n");
				default:
					return result;
			}
		}

		public int PositionToOffset(TextPosition position) {
			List<int> starts = this.LineStarts;
			// Lines outside the text map to its first or last offset.
			if (position.Line < 0)
				return 0;
			if (position.Line >= starts.Count)
				return text.Length;
			int lineEnd = (position.Line + 1 < starts.Count) ? starts[position.Line + 1] : text.Length;
			return Math.Min(lineEnd, starts[position.Line] + Math.Max(0, position.Character));
		}

		public TextPosition OffsetToPosition(int offset) {
			int line = this.Lines.IndexOf(offset);
			return new TextPosition(line, Math.Max(0, offset) - this.LineStarts[line]);
		}

		/// <summary>
		/// Translates an offset between two snapshots of a document by the changes between them.
		/// </summary>
		internal static int TranslateOffset(ITextSnapshot fromSnapshot, int offset, ITextSnapshot toSnapshot, bool positiveTracking) {
			TextSnapshot from = fromSnapshot as TextSnapshot;
			TextSnapshot to = toSnapshot as TextSnapshot;
			// -1 means the snapshots cannot be related.
			if (from == null || to == null || from.Document != to.Document)
				return -1;
			if (from.Version <= to.Version) {
				// Forward: applies each snapshot's change to the next one in order; the walk stops
				// at null if the target is never reached.
				for (TextSnapshot snapshot = from; snapshot != to && snapshot != null; snapshot = snapshot.Next)
					foreach (ITextChangeOperation operation in snapshot.NextOperations)
						offset = TranslateOffset(offset, operation.StartOffset, operation.DeletionLength, operation.InsertedText.Length, positiveTracking);
			}
			else {
				// Backward: collects the chain from the target up to the source, then undoes it
				// from the newest operation to the oldest.
				List<TextSnapshot> path = new List<TextSnapshot>();
				for (TextSnapshot snapshot = to; snapshot != from && snapshot != null; snapshot = snapshot.Next)
					path.Add(snapshot);
				for (int index = path.Count - 1; index >= 0; index--)
					for (int operationIndex = path[index].NextOperations.Count - 1; operationIndex >= 0; operationIndex--) {
						ITextChangeOperation operation = path[index].NextOperations[operationIndex];
						// Inserted and deleted lengths are swapped here, so undoing an insertion
						// removes text and undoing a deletion adds it back.
						offset = TranslateOffset(offset, operation.StartOffset, operation.InsertedText.Length, operation.DeletionLength, positiveTracking);
					}
			}
			// The result always lies within the target snapshot's text.
			return Math.Max(0, Math.Min(to.Length, offset));
		}

		/// <summary>
		/// Example with start 5, 2 deleted and 4 inserted: offset 3 stays 3, offset 8 becomes 10,
		/// and offset 6 goes to 5, or to 9 with positive tracking.
		/// </summary>
		private static int TranslateOffset(int offset, int start, int deletionLength, int insertionLength, bool positiveTracking) {
			// An offset exactly at the change start stays put unless tracking is positive, in
			// which case it moves past the inserted text.
			if (offset < start || (offset == start && !positiveTracking))
				return offset;
			if (offset >= start + deletionLength && (offset > start || deletionLength > 0))
				return offset + insertionLength - deletionLength;
			return positiveTracking ? start + insertionLength : start;
		}

		public override string ToString() { return text; }

		private class SnapshotLineCollection : ITextSnapshotLineCollection {
			private TextSnapshot snapshot;

			public SnapshotLineCollection(TextSnapshot snapshot) {
				this.snapshot = snapshot;
			}

			public int Count { get { return snapshot.LineStarts.Count; } }
			public ITextSnapshotLine this[int index] { get { return new SnapshotLine(snapshot, index); } }

			public int IndexOf(int offset) {
				int line = snapshot.LineStarts.BinarySearch(Math.Max(0, offset));
				return (line < 0) ? ~line - 1 : line;
			}

			public IEnumerator<ITextSnapshotLine> GetEnumerator() {
				for (int index = 0; index < this.Count; index++)
					yield return this[index];
			}

			IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }
		}

		private class SnapshotLine : ITextSnapshotLine {
			private TextSnapshot snapshot;

			public SnapshotLine(TextSnapshot snapshot, int index) {
				this.snapshot = snapshot;
				this.Index = index;
			}

			public int Index { get; private set; }
			public ITextSnapshot Snapshot { get { return snapshot; } }
			public int StartOffset { get { return snapshot.LineStarts[this.Index]; } }

			public int EndOffset {
				get {
					if (this.Index + 1 >= snapshot.LineStarts.Count)
						return snapshot.Length;
					int end = snapshot.LineStarts[this.Index + 1] - 1;
					if (end > this.StartOffset && snapshot[end] == '\n' && snapshot[end - 1] == '\r')
						end--;
					return end;
				}
			}

			public int Length { get { return this.EndOffset - this.StartOffset; } }
			public string Text { get { return snapshot.GetSubstring(this.StartOffset, this.Length); } }
			public TextSnapshotRange SnapshotRange { get { return new TextSnapshotRange(snapshot, this.StartOffset, this.EndOffset); } }

			public int FirstNonWhitespaceCharacterOffset {
				get {
					int offset = this.StartOffset;
					while (offset < this.EndOffset && char.IsWhiteSpace(snapshot[offset]))
						offset++;
					return offset;
				}
			}

			public int IndentAmount {
				// A tab size of 4 is used when the snapshot has no document.
				get { return StringHelper.GetIndentAmount(this.Text, snapshot.Document != null ? snapshot.Document.TabSize : 4); }
			}
		}
	}

	/// <summary>
	/// Reads the characters of a snapshot.
	/// </summary>
	internal class SnapshotBufferReader : TextBufferReaderBase {
		public SnapshotBufferReader(TextSnapshot snapshot) : base(snapshot.Text) { }
	}

	/// <summary>
	/// Collects text edits made against a snapshot, with offsets in that snapshot, and applies them
	/// to the document together.
	/// </summary>
	internal class TextChange : ITextChange {
		private List<ITextChangeOperation> operations = new List<ITextChangeOperation>();
		private TextChangeOptions options;

		public TextChange(TextSnapshot snapshot, TextChangeTypes type, TextChangeOptions options) {
			this.Snapshot = snapshot;
			this.Type = type;
			this.options = options ?? new TextChangeOptions();
		}

		public TextChangeTypes Type { get; private set; }
		public bool IsRedo { get; set; }
		public bool IsUndo { get; set; }
		public ITextSnapshot Snapshot { get; private set; }
		public IList<ITextChangeOperation> Operations { get { return operations; } }

		public void DeleteText(TextRange textRange) { this.ReplaceText(textRange, string.Empty); }
		public void InsertText(int offset, string text) { this.ReplaceText(new TextRange(offset), text); }

		public void ReplaceText(TextRange textRange, string text) {
			// A null text counts as empty, and the range's first offset and absolute length let a
			// reversed range work too.
			operations.Add(new TextChangeOperation(textRange.FirstOffset, textRange.AbsoluteLength, text ?? string.Empty));
		}

		/// <summary>
		/// Orders the operations and rebases each on the text the ones before it make.
		/// </summary>
		internal List<ITextChangeOperation> GetSequentialOperations() {
			// Every operation must be a TextChangeOperation; the cast throws otherwise.
			List<TextChangeOperation> sorted = operations.ConvertAll(x => (TextChangeOperation)x);
			List<TextChangeOperation> ordered = new List<TextChangeOperation>();
			foreach (TextChangeOperation operation in sorted) {
				// This is a stable insertion sort by start, so operations with equal starts keep
				// the order they were added in.
				int index = ordered.FindIndex(x => x.StartOffset > operation.StartOffset);
				ordered.Insert(index < 0 ? ordered.Count : index, operation);
			}
			List<ITextChangeOperation> result = new List<ITextChangeOperation>();
			// Shifts each start by the net length change of the earlier operations: (3, delete 0,
			// "xy") before (10, delete 2, "abcd") moves the second one to 12.
			int delta = 0;
			foreach (TextChangeOperation operation in ordered) {
				int start = operation.StartOffset + delta;
				result.Add(new TextChangeOperation(start, operation.DeletionLength, operation.InsertedText));
				delta += operation.InsertedText.Length - operation.DeletionLength;
			}
			return result;
		}

		public bool Apply() {
			CodeDocument document = this.Snapshot.Document as CodeDocument;
			// Returns false without changing anything when the document is not a CodeDocument, or
			// when it is read-only and that check was asked for.
			if (document == null || (options.CheckReadOnly && document.IsReadOnly))
				return false;
			return document.ApplyChange(this);
		}
	}

	internal class TextChangeOperation : ITextChangeOperation {
		public TextChangeOperation(int startOffset, int deletionLength, string insertedText) {
			this.StartOffset = startOffset;
			this.DeletionLength = deletionLength;
			this.InsertedText = insertedText;
		}
		public int StartOffset { get; private set; }
		public int DeletionLength { get; private set; }
		public int InsertionEndOffset { get { return this.StartOffset + this.InsertedText.Length; } }
		public string InsertedText { get; private set; }
		public TextPosition StartPosition { get; internal set; }
	}
}
