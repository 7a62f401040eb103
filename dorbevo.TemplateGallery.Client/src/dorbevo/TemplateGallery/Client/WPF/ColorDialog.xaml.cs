/*
 * A modal color chooser whose choice is read from SelectedColor after the window closes, with the
 * OK and Cancel buttons setting DialogResult.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace dorbevo.TemplateGallery.Client.WPF
{
    /// <summary>
    /// Interaction logic for ColorDialog.xaml
    /// </summary>
    public partial class ColorDialog : Window
    {
        public ColorDialog()
        {
            InitializeComponent();
        }

        public Color SelectedColor
        {
            get { return ColorPicker.SelectedColor; }
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Return closes the window without assigning DialogResult, unlike the OK button.
            if (e.Key == Key.Return)
            {
                Close();
            }
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Assigning DialogResult also closes a window that was shown with ShowDialog.
            DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
