namespace QuaneniaSoftware.Text.Languages.VB.Implementation
{
	/// <summary>
	/// Provides VB-specific code block finding.
	/// </summary>
	public class VBCodeBlockFinder : QuaneniaSoftware.Text.Languages.DotNet.Implementation.DotNetCodeBlockFinderBase
	{		
	}
}
