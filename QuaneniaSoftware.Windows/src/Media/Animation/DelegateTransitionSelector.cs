namespace QuaneniaSoftware.Windows.Media.Animation
{
    /// <summary>
    /// Represents a <see cref="TransitionSelector"/> for selecting transitions based on delegate code.
    /// </summary>
    public class DelegateTransitionSelector : TransitionSelector
    {
        /// <summary>
        /// May be null; SelectTransition then returns null instead of invoking it.
        /// </summary>
        private SelectTransitionCallback callback;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="DelegateTransitionSelector"/> class.
        /// </summary>
        public DelegateTransitionSelector()
            : this(null)
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="DelegateTransitionSelector"/> class.
        /// </summary>
        /// <param name="callback">The callback.</param>
        public DelegateTransitionSelector(SelectTransitionCallback callback)
        {
            // Assigned through the property, so any later change to the setter also applies at
            // construction.
            this.Callback = callback;
        }
        
        /// <summary>
        /// When overridden in a derived class, dertermines the <see cref="Transition"/> that should be used.
        /// </summary>
        /// <param name="presenter">The <see cref="TransitionPresenter"/>.</param>
        /// <param name="fromContent">The old content before the transition.</param>
        /// <param name="toContent">The new content after the transition.</param>
        /// <returns>A <see cref="Transition"/>.</returns>
        public override Transition SelectTransition(TransitionPresenter presenter, object fromContent, object toContent)
        {
            // Without a callback this selector chooses no transition, matching the base class
            // behavior.
            if (this.Callback != null)
                return this.Callback(presenter, fromContent, toContent);
            return null;
        }

        /// <summary>
        /// Gets or sets the <see cref="SelectTransitionCallback"/> delegate to handle the transition selection.
        /// </summary>
        /// <value>The callback.</value>
        public SelectTransitionCallback Callback
        {
            get { return this.callback; }
            set { this.callback = value; }
        }
    }
}
