using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace QuaneniaSoftware.Windows.Data {

	/// <summary>
	/// Converts a value of type <see cref="Boolean" /> into a <see cref="FalseValue" /> or <see cref="TrueValue" />.
	/// </summary>
	public class ConditionalConverter : IMultiValueConverter, IValueConverter {

		private object falseValue;
		private object trueValue;

		/// <summary>
		/// Converts a series of values to a single value using a back end value and a <see cref="FalseValue" /> or <see cref="TrueValue" />.
		/// </summary>
		/// <param name="values">The series of values to convert (e.g. the back end, false, and true).</param>
		/// <param name="targetType">The type of binding target property.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture information to use.</param>
		/// <returns>A converted value.</returns>
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
			// Accepts one to three values; an empty or null array is rejected before anything
			// else, because the later index reads assume at least one entry.
			if ((values == null || values.Length < 1) || (values.Length < 1) || (values.Length > 3))
				throw new ArgumentException("Exactly 1 input value (at most 3, for the preconditioned converter) is required.");

			// A second or third bound value overrides TrueValue or FalseValue, so with three
			// values the result ignores both properties.
			object _defaultValue = values.Length > 1 ? values[1] : this.TrueValue;
			object _fallbackValue = values.Length > 2 ? values[2] : this.FalseValue;

			// An unresolved binding yields the false result rather than an exception, which keeps
			// the target usable while the source is still missing.
			if (values[0] == DependencyProperty.UnsetValue)
				return _fallbackValue;

			// Only a boxed bool is accepted; a null or a string such as "True" throws here.
			if (!(values[0] is bool))
				throw new ArgumentException("Input value is not of type bool");

			return (bool)values[0] ? _defaultValue : _fallbackValue;
		}

		/// <summary>
		/// Always returns <see langword="null" />.
		/// </summary>
		/// <param name="value">The value to convert back.</param>
		/// <param name="targetTypes">The types of the target properties.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture information to use.</param>
		/// <returns>Always <see langword="null" />.</returns>
		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
			// Returning null tells the binding that no source values are pushed back.
			return null;
		}

		/// <summary>
		/// Converts a value using a back end value and a <see cref="FalseValue" /> or <see cref="TrueValue" />.
		/// </summary>
		/// <param name="value">The value to convert.</param>
		/// <param name="targetType">The type of binding target property.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture information to use.</param>
		/// <returns>A converted value.</returns>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			// An unset source maps to FalseValue, matching the multi-value path.
			if (value == DependencyProperty.UnsetValue) return this.FalseValue;
			if (!(value is bool)) throw new ArgumentException("Input value is not of type bool");
			return (bool)value ? this.TrueValue : this.FalseValue;
		}

		/// <summary>
		/// Converts a value back using a back end value and a <see cref="FalseValue" /> or <see cref="TrueValue" />.
		/// </summary>
		/// <param name="value">The value to convert back.</param>
		/// <param name="targetType">The type of the target property.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture information to use.</param>
		/// <returns>A converted value.</returns>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			// A target value equal to TrueValue gives true; anything else, including null when
			// TrueValue is set, gives false.
			return object.Equals(value, TrueValue);
		}

		/// <summary>
		/// Gets or sets the value to result in when the binding is <see langword="false" />.
		/// </summary>
		/// <value>The value to result in when the binding is <see langword="false" />.</value>
		public object FalseValue {
			get { return this.falseValue; }
			set { this.falseValue = value; }
		}

		/// <summary>
		/// Gets or sets the value to result in when the binding is <see langword="true" />.
		/// </summary>
		/// <value>The value to result in when the binding is <see langword="true" />.</value>
		public object TrueValue {
			get { return this.trueValue; }
			set { this.trueValue = value; }
		}
	}
}
