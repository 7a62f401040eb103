namespace QuaneniaSoftware.Windows.Media.Animation
{
    using System.Windows;

    /// <summary>
    /// Represents the base class for objects used to select a <see cref="Transition"/>.
    /// </summary>
    public abstract class TransitionSelector : DependencyObject
    {
        /// <summary>
        /// When overridden in a derived class, dertermines the <see cref="Transition"/> that should be used.
        /// </summary>
        /// <param name="presenter">The <see cref="TransitionPresenter"/>.</param>
        /// <param name="fromContent">The old content before the transition.</param>
        /// <param name="toContent">The new content after the transition.</param>
        /// <returns>A <see cref="Transition"/>.</returns>
        public virtual Transition SelectTransition(TransitionPresenter presenter, object fromContent, object toContent)
        {
            // A null result means no transition was chosen; derived classes override this to
            // choose one.
            return null;
        }
    }
}
