namespace T4Editor
{
	internal enum ScanMode
	{
		/// <summary>
		/// Unset is 0, so it is the default value.
		/// </summary>
		Unset = 0,
		Set = 1,
	}
}
