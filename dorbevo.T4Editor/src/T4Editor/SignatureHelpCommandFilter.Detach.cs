namespace T4Editor
{
    using System;

    internal sealed partial class SignatureHelpCommandFilter
    {
        /// <summary>
        /// The view closed or left the template content type: the filter leaves the command chain
        /// and lets go of the view.
        /// </summary>
        private void Detach(object sender, EventArgs e)
        {
            viewAdapter.RemoveCommandFilter(this);
            view.Closed -= Detach;
            view.TextBuffer.ContentTypeChanged -= OnContentTypeChanged;
            view.Properties.RemoveProperty(typeof(SignatureHelpCommandFilter));
        }
    }
}
