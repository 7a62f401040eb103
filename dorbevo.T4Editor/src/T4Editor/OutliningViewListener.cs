/*
 * Adds a navigation dropdown bar to T4 document views. The listener is exported through MEF for
 * the "dorbevoT4" content type and imports the editor adapter factory and outlining manager
 * services. The first time a view gets aggregate focus, the handler unsubscribes itself and
 * creates one DropdownBarClient in the view's property bag. The client is given the code window
 * found by GetCodeWindow, cast to a dropdown bar manager. GetCodeWindow goes from the view's COM
 * site to a service provider, then to the window frame, then to the code window. It releases each
 * raw interface pointer after wrapping it and returns null as soon as a step fails.
 */
namespace T4Editor
{
    using System;
    using System.ComponentModel.Composition;
    using System.Runtime.InteropServices;
    using System.Windows.Controls;
    using Microsoft.VisualStudio.OLE.Interop;
    using Microsoft.VisualStudio.Utilities;
    using Microsoft.VisualStudio.Text;
    using Microsoft.VisualStudio.Text.Adornments;
    using Microsoft.VisualStudio.Text.Classification;
    using Microsoft.VisualStudio.Text.Editor;
    using Microsoft.VisualStudio.Text.Formatting;
    using Microsoft.VisualStudio.Text.Operations;
    using Microsoft.VisualStudio.Text.Outlining;
    using Microsoft.VisualStudio.Text.Tagging;
    using Microsoft.VisualStudio.Editor;
    using Microsoft.VisualStudio.TextManager.Interop;
    using Microsoft.VisualStudio.Shell.Interop;
    using Microsoft.VisualStudio.Shell;

    [Export(typeof(IWpfTextViewCreationListener))]
    [ContentType("dorbevoT4")]
    [TextViewRole(PredefinedTextViewRoles.Document)]
    internal sealed partial class OutliningViewListener : IWpfTextViewCreationListener
    {

        /// <summary>
        /// Filled in by MEF composition; used to get the legacy view adapter and passed on to the
        /// dropdown client.
        /// </summary>
        [Import]
        private IVsEditorAdaptersFactoryService editorAdapterFactory = null;
        /// <summary>
        /// Filled in by MEF composition and passed to DropdownBarClient.
        /// </summary>
        [Import]
        private IOutliningManagerService outlineManager = null;

        // Attach the dropdown bar once the view receives focus
        private void ViewGotFocusHandler(object sender, EventArgs e)
        {
            // Failures are logged and swallowed so focus handling in the editor is not
            // interrupted.
            try
            {
                IWpfTextView textView = sender as IWpfTextView;
                // Unsubscribing first means the attach is tried only once per view, even if
                // creation below throws.
                textView.GotAggregateFocus -= ViewGotFocusHandler;

                // GetOrCreateSingletonProperty keys on the DropdownBarClient type, so a view gets
                // at most one client.
                textView.Properties.GetOrCreateSingletonProperty(() => new DropdownBarClient((IVsDropdownBarManager)GetCodeWindow(editorAdapterFactory.GetViewAdapter(textView)), textView, outlineManager, editorAdapterFactory));
            }
            catch (Exception ex)
            {
                Controls.AppDataLocation.Log(Support.StringResolver.ResolveString(23948), ex.Message);
            }
        }

        /// <summary>
        /// Returns null if the view has no site, the frame service fails, or the frame does not
        /// yield a code window.
        /// </summary>
        public static IVsCodeWindow GetCodeWindow(IVsTextView view)
        {
            // Get the view as an IObjectWithSite.
            IObjectWithSite objWithSite = view as IObjectWithSite;
            if (objWithSite == null)
            {
                // The object does not implement IObjectWithSite.
                return null;
            }

            // Initialy cast the server_object to a service provider interface.
            Guid iid_IServiceProvider = typeof(Microsoft.VisualStudio.OLE.Interop.IServiceProvider).GUID;
            IObjectWithSite objWithSiteTemp = objWithSite;
            IntPtr ipSite;
            // GetSite returns an AddRef'd pointer. The RCW made from it holds its own reference,
            // so the raw pointer is released in the finally block below.
            objWithSiteTemp.GetSite(ref iid_IServiceProvider, out ipSite);
            if (ipSite == IntPtr.Zero)
            {
                return null;
            }

            // Cast the pointer to the site to the IServiceProvider interface.
            Microsoft.VisualStudio.OLE.Interop.IServiceProvider sp = null;
            try
            {
                sp = Marshal.GetObjectForIUnknown(ipSite) as Microsoft.VisualStudio.OLE.Interop.IServiceProvider;
            }
            finally
            {
                Marshal.Release(ipSite);
            }
            if (sp == null)
            {
                return null;
            }

            Guid service_SVsWindowFrame = typeof(SVsWindowFrame).GUID;
            Guid service_IVsWindowFrame = typeof(IVsWindowFrame).GUID;

            // Query the window frame
            IntPtr piFrame = new IntPtr();
            // Asks the site's service provider for the window frame that hosts this view.
            int hr = sp.QueryService(ref service_SVsWindowFrame, ref service_IVsWindowFrame, out piFrame);
            if (Microsoft.VisualStudio.ErrorHandler.Failed(hr) || (piFrame == IntPtr.Zero))
            {
                return null;
            }

            IVsWindowFrame iVsWindowFrame = null;

            try
            {
                iVsWindowFrame = Marshal.GetObjectForIUnknown(piFrame) as IVsWindowFrame;
            }
            finally
            {
                Marshal.Release(piFrame);
            }

            Guid service_IVsCodeWindow = typeof(IVsCodeWindow).GUID;

            IntPtr piVsCodeWindow = new IntPtr();
            // Asks the frame's document view for IVsCodeWindow, which returns another raw pointer
            // that must be released.
            hr = iVsWindowFrame.QueryViewInterface(ref service_IVsCodeWindow, out piVsCodeWindow);
            if (Microsoft.VisualStudio.ErrorHandler.Failed(hr) || (piVsCodeWindow == IntPtr.Zero))
            {
                return null;
            }
            IVsCodeWindow iVsCodeWindow = null;

            try
            {
                iVsCodeWindow = Marshal.GetObjectForIUnknown(piVsCodeWindow) as IVsCodeWindow;

                // The finally block runs after the return value is taken, so the raw pointer is
                // released while the returned RCW keeps its own reference.
                return iVsCodeWindow;
            }
            finally
            {
                Marshal.Release(piVsCodeWindow);
            }
        }
    }
}
