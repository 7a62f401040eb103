using System.Windows.Input;

namespace dorbevo.TemplateGallery.Client.WPF
{
    /// <summary>
    /// Routed commands carry no handler of their own. A CommandBinding in the element tree decides
    /// what each one does. The second argument is the command's name, and the first is its display
    /// text.
    /// </summary>
    public static class GalleryCommands
    {
        public static readonly RoutedUICommand NewTemplate = new RoutedUICommand("New template", "NewTemplate", typeof(GalleryCommands));
        public static readonly RoutedUICommand EditTemplate = new RoutedUICommand("Edit template", "EditTemplate", typeof(GalleryCommands));
        public static readonly RoutedUICommand UpdateTemplates = new RoutedUICommand("Update templates", "UpdateTemplates", typeof(GalleryCommands));
    }
}
