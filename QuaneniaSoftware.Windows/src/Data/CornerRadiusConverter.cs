using QuaneniaSoftware.Windows.Controls;
using QuaneniaSoftware.Windows.Extensions;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace QuaneniaSoftware.Windows.Data {

	/// <summary>
	/// Provides a converter that converts double values to <see cref="CornerRadius"/> values or vice versa.
	/// </summary>
	[ValueConversion(typeof(CornerRadius), typeof(CornerRadius))]
	[ValueConversion(typeof(double), typeof(CornerRadius))]
	public class CornerRadiusConverter : IValueConverter {
		/// <summary>
		/// Accepts either an enum value or its name; a null, non-string parameter or an unknown
		/// name falls back to all corners.
		/// </summary>
		private static Corners GetCorners(object parameter) {
			if (parameter is Corners)
				return (Corners)parameter;
			string s = parameter as string;
			if (s != null) {
				try {
					// Case-insensitive, and Enum.Parse also accepts comma-separated names such as
					// "TopLeft, TopRight" for a combination of corners.
					return (Corners)Enum.Parse(typeof(Corners), s, true);
				}
				catch (ArgumentException) {
					// Ignore it
				}
			}
			// Any parameter that cannot be read as Corners means every corner is set, never none.
			return Corners.All;
		}

		/// <summary>
		/// Converts a value.
		/// </summary>
		/// <returns>A converted value.If the method returns <see langword="null" />, the valid <see langword="null" /> value is used.</returns>
		/// <param name="value">The value produced by the binding source.</param>
		/// <param name="targetType">The type of the binding target property.</param>
		/// <param name="parameter">The converter parameter to use.  This should be one of the values of the <see cref="Corners"/> enumeration as either a string or an actual enum value.  If null, <see cref="Corners.All"/> is assumed.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			// The selected corners take the new radius; the rest stay at zero because each result
			// starts from a default CornerRadius.
			Corners corners = GetCorners(parameter);
			if (value is double) {
				double radius = (double)value;
				return default(CornerRadius).SetCorners(corners, radius);
			}
			if (value is CornerRadius) {
				// Only the selected corners are copied from the incoming radius; unselected
				// corners come back as zero.
				return default(CornerRadius).SetCorners(corners, ((CornerRadius)value));
			}
			// Any other input, null included, yields a zero radius rather than an error.
			return new CornerRadius();
		}

		/// <summary>
		/// Converts a value.
		/// </summary>
		/// <returns>A converted value.If the method returns <see langword="null" />, the valid <see langword="null" /> value is used.</returns>
		/// <param name="value">The value that is produced by the binding target.</param>
		/// <param name="targetType">The type to convert to.</param>
		/// <param name="parameter">The converter parameter to use.  This should be one of the values of the <see cref="Corners"/> enumeration as either a string or an actual enum value.  If null, <see cref="Corners.All"/> is assumed.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		/// <exception cref="NotImplementedException">When <paramref name="targetType"/> is not <see cref="double"/>.</exception>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			// Only reading one radius back to a double is handled; other target types throw.
			if (targetType != typeof(double))
				throw new NotImplementedException();

			// The boxed int 0 is returned here and below, not a double, so callers expecting a
			// double get a different boxed type.
			if (!(value is CornerRadius))
				return 0;

			CornerRadius radius = (CornerRadius)value;
			Corners corners = GetCorners(parameter);

			// With several corners selected, only the first in this order wins: top-left,
			// top-right, bottom-left, bottom-right. For example, TopRight and BottomLeft returns
			// the top-right radius.
			if ((corners & Corners.TopLeft) != 0)
				return radius.TopLeft;
			if ((corners & Corners.TopRight) != 0)
				return radius.TopRight;
			if ((corners & Corners.BottomLeft) != 0)
				return radius.BottomLeft;
			if ((corners & Corners.BottomRight) != 0)
				return radius.BottomRight;

			// Reached only if the parsed Corners has none of the four bits set.
			return 0;
		}
	}
}
