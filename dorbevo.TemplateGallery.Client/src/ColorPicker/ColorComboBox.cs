/*
 * Keeps one color in step between this control's SelectedColor and the ColorPicker in its
 * template, copying it in each direction. Changes to SelectedColor are pushed into the picker.
 * SelectedColorChangedEvent notifications from a ColorPicker that reach this control are copied
 * back. The shared _isUpdating flag stops a copy in one direction from starting a copy back.
 * Template parts are looked up in OnApplyTemplate, so until a template is applied the copies are
 * skipped and only the dependency property holds the color. Opening the drop-down also makes the
 * toggle button ignore mouse hits until it closes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Threading;

namespace ColorPicker
{
    public class ColorComboBox : Control
    {
        /// <summary>
        /// Defaults to false, and every change is handed to OnIsDropDownOpenChanged.
        /// </summary>
        public static readonly DependencyProperty IsDropDownOpenProperty =
            DependencyProperty.Register("IsDropDownOpen", typeof(bool), typeof(ColorComboBox), new UIPropertyMetadata(false, OnIsDropDownOpenChanged));

        public bool IsDropDownOpen
        {
            get { return (bool) GetValue(IsDropDownOpenProperty); }
            set { SetValue(IsDropDownOpenProperty, value); }
        }

        /// <summary>
        /// Defaults to Transparent until a color is set or picked.
        /// </summary>
        public static readonly DependencyProperty SelectedColorProperty =
            DependencyProperty.Register("SelectedColor", typeof(Color), typeof(ColorComboBox), new UIPropertyMetadata(Colors.Transparent, OnSelectedColorPropertyChanged));

        public Color SelectedColor
        {
            get { return (Color) GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }

        static ColorComboBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof (ColorComboBox), new FrameworkPropertyMetadata(typeof (ColorComboBox)));
            
            // This class handler runs on any ColorComboBox that a ColorPicker's
            // SelectedColorChangedEvent is routed through, which is how picker changes flow back
            // into SelectedColor.
            EventManager.RegisterClassHandler(typeof(ColorComboBox), ColorPicker.SelectedColorChangedEvent, new RoutedPropertyChangedEventHandler<Color>(ColorChanged));
        }

        private static void OnIsDropDownOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var comboBox = d as ColorComboBox;
            var isDropDownOpen = (bool) e.NewValue;
            if (comboBox!= null && comboBox._toggleButton != null)
            {
                // The change is queued on the dispatcher rather than set inline, so hit testing
                // changes only after the current property change has been processed. Opening sets
                // IsHitTestVisible to false and closing sets it back to true.
                comboBox.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new System.Action(() => comboBox._toggleButton.IsHitTestVisible = !isDropDownOpen));
            }
        }

        private static void OnSelectedColorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var comboBox = d as ColorComboBox;
            // Returns early when this change was itself caused by ColorChanged copying the
            // picker's color, so that value isn't written back to the picker.
            if (comboBox != null && comboBox._isUpdating)
            {
                return;
            }
            else
            {
                comboBox._isUpdating = true;
            }

            if (comboBox._colorPicker != null)
            {
                var selectedColor = comboBox.SelectedColor;
                comboBox._colorPicker.SelectedColor = selectedColor;
            }
            comboBox._isUpdating = false;
        }

        private static void ColorChanged(object sender, RoutedPropertyChangedEventArgs<Color> e)
        {
            var comboBox = sender as ColorComboBox;
            if (comboBox != null && comboBox._isUpdating)
            {
                return;
            }
            else
            {
                comboBox._isUpdating = true;
            }
            // Reads the picker's current color rather than e.NewValue, so the combo box ends up
            // with whatever the picker holds now.
            if (comboBox._colorPicker != null)
            {
                var selectedColor = comboBox._colorPicker.SelectedColor;
                comboBox.SelectedColor = selectedColor;
            }
            comboBox._isUpdating = false;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _popupRoot = GetTemplateChild("PART_PopupRoot") as UIElement;
            _colorPicker = GetTemplateChild("PART_ColorPicker") as ColorPicker;
            _toggleButton = GetTemplateChild("PART_ColorPickerToggleButton") as ToggleButton;
            if (_colorPicker != null)
            {
                // A color set before the template existed never reached the picker, because
                // _colorPicker was null then; this pushes it across.
                _colorPicker.SelectedColor = SelectedColor;
            }
        }
        /// <summary>
        /// True while a color copy is in progress in either direction.
        /// </summary>
        private bool _isUpdating;
        private UIElement _popupRoot;
        private ColorPicker _colorPicker;
        private ToggleButton _toggleButton;
    }
}
