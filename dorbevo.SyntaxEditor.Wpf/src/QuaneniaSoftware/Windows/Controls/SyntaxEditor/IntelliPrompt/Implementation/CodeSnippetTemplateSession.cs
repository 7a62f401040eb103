/*
 * Declares the code snippet template session, which raises change notifications through
 * INotifyPropertyChanged and nests two classes with no members, SnippetEditState and
 * SnippetInsertState.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation {
	/// <summary>
	/// Encapsulates the logic for a code snippet template session.
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	public class CodeSnippetTemplateSession : IntelliPromptSessionBase, ICodeSnippetTemplateSession, INotifyPropertyChanged {
		/// <summary>
		/// Stays null until a handler subscribes, so any code that raises it must check for null
		/// first.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		private sealed class SnippetEditState {
		}

		private sealed class SnippetInsertState {
		}
	}
}
