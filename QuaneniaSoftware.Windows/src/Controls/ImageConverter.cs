#define CODE_ANALYSIS
using QuaneniaSoftware.Windows.Data;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Imaging;
namespace QuaneniaSoftware.Windows.Controls {
    ///  <summary>
    ///  Converts a Uri, string or bitmap to an <see cref="Image"/>.
    ///  </summary>
		[ValueConversion(targetType: typeof(Image), sourceType: typeof(String))]
		[ValueConversion(targetType: typeof(Image), sourceType: typeof(Uri))]
		[ValueConversion(targetType: typeof(Image), sourceType: typeof(BitmapSource))]
    public class ImageConverter : DependencyObject, IValueConverter {
        ///  <summary>
        ///  Identifies the <see cref="UriPrefix"/> dependency property.
        ///  </summary>
        public static readonly DependencyProperty UriPrefixProperty = UriConverter.UriPrefixProperty.AddOwner(typeof(ImageConverter));
        ///  <summary>
        ///  Gets or sets a string that is always prefixed to a string Uri during conversion.
        ///  </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings")]
        public String UriPrefix {
            get {
                    return (String)GetValue(UriPrefixProperty);
            }
            set {
                     SetValue(UriPrefixProperty, (String)value);
            }
        }
        ///  <summary>
        ///  Converts a value.
        ///  </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>An Image instance.</returns>
        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture) {
            // Only string, Uri and BitmapSource values produce an image. Any other type, and null,
            // fall through to a null result.
            BitmapSource source = null;
            String uriAsAString = value as String;
            if (uriAsAString != null) {
                    // A null UriPrefix counts as empty. For example, prefix "Images/" and value
                    // "Open.png" give "Images/Open.png". The result may be relative or absolute,
                    // and a malformed string makes the Uri constructor throw.
                    source = new BitmapImage(new Uri((UriPrefix ?? String.Empty) + uriAsAString, UriKind.RelativeOrAbsolute));
            }
            else {
                    Uri uri = value as Uri;
                    if (uri != null) {
                            // A Uri value is used as given, without UriPrefix.
                            BitmapImage bitmapImageSource = new BitmapImage(uri);
                            source = bitmapImageSource;
                    }
                    else {
                             // An existing bitmap is used as is. The as cast yields null for every
                             // other type.
                             source = value as BitmapSource;
                    }
            }
            if ((null == source))
                return null;
            // Each conversion builds a new Image, because a WPF element can have only one visual
            // parent and so cannot be shared between binding targets.
            Image image = new Image();
            image.Source = source;
            return image;
        }
        ///  <summary>
        ///  Converts a back value.
        ///  </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>Always <c>null</c>.</returns>
        public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture) {
            return null;
        }
    }
}
