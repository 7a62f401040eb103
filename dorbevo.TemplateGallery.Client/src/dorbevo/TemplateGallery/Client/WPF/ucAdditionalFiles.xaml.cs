/*
 * User control that keeps an editable list of attached File entities and makes that list its own
 * DataContext for binding. Entries come from the add button, which zips the chosen file's bytes,
 * or from other code calling AddFile with data that is already zipped. The remove button deletes
 * the entry carried in its own DataContext.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using Microsoft.Win32;
using dorbevo.TemplateGallery.ObjectModel.EF;
using dorbevo.TemplateGallery.Util;

namespace dorbevo.TemplateGallery.Client.WPF
{
	public partial class ucAdditionalFiles : UserControl
	{
		internal ObservableCollection<File> Files { get; private set; }
		
		public ucAdditionalFiles()
		{
			this.Files = new ObservableCollection<File>();
			this.DataContext = this.Files;

			InitializeComponent();
		}

		/// <summary>Add new File button</summary>
		private void AddNewFileClick(object sender, RoutedEventArgs e)
		{
			OpenFileDialog ofd = new OpenFileDialog();
			if (ofd.ShowDialog(Window.GetWindow(this)) == true)
			{
				AddFile(System.IO.Path.GetFileName(ofd.FileName), "", CompressionUtils.Zip(System.IO.File.ReadAllBytes(ofd.FileName)));
			}
		}

		public void AddFile(string fileName, string info, byte[] zippedData)
		{
			// The File and its ZippedData share this one new Guid.
			Guid id = Guid.NewGuid();
			this.Files.Add(
						new File
						{
							Id = id,
							LastUpdated = DateTime.Now,
							FileName = fileName,
							Info = info,
							ZippedData = new ZippedData { Id = id, Data = zippedData }
						}
				);
		}

		#region Remove file
		private void RemoveFileClick(object sender, RoutedEventArgs e)
		{
			FrameworkElement fe = sender as FrameworkElement;
			File file = fe.DataContext as File;

			bool deleted = this.Files.Remove(file);
		}
		#endregion
	}
}
