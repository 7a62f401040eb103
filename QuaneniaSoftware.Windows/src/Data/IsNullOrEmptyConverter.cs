using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace QuaneniaSoftware.Windows.Data {

	/// <summary>
	/// Converts a string into a Boolean to indicate whether the string is empty or null.
	/// </summary>
	[ValueConversion(typeof(string), typeof(bool))]
	public class IsNullOrEmptyConverter : IValueConverter {

		/// <summary>
		/// Converts a string into a Boolean to indicate whether the string is empty or null.
		/// </summary>
		/// <param name="value">The value to convert.</param>
		/// <param name="targetType">The type of binding target property.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture information to use.</param>
		/// <returns>A converted value.</returns>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			// Any non-string value, including a number, counts as null and therefore yields true.
			string _string = value as string;
			// Whitespace-only text has a nonzero length and so yields false.
			return ((_string == null) || (_string.Length == 0));
		}

		/// <summary>
		/// Always throws a <see cref="NotImplementedException" />.
		/// </summary>
		/// <exception cref="NotImplementedException">Always thrown.</exception>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			throw new NotImplementedException();
		}
	}
}
