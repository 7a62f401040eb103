using Microsoft.VisualStudio.Modeling.Diagrams;


#pragma warning disable RECS0154 // Parameter is never used

namespace dorbevo.Modelling.StateDiagrams
{
    /// <summary>
    /// Mouse action.  
    /// </summary>
    public class CtrlDragMouseAction : MouseAction
    {
        /// <summary>
        /// Set only by the constructor; this class never reads or changes it.
        /// </summary>
        FlowElement original = null;

        public CtrlDragMouseAction(FlowElement element)
        {
        original = element;
        }

        /// <summary>
        /// Adds no behaviour of its own; a drag completes exactly as in the base MouseAction.
        /// </summary>
        protected override void OnDragCompleted(MouseActionEventArgs e)
        {
            base.OnDragCompleted(e);
        }

       /// <summary>
       /// Releases the resources used by this instance.
       /// </summary>
       /// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Holds nothing extra to release, so disposal is left entirely to the base class.
            base.Dispose(disposing);
        }
    }
}
