/*
 * Main application window whose Root property exposes the root ucMainView element.
 */
using System.Windows;

namespace dorbevo.TemplateGallery.Client.WPF
{
	public partial class MainWindow : Window
	{
		public MainWindow()
		{
			InitializeComponent();
		}
		public ucMainView Root
		{
			get
			{
				return this.root;
			}
		}
	}
}
