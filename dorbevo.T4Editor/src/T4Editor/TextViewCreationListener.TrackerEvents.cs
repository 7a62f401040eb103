using System;
using Microsoft.VisualStudio.Text.Editor;
using dorbevo.T4Editor.VSPackage;
using Support;

namespace T4Editor
{
    internal partial class TextViewTracker
    {
        /// <summary>
        /// The editor options changed: they are applied to the view again.
        /// </summary>
        private void OnOptionsChanged()
        {
            ApplyLineNumberOption();
        }

        /// <summary>
        /// The view closed: the tracker lets go of the view and the package.
        /// </summary>
        private void OnViewClosed(object sender, EventArgs e)
        {
            wpfTextView.Closed -= OnViewClosed;
            if (optionsChangedAttached)
            {
                EditorPackage.Instance.OptionsChanged -= OnOptionsChanged;
                optionsChangedAttached = false;
            }
        }

        /// <summary>
        /// Shows the line number margin when the editor options ask for line numbers.
        /// </summary>
        private void ApplyLineNumberOption()
        {
            var showLineNumbers = EditorPackage.Dte.get_Properties(StringResolver.ResolveString(501), StringResolver.ResolveString(526)).Item(nameof(T4EditorOptionPage.ShowLineNumbers)).Value;
            if ((bool)showLineNumbers)
                wpfTextView.Options.SetOptionValue(DefaultTextViewHostOptions.LineNumberMarginId, true);
        }
    }
}
