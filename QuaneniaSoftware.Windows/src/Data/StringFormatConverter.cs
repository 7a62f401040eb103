using System;
using System.Windows.Data;
using System.Globalization;

namespace QuaneniaSoftware.Windows.Data {

	/// <summary>
	/// Formats the binding of the value based on the specified format string (placed in the converter parameters).
	/// </summary>
	[ValueConversion(typeof(object), typeof(string))]
	public class StringFormatConverter : IMultiValueConverter, IValueConverter {
		/// <summary>
		/// Defaults to false, so null inputs produce a null result unless enabled.
		/// </summary>
		private bool isNullAllowed;

		/// <summary>
		/// Formats a series of values based on the specified format string (placed in the converter parameters).
		/// </summary>
		/// <param name="values">The values to convert.</param>
		/// <param name="targetType">The type of binding target property.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture information to use.</param>
		/// <returns>A converted value.</returns>
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
			// The format string comes from the converter parameter and must use indexed
			// placeholders such as "{0} of {1}".
			string _format = parameter as string;
			if (_format == null) 
				throw new ArgumentException("The parameter must be an instance of a string.", "parameter");

			// If null values not automatically allowed, then make sure no nulls in the values
			if (!this.IsNullAllowed) {
				// A single null among the values suppresses the whole result, so partially loaded
				// sources show nothing instead of gaps.
				foreach (object _value in values) {
					if (_value == null)
						return null;
				}
			}

			// The values array is passed as the argument list, so placeholder {n} takes values[n];
			// a placeholder beyond the array length throws a FormatException.
			return String.Format(culture, _format, values);
		}

		/// <summary>
		/// Always throws a <see cref="NotImplementedException" />.
		/// </summary>
		/// <exception cref="NotImplementedException">Always thrown.</exception>
		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
			throw new NotImplementedException();
		}

		/// <summary>
		/// Formats a value based on the specified format string (placed in the converter parameters).
		/// </summary>
		/// <param name="value">The value to convert.</param>
		/// <param name="targetType">The type of binding target property.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture information to use.</param>
		/// <returns>A converted value.</returns>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			string _format = parameter as string;
			if (_format == null)
				throw new ArgumentException("The parameter must be an instance of a string.", "parameter");

			// If null values not automatically allowed, then return null
			if ((!this.IsNullAllowed) && (value == null))
				return null;

			// With IsNullAllowed set, a null value formats as empty text within the string.
			return String.Format(culture, _format, value);
		}

		/// <summary>
		/// Always throws a <see cref="NotImplementedException" />.
		/// </summary>
		/// <exception cref="NotImplementedException">Always thrown.</exception>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			throw new NotImplementedException();
		}

		/// <summary>
		/// Gets or sets whether null values are allowed and passed to the format function.
		/// </summary>
		/// <value>
		/// <see langword="true" /> if null vallues are allowed; otherwise, <see langword="false" />.
		/// </value>
		public bool IsNullAllowed {
			get { return this.isNullAllowed; }
			set { this.isNullAllowed = value; }
		}
	}
}
