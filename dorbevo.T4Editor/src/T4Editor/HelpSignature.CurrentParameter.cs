using System;
using Microsoft.VisualStudio.Language.Intellisense;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;

namespace T4Editor
{
    partial class HelpSignature
    {
        public ITrackingSpan ApplicableToSpan
        {
            get { return _applicableToSpan; }
            internal set { _applicableToSpan = value; }
        }

        public string Content
        {
            get { return _content; }
            internal set { _content = value; }
        }

        public string PrettyPrintedContent
        {
            // Falls back to Content until pretty-printed text has been set, so callers always get
            // some text.
            get { return _printContent ?? _content; }
            internal set { _printContent = value; }
        }

        public IParameter CurrentParameter
        {
            get { return _currentParameter; }
            internal set
            {
                // Setting the same parameter again, null included, raises no event.
                if (_currentParameter == value)
                    return;
                IParameter previous = _currentParameter;
                _currentParameter = value;
                // The handler is copied first so an unsubscribe between the null check and the
                // call cannot leave it null.
                var handler = _currentParameterChanged;
                if (handler != null)
                    handler(this, new CurrentParameterChangedEventArgs(previous, value));
            }
        }

        public event EventHandler<CurrentParameterChangedEventArgs> CurrentParameterChanged
        {
            add { _currentParameterChanged += value; }
            remove { _currentParameterChanged -= value; }
        }

        /// <summary>
        /// Selects the parameter the position is in, counted by the commas between the start of the
        /// applicable span and the position; a null position means the caret.
        /// </summary>
        internal void UpdateSelectedParameter(SnapshotPoint? position)
        {
            // Without parameters or an applicable span nothing can be selected.
            if (_parameters == null || _parameters.Count == 0 || _applicableToSpan == null)
            {
                CurrentParameter = null;
                return;
            }
            ITextSnapshot snapshot = _subjectBuffer.CurrentSnapshot;
            int start = _applicableToSpan.GetStartPoint(snapshot).Position;
            // The position may come from an older snapshot, so it is moved to the current one
            // before comparing with the span start.
            int end = (position ?? _textView.Caret.Position.BufferPosition).TranslateTo(snapshot, PointTrackingMode.Positive).Position;
            // A position left of the span start, such as the caret moved before the opening
            // bracket, selects nothing.
            if (end < start)
            {
                CurrentParameter = null;
                return;
            }
            // Every comma counts, nested or not. For "a, b, " two commas select the third
            // parameter; more commas than parameters select none.
            int commas = 0;
            foreach (char c in snapshot.GetText(start, end - start))
                if (c == ',')
                    commas++;
            CurrentParameter = commas < _parameters.Count ? _parameters[commas] : null;
        }

        private void OnSubjectBufferChanged(object sender, TextContentChangedEventArgs e)
        {
            UpdateSelectedParameter(null);
        }

        private void OnViewCaretPositionChanged(object sender, CaretPositionChangedEventArgs e)
        {
            UpdateSelectedParameter(e.NewPosition.BufferPosition);
        }

        private void OnSessionDismissed(object sender, EventArgs e)
        {
            // Unhooks all three handlers so the buffer, caret and session no longer call into this
            // signature.
            _subjectBuffer.Changed -= OnSubjectBufferChanged;
            _textView.Caret.PositionChanged -= OnViewCaretPositionChanged;
            ((ISignatureHelpSession)sender).Dismissed -= OnSessionDismissed;
        }
    }
}
