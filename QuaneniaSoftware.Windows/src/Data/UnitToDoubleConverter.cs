using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Windows.Data {

	/// <summary>
	/// Converts a <see cref="Unit" /> to a numeric value or vice-versa.
	/// </summary>
	public class UnitToDoubleConverter : IValueConverter {
		/// <summary>
		/// Holds the unit type applied in ConvertBack; it defaults to the first UnitType member.
		/// </summary>
		private UnitType type;

		/// <summary>
		/// Converts a <see cref="Unit" /> to a numeric value.
		/// </summary>
		/// <param name="value">The value to convert.</param>
		/// <param name="targetType">The type of binding target property.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture information to use.</param>
		/// <returns>A converted value.</returns>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			// Throws for any other input, including null, rather than returning a default.
			if (!(value is Unit))
				throw new ArgumentException("The value is not of the correct type.");
			// Only the numeric part is returned; the unit type of the input is dropped, so a round
			// trip may change the unit.
			return ((Unit)value).Value;
		}

		/// <summary>
		/// Converts a numeric value to a <see cref="Unit" />.
		/// </summary>
		/// <param name="value">The value to convert.</param>
		/// <param name="targetType">The type of binding target property.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture information to use.</param>
		/// <returns>A converted value.</returns>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			if (!(value is double))
				throw new ArgumentException("The value is not of the correct type.");
			double _value = (double)value;
			// The unit type comes from the Type property, not from the original value.
			UnitType _unitType = this.Type;
			return new Unit(_value, _unitType);
		}

		/// <summary>
		/// Gets or sets the unit type to convert to.
		/// </summary>
		/// <value>
		/// One of the <see cref="UnitType" /> enumeration values.
		/// </value>
		[SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods")]
		public UnitType Type {
			get { return this.type; }
			set { this.type = value; }
		}
	}
}
