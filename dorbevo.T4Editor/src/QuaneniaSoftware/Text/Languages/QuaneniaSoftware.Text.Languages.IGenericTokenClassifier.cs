/*
 * Seven independent yes-or-no tests on an integer, one for each of seven kinds.
 */
namespace QuaneniaSoftware.Text.Languages
{
	internal interface IGenericTokenClassifier
	{
		bool IsKindOne(int value);

		bool IsKindTwo(int value);

		bool IsKindThree(int value);

		bool IsKindFour(int value);

		bool IsKindFive(int value);

		bool IsKindSix(int value);

		bool IsKindSeven(int value);
	}
}
