/*
 * Concrete validation extension registrar; it inherits its metadata filter unchanged from its
 * base.
 */
using Microsoft.VisualStudio.Modeling.Validation;
using Microsoft.VisualStudio.Modeling.ExtensionEnablement;

namespace dorbevo.Modelling.Components.DslPackage.ExtensionEnablement
{
	class ComponentsDesignerValidationExtensionRegistrar : ComponentsDesignerValidationExtensionRegistrarBase
	{
	}
}
