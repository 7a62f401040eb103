using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Windows.Data;

namespace QuaneniaSoftware.Windows.Data {

	/// <summary>
	/// Provides a converter that converts a target <see cref="Enum"/> value to a human-readable enum description and vice versa.
	/// </summary>
	public class EnumDescriptionConverter : IValueConverter {
		/// <summary>
		/// A missing type or a null name gives an empty string; a field with no Description
		/// attribute shows its own name.
		/// </summary>
		private static string ConvertEnumValueToDescription(Type sourceType, string valueString) {
			if (sourceType != null) {
				if (valueString != null) {
					// GetField finds nothing for combined flags or undefined numbers, since
					// ToString returns a text such as "A, B" or a bare number; that text is then
					// returned unchanged.
					FieldInfo fieldInfo = sourceType.GetField(valueString);
					if (fieldInfo != null) {
						DescriptionAttribute[] attributes = fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false) as DescriptionAttribute[];
						if ((attributes != null) && (attributes.Length > 0)) {
							// Only the first Description attribute is used.
							return attributes[0].Description;
						}
					}
					return valueString;
				}
			}
			return String.Empty;
		}

		/// <summary>
		/// On no match the original string is returned, not an enum value, so the binding receives
		/// a string.
		/// </summary>
		private static object ConvertDescriptionToEnumValue(Type sourceType, string description) {
			if (sourceType != null) {
				// GetFields returns public fields only; for an enum these are its static members,
				// each checked in declaration order.
				FieldInfo[] sourceFields = sourceType.GetFields();
				foreach (FieldInfo sourceField in sourceFields) {
					DescriptionAttribute[] sourceFieldDescriptionAttributes = sourceField.GetCustomAttributes(typeof(DescriptionAttribute), false) as DescriptionAttribute[];
					// A description match is tried before a name match on each field, so a
					// description equal to another member's name resolves to whichever field comes
					// first.
					if ((sourceFieldDescriptionAttributes != null) && (sourceFieldDescriptionAttributes.Length > 0) && (sourceFieldDescriptionAttributes[0].Description == description)) {
						// These are static fields, so the argument passed to GetValue is ignored.
						return sourceField.GetValue(sourceField.Name);
					}
					else if (sourceField.Name == description) {
						return sourceField.GetValue(sourceField.Name);
					}
				}
			}
			return description;
		}

		/// <summary>
		/// Converts a value.
		/// </summary>
		/// <returns>A converted value.If the method returns <see langword="null" />, the valid <see langword="null" /> value is used.</returns>
		/// <param name="value">The value produced by the binding source.</param>
		/// <param name="targetType">The type of the binding target property.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			if (value is Enum) {
				// Descriptions are produced only when the target is string; every other case
				// passes the value through unchanged.
				if (targetType == typeof(string)) {
					Type enumType = value.GetType();
					string enumValue = value.ToString();
					return ConvertEnumValueToDescription(enumType, enumValue);
				}
			}
			return value;
		}

		/// <summary>
		/// Converts a value.
		/// </summary>
		/// <returns>A converted value.If the method returns <see langword="null" />, the valid <see langword="null" /> value is used.</returns>
		/// <param name="value">The value that is produced by the binding target.</param>
		/// <param name="targetType">The type to convert to.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		/// <exception cref="ArgumentNullException"><paramref name="targetType"/> is null.</exception>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			// A null target type throws before any other check.
			if (targetType == null)
				throw new ArgumentNullException("targetType");
			string valueString = value as string;
			if (valueString != null) {
				// Only strings bound back to a concrete enum type are converted; all other values
				// are returned as received.
				if (targetType.IsSubclassOf(typeof(Enum))) {
					return ConvertDescriptionToEnumValue(targetType, valueString);
				}
			}
			return value;
		}
	}
}
