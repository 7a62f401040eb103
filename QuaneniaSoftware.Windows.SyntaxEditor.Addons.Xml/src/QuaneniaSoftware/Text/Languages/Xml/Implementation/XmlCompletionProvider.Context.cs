using QuaneniaSoftware.Windows.Controls.SyntaxEditor;

namespace QuaneniaSoftware.Text.Languages.Xml.Implementation {
	public partial class XmlCompletionProvider {

		/// <summary>
		/// Creates the <see cref="IXmlContext"/> at the end of the view's selection.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/>.</param>
		/// <returns>The <see cref="IXmlContext"/>, or <see langword="null"/>.</returns>
		protected IXmlContext CreateContext(IEditorView view) {
			return new XmlContextFactory().CreateContext(view.Selection.EndSnapshotOffset);
		}
	}
}
