using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Modeling.ExtensionEnablement;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Shell;

namespace dorbevo.Modelling.ClassDiagrams.DslPackage.ExtensionEnablement
{
    /// <summary>
    /// The suppression covers the wide set of modelling and shell types this registrar base depends
    /// on. Subclasses inherit the filter below, so only extensions whose assembly metadata matches
    /// ContainsDsl100Filter get the compliance check at load time.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]    
    internal abstract class ClassDiagramsValidationExtensionRegistrarBase : ValidationExtensionRegistrar
    {
        /// <summary>
        /// By changing the filter value, you can force compliance check for extension packages
        /// that have specific metadata associated with their assembly descriptor (strongNameSignature)
        /// in the .vsix (or .vsixmanifest)
        /// </summary>
        protected override string MetadataFilter { [System.Diagnostics.DebuggerStepThrough] get { return ContainsDsl100Filter; } }
    }

    /// <summary>A once-per-domain singleton that performs custom Dsl validation on extensions at load time.</summary>
    internal class ClassDiagramsValidationExtensionRegistrar : ClassDiagramsValidationExtensionRegistrarBase
    {
    }
}
