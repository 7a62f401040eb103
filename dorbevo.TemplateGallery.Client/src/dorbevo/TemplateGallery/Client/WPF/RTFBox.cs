using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace dorbevo.TemplateGallery.Client.WPF
{
    /// <summary>
    /// A RichTextBox whose content is read and written as RTF text.
    /// </summary>
    public class RTFBox : RichTextBox
    {
        public void SetRTF(string rtf)
        {
            // Replaces the whole document. The bytes are UTF-8, the same encoding GetRTF decodes
            // with, so text read from GetRTF loads back unchanged. A null rtf throws from
            // GetBytes.
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(rtf)))
                new TextRange(Document.ContentStart, Document.ContentEnd).Load(stream, DataFormats.Rtf);
        }

        public string GetRTF()
        {
            using (var stream = new MemoryStream())
            {
                new TextRange(Document.ContentStart, Document.ContentEnd).Save(stream, DataFormats.Rtf);
                // Decoded as UTF-8 to match SetRTF.
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }
    }
}
