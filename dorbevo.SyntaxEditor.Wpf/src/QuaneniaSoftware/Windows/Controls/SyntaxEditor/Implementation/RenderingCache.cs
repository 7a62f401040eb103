/*
 * Caches the brushes, fonts and default run styles that the syntax editor's rendering reads, and
 * turns a line's text range into an ordered list of runs. UpdateFromStyles reads margin,
 * plain-text, whitespace, current-line and delimiter-matching settings from a style registry,
 * reports whether any of them changed, and empties the style caches. InitializeDefaults builds the
 * default run styles from the cached plain-text settings, falling back to the editor's own
 * settings. BuildLineRuns walks a line range and emits spacer runs for unused ranges and styled
 * runs from classification tags through CreateFormattedStyledTextRange. It then inserts spacer-tag
 * runs through CreateFormattedSpacerTextRange and merges neighbouring runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;

using InlineFormatting;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {
	/// <summary>
	/// Instances hold state read during rendering, while the run-building methods are static and
	/// touch no instance state, so they can be used without an instance.
	/// </summary>
	internal class RenderingCache {
		/// <summary>
		/// Maps a highlighting style to a run style; ClearCaches empties it together with the two
		/// slot fields below whenever styles or defaults are refreshed.
		/// </summary>
		private Dictionary<IHighlightingStyle, TextRunStyle> textRunPropertiesCacheRaw = new Dictionary<IHighlightingStyle, TextRunStyle>();
		private KeyValuePair<IHighlightingStyle, TextRunStyle> textRunPropertiesCacheRaw0;
		private KeyValuePair<IHighlightingStyle, TextRunStyle> textRunPropertiesCacheRaw1;

		/// <summary>
		/// The default run styles are built right away, while the PlainText properties still hold
		/// their default null and zero values, so fonts, size and foreground come from the editor.
		/// </summary>
		public RenderingCache(SyntaxEditor syntaxEditor) {
			InitializeDefaults(syntaxEditor);
		}

		/// <summary>
		/// Bumped by every UpdateFromStyles call, whether or not anything changed; 1000000 becomes
		/// 1000001 and the call after that wraps it to 0.
		/// </summary>
		internal int BrushCacheVersion { get; private set; }

		internal Brush CurrentLineBackground { get; private set; }

		internal Brush CurrentLineBorderBrush { get; private set; }

		/// <summary>
		/// Same typeface and size as DefaultTextRunProperties, but the foreground is always black,
		/// ignoring PlainTextForeground and the editor's Foreground.
		/// </summary>
		internal TextRunStyle DefaultBlackTextRunProperties {
			get {
				return this.defaultBlackTextRunProperties;
			}
		}

		internal TextRunStyle DefaultTextRunProperties {
			get {
				return this.defaultTextRunProperties;
			}
		}

		internal Brush DelimiterMatchingBackground { get; private set; }

		/// <summary>
		/// Returns a new list holding only runs that have a background or a border. Each kept run
		/// is a new StyledTextRun copying range, source range and style, so widening it never
		/// alters the input runs. A null input gives an empty list. Example: [0,5) and [5,8), both
		/// with backgrounds, where the first CanMerge the second, become one run [0,8).
		/// </summary>
		internal static TextRunList MergeAdjacentRuns(TextRunList layoutSpans) {
			TextRunList newLayoutSpans = new TextRunList();
			if (layoutSpans == null)
				return newLayoutSpans;

			// Tracks the preceding input run whether or not it was kept, so merging is judged
			// against that run rather than the last run in the output.
			TextRun previousLayoutSpan = null;
			foreach (TextRun layoutSpan in layoutSpans) {
				if ((layoutSpan.HasBackground) || (layoutSpan.HasBorder)) {
					// A merge only widens the end of the last output run; its style and source
					// range stay those of the first run in the group.
					if ((previousLayoutSpan != null) && (previousLayoutSpan.CanMerge(layoutSpan)))
						newLayoutSpans[newLayoutSpans.Count - 1].TextRange = new TextRange(newLayoutSpans[newLayoutSpans.Count - 1].TextRange.StartOffset, layoutSpan.TextRange.EndOffset);
					else
						newLayoutSpans.Add(new StyledTextRun(layoutSpan.TextRange, layoutSpan.SourceTextRange, layoutSpan.Style));
				}

				previousLayoutSpan = layoutSpan;
			}

			return newLayoutSpans;
		}

		/// <summary>
		/// Builds the runs for one line range. unusedRanges are read in order; each becomes one
		/// SpacerTextRun, and the text between them is styled from classification tags. spacerTags
		/// are consumed in order through an index and the current tag's start offset, with -1
		/// meaning none remain. Null unusedRanges or spacerTags act as empty.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		internal static TextRunList BuildLineRuns(IHighlightingStyleRegistry styleRegistry, ITagAggregator<IClassificationTag> tagAggregator, TextSnapshotRange range, NormalizedTextSnapshotRangeCollection unusedRanges, List<TagSnapshotRange<IIntraTextSpacerTag>> spacerTags) {
			TextRunList textRanges = new TextRunList();

			int unusedIndex = 0;
			// TextSnapshotRange.Deleted marks that no unused range remains, and is tested through
			// IsDeleted below.
			TextSnapshotRange currentUnusedRange = ((unusedRanges != null) && (unusedIndex < unusedRanges.Count) ? unusedRanges[unusedIndex++] : TextSnapshotRange.Deleted);
			int spacerTagIndex = 0;
			int spacerTagTextOffset = ((spacerTags != null) && (spacerTagIndex < spacerTags.Count) ? spacerTags[spacerTagIndex].SnapshotRange.StartOffset : -1);
			// Moves forward through the line; everything before it has already been turned into
			// runs.
			int nextTextOffsetToFormat = range.StartOffset;
			// A zero-length range produces no styled runs here; only spacer tags starting exactly
			// at its offset are added, by the flush after this block.
			if (range.IsZeroLength) {
				TextSnapshotRange singleOffsetRange = new TextSnapshotRange(range.Snapshot, range.StartOffset, range.StartOffset + 1);
				IEnumerable<TagSnapshotRange<IClassificationTag>> tags = tagAggregator.GetTags(new NormalizedTextSnapshotRangeCollection(singleOffsetRange), range);
				if (tags != null) {
					foreach (TagSnapshotRange<IClassificationTag> tagSnapshotRange in tags) {
					}
				}
			}
			else {
				// Iterate and create a collection of normal text ranges and unused text ranges
				while (nextTextOffsetToFormat < range.EndOffset) {
					// When the offset is inside the current unused range, the whole unused range
					// becomes one spacer run, even if it begins before this offset.
					if ((!currentUnusedRange.IsDeleted) && (currentUnusedRange.Contains(nextTextOffsetToFormat))) {
						// Add the unused range along with a spacer tag that covers exactly that range
						TagSnapshotRange<IIntraTextSpacerTag> unusedSpacerTag = null;
						// A spacer tag is attached only when it starts here and its range equals
						// the unused range exactly; otherwise the spacer run carries a null tag.
						if ((spacerTagTextOffset != -1) && (spacerTagTextOffset == nextTextOffsetToFormat) && (spacerTags[spacerTagIndex].SnapshotRange == currentUnusedRange)) {
							unusedSpacerTag = spacerTags[spacerTagIndex];
							spacerTagTextOffset = ((spacerTags != null) && (++spacerTagIndex < spacerTags.Count) ? spacerTags[spacerTagIndex].SnapshotRange.StartOffset : -1);
							// A further tag starting at the same offset that reaches past the
							// unused range is moved to the unused range's end, so it is emitted at
							// that boundary instead of being skipped by the loop below. One that
							// ends inside the unused range is skipped.
							if ((spacerTagTextOffset != -1) && (spacerTagTextOffset == nextTextOffsetToFormat)) {
								if (spacerTags[spacerTagIndex].SnapshotRange.EndOffset > currentUnusedRange.EndOffset)
									spacerTagTextOffset = currentUnusedRange.EndOffset;
							}
						}
						textRanges.Add(new SpacerTextRun(currentUnusedRange, unusedSpacerTag));
						nextTextOffsetToFormat = currentUnusedRange.EndOffset;

						// Move to the next unused range
						currentUnusedRange = (unusedIndex < unusedRanges.Count ? unusedRanges[unusedIndex++] : TextSnapshotRange.Deleted);
						// Stops once the unused range reaches the end of the line range; trailing
						// spacer tags are flushed after the loop.
						if (nextTextOffsetToFormat >= range.EndOffset)
							break;

						// Handle unused ranges that are adjacent
						if ((!currentUnusedRange.IsDeleted) && (currentUnusedRange.StartOffset == nextTextOffsetToFormat))
							continue;
					}

					// Skip spacer tags that start before the text to format
					while ((spacerTagTextOffset != -1) && (spacerTagTextOffset < nextTextOffsetToFormat))
						spacerTagTextOffset = ((spacerTags != null) && (++spacerTagIndex < spacerTags.Count) ? spacerTags[spacerTagIndex].SnapshotRange.StartOffset : -1);

					// The normal range ends where the next unused range starts, if that is later,
					// and otherwise at the end of the line range. Example: line [0,20) with unused
					// [5,8) yields normal [0,5), then spacer [5,8), then normal [8,20).
					TextSnapshotRange normalRange = new TextSnapshotRange(range.Snapshot, nextTextOffsetToFormat, ((!currentUnusedRange.IsDeleted) && (currentUnusedRange.StartOffset > nextTextOffsetToFormat) ? currentUnusedRange.StartOffset : range.EndOffset));

					nextTextOffsetToFormat = normalRange.EndOffset;
					IEnumerable<TagSnapshotRange<IClassificationTag>> tags = tagAggregator.GetTags(new NormalizedTextSnapshotRangeCollection(normalRange), range);
					if (tags != null) {
						// End offset of the last tag that produced a run; it starts at
						// int.MaxValue, so the first tag always runs without a hint.
						int longestCoveringClassificationTagEndOffset = int.MaxValue;
						// Index of the run last written by CreateFormattedStyledTextRange, passed
						// back as a hint so tags that follow one another skip the binary search.
						int lastCollectionIndexAdded = -1;
						foreach (TagSnapshotRange<IClassificationTag> tagSnapshotRange in tags) {
							IClassificationTag tag = tagSnapshotRange.Tag;
							if (tag != null) {
								IClassificationType classificationType = tag.ClassificationType;
								if (classificationType != null) {
									// Zero-length tags and tags outside the normal range are
									// ignored. A tag starting before the recorded end lies inside
									// or across the previous tag, so the hint pointing past that
									// tag is dropped. Example: after [0,10), a tag [3,5) resets
									// the hint because 3 < 10, while [10,12) keeps it.
									if ((!tagSnapshotRange.SnapshotRange.IsZeroLength) && (normalRange.OverlapsWith(tagSnapshotRange.SnapshotRange))) {
										// Check to see if this tag covers a smaller area than any prior
										if (tagSnapshotRange.SnapshotRange.StartOffset < longestCoveringClassificationTagEndOffset) {
											// Cancel the index of a prior tag that was added
											lastCollectionIndexAdded = -1;
										}

										// Styles that are null or have default formatting add no
										// run and leave the recorded end offset unchanged.
										IHighlightingStyle style = HighlightingStyleResolver.GetStyle(styleRegistry, tag, classificationType);
										if ((style != null) && (!style.HasDefaultFormatting)) {
											TextSnapshotRange cappedTagSnapshotRange = tagSnapshotRange.SnapshotRange;

											// Cap the tag range to the normal range
											if ((cappedTagSnapshotRange.StartOffset < normalRange.StartOffset) || (cappedTagSnapshotRange.EndOffset > normalRange.EndOffset)) {
												// Example: tag [2,30) over normal range [5,20) is
												// capped to [5,20), so its runs stay inside the text
												// between unused ranges.
												cappedTagSnapshotRange = new TextSnapshotRange(cappedTagSnapshotRange.Snapshot, Math.Max(cappedTagSnapshotRange.StartOffset, normalRange.StartOffset), Math.Min(cappedTagSnapshotRange.EndOffset, normalRange.EndOffset));
											}

											// Later tags go over runs made by earlier ones in the
											// same range, with their style applied to the
											// overlapped runs through CopyFrom with overwriteStyle
											// set.
											lastCollectionIndexAdded = CreateFormattedStyledTextRange(textRanges, lastCollectionIndexAdded, cappedTagSnapshotRange, style, true);

											// Records the uncapped end, so the nesting test above
											// compares against the tag's full extent.
											longestCoveringClassificationTagEndOffset = tagSnapshotRange.SnapshotRange.EndOffset;
										}
									}
								}
							}
						}
					}

					// Spacer tags that start inside the normal range just formatted are inserted
					// now, splitting any run they fall within.
					if ((spacerTagTextOffset != -1) && (spacerTagTextOffset < nextTextOffsetToFormat)) {
						// The hint stays -1, so each spacer insertion finds its place by binary
						// search.
						int lastCollectionIndexAdded = -1;
						while ((spacerTagTextOffset != -1) && (spacerTagTextOffset < nextTextOffsetToFormat)) {
							CreateFormattedSpacerTextRange(textRanges, lastCollectionIndexAdded, spacerTagTextOffset, spacerTags[spacerTagIndex]);
							spacerTagTextOffset = ((spacerTags != null) && (++spacerTagIndex < spacerTags.Count) ? spacerTags[spacerTagIndex].SnapshotRange.StartOffset : -1);
						}
					}
				}
			}

			// Flush with any spacer tags at the end of the range
			if ((spacerTagTextOffset != -1) && (spacerTagTextOffset == nextTextOffsetToFormat)) {
				// Spacer tags starting exactly at the final offset are handled here: at the end of
				// the line, or at the offset of a zero-length range. They lie at or past every
				// run's end, so they are appended after all text.
				int lastCollectionIndexAdded = -1;
				while ((spacerTagTextOffset != -1) && (spacerTagTextOffset == nextTextOffsetToFormat)) {
					CreateFormattedSpacerTextRange(textRanges, lastCollectionIndexAdded, spacerTagTextOffset, spacerTags[spacerTagIndex]);
					spacerTagTextOffset = (((spacerTags != null) && (++spacerTagIndex < spacerTags.Count)) ? (spacerTags[spacerTagIndex].SnapshotRange.StartOffset) : -1);
				}
			}

			// Simplify the resulting ranges by merging ones that are common
			for (int i = textRanges.Count - 1; i > 0; i--) {
				// Walks backward so RemoveAt never shifts a run still to be visited, and a chain
				// of mergeable runs collapses into its first run as each absorbs its successor.
				if (textRanges[i - 1].TryMerge(textRanges[i]))
					textRanges.RemoveAt(i);
			}

			return textRanges;
		}

		/// <summary>
		/// Creates a new formatted text range.
		/// </summary>
		private static int CreateFormattedStyledTextRange(TextRunList layoutSpans, int layoutSpanIndexStart, TextSnapshotRange textRange, IHighlightingStyle style, bool overwriteStyle) {
			// Applies style over textRange in the ordered run list: runs it only partly covers are
			// split at its ends, runs inside it take the style, and gaps are filled with new
			// StyledTextRun pieces whose source range is the whole textRange. Returns the index of
			// the last run written, for use as the next call's hint. Example: one run [0,10) and
			// textRange [4,6) give [0,4), [4,6), [6,10), and only [4,6) takes the style, so 1 is
			// returned.
			int collectionIndexToUse = -1;
			int startIndex = -1;

			// Use the index hint if the text range starts right after the layout span it points to
			if ((layoutSpanIndexStart >= 0) && (layoutSpanIndexStart < layoutSpans.Count) && (textRange.StartOffset >= layoutSpans[layoutSpanIndexStart].TextRange.EndOffset)) {
				if (layoutSpanIndexStart + 1 == layoutSpans.Count)
					startIndex = layoutSpans.Count;
				else if (layoutSpanIndexStart + 1 < layoutSpans.Count) {
					if (textRange.StartOffset <= layoutSpans[layoutSpanIndexStart + 1].TextRange.StartOffset)
						startIndex = layoutSpanIndexStart + 1;
				}
			}
			if (startIndex == -1) {
				// Otherwise a binary search on the start offset gives a matching index or, when
				// negative, the complement of the insertion index.
				startIndex = layoutSpans.BinarySearchOffset(textRange.StartOffset);
				if (startIndex < 0)
					startIndex = ~startIndex;
			}

			if (startIndex >= layoutSpans.Count) {
				// The text range lies after all existing layout spans
				layoutSpans.Add(new StyledTextRun(textRange, textRange, style));
				return layoutSpans.Count - 1;
			}

			// Split the layout spans that the text range only partially covers
			for (int index = startIndex; index < layoutSpans.Count; index++) {
				// First pass only splits, so afterwards run boundaries line up with textRange's
				// start and end wherever those fall inside a run.
				TextRun layoutSpan = layoutSpans[index];

				// Is the current layout span located after the text range?
				if (textRange.EndOffset <= layoutSpan.TextRange.StartOffset) {
					break;
				}

				// Does the layout span overlap the text range?
				if (layoutSpan.TextRange.OverlapsWith(textRange)) {
					// If the range falls in the middle, split it
					if (textRange.StartOffset > layoutSpan.TextRange.StartOffset) {
						// The piece returned by Split is inserted after the run and examined on
						// the next iteration, where it may be split again at textRange's end.
						layoutSpans.Insert(index + 1, layoutSpan.Split(textRange.StartOffset));
						collectionIndexToUse = (index + 1);
					}
					else if (layoutSpan.TextRange.Contains(textRange.EndOffset)) {
						layoutSpans.Insert(index + 1, layoutSpan.Split(textRange.EndOffset));
						collectionIndexToUse = (index + 1);
					}
				}
			}

			// Second pass: this marks the first offset of textRange not yet covered by any run.
			int nextTextOffsetToFormat = textRange.StartOffset;

			int collectionIndex = startIndex;
			while (collectionIndex < layoutSpans.Count) {
				TextRun layoutSpan = layoutSpans[collectionIndex];

				// Is there space before the next range?
				if (nextTextOffsetToFormat >= layoutSpan.TextRange.StartOffset) {
					// The run starts at or before the covered point, so coverage moves to its end,
					// and the run is styled if it overlaps textRange.
					nextTextOffsetToFormat = layoutSpan.TextRange.EndOffset;

					if (textRange.EndOffset <= layoutSpan.TextRange.StartOffset)
						break;

					if (layoutSpan.TextRange.OverlapsWith(textRange)) {
						// Overwrite the style
						bool hadBorder = layoutSpan.HasBorder;
						layoutSpan.CopyFrom(style, overwriteStyle);
						collectionIndexToUse = collectionIndex;

						// A run that gains a border it lacked takes the whole textRange as its
						// source range.
						if ((!hadBorder) && (layoutSpan.HasBorder != hadBorder))
							layoutSpan.SourceTextRange = textRange;
					}
				}
				else {
					// A gap lies before this run; if textRange ends before the run, the rest of
					// textRange fills the gap and no later run is affected.
					if (textRange.EndOffset < layoutSpan.TextRange.StartOffset) {
						// The current text range ends before this one begins so we just need to insert the text range in the collection
						layoutSpans.Insert(collectionIndex, new StyledTextRun(new TextSnapshotRange(textRange.Snapshot, nextTextOffsetToFormat, textRange.EndOffset), textRange, style));
						collectionIndexToUse = collectionIndex;
						nextTextOffsetToFormat = textRange.EndOffset;
						break;
					}

					// Otherwise the gap up to this run is filled; the increment below lands on
					// this run again, now at the covered point, so it is styled on the next pass.
					TextSnapshotRange previousTextRangeSplit = new TextSnapshotRange(textRange.Snapshot, nextTextOffsetToFormat, layoutSpan.TextRange.StartOffset);

					layoutSpans.Insert(collectionIndex, new StyledTextRun(previousTextRangeSplit, textRange, style));
					collectionIndexToUse = collectionIndex;
					nextTextOffsetToFormat = layoutSpan.TextRange.StartOffset;
				}

				collectionIndex++;
			}

			// Any part of textRange lying past the last run is appended as one piece.
			if (nextTextOffsetToFormat < textRange.EndOffset) {
				TextSnapshotRange remainingTextRange = new TextSnapshotRange(textRange.Snapshot, nextTextOffsetToFormat, textRange.EndOffset);

				// Add the remaining text range

				layoutSpans.Add(new StyledTextRun(remainingTextRange, textRange, style));
				collectionIndexToUse = (layoutSpans.Count - 1);
			}

			return collectionIndexToUse;
		}

		/// <summary>
		/// Creates a new formatted text range.
		/// </summary>
		private static int CreateFormattedSpacerTextRange(TextRunList textRanges, int textRangeIndexStart, int textOffset, TagSnapshotRange<IIntraTextSpacerTag> tagSnapshotRange) {
			// Inserts a spacer run at textOffset into the ordered list, using the same
			// hint-or-binary-search lookup as CreateFormattedStyledTextRange, and returns the
			// spacer's index. It goes before the first run starting at or after the offset, splits
			// a run the offset falls inside, or is appended when the offset is at or past the last
			// run's end.
			int startIndex = -1;

			// Use the index hint if the offset lies right after the text range it points to
			if ((textRangeIndexStart >= 0) && (textRangeIndexStart < textRanges.Count) && (textOffset >= textRanges[textRangeIndexStart].TextRange.EndOffset)) {
				if (textRangeIndexStart + 1 == textRanges.Count)
					startIndex = textRanges.Count;
				else if (textRangeIndexStart + 1 < textRanges.Count) {
					if (textOffset <= textRanges[textRangeIndexStart + 1].TextRange.StartOffset)
						startIndex = textRangeIndexStart + 1;
				}
			}
			if (startIndex == -1) {
				startIndex = textRanges.BinarySearchOffset(textOffset);
				if (startIndex < 0)
					startIndex = ~startIndex;
			}

			if (startIndex < textRanges.Count) {
				for (int index = startIndex; index < textRanges.Count; index++) {
					TextRun existingTextRange = textRanges[index];

					if (textOffset <= existingTextRange.TextRange.StartOffset) {
						textRanges.Insert(index, new SpacerRun(textOffset, tagSnapshotRange));
						return index;
					}
					// Example: run [0,10) and offset 4 give [0,4), the spacer, then the split
					// piece [4,10), and index + 1 is returned.
					if (textOffset < existingTextRange.TextRange.EndOffset) {
						TextRun splitExistingTextRange = existingTextRange.Split(textOffset);

						textRanges.Insert(index + 1, new SpacerRun(textOffset, tagSnapshotRange));
						textRanges.Insert(index + 2, splitExistingTextRange);
						return (index + 1);
					}
				}
			}

			textRanges.Add(new SpacerRun(textOffset, tagSnapshotRange));
			return textRanges.Count - 1;
		}

		internal Brush IndicatorMarginBackground { get; private set; }

		/// <summary>
		/// Reads each known highlight key and caches its brushes, fonts and sizes, returning true
		/// when any cached value differs from before. A missing style yields null brushes and fonts
		/// and a size of 0. For the plain-text values, InitializeDefaults treats these as falling
		/// back to the editor's own settings.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		internal bool UpdateFromStyles(IHighlightingStyleRegistry styleRegistry) {
			if (styleRegistry == null)
				throw new ArgumentNullException(q.ErrorMessages.GetString(28598));

			// Increment the version number
			bool changeDetected = false;
			// Example: a version of 1000000 becomes 1000001, and the following call resets it to
			// 0.
			this.BrushCacheVersion = ((this.BrushCacheVersion <= 1000000) ? this.BrushCacheVersion + 1 : 0);

			// Cache Indicator Margin brushes
			IHighlightingStyle indicatorMarginStyle = styleRegistry[HighlightKeys.IndicatorMargin];
			Brush indicatorMarginBackground = (indicatorMarginStyle != null ? indicatorMarginStyle.Background : null);
			// Brushes compare by reference here, so a registry returning a new but equal brush
			// still counts as a change.
			if (this.IndicatorMarginBackground != indicatorMarginBackground) {
				this.IndicatorMarginBackground = indicatorMarginBackground;
				changeDetected = true;
			}

			// Cache Line Number Margin brushes
			IHighlightingStyle lineNumberStyle = styleRegistry[HighlightKeys.LineNumbers];
			Brush lineNumberMarginBackground = (lineNumberStyle != null ? lineNumberStyle.Background : null);
			if (this.LineNumberMarginBackground != lineNumberMarginBackground) {
				this.LineNumberMarginBackground = lineNumberMarginBackground;
				changeDetected = true;
			}
			Brush lineNumberMarginForeground = (lineNumberStyle != null ? lineNumberStyle.Foreground : null);
			if (this.LineNumberMarginForeground != lineNumberMarginForeground) {
				this.LineNumberMarginForeground = lineNumberMarginForeground;
				changeDetected = true;
			}
			string lineNumberFontFamilyName = (lineNumberStyle != null ? lineNumberStyle.FontFamilyName : null);
			FontFamily lineNumberMarginFontFamily = null;
			// A name matches only by exact ordinal comparison with an installed family's Source;
			// with no match the family stays null.
			if (lineNumberFontFamilyName != null) {
				foreach (FontFamily fontFamily in Fonts.SystemFontFamilies) {
					if (String.CompareOrdinal(fontFamily.Source, lineNumberFontFamilyName) == 0) {
						lineNumberMarginFontFamily = fontFamily;
						break;
					}
				}
			}
			if (this.LineNumberMarginFontFamily != lineNumberMarginFontFamily) {
				this.LineNumberMarginFontFamily = lineNumberMarginFontFamily;
				changeDetected = true;
			}
			// Convert from points (1/72 inch per unit) to WPF units (1/96 inch per unit)
			double lineNumberMarginFontSize = (lineNumberStyle != null ? lineNumberStyle.FontSize : 0) * 96 / 72;
			if (this.LineNumberMarginFontSize != lineNumberMarginFontSize) {
				this.LineNumberMarginFontSize = lineNumberMarginFontSize;
				changeDetected = true;
			}

			// Cache Plain Text brushes
			IHighlightingStyle plainTextStyle = styleRegistry[HighlightKeys.PlainText];
			Brush textMarginBackground = (plainTextStyle != null ? plainTextStyle.Background : null);
			if (this.PlainTextBackground != textMarginBackground) {
				this.PlainTextBackground = textMarginBackground;
				changeDetected = true;
			}
			Brush textMarginForeground = (plainTextStyle != null ? plainTextStyle.Foreground : null);
			if (this.PlainTextForeground != textMarginForeground) {
				this.PlainTextForeground = textMarginForeground;
				changeDetected = true;
			}
			string textFontFamilyName = (plainTextStyle != null ? plainTextStyle.FontFamilyName : null);
			FontFamily textMarginFontFamily = null;
			if (textFontFamilyName != null) {
				foreach (FontFamily fontFamily in Fonts.SystemFontFamilies) {
					if (String.CompareOrdinal(fontFamily.Source, textFontFamilyName) == 0) {
						textMarginFontFamily = fontFamily;
						break;
					}
				}
			}
			if (this.PlainTextFontFamily != textMarginFontFamily) {
				this.PlainTextFontFamily = textMarginFontFamily;
				changeDetected = true;
			}
			// Convert from points (1/72 inch per unit) to WPF units (1/96 inch per unit)
			double textMarginFontSize = (plainTextStyle != null ? plainTextStyle.FontSize : 0) * 96 / 72;
			if (this.PlainTextFontSize != textMarginFontSize) {
				this.PlainTextFontSize = textMarginFontSize;
				changeDetected = true;
			}

			// Cache Visible Whitespace brushes
			IHighlightingStyle visibleWhitespaceStyle = styleRegistry[HighlightKeys.VisibleWhitespace];
			Brush visibleWhitespaceForeground = (visibleWhitespaceStyle != null ? visibleWhitespaceStyle.Foreground : null);
			if (this.VisibleWhitespaceForeground != visibleWhitespaceForeground) {
				this.VisibleWhitespaceForeground = visibleWhitespaceForeground;
				changeDetected = true;
			}

			// Cache Current Line brushes
			IHighlightingStyle currentLineStyle = styleRegistry[HighlightKeys.CurrentLine];
			Brush currentLineBackround = (currentLineStyle != null ? currentLineStyle.Background : null);
			if (this.CurrentLineBackground != currentLineBackround) {
				this.CurrentLineBackground = currentLineBackround;
				changeDetected = true;
			}
			// With no style at all a translucent gray default is used; a style whose border is
			// None gives null instead of its border brush.
			Brush currentLineBorderBrush = (currentLineStyle != null ? (currentLineStyle.BorderStyle != HighlightingStyleLineStyle.None ? currentLineStyle.BorderBrush : null) : BrushFactory.GetSolidColorBrush(Color.FromArgb(48, 160, 160, 160)));
			if (this.CurrentLineBorderBrush != currentLineBorderBrush) {
				this.CurrentLineBorderBrush = currentLineBorderBrush;
				changeDetected = true;
			}

			// Cache Delimiter Matching brushes
			IHighlightingStyle delimiterMatchingStyle = styleRegistry[HighlightKeys.DelimiterMatching];
			// Falls back to the current-line border brush computed just above, so that step must
			// stay before this one.
			Brush delimiterMatchingBackround = (delimiterMatchingStyle != null ? delimiterMatchingStyle.Background : this.CurrentLineBorderBrush);
			if (this.DelimiterMatchingBackground != delimiterMatchingBackround) {
				this.DelimiterMatchingBackground = delimiterMatchingBackround;
				changeDetected = true;
			}

			// The run style caches are emptied on every call, whether or not a change was
			// detected.
			this.ClearCaches();

			return changeDetected;
		}

		/// <summary>
		/// Clears the cache of text run styles.
		/// </summary>
		internal void ClearCaches() {
			this.textRunPropertiesCacheRaw.Clear();
			this.textRunPropertiesCacheRaw0 = new KeyValuePair<IHighlightingStyle, TextRunStyle>(null, null);
			this.textRunPropertiesCacheRaw1 = new KeyValuePair<IHighlightingStyle, TextRunStyle>(null, null);
		}

		internal FontFamily LineNumberMarginFontFamily { get; private set; }

		internal double LineNumberMarginFontSize { get; private set; }

		internal Brush LineNumberMarginBackground { get; private set; }

		internal Brush LineNumberMarginForeground { get; private set; }

		internal FontFamily PlainTextFontFamily { get; private set; }

		internal double PlainTextFontSize { get; private set; }

		internal Brush PlainTextBackground { get; private set; }

		internal Brush PlainTextForeground { get; private set; }

		internal Brush VisibleWhitespaceForeground { get; private set; }

		/// <summary>
		/// Updates the caches to reflect the latest display settings.
		/// </summary>
		internal void InitializeDefaults(SyntaxEditor syntaxEditor) {
			// Cache default text run properties
			this.defaultTextRunProperties = new TextRunStyle(syntaxEditor, new Typeface(this.PlainTextFontFamily ?? syntaxEditor.FontFamily, syntaxEditor.FontStyle, syntaxEditor.FontWeight, syntaxEditor.FontStretch), (this.PlainTextFontSize > 0 ? this.PlainTextFontSize : syntaxEditor.FontSize), this.PlainTextForeground ?? syntaxEditor.Foreground ?? BrushFactory.GetSolidColorBrush(Colors.Black), null, null);
			// Both styles share the same rules: the editor's font family when PlainTextFontFamily
			// is null, and PlainTextFontSize only when it is positive. For the first style, the
			// foreground falls back from PlainTextForeground to the editor's Foreground and then
			// to black.
			this.defaultBlackTextRunProperties = new TextRunStyle(syntaxEditor, new Typeface(this.PlainTextFontFamily ?? syntaxEditor.FontFamily, syntaxEditor.FontStyle, syntaxEditor.FontWeight, syntaxEditor.FontStretch), (this.PlainTextFontSize > 0 ? this.PlainTextFontSize : syntaxEditor.FontSize), BrushFactory.GetSolidColorBrush(Colors.Black), null, null);

			// Clear the text run properties cache
			this.ClearCaches();
		}

		private TextRunStyle defaultBlackTextRunProperties;

		/// <summary>
		/// Rebuilt only in InitializeDefaults; UpdateFromStyles changes the PlainText values
		/// without touching this or the black variant.
		/// </summary>
		private TextRunStyle defaultTextRunProperties;
	}
}
