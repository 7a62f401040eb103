using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text {

	public interface ITextSnapshot {
		ITextDocument Document { get; }
		int Version { get; }
		int Length { get; }
		string Text { get; }
		char this[int offset] { get; }
		ITextSnapshotLineCollection Lines { get; }
		TextSnapshotRange SnapshotRange { get; }
		ITextChange CreateTextChange(TextChangeTypes type);
		ITextChange CreateTextChange(TextChangeTypes type, TextChangeOptions options);
		ITextSnapshotReader GetReader(int offset);
		string GetSubstring(int offset, int length);
		string GetSubstring(TextRange textRange);
		string GetSubstring(TextRange textRange, LineTerminator lineTerminator);
		int PositionToOffset(TextPosition position);
		TextPosition OffsetToPosition(int offset);
	}

	public interface ITextSnapshotLine {
		int Index { get; }
		ITextSnapshot Snapshot { get; }
		int StartOffset { get; }
		int EndOffset { get; }
		int Length { get; }
		string Text { get; }
		int FirstNonWhitespaceCharacterOffset { get; }
		int IndentAmount { get; }
		TextSnapshotRange SnapshotRange { get; }
	}

	public interface ITextSnapshotLineCollection : IEnumerable<ITextSnapshotLine> {
		int Count { get; }
		ITextSnapshotLine this[int index] { get; }
		int IndexOf(int offset);
	}

	public interface ITextSnapshotSpanCollection : IEnumerable<TextSnapshotRange> {
		int Count { get; }
		TextSnapshotRange this[int index] { get; }
	}

	/// <summary>
	/// Represents ranges of one snapshot, sorted and with overlapping ranges merged.
	/// </summary>
	public class NormalizedTextSnapshotRangeCollection : List<TextSnapshotRange>, ITextSnapshotSpanCollection {
		public NormalizedTextSnapshotRangeCollection(TextSnapshotRange snapshotRange) : this(new[] { snapshotRange }) { }
		public NormalizedTextSnapshotRangeCollection(IEnumerable<TextSnapshotRange> snapshotRanges) {
			List<TextSnapshotRange> ranges = new List<TextSnapshotRange>();
			foreach (TextSnapshotRange range in snapshotRanges)
				ranges.Add(new TextSnapshotRange(range.Snapshot, range.TextRange.FirstOffset, range.TextRange.LastOffset));
			// Sorting by start means each range only needs to be compared with the last one kept.
			ranges.Sort((x, y) => x.StartOffset.CompareTo(y.StartOffset));
			foreach (TextSnapshotRange range in ranges) {
				// Touching ranges merge as well, because the test is >=. For example, 0-5 and 5-8
				// become 0-8. The snapshot of the first range is kept.
				if (this.Count > 0 && this[this.Count - 1].EndOffset >= range.StartOffset) {
					TextSnapshotRange last = this[this.Count - 1];
					// Math.Max stops a range lying inside the previous one from shortening it. For
					// example, 0-10 followed by 2-4 stays 0-10.
					this[this.Count - 1] = new TextSnapshotRange(last.Snapshot, last.StartOffset, Math.Max(last.EndOffset, range.EndOffset));
				}
				else
					this.Add(range);
			}
		}
	}

	public interface ITextDocument {
		bool AutoConvertTabsToSpaces { get; set; }
		ITextSnapshot CurrentSnapshot { get; }
		bool IsReadOnly { get; set; }
		int TabSize { get; set; }
		ITextChange CreateTextChange(TextChangeTypes type, TextChangeOptions options);
		bool InsertText(TextChangeTypes type, int offset, string text, TextChangeOptions options);
		bool ReplaceText(TextChangeTypes type, TextRange textRange, string text, TextChangeOptions options);
		bool SetText(string text);
		event EventHandler<TextSnapshotChangedEventArgs> TextChanged;
	}

	public partial interface ICodeDocument : ITextDocument {
		string FileName { get; set; }
		ISyntaxLanguage Language { get; set; }
		IParseData ParseData { get; set; }
		PropertyDictionary Properties { get; }
		Guid UniqueId { get; }
	}

	public interface ITextChange {
		TextChangeTypes Type { get; }
		bool IsRedo { get; }
		bool IsUndo { get; }
		ITextSnapshot Snapshot { get; }
		IList<ITextChangeOperation> Operations { get; }
		bool Apply();
		void DeleteText(TextRange textRange);
		void InsertText(int offset, string text);
		void ReplaceText(TextRange textRange, string text);
	}

	public interface ITextChangeOperation {
		int StartOffset { get; }
		int DeletionLength { get; }
		int InsertionEndOffset { get; }
		string InsertedText { get; }
		TextPosition StartPosition { get; }
	}

	public class TextSnapshotChangedEventArgs : EventArgs {
		public TextSnapshotChangedEventArgs(ITextSnapshot oldSnapshot, ITextSnapshot newSnapshot, ITextChange textChange) {
			this.OldSnapshot = oldSnapshot;
			this.NewSnapshot = newSnapshot;
			this.TextChange = textChange;
		}
		public ITextSnapshot OldSnapshot { get; private set; }
		public ITextSnapshot NewSnapshot { get; private set; }
		public ITextChange TextChange { get; private set; }
	}

	public interface ICodeDocumentLifecycleEventSink {
		void NotifyDocumentAttached(ICodeDocument document);
		void NotifyDocumentDetached(ICodeDocument document);
	}

	public interface ICodeDocumentPropertyChangeEventSink {
		void NotifyFileNameChanged(ICodeDocument document, StringPropertyChangedEventArgs e);
		void NotifyParseDataChanged(ICodeDocument document, ParseDataPropertyChangedEventArgs e);
	}

	public class PropertyChangedEventArgs<T> : EventArgs {
		public PropertyChangedEventArgs(T oldValue, T newValue) {
			this.OldValue = oldValue;
			this.NewValue = newValue;
		}
		public T OldValue { get; private set; }
		public T NewValue { get; private set; }
	}

	public class StringPropertyChangedEventArgs : PropertyChangedEventArgs<string> {
		public StringPropertyChangedEventArgs(string oldValue, string newValue) : base(oldValue, newValue) { }
	}

	public class ParseDataPropertyChangedEventArgs : PropertyChangedEventArgs<IParseData> {
		public ParseDataPropertyChangedEventArgs(IParseData oldValue, IParseData newValue) : base(oldValue, newValue) { }
	}

	/// <summary>
	/// Represents an offset within a particular snapshot.
	/// </summary>
	public struct TextSnapshotOffset : IEquatable<TextSnapshotOffset> {
		private ITextSnapshot snapshot;
		private int offset;

		/// <summary>
		/// A null snapshot or a negative offset counts as deleted, so the default value of this
		/// struct is deleted too.
		/// </summary>
		public static readonly TextSnapshotOffset Deleted = new TextSnapshotOffset(null, -1);

		public TextSnapshotOffset(ITextSnapshot snapshot, int offset) {
			this.snapshot = snapshot;
			this.offset = offset;
		}

		public ITextSnapshot Snapshot { get { return snapshot; } }
		public int Offset { get { return offset; } }
		public bool IsDeleted { get { return snapshot == null || offset < 0; } }
		public TextPosition Position { get { return IsDeleted ? TextPosition.Empty : snapshot.OffsetToPosition(offset); } }
		/// <summary>
		/// Line needs an offset that is not deleted, because it reads through the snapshot.
		/// </summary>
		public ITextSnapshotLine Line { get { return snapshot.Lines[snapshot.Lines.IndexOf(offset)]; } }
		/// <summary>
		/// An offset at the end of the text gives '\0' instead of indexing past it.
		/// </summary>
		public char Character { get { return offset < snapshot.Length ? snapshot[offset] : '\0'; } }

		public TextSnapshotOffset TranslateTo(ITextSnapshot targetSnapshot) {
			return this.TranslateTo(targetSnapshot, TextOffsetTrackingMode.Default);
		}

		public TextSnapshotOffset TranslateTo(ITextSnapshot targetSnapshot, TextOffsetTrackingMode trackingMode) {
			if (this.IsDeleted || targetSnapshot == null)
				return Deleted;
			// Within the same snapshot the offset is returned unchanged, with no translation.
			if (targetSnapshot == snapshot)
				return this;
			// Only Negative passes false here, so Default and Positive are treated alike.
			int result = TextSnapshot.TranslateOffset(snapshot, offset, targetSnapshot, trackingMode != TextOffsetTrackingMode.Negative);
			// A negative result means the offset could not be carried into the target snapshot, so
			// the offset becomes Deleted.
			return result < 0 ? Deleted : new TextSnapshotOffset(targetSnapshot, result);
		}

		public static explicit operator int(TextSnapshotOffset snapshotOffset) { return snapshotOffset.Offset; }
		/// <summary>
		/// Snapshots are compared by reference, so equal offsets in two different snapshot objects
		/// are not equal.
		/// </summary>
		public bool Equals(TextSnapshotOffset other) { return snapshot == other.snapshot && offset == other.offset; }
		public override bool Equals(object obj) { return obj is TextSnapshotOffset && this.Equals((TextSnapshotOffset)obj); }
		public override int GetHashCode() { return offset ^ (snapshot != null ? snapshot.GetHashCode() : 0); }
		public override string ToString() { return offset.ToString(); }
		public static bool operator ==(TextSnapshotOffset a, TextSnapshotOffset b) { return a.Equals(b); }
		public static bool operator !=(TextSnapshotOffset a, TextSnapshotOffset b) { return !a.Equals(b); }
	}

	/// <summary>
	/// Represents a range of offsets within a particular snapshot.
	/// </summary>
	public struct TextSnapshotRange : IEquatable<TextSnapshotRange> {
		private ITextSnapshot snapshot;
		private TextRange textRange;

		public static readonly TextSnapshotRange Deleted = new TextSnapshotRange(null, TextRange.Deleted);
		/// <summary>
		/// Empty has a null snapshot, so its IsDeleted is true, just as for Deleted.
		/// </summary>
		public static readonly TextSnapshotRange Empty = new TextSnapshotRange(null, new TextRange(0));

		public TextSnapshotRange(TextSnapshotOffset snapshotOffset) : this(snapshotOffset.Snapshot, new TextRange(snapshotOffset.Offset)) { }
		/// <summary>
		/// The end offset is translated into the start's snapshot, so both ends refer to the same
		/// version.
		/// </summary>
		public TextSnapshotRange(TextSnapshotOffset startSnapshotOffset, TextSnapshotOffset endSnapshotOffset)
			: this(startSnapshotOffset.Snapshot, new TextRange(startSnapshotOffset.Offset, endSnapshotOffset.TranslateTo(startSnapshotOffset.Snapshot).Offset)) { }
		public TextSnapshotRange(ITextSnapshot snapshot, int offset) : this(snapshot, new TextRange(offset)) { }
		public TextSnapshotRange(ITextSnapshot snapshot, int startOffset, int endOffset) : this(snapshot, new TextRange(startOffset, endOffset)) { }
		public TextSnapshotRange(ITextSnapshot snapshot, TextRange textRange) {
			this.snapshot = snapshot;
			this.textRange = textRange;
		}

		public ITextSnapshot Snapshot { get { return snapshot; } }
		public TextRange TextRange { get { return textRange; } }
		public int StartOffset { get { return textRange.StartOffset; } }
		public int EndOffset { get { return textRange.EndOffset; } }
		public int Length { get { return textRange.Length; } }
		public int AbsoluteLength { get { return textRange.AbsoluteLength; } }
		public bool IsZeroLength { get { return textRange.IsZeroLength; } }
		public bool IsDeleted { get { return snapshot == null || textRange.IsDeleted; } }
		public TextSnapshotOffset StartSnapshotOffset { get { return new TextSnapshotOffset(snapshot, textRange.StartOffset); } }
		public TextSnapshotOffset EndSnapshotOffset { get { return new TextSnapshotOffset(snapshot, textRange.EndOffset); } }
		public TextPosition StartPosition { get { return snapshot.OffsetToPosition(textRange.StartOffset); } }
		public TextPosition EndPosition { get { return snapshot.OffsetToPosition(textRange.EndOffset); } }
		public TextPositionRange PositionRange { get { return new TextPositionRange(StartPosition, EndPosition); } }
		public ITextSnapshotLine StartLine { get { return snapshot.Lines[snapshot.Lines.IndexOf(textRange.StartOffset)]; } }
		/// <summary>
		/// The text is always read forward, from the first to the last offset, whatever the range's
		/// direction. A deleted range gives null.
		/// </summary>
		public string Text { get { return IsDeleted ? null : snapshot.GetSubstring(new TextRange(textRange.FirstOffset, textRange.LastOffset)); } }

		public bool Contains(int offset) { return textRange.Contains(offset); }
		/// <summary>
		/// The argument is first translated into this range's snapshot, then compared.
		/// </summary>
		public bool Contains(TextSnapshotOffset snapshotOffset) { return textRange.Contains(snapshotOffset.TranslateTo(snapshot).Offset); }
		public bool OverlapsWith(TextSnapshotRange snapshotRange) { return textRange.OverlapsWith(snapshotRange.TranslateTo(snapshot, TextRangeTrackingModes.Default).textRange); }
		public bool IntersectsWith(TextSnapshotRange snapshotRange) { return textRange.IntersectsWith(snapshotRange.TranslateTo(snapshot, TextRangeTrackingModes.Default).textRange); }

		public TextSnapshotRange TranslateTo(ITextSnapshot targetSnapshot) {
			return this.TranslateTo(targetSnapshot, TextRangeTrackingModes.Default);
		}

		public TextSnapshotRange TranslateTo(ITextSnapshot targetSnapshot, TextRangeTrackingModes trackingModes) {
			if (this.IsDeleted || targetSnapshot == null)
				return Deleted;
			if (targetSnapshot == snapshot)
				return this;
			// The direction is saved now so that the translated range keeps it.
			bool normalized = textRange.IsNormalized;
			// With default modes, both edges of an empty range are translated with the same flag,
			// so they stay together.
			int first = TextSnapshot.TranslateOffset(snapshot, textRange.FirstOffset, targetSnapshot, (trackingModes & TextRangeTrackingModes.LeftEdgeInclusive) == 0);
			int last = TextSnapshot.TranslateOffset(snapshot, textRange.LastOffset, targetSnapshot, (trackingModes & TextRangeTrackingModes.RightEdgeInclusive) != 0 || textRange.IsZeroLength);
			if (first < 0 || last < 0)
				return Deleted;
			// Last is clamped so it never comes before first.
			last = Math.Max(first, last);
			// A range that collapsed to zero length is deleted only when DeleteWhenZeroLength is
			// set and the range was not empty to begin with.
			if (first == last && !textRange.IsZeroLength && (trackingModes & TextRangeTrackingModes.DeleteWhenZeroLength) != 0)
				return Deleted;
			// A reversed range is rebuilt reversed, for example 8-3 stays end-before-start.
			return normalized ? new TextSnapshotRange(targetSnapshot, first, last) : new TextSnapshotRange(targetSnapshot, last, first);
		}

		public bool Equals(TextSnapshotRange other) { return snapshot == other.snapshot && textRange == other.textRange; }
		public override bool Equals(object obj) { return obj is TextSnapshotRange && this.Equals((TextSnapshotRange)obj); }
		public override int GetHashCode() { return textRange.GetHashCode() ^ (snapshot != null ? snapshot.GetHashCode() : 0); }
		public override string ToString() { return textRange.ToString(); }
		/// <summary>
		/// This conversion drops the snapshot.
		/// </summary>
		public static implicit operator TextRange(TextSnapshotRange range) { return range.TextRange; }
		public static bool operator ==(TextSnapshotRange a, TextSnapshotRange b) { return a.Equals(b); }
		public static bool operator !=(TextSnapshotRange a, TextSnapshotRange b) { return !a.Equals(b); }
	}
}
