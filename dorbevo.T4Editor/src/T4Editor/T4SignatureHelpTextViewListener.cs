/*
 * Exported through MEF for document-role views of this content type, with the adapter factory,
 * signature help broker and navigator selector imported. On the view's first aggregate focus it
 * attaches a SignatureHelpCommandFilter, stored as a singleton view property so each view gets at
 * most one.
 */
namespace T4Editor
{
    using Microsoft.VisualStudio.Editor;
    using Microsoft.VisualStudio.Language.Intellisense;
    using Microsoft.VisualStudio.Text.Editor;
    using Microsoft.VisualStudio.Text.Operations;
    using Microsoft.VisualStudio.Utilities;
    using System;
    using System.ComponentModel.Composition;

    [Export(typeof(IWpfTextViewCreationListener)), ContentType("dorbevoT4"), TextViewRole(PredefinedTextViewRoles.Document), Name("T4 Signature Help controller")]
    internal partial class T4SignatureHelpTextViewListener : IWpfTextViewCreationListener
    {
        [Import]
        private IVsEditorAdaptersFactoryService editorAdaptersFactory;
        [Import]
        private ISignatureHelpBroker signatureHelpBroker;

        [Import]
        private ITextStructureNavigatorSelectorService navigatorSelectorService;

        private void OnGotAggregateFocus(object sender, EventArgs e)
        {
            try
            {
                IWpfTextView textView = sender as IWpfTextView;
                // Removing the handler first makes the setup run only once per view.
                textView.GotAggregateFocus -= OnGotAggregateFocus;
                textView.Properties.GetOrCreateSingletonProperty<SignatureHelpCommandFilter>(() => new SignatureHelpCommandFilter(editorAdaptersFactory.GetViewAdapter(textView), textView, navigatorSelectorService.GetTextStructureNavigator(textView.TextBuffer), signatureHelpBroker));
            }
            catch (Exception ex)
            {
                // Failures are logged with their message and swallowed so the focus event is not
                // disrupted.
                Controls.AppDataLocation.Log(Support.StringResolver.ResolveString(16061), ex.Message);
            }
        }
    }
}
