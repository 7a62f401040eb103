/*
 * Paints a background band behind the code-block text of T4 documents in Visual Studio.
 * BackgroundColorFixListener is exported through MEF for views of the "dorbevoT4" content type. It
 * imports the format map and classification registry services and declares an adornment layer
 * ordered before the text marker layer. Each BackgroundColorAdornment follows one view. On every
 * layout change it asks T4Tagger for tags over the visible range, pairs opening and closing block
 * tokens with a stack to get spans, and draws a rectangle on each line a span touches. The brush
 * is reread when classification formats change, and every event handler is detached when the view
 * closes or the buffer's content type changes.
 */
namespace T4Editor
{
    using System;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Media.TextFormatting;
    using System.Windows.Controls;
    using System.Windows.Shapes;
    using Microsoft.VisualStudio.OLE.Interop;
    using Microsoft.VisualStudio.Utilities;
    using Microsoft.VisualStudio.Text;
    using Microsoft.VisualStudio.Text.Adornments;
    using Microsoft.VisualStudio.Text.Classification;
    using Microsoft.VisualStudio.Text.Editor;
    using Microsoft.VisualStudio.Text.Formatting;
    using Microsoft.VisualStudio.Text.Operations;
    using Microsoft.VisualStudio.Text.Tagging;
    using Microsoft.VisualStudio.Editor;
    using System.Collections.Generic;
    using Microsoft.VisualStudio.Shell;
    using Microsoft.VisualStudio.Text.Outlining;
    using QuaneniaSoftware.Text.Lexing.Implementation;

    [Export(typeof(IWpfTextViewCreationListener))]
    [TextViewRole(PredefinedTextViewRoles.Document)]
    [ContentType("dorbevoT4")]
    internal sealed partial class BackgroundColorFixListener : IWpfTextViewCreationListener
    {
        /// <summary>
        /// Defines the adornment layer for the background color. This layer is placed
        /// before the text marker layer.
        /// </summary>
        [Export(typeof(AdornmentLayerDefinition))]
        [Name("t4BackgroundColorFix")]
        [TextViewRole(PredefinedTextViewRoles.Document)]
        [Order(Before = PredefinedAdornmentLayers.TextMarker)]
        internal AdornmentLayerDefinition BackgroundColorLayer;

        /// <summary>
        /// Filled in by MEF composition; the null initializer is replaced before the listener is
        /// used.
        /// </summary>
        [Import]
        private IClassificationFormatMapService classificationFormatMapService = null;
        /// <summary>
        /// Filled in by MEF composition, like the format map service above.
        /// </summary>
        [Import]
        private IClassificationTypeRegistryService classificationTypeRegistry = null;
    }

    /// <summary>
    /// Draws and refreshes the block background for a single view. The constructor subscribes to
    /// view, buffer and format-map events, and View_Closed releases all of them.
    /// </summary>
    internal class BackgroundColorAdornment
    {
        /// <summary>
        /// A single object shared by every instance and compared by reference. It marks the
        /// rectangles this class owns, so removal never touches other adornments in the layer.
        /// </summary>
        private static object adornmentTag;
        private IWpfTextView textView;
        private IClassificationFormatMap formatMap;
        private IClassificationTypeRegistryService classificationTypeRegistry;
        private IAdornmentLayer adornmentLayer;
        /// <summary>
        /// Cached from the format map so each repaint does not have to look it up. It is replaced
        /// whenever the classification mappings change.
        /// </summary>
        private Brush backgroundBrush;

