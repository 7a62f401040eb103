namespace T4Editor
{
	internal enum ScanMode
	{
		/// <summary>
		/// SyntaxError is 0, so it is the default value.
		/// </summary>
		SyntaxError = 0,
		SemanticError = 1,
	}
}
