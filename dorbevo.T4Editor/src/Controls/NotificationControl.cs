using System;
using System.IO;
using System.Windows.Forms;
using T4Editor;

namespace Controls
{
    /// <summary>
    /// The cache options page: shows the folder of the parser's assembly cache and empties it.
    /// </summary>
    internal class NotificationControl : UserControl
    {
        private readonly Label folder = new Label { AutoSize = true, Top = 5, Left = 5 };
        private readonly Button clear = new Button { Text = "Clear cache", Top = 30, Left = 5, AutoSize = true };

        public NotificationControl()
        {
            Width = 400;
            Height = 70;
            // The label shows the path even when the folder does not exist yet.
            folder.Text = ParserEnvironment.AssemblyCacheFolder;
            Controls.AddRange(new Control[] { folder, clear });
            clear.Click += OnClear;
        }

        private void OnClear(object sender, EventArgs e)
        {
            // Directory.Delete throws for a missing folder, hence the check first. The delete is
            // recursive, and if it throws, the confirmation below is never shown.
            if (Directory.Exists(ParserEnvironment.AssemblyCacheFolder))
                Directory.Delete(ParserEnvironment.AssemblyCacheFolder, true);
            MessageBox.Show(this, "The cache was cleared.", "Cache");
        }
    }
}
