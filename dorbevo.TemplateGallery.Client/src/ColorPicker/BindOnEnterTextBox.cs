/*
 * A TextBox that, when Return is pressed, pushes its Text binding to the source at once instead of
 * waiting for the binding's usual update trigger.
 */
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows;

namespace ColorPicker
{
    public class BindOnEnterTextBox : TextBox
    {
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Key == Key.Return)
            {
                var bindingExpression = GetBindingExpression(TextProperty);
                if (bindingExpression != null) 
                  bindingExpression.UpdateSource();
            }
        
        }
    }
}
