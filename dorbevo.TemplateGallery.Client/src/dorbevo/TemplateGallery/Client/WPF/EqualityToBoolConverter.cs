using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace dorbevo.TemplateGallery.Client.WPF
{
    /// <summary>
    /// True when the bound value equals ComparisonTarget.
    /// </summary>
    public class EqualityToBoolConverter : FrameworkElement, IValueConverter
    {
        /// <summary>
        /// The converter is a FrameworkElement so ComparisonTarget can be a dependency property and
        /// take a binding, unlike a fixed ConverterParameter.
        /// </summary>
        public static readonly DependencyProperty ComparisonTargetProperty =
            DependencyProperty.Register("ComparisonTarget", typeof(object), typeof(EqualityToBoolConverter));

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // object.Equals gives true for two nulls and compares boxed values by value.
            return Equals(value, GetValue(ComparisonTargetProperty));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A two-way binding never writes back to its source.
            return Binding.DoNothing;
        }
    }
}
