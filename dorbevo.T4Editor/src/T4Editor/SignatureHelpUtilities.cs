/*
 * Provides helpers for signature help in T4 buffers. One helper finds the word span next to a
 * tracking point from the T4 tagger's tags. Another turns text into plain text with a fixed chain
 * of regex rewrites followed by HTML decoding. A third tells whether the document's LL parse is at
 * least as new as a given snapshot.
 */
namespace T4Editor
{
    using QuaneniaSoftware.Text;
    using QuaneniaSoftware.Text.Parsing;
    using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
    using Microsoft.VisualStudio.Text;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Web;
    using ITextSnapshot = Microsoft.VisualStudio.Text.ITextSnapshot;
    using ITextSnapshotLine = Microsoft.VisualStudio.Text.ITextSnapshotLine;

    internal class SignatureHelpUtilities
    {
        /// <summary>
        /// Checks one character next to the point: the character before it when lookBehind is set,
        /// otherwise the character at it. At a line start (or line end in look-ahead) the probe
        /// span is empty. A returned tag span must hold a real word: a trimmed length above 1, or
        /// one non-punctuation character. For example, a single tag "Foo" is returned whole, while
        /// a single "(" falls through to the empty span.
        /// </summary>
        internal static ITrackingSpan GetWordSpan(ITrackingPoint point, bool lookBehind = true)
        {
            ITextSnapshotLine line = point.GetPoint(point.TextBuffer.CurrentSnapshot).GetContainingLine();
            int position = point.GetPosition(point.TextBuffer.CurrentSnapshot);

            int length = 0;
            if (lookBehind)
            {
                // step back one character unless the point is at the start of the line
                if (line.Start.Position != position)
                {
                    position--;
                    length = 1;
                }
            }
            else
            {
                if ((line.End.Position) > position)
                {
                    length = 1;
                }
            }

            T4Tagger tagger = T4TaggerProvider.GetOrCreateTagger(point.TextBuffer);
            // Without a tagger for the buffer the caller gets null, not an empty span.
            if ( tagger == null ) return null;
            var tags = tagger.GetTags(new NormalizedSnapshotSpanCollection(new SnapshotSpan(new SnapshotPoint(point.TextBuffer.CurrentSnapshot, position), length))); 

            int count = tags.Count();

            if (count == 1)
            {
                var tag = tags.First();
                var text = tag.Span.GetText();
                if ((text.Trim().Length > 1) || (text.Length == 1 && !char.IsPunctuation(text[0])))
                    return point.TextBuffer.CurrentSnapshot.CreateTrackingSpan(tag.Span, SpanTrackingMode.EdgeInclusive);
            }
            else if (count > 1)
            {
                var firstTag = tags.First();
                var firstText = firstTag.Span.GetText();
                string lastText = tags.Last().Span.GetText();

                // With several tags, for example "Foo" and "(", the first wins only when the last
                // is blank or a lone punctuation mark.
                if (lastText.Trim().Length == 0 || (lastText.Length == 1 && char.IsPunctuation(lastText[0])))
                {
                    if ((firstText.Trim().Length > 1) || (firstText.Length == 1 && !char.IsPunctuation(firstText[0])))
                        return point.TextBuffer.CurrentSnapshot.CreateTrackingSpan(firstTag.Span, SpanTrackingMode.EdgeInclusive);
                }
            }

            // The fallback is a zero-length span at the caller's original position, not the
            // stepped-back one.
            return point.TextBuffer.CurrentSnapshot.CreateTrackingSpan(point.GetPosition(point.TextBuffer.CurrentSnapshot), 0, SpanTrackingMode.EdgeInclusive, TrackingFidelityMode.Forward);
        }

        /// <summary>
        /// Null or empty input is returned unchanged. Otherwise five replacements run in order,
        /// each on the previous output, so reordering them changes the result. Three use Multiline
        /// so ^ and $ match at every line. Trimming and HTML decoding come last.
        /// </summary>
        internal static string CleanText(string text)
        {
            string result = text;

            if (!string.IsNullOrEmpty(result))
            {
                string original = result;
                result = Regex.Replace(original, Support.StringResolver.ResolveString(21939), Support.StringResolver.ResolveString(5869), RegexOptions.Multiline);
                result = Regex.Replace(result, Support.StringResolver.ResolveString(21948), Support.StringResolver.ResolveString(107), RegexOptions.Multiline);
                result = Regex.Replace(result, Support.StringResolver.ResolveString(21953), Support.StringResolver.ResolveString(5961), RegexOptions.None);
                result = Regex.Replace(result, Support.StringResolver.ResolveString(21970), Support.StringResolver.ResolveString(107), RegexOptions.Multiline);
                result = Regex.Replace(result, Support.StringResolver.ResolveString(21983), Support.StringResolver.ResolveString(5961), RegexOptions.None);
                result = result.Trim();
                result = HttpUtility.HtmlDecode(result);
            }

            return result;
        }

        /// <summary>
        /// Returns true only when the LL parse snapshot maps to a Visual Studio snapshot version at
        /// or above the given one. For example, a parse at version 7 checked against snapshot 7
        /// gives true, and against snapshot 8 gives false. A null snapshot, no document, non-LL
        /// parse data or no mapped version all give false.
        /// </summary>
        internal static bool IsParseCurrent(ITextSnapshot snapshot)
        {
            if (snapshot != null)
            {
                ICodeDocument document = DocumentUtilities.ResolveDocumentForSnapshot(snapshot);
                if (document != null)
                {
                    IParseData parseData = document.ParseData;
                    LLParseData llParseData = parseData as LLParseData;
                    if (llParseData != null)
                    {
                        int? version = (llParseData.Snapshot as QuaneniaSoftware.Text.Implementation.TextSnapshot).AccordingVSSnapShotVersion;
                        if (version != null)
                            return version.Value >= snapshot.Version.VersionNumber;
                    }
                }
            }
            return false;
        }
    }
}
