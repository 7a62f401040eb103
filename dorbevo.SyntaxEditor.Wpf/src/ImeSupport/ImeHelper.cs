/*
 * Provides a static entry point that builds an ImeHelper for the given EditorView and keeps no
 * reference to it.
 */
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives;

namespace ImeSupport {
    internal partial class ImeHelper {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.ImeCompositionHelper")]
        public static void AttachImeHelper(EditorView editorView) {
            // The new instance is not stored, and the attribute above suppresses the warning about
            // that unused result.
            new ImeHelper(editorView);
        }
    }
}
