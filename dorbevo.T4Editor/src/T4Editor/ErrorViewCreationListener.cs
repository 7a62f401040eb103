/*
 * Gives each document view of dorbevoT4 content one error manager when the view is created,
 * handing it the services that MEF imports into this listener.
 */
using System.ComponentModel.Composition;

using System.Windows;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Adornments;
using Microsoft.VisualStudio.Text.Classification;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Formatting;
using Microsoft.VisualStudio.Text.Outlining;
using Microsoft.VisualStudio.Utilities;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Editor;

namespace T4Editor
{
    /// <summary>
    /// Applies only to document views of dorbevoT4 content; other roles such as previews get no
    /// error manager.
    /// </summary>
    [Export(typeof(IWpfTextViewCreationListener))]
    [ContentType("dorbevoT4")]
    [TextViewRole(PredefinedTextViewRoles.Document)]
    internal class ErrorViewCreationListener : IWpfTextViewCreationListener
    {
        /// <summary>
        /// MEF fills these fields when it composes the listener, before TextViewCreated is called.
        /// </summary>
        [Import]
        internal IErrorProviderFactory errorProviderFactory;
        [Import]
        internal SVsServiceProvider serviceProvider;
        [Import]
        private IOutliningManagerService outliningManagerService;
        [Import]
        internal IVsEditorAdaptersFactoryService adaptersFactory;
        public void TextViewCreated(IWpfTextView textView)
        {
            // The manager is stored in the view's properties, so a second call for the same view
            // reuses it.
            textView.Properties.GetOrCreateSingletonProperty(() => new TemplateErrorManager(textView, this.errorProviderFactory, this.serviceProvider, this.outliningManagerService, this.adaptersFactory));
        }
    }
}