        public BackgroundColorAdornment(IWpfTextView view, IClassificationFormatMap formatMap, IClassificationTypeRegistryService classificationTypeRegistry)
        {
            this.textView = view;
            this.formatMap = formatMap;
            this.classificationTypeRegistry = classificationTypeRegistry;

            // The layer is fetched by its resolved name once and reused for every rectangle this
            // view draws.
            this.adornmentLayer = view.GetAdornmentLayer(Support.StringResolver.ResolveString(24055));

            // Looks up the classification type through the registry cache and reads its background
            // brush. The cast to TextRunProperties is what exposes BackgroundBrush.
            this.backgroundBrush = ((TextRunProperties)this.formatMap.GetTextProperties(ClassificationTypeCache.DataCache(this.classificationTypeRegistry).GetClassificationType(Support.StringResolver.ResolveString(1596)))).BackgroundBrush;

            // View_Closed removes each of these subscriptions, so any handler added here must also
            // be removed there.
            this.formatMap.ClassificationFormatMappingChanged += ClassificationFormatMapping_Changed;
            this.textView.LayoutChanged += OnTextViewLayoutChanged;
            this.textView.Closed += View_Closed;

            // This handler is on the buffer, not the view, so it also fires when the content type
            // changes while the view stays open.
            this.textView.TextBuffer.ContentTypeChanged += ContentTypeChanged;
        }

        /// <summary>
        /// On classification format mapping change, updates the background brush.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event args</param>
        private void ClassificationFormatMapping_Changed(object sender, EventArgs e)
        {
            // Same lookup as in the constructor, so the next repaint uses the newly configured
            // color.
            this.backgroundBrush = ((TextRunProperties)this.formatMap.GetTextProperties(ClassificationTypeCache.DataCache(this.classificationTypeRegistry).GetClassificationType(Support.StringResolver.ResolveString(1596)))).BackgroundBrush;

            // Builds layout-changed arguments whose new or reformatted lines are all the current
            // TextViewLines. This forces every formatted line to be repainted with the new brush,
            // even though the view did not change.
            OnTextViewLayoutChanged(this, new TextViewLayoutChangedEventArgs(new ViewState(textView), new ViewState(textView), textView.TextViewLines, new List<ITextViewLine>()));
        }

