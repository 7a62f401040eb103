/*
 * Concrete command extension registrar; it adds nothing and takes its command set GUID, starting
 * ID and metadata filter from dratenixCommandExtensionRegistrarBase, so any change to those values
 * belongs in the base class.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.VisualStudio.Modeling.Shell;

namespace dratenix.DslPackage.ExtensionEnablement
{
	[SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "This is a generated file.")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "This is a generated file.")]
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "This is a generated file.")]
	internal class dratenixCommandExtensionRegistrar : dratenixCommandExtensionRegistrarBase
	{
	}
}
