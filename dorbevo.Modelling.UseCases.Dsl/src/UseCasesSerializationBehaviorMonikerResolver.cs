#region Resources

namespace dorbevo.Modelling.UseCases
{
	using Microsoft.VisualStudio.Modeling;

	/// <summary>
	/// Moniker resolver for UseCases serialization.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("DSL Tools", "2.0.0.0")]
	public class UseCasesSerializationBehaviorMonikerResolver : UseCasesSerializationBehaviorMonikerResolverBase
	{
		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		public UseCasesSerializationBehaviorMonikerResolver(Store store, DomainXmlSerializerDirectory directory)
			: base(store, directory)
		{
		}
		#endregion
	}
	#endregion
}
