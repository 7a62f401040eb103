using QuaneniaSoftware.Windows.Controls;
using QuaneniaSoftware.Windows.Extensions;
using System;

namespace QuaneniaSoftware.Windows.Data {
	/// <summary>
	/// Provides helper methods useful for math-related operations when performing interface data binding.
	/// </summary>
	public static class MathHelper {

		/// <summary>
		/// Returns the maximum numeric value within the specified values.
		/// </summary>
		/// <param name="values">The values to compare.</param>
		/// <returns>The maximum value.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="values"/> is null or empty.</exception>
		public static double Max(params double[] values) {
			// ArgumentNullException is also thrown for an empty array, not just for null.
			if ((values == null) || (values.Length == 0))
				throw new ArgumentNullException("values");
			// Seeded from the first element, so a single value is returned as is. If any entry is
			// NaN, Math.Max makes the result NaN.
			double result = values[0];
			for (int index = 1; index < values.Length; index++) {
				result = Math.Max(result, values[index]);
			}
			return result;
		}

		/// <summary>
		/// Returns the maximum numeric value within the specified values.
		/// </summary>
		/// <param name="values">The values to compare.</param>
		/// <returns>The maximum value.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="values"/> is null or empty.</exception>
		public static int Max(params int[] values) {
			if ((values == null) || (values.Length == 0))
				throw new ArgumentNullException("values");
			// Seeded from the first element; for example, Max(3, 9, 4) keeps 3, then 9, then 9.
			int result = values[0];
			for (int index = 1; index < values.Length; index++) {
				result = Math.Max(result, values[index]);
			}
			return result;
		}

		/// <summary>
		/// Returns the minimum numeric value within the specified values.
		/// </summary>
		/// <param name="values">The values to compare.</param>
		/// <returns>The minimum value.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="values"/> is null or empty.</exception>
		public static double Min(params double[] values) {
			if ((values == null) || (values.Length == 0))
				throw new ArgumentNullException("values");
			// If any entry is NaN, Math.Min makes the result NaN.
			double result = values[0];
			for (int index = 1; index < values.Length; index++) {
				result = Math.Min(result, values[index]);
			}
			return result;
		}

		/// <summary>
		/// Returns the minimum numeric value within the specified values.
		/// </summary>
		/// <param name="values">The values to compare.</param>
		/// <returns>The minimum value.</returns>
		public static int Min(params int[] values) {
			// An empty array throws ArgumentNullException as well, the same as null.
			if ((values == null) || (values.Length == 0))
				throw new ArgumentNullException("values");
			// Seeded from the first element, so a single value is returned as is.
			int result = values[0];
			for (int index = 1; index < values.Length; index++) {
				result = Math.Min(result, values[index]);
			}
			return result;
		}

		/// <summary>
		/// Ranges the specified value.
		/// </summary>
		/// <returns>The value within the specified range.</returns>
		/// <param name="value">The value to range.</param>
		/// <param name="minValue">The minimum value.</param>
		/// <param name="maxValue">The maximum value.</param>
		public static decimal Range(decimal value, decimal minValue, decimal maxValue) {
			// Delegates to the Range extension, which keeps the value within the given minimum and
			// maximum.
			return value.Range(minValue, maxValue);
		}

		/// <summary>
		/// Ranges the specified value.
		/// </summary>
		/// <returns>The value within the specified range.</returns>
		/// <param name="value">The value to range.</param>
		/// <param name="minValue">The minimum value.</param>
		/// <param name="maxValue">The maximum value.</param>
		public static double Range(double value, double minValue, double maxValue) {
			return value.Range(minValue, maxValue);
		}

		/// <summary>
		/// Ranges the specified value.
		/// </summary>
		/// <returns>The value within the specified range.</returns>
		/// <param name="value">The value to range.</param>
		/// <param name="minValue">The minimum value.</param>
		/// <param name="maxValue">The maximum value.</param>
		public static int Range(int value, int minValue, int maxValue) {
			return value.Range(minValue, maxValue);
		}
		
		/// <summary>
		/// Rounds the specified value according to the <see cref="RoundMode"/> enumeration.
		/// </summary>
		/// <param name="mode">One of the <see cref="RoundMode"/> enumeration values.</param>
		/// <param name="value">The value.</param>
		/// <returns>The rounded value.</returns>
		public static double Round(RoundMode mode, double value) {
			// Delegates to the Round extension; the mode picks how the value is rounded.
			return value.Round(mode);
		}

	}
}
