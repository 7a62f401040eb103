using System;
using System.Collections.Generic;
using System.IO;

namespace QuaneniaSoftware.Text {

	public interface ITextBufferReader {
		bool IsAtEnd { get; }
		bool IsAtStart { get; }
		bool IsWhitespaceOnlyBeforeOnLine { get; }
		int Length { get; }
		int Offset { get; set; }
		TextPosition Position { get; }
		TextReader AsTextReader();
		string GetSubstring(int offset, int length);
		char Peek();
		char Peek(int distance);
		char PeekReverse();
		bool Pop();
		void Push();
		char Read();
		char ReadReverse();
	}
}

namespace QuaneniaSoftware.Text.Implementation {

	/// <summary>
	/// Represents a character reader over text, by default a string; '\0' is read past either end.
	/// </summary>
	public abstract class TextBufferReaderBase : ITextBufferReader {
		private string text;
		private int offset;
		private Stack<int> savedOffsets = new Stack<int>();
		private List<int> lineStarts;

		protected TextBufferReaderBase() { }
		protected TextBufferReaderBase(string text) {
			this.text = text;
		}

		protected virtual int StartOffset { get { return 0; } }
		protected virtual int EndOffset { get { return this.Length; } }
		public virtual int Length { get { return text.Length; } }
		protected virtual char GetCharacter(int offset) { return text[offset]; }
		public virtual string GetSubstring(int offset, int length) { return text.Substring(offset, length); }

		public int Offset {
			get { return offset; }
			// Any offset outside the readable range is clamped: a negative value lands on
			// StartOffset and a value past the text lands on EndOffset.
			set { offset = Math.Max(this.StartOffset, Math.Min(this.EndOffset, value)); }
		}

		public bool IsAtEnd { get { return offset >= this.EndOffset; } }
		public bool IsAtStart { get { return offset <= this.StartOffset; } }

		public bool IsWhitespaceOnlyBeforeOnLine {
			get {
				// Scans backward only to the nearest line terminator, so earlier lines never
				// count; reaching StartOffset also counts as whitespace only.
				for (int index = offset - 1; index >= this.StartOffset; index--) {
					char c = this.GetCharacter(index);
					if (c == '\n' || c == '\r')
						return true;
					if (!char.IsWhiteSpace(c))
						return false;
				}
				return true;
			}
		}

		public TextPosition Position {
			get {
				// Line starts are computed on first use and kept for the life of the reader.
				if (lineStarts == null) {
					lineStarts = new List<int> { this.StartOffset };
					for (int index = this.StartOffset; index < this.EndOffset; index++) {
						char c = this.GetCharacter(index);
						// A '\n' or a lone '\r' ends a line, but in "\r\n" only the '\n' does, so
						// "a\r\nb" gives starts {0, 3}.
						if (c == '\n' || (c == '\r' && (index + 1 >= this.EndOffset || this.GetCharacter(index + 1) != '\n')))
							lineStarts.Add(index + 1);
					}
				}
				// BinarySearch gives the complement of the next larger start when no line starts
				// exactly here; one less is the line holding the offset: starts {0, 3}, offset 2
				// gives ~(-2) - 1 = 0, character 2.
				int line = lineStarts.BinarySearch(offset);
				if (line < 0)
					line = ~line - 1;
				return new TextPosition(line, offset - lineStarts[line]);
			}
		}

		public char Peek() { return this.Peek(1); }

		public char Peek(int distance) {
			// Distance 1 is the character at the offset and distance 0 the one before it.
			int target = offset + distance - 1;
			return (target >= this.StartOffset && target < this.EndOffset) ? this.GetCharacter(target) : '\0';
		}

		public char PeekReverse() {
			return offset > this.StartOffset ? this.GetCharacter(offset - 1) : '\0';
		}

		public char Read() {
			if (offset >= this.EndOffset)
				return '\0';
			return this.GetCharacter(offset++);
		}

		public char ReadReverse() {
			if (offset <= this.StartOffset)
				return '\0';
			return this.GetCharacter(--offset);
		}

		public void Push() { savedOffsets.Push(offset); }

		/// <summary>
		/// With nothing saved the offset stays where it is and false is returned.
		/// </summary>
		public bool Pop() {
			if (savedOffsets.Count == 0)
				return false;
			offset = savedOffsets.Pop();
			return true;
		}

		public TextReader AsTextReader() {
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			// Copies from the current offset to the end; the reader's own offset does not move.
			for (int index = offset; index < this.EndOffset; index++)
				builder.Append(this.GetCharacter(index));
			return new StringReader(builder.ToString());
		}
	}
}
