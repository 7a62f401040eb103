using Microsoft.VisualStudio.Modeling.ExtensionEnablement;
using System.Diagnostics;

namespace dorbevo.Modelling.ActivityDiagram.ExtensionEnablement
{
    internal abstract partial class ActivityValidationExtensionRegistrarBase : ValidationExtensionRegistrar
    {
        /// <summary>
        /// The metadata filter to use to find validation extensions.
        /// </summary>
        protected override string MetadataFilter
        {
            [DebuggerStepThrough]
            get
            {
                // Only validation extensions whose export metadata has Domain set to
                // ActivityDiagram are picked up. The match is on this exact string.
                return "Domain=ActivityDiagram";
            }
        }
    }

    /// <summary>
    /// Registrar for the validation extensions of the activity diagram.
    /// </summary>
    internal class ActivityValidationExtensionRegistrar : ActivityValidationExtensionRegistrarBase
    {
        public ActivityValidationExtensionRegistrar()
        {
        }
    }
}
