using System;
using System.Net;
using System.Windows.Forms;
using Kinds;
using Microsoft.VisualStudio.Shell;

namespace Controls
{
    /// <summary>
    /// The licence options page: requests a licence for a key or returns this machine's licence,
    /// through the proxy set on the general options page.
    /// </summary>
    internal class ProxyControl : UserControl
    {
        private readonly Label status = new Label { AutoSize = true, Top = 5, Left = 5 };
        private readonly TextBox licenseKey = new TextBox { Top = 30, Left = 5, Width = 300 };
        private readonly Button activate = new Button { Text = "Activate", Top = 60, Left = 5, AutoSize = true };
        private readonly Button returnLicense = new Button { Text = "Return licence", Top = 60, Left = 100, AutoSize = true };

        public ProxyControl()
        {
            Width = 400;
            Height = 100;
            Controls.AddRange(new Control[] { status, licenseKey, activate, returnLicense });
            activate.Click += OnActivate;
            returnLicense.Click += OnReturnLicense;
            // The status line is set here and then read again after each button action. Nothing
            // else refreshes it.
            ShowStatus();
        }

        /// <summary>
        /// Gets or sets the page the control is shown for.
        /// </summary>
        internal DialogPage OptionsPage { get; set; }

        private void ShowStatus()
        {
            status.Text = LicenseChecker.IsLicensed() ? "This machine is licensed." : "This machine is not licensed.";
        }

        private void OnActivate(object sender, EventArgs e)
        {
            WebProxy proxy;
            NetworkCredential credential;
            GalleryActions.TryGetProxySettings(out proxy, out credential);
            string cookie;
            // The key text is passed as typed, so an empty box reaches TryRequestLicense
            // unchanged. The message below reflects only the returned flag.
            bool requested = LicenseChecker.TryRequestLicense(licenseKey.Text, out cookie, proxy, credential);
            MessageBox.Show(this, requested ? "The licence was requested." : "The licence request failed.", "Licence");
            ShowStatus();
        }

        private void OnReturnLicense(object sender, EventArgs e)
        {
            WebProxy proxy;
            NetworkCredential credential;
            GalleryActions.TryGetProxySettings(out proxy, out credential);
            LicenseChecker.ActivateLicense(proxy, credential);
            ShowStatus();
        }
    }
}
