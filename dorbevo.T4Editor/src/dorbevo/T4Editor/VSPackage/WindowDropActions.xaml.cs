/*
 * A modal dialog that asks whether a dropped item should insert a directive or import from the
 * gallery. Each button sets DialogResult to true, records its choice in ChosenOption and closes
 * the window.
 */
using System.Windows;
using System.Windows.Controls;

namespace dorbevo.T4Editor.VSPackage
{
    /// <summary>
    /// User dialog that asks what option should be fired.
    /// </summary>
    public partial class WindowDropActions : Window
    {
        public enum Choice
        {
            Directive = 0,

            Gallery = 1
        }

        /// <summary>
        /// Without a button click this stays Directive, the value 0, so callers should check
        /// DialogResult first.
        /// </summary>
        private Choice _chosenOption;

        public WindowDropActions()
        {
            InitializeComponent();
        }

        public Choice ChosenOption
        {
            get { return _chosenOption; }
            protected set { _chosenOption = value; }
        }

        private void btnInsertDirectiveClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            ChosenOption = Choice.Directive;
            Close();
        }

        private void btnImportFromGalleryClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            ChosenOption = Choice.Gallery;
            Close();
        }
    }
}
