/*
 * Supplies error taggers for the dorbevoT4 content type. It reads a Boolean DTE property named by
 * StringResolver keys, and when that property is true it creates no tagger.
 */
namespace T4Editor
{
  using Microsoft.VisualStudio.Text;
  using Microsoft.VisualStudio.Text.Tagging;
  using Microsoft.VisualStudio.Utilities;
  using Support;
  using System.ComponentModel.Composition;
  using dorbevo.T4Editor.VSPackage;
#pragma warning disable 67

  [TagType(typeof(ErrorTag))]
  [Export(typeof(ITaggerProvider))]
  [ContentType("dorbevoT4")]
  internal class ErrorTaggerProvider2 : ITaggerProvider {
    public ITagger<T> CreateTagger<T>(ITextBuffer textBuffer) where T : ITag {
      var T4Setup = EditorPackage.Dte.get_Properties(StringResolver.ResolveString(501), StringResolver.ResolveString(526)).Item(StringResolver.ResolveString(21996));
      if ((bool)T4Setup.Value) {
        return null;
      }

      // The buffer keeps one ErrorTagger2 as a singleton property, shared by every caller. The
      // 'as' cast returns null when ErrorTagger2 does not implement ITagger<T> for the requested
      // T.
      return textBuffer.Properties.GetOrCreateSingletonProperty<ErrorTagger2>(() => new ErrorTagger2(textBuffer)) as ITagger<T>;
    }
  }
}
