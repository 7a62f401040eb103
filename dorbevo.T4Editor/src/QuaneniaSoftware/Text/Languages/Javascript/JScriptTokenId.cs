/*
 * Sorts lexer token ids into classification categories with fixed, non-overlapping checks: 10–13,
 * 14, 15 and 16–18, so ids outside 10–18 match none.
 */
namespace QuaneniaSoftware.Text.Languages.Javascript
{
	/// <summary>
	/// Classifies the token ids the <see cref="JScriptLexer"/> gives.
	/// </summary>
	public static class JScriptTokenId
	{
		public static bool IsIdentifierClassificationType(int id)
		{
			return id == 14;
		}

		public static bool IsKeywordClassificationType(int id)
		{
			// Both ends are inclusive, so 13 counts as a keyword but 14 does not.
			return id >= 10 && id <= 13;
		}

		public static bool IsNumberClassificationType(int id)
		{
			return id >= 16 && id <= 18;
		}

		public static bool IsOperatorClassificationType(int id)
		{
			return id == 15;
		}
	}
}
