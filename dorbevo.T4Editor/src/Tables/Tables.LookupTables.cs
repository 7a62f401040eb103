/*
 * Four static string-to-int dictionaries shared by all code; none is created here, so each stays
 * null until assigned.
 */
using System.Collections.Generic;

namespace Tables
{
	internal class LookupTables
	{
		internal static Dictionary<string, int> FirstTable;
		internal static Dictionary<string, int> SecondTable;
		internal static Dictionary<string, int> ThirdTable;
		internal static Dictionary<string, int> FourthTable;
	}
}
