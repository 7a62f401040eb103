using System;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Shell;

namespace dorbevo.Modelling.StateDiagrams.DslPackage
{
    /// <summary>
    /// Class that creates the editor factory for StateDiagramsDocData / StateDiagramsDocView.
    /// </summary>
    [Guid("0ad2e013-fdf0-4132-937b-eea4b38cd76a")]
    class StateDiagramsEditorFactory : StateDiagramsEditorFactoryBase
    {
        #region Constructors
        /// <summary>
        /// Creates an instance
        /// </summary>
        /// <param name="serviceProvider">Service provider</param>
        public StateDiagramsEditorFactory(IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
        }
        #endregion
    }
}
