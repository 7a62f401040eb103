/*
 * Gives views of T4 buffers a BraceHighlighter tagger, shared per buffer, unless the
 * DisableAsyncMode option is set.
 */
#region Using Directives

using System.ComponentModel.Composition;

using Microsoft.VisualStudio.Language.Intellisense;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Tagging;
using Microsoft.VisualStudio.Utilities;
using dorbevo.T4Editor.VSPackage;

#endregion


namespace T4Editor
{
    [Export(typeof(IViewTaggerProvider))]
    [ContentType("dorbevoT4")]
    [TagType(typeof(TextMarkerTag))]
    internal sealed class T4MarkerTaggerProvider : IViewTaggerProvider
    {
        public ITagger<T> CreateTagger<T>(ITextView view, ITextBuffer buffer) where T : ITag
        {
            if (view == null)
                return null;

            if(buffer == null)
                return null;

            // Only the view's own top buffer with the T4 content type gets a tagger.
            if (buffer != view.TextBuffer || buffer.ContentType.TypeName != Constants.T4ContentTypeName)
                return null;
            
            // The option's value is cast straight to bool; true means no tagger.
            if((bool)EditorPackage.Dte.get_Properties("TextEditor", "dorbevoT4").Item("DisableAsyncMode").Value)
                return null;


            // One BraceHighlighter is kept per buffer; the as cast gives null when T doesn't
            // match.
            return buffer.Properties.GetOrCreateSingletonProperty<BraceHighlighter>(
                delegate
                    {
                        return new BraceHighlighter(view);
                    }) as ITagger<T>;
        }
    }
}
