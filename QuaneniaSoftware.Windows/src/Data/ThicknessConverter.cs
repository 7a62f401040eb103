using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using QuaneniaSoftware.Windows.Controls;
using QuaneniaSoftware.Windows.Extensions;

namespace QuaneniaSoftware.Windows.Data {

	/// <summary>
	/// Converts a double value into a <see cref="Thickness" /> or a <see cref="Thickness" /> value into another <see cref="Thickness" />.
	/// </summary>
	[ValueConversion(typeof(double), typeof(Thickness))]
	[ValueConversion(typeof(Thickness), typeof(Thickness))]
	public class ThicknessConverter : IValueConverter {

		/// <summary>
		/// Resolves the converter parameter into sides; null, an unrecognized string, or any other
		/// type falls back to all sides.
		/// </summary>
		private static Sides getSidesValue(object sidesParameter) {
			if (sidesParameter is Sides)
				return (Sides)sidesParameter;
			if (sidesParameter == null)
				return Sides.All;
			string _sidesAsString = sidesParameter as string;
			if (_sidesAsString != null) {
				try {
					// Parsing ignores case, so "left" and "Left" both match; comma-separated names
					// combine flags as Enum.Parse allows.
					object _sides = Enum.Parse(typeof(Sides), _sidesAsString, true);
					return (Sides)_sides;
				}
				catch (ArgumentException) {}
			}
			return Sides.All;
		}

		/// <summary>
		/// Converts a double value into a <see cref="Thickness" />.
		/// </summary>
		/// <param name="value">The value to convert.</param>
		/// <param name="targetType">The type of binding target property.</param>
		/// <param name="parameter">The <see cref="Sides" /> to use as the converter parameter.</param>
		/// <param name="culture">The culture information to use.</param>
		/// <returns>A converted value.</returns>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			Sides _sides = getSidesValue(parameter);
			// Starts from a zero thickness, so sides not selected stay 0 and an unsupported input
			// returns an all-zero thickness.
			Thickness _thickness = new Thickness();
			if (value is double)
				return _thickness.SetSides(_sides, (double)value);
			else {
				if (value is Thickness)
					return _thickness.SetSides(_sides, (Thickness)value);
				else return _thickness;
			}
		}

		/// <summary>
		/// Converts a <see cref="Thickness" /> value into a double.
		/// </summary>
		/// <param name="value">The value to convert.</param>
		/// <param name="targetType">The type of binding target property.</param>
		/// <param name="parameter">The <see cref="Sides" /> to use as the converter parameter.</param>
		/// <param name="culture">The culture information to use.</param>
		/// <returns>A converted value.</returns>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			// Only double targets are supported on the way back.
			if (targetType != typeof(double))
				throw new NotImplementedException();

			// The 0 returned here is a boxed int, not a double.
			if (!(value is Thickness))
				return 0;

			Sides _sides = getSidesValue(parameter);
			Thickness _thickness = (Thickness)value;

			// When several sides are selected, the first in the order left, top, right, bottom
			// wins; e.g. "Top, Bottom" returns Top.
			if ((_sides & Sides.Left) != 0)
				return _thickness.Left;
			else if ((_sides & Sides.Top) != 0)
				return _thickness.Top;
			else if ((_sides & Sides.Right) != 0)
				return _thickness.Right;
			else if ((_sides & Sides.Bottom) != 0)
				return _thickness.Bottom;

			return 0;
		}
	}
}
