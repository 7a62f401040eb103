using System;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.ActivityDiagram
{
    /// <summary>
    /// DocData subclass. This class is partial and may be extended to customize its behavior.
    /// </summary>
    internal partial class ActivityDocData : ActivityDocDataBase
    {
        /// <summary>
        /// Constructs a new ActivityDocData instance. 
        /// </summary>
        /// <param name="serviceProvider">A service provider from which services can be requested.</param>
        /// <param name="editorFactoryId">The editor factory guid this docdata will be created for</param>		
        public ActivityDocData(IServiceProvider serviceProvider, Guid editorFactoryId)
            : base(serviceProvider, editorFactoryId)
        {
        }
    }
}
