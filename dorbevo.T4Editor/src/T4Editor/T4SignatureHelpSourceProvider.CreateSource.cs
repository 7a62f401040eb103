namespace T4Editor
{
    using Microsoft.VisualStudio.Language.Intellisense;
    using Microsoft.VisualStudio.Text;

    internal partial class T4SignatureHelpSourceProvider
    {
        public ISignatureHelpSource TryCreateSignatureHelpSource(ITextBuffer textBuffer)
        {
            // One source per buffer, kept in its properties and reused.
            return textBuffer.Properties.GetOrCreateSingletonProperty(() => new SignatureHelpSource());
        }
    }
}
