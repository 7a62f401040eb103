using System;
using System.ComponentModel.Composition;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Utilities;
using dorbevo.T4Editor.VSPackage;

namespace T4Editor
{
    #region Text view creation listener
    /// <summary>
    /// Exports the <see cref="IWpfTextViewCreationListener"/> that attaches a tracker
    /// on the event of a <see cref="IWpfTextView"/>'s creation
    /// </summary>
    [ContentType("dorbevoT4")]
    [Export(typeof(IWpfTextViewCreationListener))]
    [TextViewRole(PredefinedTextViewRoles.Document)]
    internal class T4TextViewCreationListener2 : IWpfTextViewCreationListener
    {
        /// <summary>
        /// Called when a text view having matching roles is created over a text data model having a matching content type.
        /// </summary>
        public void TextViewCreated(IWpfTextView textView)
        {
            // Nothing keeps the tracker; it is held only through the event handlers it subscribes
            // in its constructor.
            new ViewCreationContext() { TextView = textView }.CreateTracker();
        }

        private sealed class ViewCreationContext
        {
            public IWpfTextView TextView;

            public TextViewTracker CreateTracker()
            {
                return new TextViewTracker(TextView);
            }
        }
    }
    #endregion //Text view creation listener

    internal partial class TextViewTracker
    {
        private IWpfTextView wpfTextView;
        private bool optionsChangedAttached;

        internal TextViewTracker(IWpfTextView textView)
        {
            wpfTextView = textView;
            // Listens for the view closing so the tracker can release its subscriptions.
            wpfTextView.Closed += new EventHandler( OnViewClosed );

            // The package may not be loaded yet, in which case option changes are not tracked. The
            // flag records whether there is a handler to unhook later.
            if (EditorPackage.Instance != null)
            {
                EditorPackage.Instance.OptionsChanged += new Action(OnOptionsChanged);
                optionsChangedAttached = true;
            }
            ApplyLineNumberOption();
        }
    }
}
