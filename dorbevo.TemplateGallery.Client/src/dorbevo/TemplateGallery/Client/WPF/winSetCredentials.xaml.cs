/*
 * A login dialog that starts filled with the login and plain password kept in the shared
 * UserInformation instance. OK sends the login and the encrypted password to the gallery service's
 * ValidateUser. Only if that call returns does the dialog store the returned user id, login and
 * password back into UserInformation and close with a true result. Any exception leaves the stored
 * values as they were and shows its message.
 */
#region Using Directives

using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using System.Windows.Navigation;
using GalleryCache;
using dorbevo.TemplateGallery;

#endregion

namespace dorbevo.TemplateGallery.Client.WPF {
	/// <summary>
	/// Interaction logic for winSetCredentials.xaml
	/// </summary>
	public partial class winSetCredentials : Window {
		public winSetCredentials() {
			InitializeComponent();
		}

		private void OnWindowLoaded( object sender, RoutedEventArgs e ) {
			tbxUser.Text = UserInformation.Instance.Login;
			tbxPass.Password = UserInformation.Instance.PasswordPlain;
		}

		private void OKClick( object sender, RoutedEventArgs e ) {
			var oldCursor = Cursor;
			try {
				Cursor = Cursors.Wait;
				// The wait cursor is restored on both the success path and the catch path, so a
				// failed validation never leaves the window busy.
				var user = GalleryManagerService.Instance.Client.ValidateUser( tbxUser.Text, UserInformation.Instance.EncryptPassword( tbxPass.Password ) );
				Cursor = oldCursor;
				MessageBox.Show( this, UserInformation.Instance.LoggedInMessage, "Login", MessageBoxButton.OK, MessageBoxImage.Information );
				UserInformation.Instance.UserId = user;
				UserInformation.Instance.Login = tbxUser.Text;
				UserInformation.Instance.PasswordPlain = tbxPass.Password;
				DialogResult = true;
				Close();
			} catch ( Exception ex ) {
				Cursor = oldCursor;
				MessageBox.Show( this, ex.Message, "An error occured", MessageBoxButton.OK, MessageBoxImage.Error );
			}
		}
		
		/// <summary>
		/// Hands the hyperlink's absolute URI to the operating system to open, then marks the event
		/// handled.
		/// </summary>
		void Hyperlink_RequestNavigate( object sender, RequestNavigateEventArgs e ) {
			ProcessStartInfo sInfo = new ProcessStartInfo(e.Uri.AbsoluteUri);
			Process.Start(sInfo);
			e.Handled = true;
		}
	}
}