        private void ContentTypeChanged(Object sender, ContentTypeChangedEventArgs e)
        {
            // Detaches only for a non-null new type whose name differs from the resolved one.
            // After that, layout changes no longer cause repainting.
            if (e.AfterContentType != null && e.AfterContentType.TypeName != Support.StringResolver.ResolveString(1596))
            {
                this.View_Closed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// On text view change, redraws the background of the reformatted lines.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event args</param>
        private void OnTextViewLayoutChanged(object sender, TextViewLayoutChangedEventArgs e)
        {
            // Any failure in tagging or geometry is logged and swallowed, so an exception here
            // never leaves the editor's layout pass.
            try
            {
                // Determine the code blocks to color
                List<SnapshotSpan> reformattedLineSpans = GetReformattedLineSpans(e.NewOrReformattedLines);

                // Each new or reformatted line is compared with each block span it intersects. A
                // span may cover the whole line or only part of it.
                foreach (ITextViewLine line in e.NewOrReformattedLines)
                {
                    foreach (SnapshotSpan span in reformattedLineSpans.Where(s => s.IntersectsWith(line.Extent)))
                    {
                        // The span's intersection with the line equals the line's full extent, so
                        // the block covers the line completely.
                        if (span.Intersection(line.Extent).Equals(line.Extent))
                        {
                            // The block covers the whole line
                            if (line.Extent.Length > 0)
                            {
                                ColorLine(line, line.Extent, this.backgroundBrush, true);
                            }
                            else if (line.Extent.End.Position < line.Snapshot.Length)
                            {
                                // An empty line that is not at the end of the snapshot gets a
                                // one-character span at its start, which covers its line break.
                                // This keeps blank lines inside a block banded, while an empty
                                // last line gets nothing.
                                ColorLine(line, new SnapshotSpan(line.Snapshot, line.Start.Position, 1), this.backgroundBrush, true);
                            }
                        }
                        else
                        {
                            // Clips the span to the line. Example: for a line over 100–140 and a
                            // span over 120–200, start is 120 and end is 140, and since end equals
                            // line.End the band runs to the right edge. For a span over 90–110,
                            // the band covers only 100–110.
                            SnapshotPoint start = span.Start > line.Start ? span.Start : line.Start;
                            SnapshotPoint end = span.End < line.End ? span.End : line.End;
                            ColorLine(line, new SnapshotSpan(start, end), this.backgroundBrush, end == line.End);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Controls.AppDataLocation.Log(Support.StringResolver.ResolveString(24084), ex.Message);
            }
        }

        /// <summary>
        /// Color line.
        /// </summary>
        /// <param name="line">Text line to adorn</param>
        /// <param name="matchingText">Span to color</param>
        /// <param name="brush">Highlight brush</param>
        /// <param name="drawFullLine">Indicates if the rest of the line should be drawn with highlight brush</param>
        private void ColorLine(ITextViewLine line, SnapshotSpan matchingText, Brush brush, bool drawFullLine)
        {
            double left = 0d;
            double width = 0d;

            // With a non-empty span, the marker geometry gives the left edge and natural width. An
            // empty span has no geometry, so the character bounds at its start are used instead.
            if (matchingText.Length > 0)
            {
                // Get the geometic space of the marker
                Geometry geometry = this.textView.TextViewLines.GetMarkerGeometry(matchingText);
                left = geometry.Bounds.Left;
                // Viewport width plus the right-most text coordinate is wide enough to reach past
                // the visible edge even when the view is scrolled horizontally.
                width = drawFullLine ? (this.textView.ViewportWidth + this.textView.MaxTextRightCoordinate) : geometry.Bounds.Width;
            }
            else
            {
                Microsoft.VisualStudio.Text.Formatting.TextBounds bounds = this.textView.TextViewLines.GetCharacterBounds(matchingText.Start);
                left = bounds.Left;
                width = drawFullLine ? (this.textView.ViewportWidth + this.textView.MaxTextRightCoordinate) : 0d;
            }

            // The vertical extent always comes from the line's Top and Height, so the band fills
            // the whole line height whatever the text's own bounds are.
            Geometry geometry2 = new RectangleGeometry(new Rect(left, line.Top, width, line.Height));

            // Create new rectangle
            Rectangle rectangle = new Rectangle() { Fill = brush };

            // Position rectangle
            Canvas.SetLeft(rectangle, geometry2.Bounds.Left);
            Canvas.SetTop(rectangle, geometry2.Bounds.Top);

            // Size rectangle
            rectangle.Width = width;
            rectangle.Height = line.Height;

            // Remove old adornments and draw the new one
            this.adornmentLayer.RemoveMatchingAdornments(matchingText, (element) => (element.Tag == BackgroundColorAdornment.adornmentTag));
            // TextRelative positioning ties the rectangle to the span, so the layer drops it when
            // that text is reformatted and the next layout change redraws it.
            this.adornmentLayer.AddAdornment(AdornmentPositioningBehavior.TextRelative, matchingText, BackgroundColorAdornment.adornmentTag, rectangle, null);
        }

        /// <summary>
        /// Returns the spans between matched block delimiters within the visible range, including
        /// blocks that open or close outside it. The list is empty when the tagger is unavailable.
        /// </summary>
        private List<SnapshotSpan> GetReformattedLineSpans(IList<ITextViewLine> newOrReformattedLines)
        {
            // Starts from the visible lines. The range is then widened to cover any reformatted
            // lines lying outside them.
            SnapshotPoint start = this.textView.TextViewLines.FirstVisibleLine.Start;
            SnapshotPoint end = this.textView.TextViewLines.LastVisibleLine.End;

            // Check reformatted lines for anything earlier
            if (newOrReformattedLines.Count > 0)
            {
                SnapshotPoint modifiedStart = newOrReformattedLines.First().Start;
                if (modifiedStart < start)
                {
                    start = modifiedStart;
                }

                SnapshotPoint modifiedEnd = newOrReformattedLines.Last().End;
                if (modifiedEnd > end)
                {
                    end = modifiedEnd;
                }
            }

            // Look for any unmatched block tags
            List<SnapshotSpan> unmatchedBlocks = new List<SnapshotSpan>();

            // Holds opening delimiter tags until a closing one is found; nested pairs match
            // innermost first.
            Stack<ITagSpan<T4Tag>> tagSpanStack = new Stack<ITagSpan<T4Tag>>();

            // Uses the tagger shared per buffer; when none is available, no spans are returned and
            // nothing is colored.
            T4Tagger classificationTagger = T4TaggerProvider.GetOrCreateTagger(this.textView.TextBuffer);

            if (classificationTagger != null)
            {
                IEnumerable<ITagSpan<T4Tag>> classifications = classificationTagger.GetTags(new NormalizedSnapshotSpanCollection(new SnapshotSpan(start, end)));

                // Start at first visible line and search forward until you get to the last visible
                foreach (var currentTag in classifications)
                {
                    // See if we are the start or the end of the block
                    if (currentTag.Tag.token.Key != null && currentTag.Tag.token.Key.StartsWith(Support.StringResolver.ResolveString(24137)))
                    {
                        // Check if it is an accending or descending tag
                        if (currentTag.Tag.token.Key.IndexOf(Support.StringResolver.ResolveString(24142)) > 0)
                        {
                            // Place accending tokens to merge around later
                            tagSpanStack.Push(currentTag);
                        }
                        else if (currentTag.Tag.token.Key.IndexOf(Support.StringResolver.ResolveString(24163)) > 0)
                        {

                            // store the inital start
                            if (tagSpanStack.Count == 0)
                            {
                                // A closing delimiter with no pending opener means the block began
                                // before the range. Its span therefore runs from the range start
                                // up to this delimiter.
                                unmatchedBlocks.Add(new SnapshotSpan(start, currentTag.Span.Start));
                            }
                            else
                            {
                                // If the block has been matched, it will be merged with the inital tag
                                var descendingArray = tagSpanStack.Pop();

                                // The span runs from the end of the opening tag to the start of
                                // the closing one, so the delimiters themselves stay uncolored.
                                unmatchedBlocks.Add(new SnapshotSpan(descendingArray.Span.End, currentTag.Span.Start));
                            }
                        }
                    }
                }

                // Openers still on the stack have no closer in range, so their blocks run to the
                // range end.
                while (tagSpanStack.Count != 0)
                {
                    var leftover = tagSpanStack.Pop();
                    unmatchedBlocks.Add(new SnapshotSpan(leftover.Span.End, end));
                }

                // No delimiters were found in range. If the first tag comes from the C# or VB
                // lexer, the whole range lies inside a code block and is colored.
                if (unmatchedBlocks.Count == 0)
                {
                    // We did not found any unmatched tags
                    // If the code is C# or VB, color the whole range
                    if (classifications.Any())
                    {
                        var firstTag = classifications.First();
                        if (((MergableToken)firstTag.Tag.token).Lexer is QuaneniaSoftware.Text.Languages.CSharp.Implementation.CSharpLexer || ((MergableToken)firstTag.Tag.token).Lexer is QuaneniaSoftware.Text.Languages.VB.Implementation.VBLexer)
                        {
                            unmatchedBlocks.Add(new SnapshotSpan(start, end));
                        }
                    }
                }
            }

            return unmatchedBlocks;
        }

        /// <summary>
        /// Also called from ContentTypeChanged. It only unsubscribes handlers and leaves existing
        /// rectangles in the layer.
        /// </summary>
        private void View_Closed(object sender, EventArgs e)
        {
            this.formatMap.ClassificationFormatMappingChanged -= ClassificationFormatMapping_Changed;
            this.textView.LayoutChanged -= OnTextViewLayoutChanged;
            this.textView.Closed -= View_Closed;

            this.textView.TextBuffer.ContentTypeChanged -= ContentTypeChanged;
        }

        /// <summary>
        /// Creates the shared tag object once for all instances.
        /// </summary>
        static BackgroundColorAdornment()
        {
            BackgroundColorAdornment.adornmentTag = new object();
        }
    }
}
