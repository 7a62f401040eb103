using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;

namespace QuaneniaSoftware.Text.Languages.Xml
{
	/// <summary>
	/// Represents an object that automatically completes an end tag.
	/// </summary>
	public interface IXmlEndTagAutoCompleter
    {
        /// <summary>
        /// Auto-completes an end tag.
        /// </summary>
        /// <param name="view">An <see cref="IEditorView"/>.</param>
        void AutoComplete(IEditorView view);
    }
}
