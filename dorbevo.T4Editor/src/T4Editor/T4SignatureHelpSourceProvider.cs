namespace T4Editor
{
    using Microsoft.VisualStudio.Language.Intellisense;
    using Microsoft.VisualStudio.Text;
    using Microsoft.VisualStudio.Utilities;
    using System.ComponentModel.Composition;

    [Export(typeof(ISignatureHelpSourceProvider)), ContentType("dorbevoT4"), Name("T4 Signature Help source"), Order(Before = "default")]
    internal partial class T4SignatureHelpSourceProvider : ISignatureHelpSourceProvider
    {
    }
}
