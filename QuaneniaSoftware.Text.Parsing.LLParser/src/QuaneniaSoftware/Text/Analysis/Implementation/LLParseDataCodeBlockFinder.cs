using QuaneniaSoftware.Products.Text.LLParser;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.LLParser;
using System;

namespace QuaneniaSoftware.Text.Analysis.Implementation {
	/// <summary>
	/// Represents a code block finder that uses parse data as the backing store.
	/// </summary>
	public class LLParseDataCodeBlockFinder : ICodeBlockFinder {

		// Fields
		private System.Predicate<IAstNode> filter;

		/// <summary>
		/// Returns the matching <see cref="IAstNode"/> node.
		/// </summary>
		/// <param name="parseData">The parse data reference.</param>
		/// <param name="snapshotOffset">The starting offset.</param>
		/// <returns>The <see cref="IAstNode"/> node.</returns>
		private IAstNode GetAstNode(ILLParseData parseData, TextSnapshotOffset snapshotOffset) {
			if (parseData ==  null) return null;
			if (parseData.Ast !=  null) {
				// The offset is moved to the parse data's snapshot first, because the tree's
				// offsets belong to that snapshot.
				var node = parseData.Ast.FindDescendantNode(this.TranslateToParseDataSnapshot(parseData, snapshotOffset).Offset);
				// When no descendant covers the offset, the root is used so the parent walk still
				// has a start.
				if (node ==  null) node = parseData.Ast;
				return node;
			}
			return null;
		}

		/// <summary>
		/// Gets or sets the predicate that a node must match.  If <see langword="null"/>, matches any node.
		/// </summary>
		public Predicate<IAstNode> Filter {
			get { return this.filter; }
			set { this.filter = value; }
		}

		/// <summary>
		/// Finds the code block node containing the specified snapshot range.
		/// </summary>
		/// <param name="snapshotRange">The <see cref="TextSnapshotRange"/> to check.</param>
		/// <returns>The containing <see cref="TextSnapshotRange"/>.</returns>
		public virtual TextSnapshotRange FindContaining(TextSnapshotRange snapshotRange) {
			if (!snapshotRange.IsDeleted) {
				ICodeDocument codeDocument = snapshotRange.Snapshot.Document as ICodeDocument;
				if (codeDocument != null) {
					ILLParseData parseData = codeDocument.ParseData as ILLParseData;
					if ((parseData !=  null) && (parseData.Ast !=  null)) {
						// A negative start is clamped to zero before the descendant lookup.
						IAstNode node = this.GetAstNode(parseData,  new TextSnapshotOffset(snapshotRange.Snapshot,  Math.Max(0, snapshotRange.StartOffset)));
						int rangeStartOffset = this.TranslateToParseDataSnapshot(parseData, new TextSnapshotOffset(snapshotRange.Snapshot, Math.Max(0, snapshotRange.StartOffset))).Offset;
						int rangeEndOffset = this.TranslateToParseDataSnapshot(parseData, new TextSnapshotOffset(snapshotRange.Snapshot, Math.Max(0, snapshotRange.EndOffset))).Offset;
						while (node !=  null) {
							if (node.StartOffset.HasValue && node.EndOffset.HasValue) {
								// A node qualifies when it strictly contains the range: it starts
								// before the range and ends at or after it, or it starts at the
								// same place and ends after it. A node equal to the range is
								// skipped, so repeated calls keep widening the selection.
								if ((((node.StartOffset.Value < rangeStartOffset) && (node.EndOffset.Value >= rangeEndOffset)) || ((node.StartOffset.Value == rangeStartOffset) && (node.EndOffset.Value > rangeEndOffset))) && ((this.filter == null) || this.filter(node))) {
									// Return the translated range
									return new TextSnapshotRange(parseData.Snapshot ?? snapshotRange.Snapshot, node.StartOffset.Value, node.EndOffset.Value);
								}
							}
							// Walks outward toward the root; a node without both offsets is passed
							// over, not treated as a match.
							node = node.Parent;
						}
					}
				}
			}
			// Deleted is the "no containing block" result, covering deleted input, non-code
			// documents, missing parse data and no matching node.
			return TextSnapshotRange.Deleted;
		}

		/// <summary>
		/// Returns the snapshotOffset for the specified parse data.
		/// </summary>
		/// <param name="parseData">The parse data reference.</param>
		/// <param name="snapshotOffset">The snapshotOffset to translate.</param>
		/// <returns>The translated snapshot snapshotOffset.</returns>
		protected virtual TextSnapshotOffset TranslateToParseDataSnapshot(ILLParseData parseData, TextSnapshotOffset snapshotOffset) {
			// Translation only happens within the same document; otherwise the offset is returned
			// as it was.
			if ((parseData !=  null) && (parseData.Snapshot !=  null) && (snapshotOffset.Snapshot.Document == parseData.Snapshot.Document)) {
				snapshotOffset = snapshotOffset.TranslateTo(parseData.Snapshot); // Don't use tracking mode, since we already check the snapshot above
			}
			return snapshotOffset;
		}

	}
}
