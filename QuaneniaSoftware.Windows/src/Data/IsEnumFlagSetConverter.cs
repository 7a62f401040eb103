using System;
using System.Globalization;
using System.Windows.Data;

namespace QuaneniaSoftware.Windows.Data {

	/// <summary>
	/// Provides a converter that converts an enumeration flag value to a boolean indicating whether a bit-mask flag matches a specific enum value.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId="Flag")]
	[ValueConversion(typeof(Enum), typeof(bool))]
    public class IsEnumFlagSetConverter : IValueConverter {
		/// <summary>
		/// Gets an instance of the <see cref="IsEnumFlagSetConverter"/>.
		/// </summary>
		public static IsEnumFlagSetConverter Instance {
			// One shared instance, so a converter can be referenced statically without each use
			// creating its own.
			get { return instance; }
		}

		/// <summary>
		/// Converts a value.
		/// </summary>
		/// <returns>A converted value.If the method returns <see langword="null" />, the valid <see langword="null" /> value is used.</returns>
		/// <param name="value">The value produced by the binding source.</param>
		/// <param name="targetType">The type of the binding target property.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		/// <exception cref="ArgumentException"><paramref name="value" /> is not an enum.</exception>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			// A null or non-enum value throws, so the bound source must always supply an enum.
			Enum targetValue = value as Enum;
			if (targetValue == null)
                throw new ArgumentException("Invalid value type.");

			Enum parsedValue = parameter as Enum;
			if (parsedValue == null) {
				string stringValue = parameter as string;
				// A parameter that is neither an enum nor a non-empty string throws.
				if (String.IsNullOrEmpty(stringValue))
					throw new ArgumentException("Invalid parameter.");
				// The name is parsed case-insensitively against the value's own enum type; an
				// unknown name throws from Enum.Parse.
				parsedValue = Enum.Parse(targetValue.GetType(), stringValue, true) as Enum;
			}
			// True when any bit is shared, not all of them. For example, value 5 with mask 6 gives
			// 5 & 6 = 4, which is true. Both sides pass through Int32, so an enum value outside
			// the Int32 range throws OverflowException.
			return 0 != (System.Convert.ToInt32(targetValue, CultureInfo.InvariantCulture) & System.Convert.ToInt32(parsedValue, CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Converts a value.
		/// </summary>
		/// <returns>A converted value.If the method returns <see langword="null" />, the valid <see langword="null" /> value is used.</returns>
		/// <param name="value">The value that is produced by the binding target.</param>
		/// <param name="targetType">The type to convert to.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		/// <exception cref="ArgumentException"><paramref name="value" /> is not a boolean.</exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			if (!(value is bool))
                throw new ArgumentException("Invalid value type.");

            Enum enumValue = parameter as Enum;
            if (enumValue == null) {
				string stringValue = parameter as string;
				if (String.IsNullOrEmpty(stringValue))
					throw new ArgumentException("Invalid parameter.");

				// Parses against the target type, so the property type must be the enum in
				// question.
				enumValue = Enum.Parse(targetType, stringValue, true) as Enum;
			}
            // True returns only the parameter's flag, replacing the source value and not combining
            // it with any other bits.
            if ((bool)value == true)
				return enumValue;
			// False requires the enum to define a member named "None", in any case; without it
			// Enum.Parse throws.
			return Enum.Parse(targetType, "None", true) as Enum;
		}

		private static readonly IsEnumFlagSetConverter instance = new IsEnumFlagSetConverter();
	}
}
