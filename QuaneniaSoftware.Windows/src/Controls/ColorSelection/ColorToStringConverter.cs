using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Media;
using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Windows.Controls.ColorSelection {

	/// <summary>
	/// Converts colors to their string representations and vice versa.
	/// </summary>
	[ValueConversion(typeof(Color), typeof(string))]
	public class ColorToStringConverter : IValueConverter {

		/// <summary>
		/// Converts a <see cref="Color"/> to it's string representation.
		/// </summary>
		/// <param name="value">The value produced by the binding source.</param>
		/// <param name="targetType">The type of the binding target property.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		/// <returns>A converted value.</returns>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			// The cast throws unless the binding source is a Color. There is no fallback here,
			// unlike in ConvertBack.
			Color color = (Color)value;

			// Determine alpha
			bool treatAlphaAsTrueAlpha = (color.A < 255);
			bool parsedValue;
			// By default, alpha is written only when the color is translucent. A parameter that
			// parses as a bool overrides this. For example, "false" forces opaque output, and
			// "true" includes alpha even when A is 255. A parameter that does not parse leaves the
			// default in place.
			if ((parameter != null) && bool.TryParse(parameter.ToString(), out parsedValue))
				treatAlphaAsTrueAlpha = parsedValue;

			// Return the web color
			return UIColor.FromArgb(treatAlphaAsTrueAlpha ? color.A : (byte)255, color.R, color.G, color.B).ToWebColor(treatAlphaAsTrueAlpha);
		}

		/// <summary>
		/// Converts a string representation to its <see cref="Color"/> representation.
		/// </summary>
		/// <param name="value">The value that is produced by the binding target.</param>
		/// <param name="targetType">The type to convert to.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		/// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			try {
				UIColor returnColor = UIColor.FromWebColor((string)value);
				bool treatAlphaAsTrueAlpha;
				// Alpha is discarded only when the parameter explicitly parses as false. With no
				// parameter or an unparsable one, the parsed alpha is kept.
				if ((parameter != null) && bool.TryParse(parameter.ToString(), out treatAlphaAsTrueAlpha) && !treatAlphaAsTrueAlpha)
					returnColor.A = 255;
				return returnColor.ToColor();
			} catch {
				// Any parse failure yields UnsetValue, so the binding skips the update instead of
				// pushing a bad color to the source.
				return System.Windows.DependencyProperty.UnsetValue;
			}
		}
	}

} 
