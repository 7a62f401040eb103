namespace GalleryCache
{
	/// <summary>
	/// Texts are fetched once, when the type is first used, by numeric index.
	/// </summary>
	internal static class StringResources
	{
		internal readonly static string SettingsKeyPath = Resources.ResourceStrings.GetString(203);
		internal readonly static string UserIdValueName = Resources.ResourceStrings.GetString(260);
		internal readonly static string LoginValueName = Resources.ResourceStrings.GetString(269);
		internal readonly static string PasswordEncryptedValueName = Resources.ResourceStrings.GetString(282);
	}
}
