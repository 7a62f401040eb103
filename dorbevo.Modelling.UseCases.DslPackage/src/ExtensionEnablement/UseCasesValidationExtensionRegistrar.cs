using System.ComponentModel.Composition;
using Microsoft.VisualStudio.Modeling.ExtensionEnablement;
using MsVs = Microsoft.VisualStudio;

namespace dorbevo.Modelling.UseCases.ExtensionEnablement
{
	/// <summary>
	/// UseCasesValidationExtensionRegistrar class
	/// </summary>
	internal class UseCasesValidationExtensionRegistrar : UseCasesValidationExtensionRegistrarBase
	{
		public UseCasesValidationExtensionRegistrar()
		{ }
	}

	/// <summary>
	/// ValidationMethod registrar that declares the validation methods and associated
	/// categories contributed by extensions.
	/// </summary>
	internal abstract class UseCasesValidationExtensionRegistrarBase : ValidationExtensionRegistrar
	{
		/// <summary>
		/// Gets the text used to filter this registrar.
		/// </summary>
		protected override string MetadataFilter
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The registrar filters on this metadata key, so only extensions exported with
				// UseCasesValidationExtensionAttribute, which publishes it, are picked up.
				return UseCasesExtensionFilter.MefMetadataFilter;
			}
		}
	}
}
