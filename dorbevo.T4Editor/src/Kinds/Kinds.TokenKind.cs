/*
 * Twenty-nine kinds numbered 1 to 29, each suffix matching its value; the default value 0 has no
 * named member.
 */
namespace Kinds
{
	internal enum TokenKind
	{
		Kind1 = 1,
		Kind2 = 2,
		Kind3 = 3,
		Kind4 = 4,
		Kind5 = 5,
		Kind6 = 6,
		Kind7 = 7,
		Kind8 = 8,
		Kind9 = 9,
		Kind10 = 10,
		Kind11 = 11,
		Kind12 = 12,
		Kind13 = 13,
		Kind14 = 14,
		Kind15 = 15,
		Kind16 = 16,
		Kind17 = 17,
		Kind18 = 18,
		Kind19 = 19,
		Kind20 = 20,
		Kind21 = 21,
		Kind22 = 22,
		Kind23 = 23,
		Kind24 = 24,
		Kind25 = 25,
		Kind26 = 26,
		Kind27 = 27,
		Kind28 = 28,
		Kind29 = 29,
	}
}
