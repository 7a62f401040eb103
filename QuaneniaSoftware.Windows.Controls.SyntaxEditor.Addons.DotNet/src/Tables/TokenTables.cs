using System.Collections.Generic;

namespace Tables {
	internal static class TokenTables {
		internal static Dictionary<string, int> OperatorTokens;
	}
}
