/*
 * Each property reads its string anew from the domain model's shared resource manager, with nested
 * classes grouping keys by consumer; nothing is cached, so the current UI culture applies at each
 * read.
 */
namespace dorbevo.Modelling.ActivityDiagram
{
	/// <summary>
	/// Strings of the package, read from the domain model's resources.
	/// </summary>
	internal static class Resources
	{
		internal static class Licensing
		{
			internal static string NotACommercialVersion { get { return ActivityDomainModel.SingletonResourceManager.GetString("NotACommercialVersion"); } }
		}

		internal static class ActivityCommandSet
		{
			/// <summary>
			/// A missing key returns null, not an exception.
			/// </summary>
			internal static string SelectFileName { get { return ActivityDomainModel.SingletonResourceManager.GetString("SelectFileName"); } }
			internal static string SuggestedImageExtension { get { return ActivityDomainModel.SingletonResourceManager.GetString("SuggestedImageExtension"); } }
			internal static string DialogFilterForImageStorage { get { return ActivityDomainModel.SingletonResourceManager.GetString("DialogFilterForImageStorage"); } }
		}
	}
}
