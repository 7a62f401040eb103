using System.Collections.Generic;

namespace Tables {
	/// <summary>
	/// Keyword lookup maps from text to index. Nothing here fills them, so each field stays null
	/// until it is assigned.
	/// </summary>
	internal static class TokenIndexTables {
		internal static Dictionary<string, int> keywordIndexA;
		internal static Dictionary<string, int> keywordIndexC;
		internal static Dictionary<string, int> keywordIndexD;
		internal static Dictionary<string, int> keywordIndexE;
		internal static Dictionary<string, int> keywordIndexF;
		internal static Dictionary<string, int> keywordIndexG;
		internal static Dictionary<string, int> keywordIndexH;
	}
}
