namespace dratenix.Dsl.ExtensionEnablement
{
	/// <summary>
	/// Holds only the shared MEF metadata name used to match extensions to this DSL.
	/// </summary>
	public sealed class dratenixExtensionFilter
	{
		/// <summary>
		/// Default metadata filter name
		/// </summary>
		public const string MefMetadataFilter = "dratenixExtensionFilter";
	}
}
