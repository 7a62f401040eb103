using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Windows.Data {

	/// <summary>
	/// Converts a string value into a <see cref="Uri" /> value, which can be useful when navigating through a <see cref="Uri" />.
	/// </summary>
	[ValueConversion(typeof(string), typeof(Uri))]
	public class UriConverter : DependencyObject, IValueConverter {

		/// <summary>
		/// Identifies the <see cref="UriPrefix" /> dependency property.
		/// </summary>
		/// <value>The identifier for the <see cref="UriPrefix" /> dependency property.</value>
		public static readonly DependencyProperty UriPrefixProperty = DependencyProperty.Register("UriPrefix", typeof(string), typeof(UriConverter), new FrameworkPropertyMetadata(null));

		/// <summary>
		/// Gets or sets the URI prefix that the value will use when the converted.
		/// </summary>
		/// <value>The URI prefix that the value will use when the converted.</value>
		[SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings")]
		public string UriPrefix {
            get { return (string)GetValue(UriPrefixProperty); }
            set { SetValue(UriPrefixProperty, value); }
        }

		/// <summary>
		/// Converts a string value into a <see cref="Uri" />.
		/// </summary>
		/// <param name="value">The value to convert.</param>
		/// <param name="targetType">The type of binding target property.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture information to use.</param>
		/// <returns>A converted value.</returns>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			// Non-string input, including null, yields null instead of throwing.
			if (!(value is string))
				return null;

			string _uriPrefix = this.UriPrefix;
			// A missing prefix is treated as empty, so the value alone forms the URI.
			if (_uriPrefix == null)
				_uriPrefix = String.Empty;

			string _stringValue = value.ToString();
            string _uriString = _uriPrefix + _stringValue;
			// Accepting relative or absolute lets a value with no scheme still convert when no
			// prefix is given.
			UriKind _uriKind = UriKind.RelativeOrAbsolute;
			// A malformed combined string makes this constructor throw a UriFormatException.
			return new Uri(_uriString, _uriKind);
        }

		/// <summary>
		/// Always returns <see langword="null" />.
		/// </summary>
		/// <returns>Always <see langword="null" />.</returns>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			return null;
		}
	}
}
