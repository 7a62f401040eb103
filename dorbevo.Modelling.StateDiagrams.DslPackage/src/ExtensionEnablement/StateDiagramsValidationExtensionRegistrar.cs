using System.ComponentModel.Composition;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.ExtensionEnablement;

namespace dorbevo.Modelling.StateDiagrams.DslPackage.ExtensionEnablement
{
	/// <summary>
	/// StateDiagramsValidationExtensionRegistrarBase class.
	/// </summary>	
	internal abstract class StateDiagramsValidationExtensionRegistrarBase : ValidationExtensionRegistrar
	{
		#region Constructors and Destructor

		/// <summary>
		/// Default Constructor.
		/// </summary>
		protected StateDiagramsValidationExtensionRegistrarBase()
		{
		}
		#endregion

		#region IValidationExtensionRegistrar methods
		/// <summary>
		/// Gets the Metadata filter.
		/// </summary>
		/// <value>Filter for the extension modules.</value>
		protected override string MetadataFilter
		{
			// Only extensions whose metadata carries this key are picked up, so it must equal the
			// key StateDiagramsValidationExtensionAttribute publishes.
			[DebuggerStepThrough]
			get { return global::dorbevo.Modelling.StateDiagrams.ExtensionEnablement.StateDiagramsExtensionFilter.MefMetadataFilter; }
		}
		#endregion
	}

	/// <summary>
	/// StateDiagramsValidationExtensionRegistrar class.
	/// </summary>
	internal class StateDiagramsValidationExtensionRegistrar : StateDiagramsValidationExtensionRegistrarBase
	{
		/// <summary>
		/// Default Constructor.
		/// </summary>
		public StateDiagramsValidationExtensionRegistrar()
		{
		}
	}
}
