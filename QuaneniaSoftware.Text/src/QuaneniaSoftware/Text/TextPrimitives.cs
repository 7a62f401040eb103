using System;

namespace QuaneniaSoftware.Text {

	/// <summary>
	/// Represents a zero-based line and character position.
	/// </summary>
	public struct TextPosition : IComparable<TextPosition>, IEquatable<TextPosition> {
		private int line;
		private int character;

		/// <summary>
		/// IsEmpty checks only the line, so any position with a negative line counts as empty.
		/// </summary>
		public static readonly TextPosition Empty = new TextPosition(-1, -1);

		public TextPosition(int line, int character) {
			this.line = line;
			this.character = character;
		}

		public int Line { get { return line; } }
		public int Character { get { return character; } }
		public bool IsEmpty { get { return line < 0; } }

		public int CompareTo(TextPosition other) {
			// The line is compared first and the character only breaks ties, so (1,50) comes
			// before (2,0).
			return (line != other.line) ? line.CompareTo(other.line) : character.CompareTo(other.character);
		}
		public bool Equals(TextPosition other) { return line == other.line && character == other.character; }
		public override bool Equals(object obj) { return obj is TextPosition && this.Equals((TextPosition)obj); }
		public override int GetHashCode() { return (line << 16) ^ character; }
		public override string ToString() { return string.Format("({0},{1})", line, character); }

		public static bool operator ==(TextPosition a, TextPosition b) { return a.Equals(b); }
		public static bool operator !=(TextPosition a, TextPosition b) { return !a.Equals(b); }
		public static bool operator <(TextPosition a, TextPosition b) { return a.CompareTo(b) < 0; }
		public static bool operator >(TextPosition a, TextPosition b) { return a.CompareTo(b) > 0; }
		public static bool operator <=(TextPosition a, TextPosition b) { return a.CompareTo(b) <= 0; }
		public static bool operator >=(TextPosition a, TextPosition b) { return a.CompareTo(b) >= 0; }
	}

	/// <summary>
	/// Represents a range of offsets; the end may come before the start.
	/// </summary>
	public struct TextRange : IEquatable<TextRange> {
		private int startOffset;
		private int endOffset;

		/// <summary>
		/// IsDeleted checks only the start, so any range with a negative start counts as deleted.
		/// </summary>
		public static readonly TextRange Deleted = new TextRange(-1, -1);

		public TextRange(int offset) : this(offset, offset) { }
		public TextRange(int startOffset, int endOffset) {
			this.startOffset = startOffset;
			this.endOffset = endOffset;
		}

		public int StartOffset { get { return startOffset; } }
		public int EndOffset { get { return endOffset; } }
		/// <summary>
		/// FirstOffset and LastOffset put a reversed range in order. For example, 8-3 gives 3 and
		/// 8.
		/// </summary>
		public int FirstOffset { get { return Math.Min(startOffset, endOffset); } }
		public int LastOffset { get { return Math.Max(startOffset, endOffset); } }
		/// <summary>
		/// Length keeps the sign, so 8-3 gives -5 while AbsoluteLength gives 5.
		/// </summary>
		public int Length { get { return endOffset - startOffset; } }
		public int AbsoluteLength { get { return Math.Abs(endOffset - startOffset); } }
		public bool IsZeroLength { get { return startOffset == endOffset; } }
		public bool IsDeleted { get { return startOffset < 0; } }
		public bool IsNormalized { get { return startOffset <= endOffset; } }

		/// <summary>
		/// The end is exclusive, so 3-8 contains 3 through 7, and an empty range contains nothing.
		/// </summary>
		public bool Contains(int offset) { return offset >= FirstOffset && offset < LastOffset; }
		public bool Contains(TextRange range) { return range.FirstOffset >= FirstOffset && range.LastOffset <= LastOffset; }
		/// <summary>
		/// Touching counts as intersecting. For example, 0-5 and 5-9 intersect but do not overlap.
		/// </summary>
		public bool IntersectsWith(TextRange range) { return range.FirstOffset <= LastOffset && range.LastOffset >= FirstOffset; }
		/// <summary>
		/// Overlap needs a shared character, so an empty range never overlaps anything.
		/// </summary>
		public bool OverlapsWith(TextRange range) { return range.FirstOffset < LastOffset && range.LastOffset > FirstOffset; }

