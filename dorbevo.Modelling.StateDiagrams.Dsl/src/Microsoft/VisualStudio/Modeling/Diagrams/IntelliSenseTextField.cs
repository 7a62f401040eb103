using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Microsoft.VisualStudio.TextTemplating;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>
    /// Internally used class, change the TextField edit behaviour
    /// </summary>
    public class IntelliSenseTextField : TextField
    {
        /// <summary>
        /// Initialize a new instance of IntelliSenseTextField
        /// </summary>
        /// <param name="name">Name of TextField</param>
        public IntelliSenseTextField(string name)
            : base(name)
        {
        }

        /// <summary>
        /// OnBeginEdit
        /// </summary>
        /// <param name="e">DiagramItemEventArgs</param>
        protected override void OnBeginEdit(DiagramItemEventArgs e)
        {
            // Editing begins exactly as in TextField; this override is the hook where different
            // edit behaviour would go.
            base.OnBeginEdit(e); 
        }

    }
}
