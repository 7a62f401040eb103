using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace QuaneniaSoftware.Windows.Data {

	/// <summary>
	/// Converts an object to a Boolean value that determines if the object can be assigned to a <see cref="Type" />.
	/// </summary>
	[ValueConversion(typeof(object), typeof(bool))]
	public class IsTypeConverter : IValueConverter {
		/// <summary>
		/// Stateless, so one shared instance can serve every binding.
		/// </summary>
		private static readonly IsTypeConverter instance = new IsTypeConverter();

		/// <summary>
		/// Converts an object to a Boolean value that determines if the object can be assigned to a <see cref="Type" />.
		/// </summary>
		/// <param name="value">The object to convert.</param>
		/// <param name="targetType">The type of binding target property.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture information to use.</param>
		/// <returns>A converted value.</returns>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			// The parameter must be a Type, typically supplied through an x:Type markup extension;
			// a type name given as a string throws.
			Type _type = parameter as Type;
			if (_type == null)
				throw new ArgumentException("The parameter must be of type Type.");
			// Null is never treated as an instance of any type, even a reference type.
			if (value == null)
				return false;
			// Checks against the runtime type, so a derived class or an implemented interface
			// matches; e.g. a Button tested against Control gives true.
			return _type.IsAssignableFrom(value.GetType());
		}

		/// <summary>
		/// Always throws a <see cref="NotImplementedException" />.
		/// </summary>
		/// <exception cref="NotImplementedException">Always thrown.</exception>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			throw new NotImplementedException();
		}

		/// <summary>
		/// Gets a static instance of this converter.
		/// </summary>
		/// <value>A static instance of this converter.</value>
		public static IsTypeConverter Instance {
			get { return instance; }
		}
	}
}
