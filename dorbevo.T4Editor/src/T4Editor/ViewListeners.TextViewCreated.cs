namespace T4Editor
{
    using Microsoft.VisualStudio.Text.Editor;

    internal partial class DorbevoT4ViewListener
    {
        /// <summary>
        /// The command filter is set up on the view's first focus.
        /// </summary>
        public void TextViewCreated(IWpfTextView textView)
        {
            textView.GotAggregateFocus += TextView_GotAggregateFocus;
        }

        private sealed partial class ViewContext
        {
            public ExpansionCommandFilter CreateCommandFilter()
            {
                // The filter gets both the view adapter and the WPF view it belongs to.
                return new ExpansionCommandFilter(Listener.EditorAdaptersFactory.GetViewAdapter(View), View, Listener);
            }
        }
    }

    internal sealed partial class BackgroundColorFixListener
    {
        public void TextViewCreated(IWpfTextView textView)
        {
            // The adornment is created per view and no reference is kept here.
            new BackgroundColorAdornment(textView, classificationFormatMapService.GetClassificationFormatMap(textView), classificationTypeRegistry);
        }
    }

    internal sealed partial class OutliningViewListener
    {
        /// <summary>
        /// The dropdown bar is attached on the view's first focus.
        /// </summary>
        public void TextViewCreated(IWpfTextView textView)
        {
            textView.GotAggregateFocus += ViewGotFocusHandler;
        }
    }

    internal partial class T4SignatureHelpTextViewListener
    {
        public void TextViewCreated(IWpfTextView textView)
        {
            // Signature help is hooked up on focus, not at view creation.
            textView.GotAggregateFocus += OnGotAggregateFocus;
        }
    }

    partial class T4TextViewCreationListener
    {
        public void TextViewCreated(IWpfTextView textView)
        {
            // Setup runs on focus, not at view creation.
            textView.GotAggregateFocus += GotFocus;
        }
    }
}
