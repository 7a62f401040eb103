/*
 * Supplies the error tagger for dorbevoT4 buffers unless a setting read through DTE is true, in
 * which case no tagger is given.
 */
using System.ComponentModel.Composition;
using Microsoft.VisualStudio.Text.Tagging;
using Microsoft.VisualStudio.Utilities;
using Microsoft.VisualStudio.Text;
using Support;

namespace T4Editor
{
    [Export(typeof(ITaggerProvider))]
    [ContentType("dorbevoT4")]
    [TagType(typeof(ErrorTag))]
    class ErrorTaggerProvider : ITaggerProvider
    {
        public ITagger<T> CreateTagger<T>(Microsoft.VisualStudio.Text.ITextBuffer buffer)
            where T : ITag
        {
            if (!(bool)dorbevo.T4Editor.VSPackage.EditorPackage.Dte.get_Properties(StringResolver.ResolveString(501), StringResolver.ResolveString(526)).Item(StringResolver.ResolveString(21996)).Value)
            {
                ErrorTagger tagger = null;
                // One tagger per buffer is kept in the buffer's properties, so every request for
                // that buffer gets the same instance; the cast gives null when T is not ErrorTag.
                tagger = ((IPropertyOwner)buffer).Properties.GetOrCreateSingletonProperty(() => new ErrorTagger(buffer));
                return tagger as ITagger<T>;
            }
            return null;
        }
    }
}
