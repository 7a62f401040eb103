/*
 * Named character codes written in decimal: 8192 through 8201 are the Unicode spaces U+2000 to
 * U+2009, and 12289 through 12296 are CJK symbols from U+3001 to U+3008, with gaps where codes are
 * skipped.
 */
namespace Controls
{
	internal static class SpecialCharacters
	{
		internal const int EnQuad = 8192;
		internal const int EmQuad = 8193;
		internal const int EnSpace = 8194;
		internal const int EmSpace = 8195;
		internal const int ThreePerEmSpace = 8196;
		internal const int FourPerEmSpace = 8197;
		internal const int SixPerEmSpace = 8198;
		internal const int FigureSpace = 8199;
		internal const int PunctuationSpace = 8200;
		internal const int ThinSpace = 8201;
		internal const int IdeographicComma = 12289;
		internal const int IdeographicFullStop = 12290;
		internal const int IndustrialStandardMark = 12292;
		internal const int IdeographicIterationMark = 12293;
		internal const int IdeographicNumberZero = 12295;
		internal const int LeftAngleBracket = 12296;
		/// <summary>
		/// These two values are 0x4000 and 0x5000 in hexadecimal.
		/// </summary>
		internal const int CjkBlockA = 16384;
		internal const int CjkBlockB = 20480;
	}
}
