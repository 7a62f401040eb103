namespace GalleryCache
{
	/// <summary>
	/// Texts are fetched once, when the type is first used, by numeric index.
	/// </summary>
	internal static class StringResources
	{
		internal readonly static string FirstString = Resources.ResourceStrings.GetString(203);
		internal readonly static string SecondString = Resources.ResourceStrings.GetString(260);
		internal readonly static string ThirdString = Resources.ResourceStrings.GetString(269);
		internal readonly static string FourthString = Resources.ResourceStrings.GetString(282);
	}
}
