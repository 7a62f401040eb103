/*
 * Validation extension registrar that accepts only the MEF validation extensions matching the
 * designer's shared extension filter.
 */
using Microsoft.VisualStudio.Modeling.Validation;
using Microsoft.VisualStudio.Modeling.ExtensionEnablement;

namespace dorbevo.Modelling.Components.DslPackage.ExtensionEnablement
{
	abstract class ComponentsDesignerValidationExtensionRegistrarBase : ValidationExtensionRegistrar
	{
		/// <summary>
		/// Get metadata filter for extension.
		/// </summary>
		protected override string MetadataFilter
		{
			// The debugger steps over this getter.
			[System.Diagnostics.DebuggerStepThrough]
			get { return global::dorbevo.Modelling.Components.ExtensionEnablement.ComponentsDesignerExtensionFilter.MefMetadataFilter; }
		}
	}
}
