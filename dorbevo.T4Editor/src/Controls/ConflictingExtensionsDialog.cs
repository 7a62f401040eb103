using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.VisualStudio.PlatformUI;
using dorbevo.T4Editor.VSPackage;

namespace Controls
{
    /// <summary>
    /// Lists the installed extensions that conflict with the template editor.
    /// </summary>
    internal class ConflictingExtensionsDialog : DialogWindow
    {
        public ConflictingExtensionsDialog()
        {
            Title = "Conflicting extensions";
            // The window sizes itself to its content, so it grows with the number of conflicting
            // extensions listed.
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            var panel = new StackPanel { Margin = new Thickness(10) };
            panel.Children.Add(new TextBlock { Text = "These installed extensions conflict with the T4 editor:", Margin = new Thickness(0, 0, 0, 5) });
            // Only entries whose value is true are listed, each shown by the second item of its
            // key. When none is true, only the heading and the Close button appear.
            foreach (var extension in EditorPackage.ConflictingExtensions.Where(e => e.Value))
                panel.Children.Add(new TextBlock { Text = extension.Key.Item2 });
            // IsCancel and IsDefault are both set, so Escape and Enter each press Close.
            var close = new Button { Content = "Close", IsCancel = true, IsDefault = true, Margin = new Thickness(0, 10, 0, 0), HorizontalAlignment = HorizontalAlignment.Right };
            close.Click += (sender, e) => Close();
            panel.Children.Add(close);
            Content = panel;
        }
    }
}
