using System;

namespace dorbevo.Modelling.StateDiagrams
{
    #region StateDiagramsToolboxHelper
    /// <summary>
    /// Provides toolbox and toolbox support functionality
    /// for StateDiagramsDsl.
    /// </summary>
    /// <remarks>The class was defined as public non-sealed to enable
    /// inheritance scenarios.</remarks>
    public class StateDiagramsToolboxHelper : StateDiagramsToolboxHelperBase
    {
        #region Constructors
        /// <summary>
        /// Constructs a new StateDiagramsToolboxHelper instance.
        /// </summary>
        /// <param name="serviceProvider">A service provider reference.</param>
        public StateDiagramsToolboxHelper(IServiceProvider serviceProvider)
            : base(serviceProvider)
        { }
        #endregion
    }
    #endregion // StateDiagramsToolboxHelper
}
