/*
 * Chooses a tree-view icon for an AddToSolutionTreeViewObject by matching its FileType against a
 * series of resource strings. On a match it loads the paired image from a relative URI. Any other
 * value, or a FileType that matches none of the entries, yields null, so the bound image shows
 * nothing. Only conversion toward the view is supported.
 */
using System;
using System.Text;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using Resources;

namespace dorbevo.TemplateGallery.Client.WPF
{
    public class FileToIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is AddToSolutionDialog.AddToSolutionTreeViewObject)
            {
                AddToSolutionDialog.AddToSolutionTreeViewObject fileToDisplay = value as AddToSolutionDialog.AddToSolutionTreeViewObject;

                // Each branch compares FileType with == and the first matching entry wins. Each
                // call builds a new BitmapImage rather than reusing one.
                if (fileToDisplay.FileType == ResourceStrings.GetString(654))
                {
                    return new BitmapImage(new Uri(ResourceStrings.GetString(767), UriKind.Relative));
                }
                else if (fileToDisplay.FileType == ResourceStrings.GetString(680))
                {
                    return new BitmapImage(new Uri(ResourceStrings.GetString(852), UriKind.Relative));
                }
                else if (fileToDisplay.FileType == ResourceStrings.GetString(937))
                {
                    return new BitmapImage(new Uri(ResourceStrings.GetString(954), UriKind.Relative));
                }
                else if (fileToDisplay.FileType == ResourceStrings.GetString(1047))
                {
                    return new BitmapImage(new Uri(ResourceStrings.GetString(1064), UriKind.Relative));
                }
                else if (fileToDisplay.FileType == ResourceStrings.GetString(1161))
                {
                    return new BitmapImage(new Uri(ResourceStrings.GetString(1178), UriKind.Relative));
                }
                else if (fileToDisplay.FileType == ResourceStrings.GetString(1271))
                {
                    return new BitmapImage(new Uri(ResourceStrings.GetString(1292), UriKind.Relative));
                }
                // FileType matched none of the six lookups.
                return null;
            }
            else
                return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Bindings that use this converter must be one-way, because converting back throws.
            throw new NotImplementedException();
        }
    }
}
