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
                // Only validation extensions whose export metadata carries the key
                // ActivityValidationExtensionAttribute publishes are picked up.
                return ActivityExtensionFilter.MefMetadataFilter;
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
