/*
 * Attaches a snippet expansion client to each document-role text view of the "dorbevoT4" content
 * type, which MEF finds through the exported listener. When a view first gains aggregate focus,
 * GotFocus builds a SnippetExpansionClient from the imported editor services and stores it in that
 * view's property bag.
 */
namespace T4Editor
{
    using System;
    using System.ComponentModel.Composition;
    using Controls;

    using Microsoft.VisualStudio.Editor;
    using Microsoft.VisualStudio.OLE.Interop;
    using Microsoft.VisualStudio.Shell.Interop;
    using Microsoft.VisualStudio.Text;
    using Microsoft.VisualStudio.Text.Editor;
    using Microsoft.VisualStudio.Text.Outlining;
    using Microsoft.VisualStudio.Utilities;

    [Export(typeof(IWpfTextViewCreationListener))]
    [ContentType("dorbevoT4")]
    [TextViewRole(PredefinedTextViewRoles.Document)]
    partial class T4TextViewCreationListener : IWpfTextViewCreationListener
    {
        /// <summary>
        /// Passed with the outlining and smart-indentation imports into every
        /// SnippetExpansionClient this listener creates.
        /// </summary>
        [Import(typeof(IVsEditorAdaptersFactoryService))]
        internal IVsEditorAdaptersFactoryService EditorAdaptersFactory = null;
        [Import]
        internal IOutliningManagerService OutliningManager = null;
        [Import(typeof(Microsoft.VisualStudio.Text.Editor.ISmartIndentationService))]
        internal ISmartIndentationService SmartIndentation;

        private void GotFocus(object sender, EventArgs e)
        {
            // Any exception is logged with its message under a fixed identifier instead of
            // propagating into the editor's focus handling.
            try
            {
                var view = sender as IWpfTextView;
                // Unsubscribing first makes this run once per view. GetOrCreateSingletonProperty
                // still returns any client already stored for the view instead of creating a
                // second one.
                view.GotAggregateFocus -= GotFocus;
                view.Properties.GetOrCreateSingletonProperty(() => new SnippetExpansionClient(view, EditorAdaptersFactory, SmartIndentation, OutliningManager));
            }
            catch (Exception ex) { AppDataLocation.Log("BF633C5B-8FA7-4CAA-A005-2AC3D3A0E607", new object[] { ex.Message }); }
        }
    }  //T4TextViewCreationListener
}
