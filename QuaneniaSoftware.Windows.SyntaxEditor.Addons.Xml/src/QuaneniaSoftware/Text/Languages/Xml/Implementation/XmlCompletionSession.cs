using System;
using System.Text;
using System.Windows.Input;
using Support;

namespace QuaneniaSoftware.Text.Languages.Xml.Implementation {
	/// <summary>
	/// Represents a completion session in a Xml code document.
	/// </summary>
	public class XmlCompletionSession : QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation.CompletionSession {

		/// <summary>
		/// Is called when the completion session has been committed.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected override void OnCommitted(EventArgs e) {
			base.OnCommitted(e);

			// Automatically request a new completion session when specific closing tags are inserted
			var editor = View;
			// With no view there is nothing to reopen a session in, so the commit ends here.
			if (editor != null) {
				var xmlContext = Context as Xml.IXmlContext;
				if (xmlContext != null) {
					// Only end-tag commits chain a new session; other contexts close after the
					// insert as usual.
					if (xmlContext.Type == Xml.XmlContextType.EndTag)
						View.IntelliPrompt.RequestCompletionSession();
				}
			}
		}

		/// <summary>
		/// Is called after the text input event has occurred.  
		/// </summary>
		/// <param name="view">The related view.</param>
		/// <param name="e">A <see cref="TextCompositionEventArgs"/> that contains the event data.</param>
		protected override void OnViewTextInput(QuaneniaSoftware.Windows.Controls.SyntaxEditor.IEditorView view, TextCompositionEventArgs e) {
			if (e != null) {
				if (e.Text == StringTable.GetString(756)) {
					var xmlContext = Context as Xml.IXmlContext;
					if (xmlContext != null) {
						if (xmlContext.Type == Xml.XmlContextType.EndTag) {
							// With a chosen item the typed character is swallowed and the item
							// committed; otherwise the session is cancelled and the character
							// still reaches the editor.
							if ((this.Selection != null) && (this.Selection.State == QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.CompletionSelectionState.Selected)) {
								e.Handled = true;
								this.Commit();
							}
							else this.Cancel();
							// Skips the base handling so the character is not processed twice once
							// this session has acted on it.
							return;
						}
					}
				}
			}

			base.OnViewTextInput(view, e);
		}
	}
}
