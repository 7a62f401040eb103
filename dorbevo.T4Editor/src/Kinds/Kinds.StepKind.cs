/*
 * Three named values equal to their numbers; default zero has no name.
 */
namespace Kinds
{
	internal enum StepKind
	{
		One = 1,
		Two = 2,
		Three = 3,
	}
}
