/*
 * Exports, through MEF, a tagger provider for the "dorbevoT4" content type that hands each buffer
 * one shared outlining tagger, passing it the imported outlining manager service.
 */
using System.ComponentModel.Composition;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Outlining;
using Microsoft.VisualStudio.Text.Tagging;
using Microsoft.VisualStudio.Utilities;

namespace T4Editor
{
    /// <summary>
    /// Gives template buffers their outlining regions; one tagger per buffer.
    /// </summary>
    [Export(typeof(ITaggerProvider))]
    [TagType(typeof(IOutliningRegionTag))]
    [ContentType("dorbevoT4")]
    internal sealed class OutliningTaggerProvider : ITaggerProvider
    {
        /// <summary>
        /// MEF fills this during composition; the null initializer only sets a default.
        /// </summary>
        [Import]
        internal IOutliningManagerService OutliningManagerService = null;

        public ITagger<T> CreateTagger<T>(ITextBuffer buffer) where T : ITag
        {
            // The tagger is cached in the buffer's property bag, so repeated calls for the same
            // buffer return one instance; the "as" cast yields null when T does not match.
            return buffer.Properties.GetOrCreateSingletonProperty(() => new OutliningTagger(buffer, OutliningManagerService)) as ITagger<T>;
        }
    }
}
