/*
 * Shows a double as whole-number text and turns edited text back into a double.
 */
using System;
using System.Windows.Data;

namespace ColorPicker
{
    [ValueConversion(typeof(Double), typeof(String))]
    public class DoubleToIntegerStringConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            var doubleValue = (double)value;
            // The cast drops the fraction toward zero, so 127.9 gives "127" and -3.7 gives "-3".
            var intValue = (int)doubleValue;
            
            return intValue.ToString();
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            var stringValue = (string)value;

            double result;
            // Text that does not parse, including null, becomes 0, so "abc" yields 0.0 while
            // "12.5" yields 12.5.
            if (!double.TryParse(stringValue, out result))
            {
                result = 0;
            }

            return result;
        }
        #endregion
    }
} 
