namespace dorbevo.Modelling.UseCases
{
	/// <summary>
	/// The licence check the export watermark asks; the licensing is not part of the project, so it answers "not licensed".
	/// </summary>
	internal static class LicenseCheck
	{
		internal static bool IsLicensed()
		{
			return false;
		}
	}
}
