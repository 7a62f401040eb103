using System;
using System.Globalization;
using System.Windows.Data;

namespace QuaneniaSoftware.Windows.Data {

	/// <summary>
	/// Provides a converter that converts a boolean value to a boolean with the inverted value (true to false, false to true).
	/// </summary>
	/// <remarks>This is a two-way converter.</remarks>
	[ValueConversion(typeof(bool), typeof(bool))]
    public class BooleanNotConverter : IValueConverter {

		/// <summary>
		/// Converts a value.
		/// </summary>
		/// <returns>A converted value.If the method returns <see langword="null" />, the valid <see langword="null" /> value is used.</returns>
		/// <param name="value">The value produced by the binding source.</param>
		/// <param name="targetType">The type of the binding target property.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		/// <exception cref="ArgumentException"><paramref name="value" /> is not a boolean.</exception>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            // Null fails this test too, so a binding that yields null throws rather than producing
            // a default.
            if (!(value is bool))
                throw new ArgumentException("Value must be boolean.");
            // Inversion is its own inverse, which lets ConvertBack reuse this method unchanged.
            return (bool)value == false;
        }

		/// <summary>
		/// Converts a value.
		/// </summary>
		/// <returns>A converted value.If the method returns <see langword="null" />, the valid <see langword="null" /> value is used.</returns>
		/// <param name="value">The value that is produced by the binding target.</param>
		/// <param name="targetType">The type to convert to.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            // Same rules as Convert, including the exception for non-boolean input coming back
            // from the target.
            return Convert(value, targetType, parameter, culture);
        }
    }
}
