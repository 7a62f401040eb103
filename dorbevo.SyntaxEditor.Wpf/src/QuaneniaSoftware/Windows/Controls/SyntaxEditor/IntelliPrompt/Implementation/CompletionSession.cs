using System.Diagnostics.CodeAnalysis;
using System.Windows;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation {
	/// <summary>
	/// Encapsulates the logic for a dynamic code completion session in a <see cref="SyntaxEditor"/>.
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	public partial class CompletionSession : IntelliPromptSessionBase, ICompletionSession {

		/// <summary>
		/// Has no members, so a marker is matched only by reference identity: two markers are equal
		/// only when they are the same object.
		/// </summary>
		private class SessionStateMarker {
		}
	}
}
