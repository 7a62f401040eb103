using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Windows.Resources;

/*  AutoGreyableImage
 *  ------------------
 *  A simple System.Windows.Controls.Image derivative that implements
 *  DependencyProperty IsEnabled, analogous to the standard System.Windows.Controls.Control.IsEnabled
 *
 *  Specifically designed to be a component of toolbar buttons, which don't grey out
 *  their image members even when the toolbar is disabled.
 *  
 *  Usage: Just wrap your Foo.png in the tags: <g:AutoGreyableImage Source="Foo.png" />.
 *  Exposing an IsEnabled property - without significant recoding - allow it to be easily
 *  bound to a command.
 */

namespace dorbevo.TemplateGallery.Client.WPF
{

    /// <summary>
    /// A simple subclass of standard System.Windows.Controls.Image with the functionality of 
    /// turning itself grey when IsEnable is set to false and back to color when IsEnable="true".
    /// </summary>
    public class AutoGreyableImage : Image
    {
        /// <summary>
        /// Overrides IsEnabled metadata for this type only, so every enable change runs the
        /// grey-out callback. The default stays true.
        /// </summary>
        static AutoGreyableImage()
        {
            UIElement.IsEnabledProperty.OverrideMetadata( typeof( AutoGreyableImage ),
                new FrameworkPropertyMetadata( true, new PropertyChangedCallback( OnIsEnabledChangeAutoGrey ) ) );
        }

        /// <summary>
        /// Change Source of image to it's Grayscale version if IsEnabled is false
        /// </summary>
        /// <param name="property"></param>
        /// <param name="e"></param>
        private static void OnIsEnabledChangeAutoGrey( DependencyObject property, DependencyPropertyChangedEventArgs e )
        {
            AutoGreyableImage current = property as AutoGreyableImage;

            if ( current != null )
            {
                bool IsEnabled = Convert.ToBoolean( e.NewValue );

                if ( IsEnabled )
                {
                    // When re-enabled, the colour image is restored only if Source is still the
                    // FormatConvertedBitmap set on disable.
                    FormatConvertedBitmap grey = current.Source as FormatConvertedBitmap;
                    if ( grey != null )
                    {
                        current.Source = grey.Source;
                        // Removes the mask so the colour image is drawn in full again.
                        current.OpacityMask = null;
                    }
                    
                }
                else
                {
                    ImageSource currentImage = current.Source;

                    // Reloads the image from its source's string form when that is an absolute
                    // URI; otherwise the current bitmap itself is used.
                    BitmapSource img = currentImage as BitmapSource;
                    Uri uri;
                    if ( currentImage != null && Uri.TryCreate( currentImage.ToString(), UriKind.Absolute, out uri ) )
                        img = new BitmapImage( uri );
                    if ( img != null )
                    {
                        // Gray32Float carries no alpha channel. The original bitmap is therefore
                        // applied below as an opacity mask, so transparent pixels stay transparent.
                        current.Source = new FormatConvertedBitmap( img, System.Windows.Media.PixelFormats.Gray32Float, null, 0);

                        current.OpacityMask = new ImageBrush( img );
                    }
                }
            }
        }
    }
}
