using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using Support;
using T4Editor;

namespace Controls
{
    internal partial class TemplateGalleryToolWindow
    {
        /// <summary>
        /// The gallery's documents take the template language from their whole text on each edit.
        /// </summary>
        private void OnDocumentTextChanged(object sender, TextSnapshotChangedEventArgs e)
        {
            SyntaxLanguages.AssignLanguage((ICodeDocument)sender, e.NewSnapshot.Text, false, true);
        }

        /// <summary>
        /// A document the gallery creates gets its mirror document and follows its text like the
        /// gallery's own document.
        /// </summary>
        private void OnNewDocumentCreated(IEditorDocument document)
        {
            document.Properties[StringResolver.ResolveString(56)] = new CodeDocument();
            document.TextChanged += OnDocumentTextChanged;
        }
    }
}
