using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.ExtensionEnablement;
using dratenix.DslPackage.ExtensionEnablement;
using App.Strings;

namespace dratenix.DslPackage.ExtensionEnablement
{
	#region dratenixValidationExtensionRegistrar
	/// <summary>
	/// dratenixValidationExtensionRegistrar
	/// This class tracks and enables Validation Methods
	/// </summary>
	internal abstract class dratenixValidationExtensionRegistrarBase : ValidationExtensionRegistrar
	{
		/// <summary>
		/// Metadata filter for the tracked validation extensions
		/// </summary>
		protected override string MetadataFilter
		{
			// Validation extensions are picked up only if their metadata matches this filter
			// string from the string table.
			[DebuggerStepThrough]
			get { return StringResources.GetString(983); }
		}
	}

	/// <summary>
	/// dratenixValidationExtensionRegistrar
	/// This class tracks and enables Validation Methods
	/// </summary>
	internal class dratenixValidationExtensionRegistrar : dratenixValidationExtensionRegistrarBase
	{
	}
	#endregion
}
