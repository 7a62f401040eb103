namespace T4Editor
{
	internal enum RenderMode
	{
		/// <summary>
		/// Primary is 0, so it is the default value.
		/// </summary>
		Primary = 0,
		Secondary = 1,
		Tertiary = 2,
	}
}