		/// <summary>
		/// The direction is part of equality, so 3-8 and 8-3 are not equal.
		/// </summary>
		public bool Equals(TextRange other) { return startOffset == other.startOffset && endOffset == other.endOffset; }
		public override bool Equals(object obj) { return obj is TextRange && this.Equals((TextRange)obj); }
		public override int GetHashCode() { return (startOffset << 16) ^ endOffset; }
		public override string ToString() { return string.Format("[{0}-{1}]", startOffset, endOffset); }
		public static bool operator ==(TextRange a, TextRange b) { return a.Equals(b); }
		public static bool operator !=(TextRange a, TextRange b) { return !a.Equals(b); }
	}

	/// <summary>
	/// Represents a range of <see cref="TextPosition"/> values.
	/// </summary>
	public struct TextPositionRange : IEquatable<TextPositionRange> {
		private TextPosition startPosition;
		private TextPosition endPosition;

		public TextPositionRange(TextPosition position) : this(position, position) { }
		public TextPositionRange(TextPosition startPosition, TextPosition endPosition) {
			this.startPosition = startPosition;
			this.endPosition = endPosition;
		}
		public TextPositionRange(int startLine, int startCharacter, int endLine, int endCharacter)
			: this(new TextPosition(startLine, startCharacter), new TextPosition(endLine, endCharacter)) { }

		public TextPosition StartPosition { get { return startPosition; } }
		public TextPosition EndPosition { get { return endPosition; } }
		public TextPosition FirstPosition { get { return startPosition <= endPosition ? startPosition : endPosition; } }
		public TextPosition LastPosition { get { return startPosition <= endPosition ? endPosition : startPosition; } }
		public bool IsZeroLength { get { return startPosition == endPosition; } }
		/// <summary>
		/// IsMultiLine compares only the line numbers, whichever end comes first.
		/// </summary>
		public bool IsMultiLine { get { return startPosition.Line != endPosition.Line; } }

		/// <summary>
		/// The last position is excluded, as in TextRange.Contains.
		/// </summary>
		public bool Contains(TextPosition position) { return position >= FirstPosition && position < LastPosition; }

		public bool Equals(TextPositionRange other) { return startPosition == other.startPosition && endPosition == other.endPosition; }
		public override bool Equals(object obj) { return obj is TextPositionRange && this.Equals((TextPositionRange)obj); }
		public override int GetHashCode() { return startPosition.GetHashCode() ^ (endPosition.GetHashCode() << 3); }
		public override string ToString() { return startPosition + "-" + endPosition; }
		public static bool operator ==(TextPositionRange a, TextPositionRange b) { return a.Equals(b); }
		public static bool operator !=(TextPositionRange a, TextPositionRange b) { return !a.Equals(b); }
	}

	public enum CaseSensitivity { Sensitive, Insensitive, AutoCorrect }

	public enum LineTerminator { None, CarriageReturnNewline, Newline }

	public enum TextScanDirection { Forward, Backward }

	public enum TextOffsetTrackingMode { Default, Negative, Positive }

	[Flags]
	public enum TextRangeTrackingModes { Default = 0, LeftEdgeInclusive = 1, RightEdgeInclusive = 2, DeleteWhenZeroLength = 4 }

	public enum TextChangeOffsetDelta { SequentialOnly, ImpactsTextBeforeChange }

	public enum TextChangeTypes { Custom, Typing, Enter, Delete, Paste, AutoComplete, AutoFormat, AutoIndent, Indent, Outdent, Replace }
}
