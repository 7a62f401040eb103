namespace T4Editor
{
	internal enum RenderMode
	{
		/// <summary>
		/// Error is 0, so it is the default value.
		/// </summary>
		Error = 0,
		Warning = 1,
		Message = 2,
	}
}
