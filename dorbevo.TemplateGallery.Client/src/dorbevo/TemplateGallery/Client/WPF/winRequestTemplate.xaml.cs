/*
 * Dialog that gathers a custom template request: name, email, description, T4 language, Visual
 * Studio versions and optional sample input and output files, and sends it through
 * GalleryManagerService. The request command is enabled only while IsValid finds no validation
 * error anywhere in the window's logical tree. On send, the chosen files are read whole and passed
 * along with their bare file names. Success shows a thank-you message and closes the dialog with
 * DialogResult true, while any exception is shown as an error and leaves the dialog open.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using GalleryCache;

namespace dorbevo.TemplateGallery.Client.WPF
{
	public partial class winRequestTemplate : Window
	{
		public winRequestTemplate()
		{
			InitializeComponent();
			
			this.tbxName.Text = "";
			this.tbxEmail.Text = "";
			this.tbxInfo.Text = "";
		}

		#region Commands

		private void CanRequestTemplate(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = IsValid(this);
		}
		#endregion

		/// <summary>
		/// Validate all dependency objects in a window
		/// </summary>
		private bool IsValid(DependencyObject obj)
		{
			// The dependency object is valid if it has no errors, 
			// and all of its children (that are dependency objects) are error-free.
			return !Validation.GetHasError(obj) &&
				LogicalTreeHelper.GetChildren(obj)
					.OfType<DependencyObject>()
					.All(child => IsValid(child));
		}


		private void OnChooseInputFile(object sender, RoutedEventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog()
			{
				CheckFileExists = true,
			};

			if (dialog.ShowDialog() == true)
				tbxInputFile.Text = dialog.FileName;
		}
		private void OnChooseOutputFile(object sender, RoutedEventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog()
			{
				CheckFileExists = true,
			};

			if (dialog.ShowDialog() == true)
				tbxOutputFile.Text = dialog.FileName;
		}
		private void RequestTemplate(object sender, ExecutedRoutedEventArgs e)
		{
			byte[] outputFileData = null;
			// The files are read before the wait cursor appears, and prevCursor is restored on
			// both the success and the error path.
			Cursor prevCursor = Cursor;
			try
			{
				byte[] inputFileData = null;
				if (!string.IsNullOrWhiteSpace(tbxInputFile.Text))
					inputFileData = File.ReadAllBytes(tbxInputFile.Text);
				if (!string.IsNullOrWhiteSpace(tbxOutputFile.Text))
					outputFileData = File.ReadAllBytes(tbxOutputFile.Text);

				this.Cursor = Cursors.Wait;
				// An empty file box sends null data and an empty file name, because
				// Path.GetFileName returns "" for "".
				GalleryManagerService.Instance.Client.RequestCustomTemplate(tbxName.Text, tbxEmail.Text, tbxInfo.Text, (cbT4Language.SelectedItem as ComboBoxItem).Content.ToString(), string.Join(";", chkVsVersions.Text), System.IO.Path.GetFileName(tbxInputFile.Text), System.IO.Path.GetFileName(tbxOutputFile.Text), inputFileData, outputFileData);
				this.Cursor = prevCursor;
				MessageBox.Show(this, "Thank you! Your request has been sent.", "Request Template", MessageBoxButton.OK, MessageBoxImage.Information);
				this.DialogResult = true;
				this.Close();
			}
			catch (Exception ex)
			{
				this.Cursor = prevCursor;
				MessageBox.Show(this, ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}
	}
}
