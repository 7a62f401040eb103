using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace QuaneniaSoftware.Windows.Data {

	/// <summary>
	/// Provides a converter that converts multiple boolean values to a single boolean value via a boolean OR of all those values.
	/// </summary>
	/// <remarks>If there are 0 values passed into this converter's <see cref="M:System.Windows.Data.IMultiValueConverter.Convert" /> method, it will throw an <see cref="T:System.ArgumentException" />.</remarks>
    public class BooleanOrConverter : IMultiValueConverter {

		/// <summary>
		/// Converts source values to a value for the binding target. The data binding engine calls this method when it propagates the values from source bindings to the binding target.
		/// </summary>
		/// <returns>A converted value.If the method returns <see langword="null" />, the valid <see langword="null" /> value is used.</returns>
		/// <param name="values">The array of values that the source bindings in the <see cref="System.Windows.Data.MultiBinding" /> produce.The value <see cref="System.Windows.DependencyProperty.UnsetValue" /> indicates that the source binding has no value to provide for conversion.</param>
		/// <param name="targetType">The type of the binding target property.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture to use in the converter.</param>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
            // A null or empty array is rejected rather than yielding false, matching the AND
            // converter.
            if ((values == null) || (values.Length == 0))
                throw new ArgumentException("Array must contain at least one element.");
            // Starts at false, the identity for OR, so skipped entries do not change the outcome.
            bool result = false;
            foreach (object value in values) {
				// Unset entries are skipped; if every entry is unset the result is false.
				if (value != DependencyProperty.UnsetValue) {
					// Null or non-boolean values from live bindings throw.
					if (!(value is bool))
						throw new ArgumentException("Values must be boolean.");
					// No early exit on true, so later entries are still type-checked and a bad
					// value anywhere in the array throws.
					result = (result) || ((bool)value);
				}
			}
			return result;
        }

		/// <summary>
		/// Converts a binding target value to the source binding values.
		/// </summary>
		/// <returns>An array of values that have been converted from the target value back to the source values.</returns>
		/// <param name="value">The value that the binding target produces.</param>
		/// <param name="targetTypes">The array of types to convert to.The array length indicates the number and types of values that are suggested for the method to return.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		/// <exception cref="NotImplementedException">Always.</exception>
		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
			throw new NotImplementedException();
        }
    }
}
