/*
 * Names the MEF metadata key that marks use-case extensions. Its text equals the
 * UseCasesExtensionFilter property that each of the three export attributes exposes as metadata.
 */
using System.ComponentModel.Composition;
using Microsoft.VisualStudio.Modeling.Diagrams.ExtensionEnablement;
using Microsoft.VisualStudio.Modeling.ExtensionEnablement;
using Microsoft.VisualStudio.Modeling.Validation;

namespace dorbevo.Modelling.UseCases.ExtensionEnablement
{
    #region ExtensionFilter Definition
    public sealed class UseCasesExtensionFilter
    {
        public const string MefMetadataFilter = "UseCasesExtensionFilter";
    }
    #endregion
}
