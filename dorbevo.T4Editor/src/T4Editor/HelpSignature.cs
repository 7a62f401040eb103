/*
 * Holds one signature for a signature help session, exposing its text, documentation, parameters
 * and applicable span through ISignature. The constructor stores the buffer and view, sets the
 * content and documentation, and then subscribes to the buffer's Changed event, the caret's
 * PositionChanged event and the session's Dismissed event. Those event sources keep this object
 * reachable for as long as the handlers stay attached.
 */
using System;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Language.Intellisense;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Text;

namespace T4Editor
{
    partial class HelpSignature : ISignature
    {
        Microsoft.VisualStudio.Text.ITextBuffer _subjectBuffer;
        Microsoft.VisualStudio.Text.Editor.ITextView _textView;
        IParameter _currentParameter;
        EventHandler<CurrentParameterChangedEventArgs> _currentParameterChanged;
        ITrackingSpan _applicableToSpan;
        string _content;
        string _documentation;
        ReadOnlyCollection<IParameter> _parameters;
        string _printContent;

        internal HelpSignature(ISignatureHelpSession session, Microsoft.VisualStudio.Text.ITextBuffer subjectBuffer, Microsoft.VisualStudio.Text.Editor.ITextView view, string content, string doc)
        {
            _subjectBuffer = subjectBuffer;
            _textView = view;
            Content = content;
            SetDocumentation(doc);

            _subjectBuffer.Changed += OnSubjectBufferChanged;
            _textView.Caret.PositionChanged += OnViewCaretPositionChanged;
            session.Dismissed += OnSessionDismissed;
        }

        /// <summary>
        /// Because this is an explicit interface implementation, the documentation can be read only
        /// through an ISignature reference, while code in this assembly writes it through
        /// SetDocumentation.
        /// </summary>
        string ISignature.Documentation
        {
            get { return _documentation; }
        }

        internal void SetDocumentation(string documentation)
        {
            _documentation = documentation;
        }

        /// <summary>
        /// This stays null until the creator assigns it. Both creators in this code assign a list,
        /// possibly empty, right after construction.
        /// </summary>
        public ReadOnlyCollection<IParameter> Parameters
        {
            get { return _parameters; }
            internal set { _parameters = value; }
        }
    }
}
