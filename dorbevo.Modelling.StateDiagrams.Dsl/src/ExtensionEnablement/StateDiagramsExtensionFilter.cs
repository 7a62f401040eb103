namespace dorbevo.Modelling.StateDiagrams.ExtensionEnablement
{

	/// <summary>
	/// This class declares the value of the <see cref="StateDiagramsExtensionFilter"/>
	/// metadata property for use as criteria by the Managed Extensibility Framework (MEF).
	/// </summary>
	public sealed class StateDiagramsExtensionFilter
	{
		/// <summary>
		/// A filter criterion for matching a <see cref="StateDiagramsDomainModel"/> extension.
		/// </summary>
		public const string MefMetadataFilter = "StateDiagramsExtensionFilter";

	}
}
