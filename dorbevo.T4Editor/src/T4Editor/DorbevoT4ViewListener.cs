/*
 * Sets up editor support for dorbevoT4 document views, with services supplied by MEF imports. On a
 * view's first aggregate focus, the handler unhooks itself and attaches one ExpansionCommandFilter
 * to the view's property bag, through a ViewContext that holds the view and this listener.
 * Failures are logged, not thrown.
 */
using System;
using System.ComponentModel.Composition;
using Controls;
using Microsoft.VisualStudio.Language.Intellisense;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Utilities;
using Support;

namespace T4Editor
{        
    [Export(typeof(IWpfTextViewCreationListener))]
    [ContentType("dorbevoT4")]
    [TextViewRole(PredefinedTextViewRoles.Document)]
    internal partial class DorbevoT4ViewListener : IWpfTextViewCreationListener
    {
        #region Imports

        [Import]
        internal Microsoft.VisualStudio.Editor.IVsEditorAdaptersFactoryService EditorAdaptersFactory = null;

        [Import]
        internal ICompletionBroker CompletionBroker = null;

        [Import]
        internal Microsoft.VisualStudio.Shell.SVsServiceProvider ServiceProvider = null;

        [Import]
        internal ISmartIndentationService SmartIndentationService = null;
        #endregion

        void TextView_GotAggregateFocus(object sender, EventArgs e)
        {
            try
            {
                var context = new ViewContext();
                context.Listener = this;
                context.View = sender as IWpfTextView;

                // Unhooking first makes the setup run once per view.
                context.View.GotAggregateFocus -= TextView_GotAggregateFocus;

                // Because the singleton property is keyed by the filter type, a second call never
                // adds another filter to the same view.
                context.View.Properties.GetOrCreateSingletonProperty(new Func<ExpansionCommandFilter>(context.CreateCommandFilter));
            }
            catch (Exception ex)
            {
                AppDataLocation.Log(StringResolver.ResolveString(15179), ex.Message);
            }
        }

        private sealed partial class ViewContext
        {
            public IWpfTextView View;
            public DorbevoT4ViewListener Listener;
        }
    }
}
