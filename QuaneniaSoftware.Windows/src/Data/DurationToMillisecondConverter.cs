using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Windows.Data {

	/// <summary>
	/// Converts a <see cref="Duration" /> into a number of milliseconds, or vice-versa.
	/// </summary>
	[ValueConversion(typeof(Duration), typeof(double))]
	public partial class DurationToMillisecondConverter : IValueConverter {

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			if ((value is Duration) && ((Duration)value).HasTimeSpan)
				return ((Duration)value).TimeSpan.TotalMilliseconds;
			return 0d;
		}

		/// <summary>
		/// Converts a number of milliseconds back into a <see cref="Duration" />.
		/// </summary>
		/// <param name="value">The value to convert.</param>
		/// <param name="targetType">The type of binding target property.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture information to use.</param>
		/// <returns>A converted value.</returns>
		[SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Double.TryParse(System.String,System.Double@)")]
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			// Stays 0 when the input is null or its text fails to parse, so bad input gives a
			// zero-length duration.
			double _milliseconds = 0;
			if (value is double)
				_milliseconds = (double)value;
			else if (value != null) {
				object _value = value;
				string _stringValue = _value.ToString();
				// Parsing uses the current thread culture rather than the culture argument, so
				// "1,5" may read differently per machine.
				double.TryParse(_stringValue, out _milliseconds);
			}
			// For example, 1500 gives a duration of 1.5 seconds.
			return new Duration(TimeSpan.FromMilliseconds(_milliseconds));
		}
	}
}
