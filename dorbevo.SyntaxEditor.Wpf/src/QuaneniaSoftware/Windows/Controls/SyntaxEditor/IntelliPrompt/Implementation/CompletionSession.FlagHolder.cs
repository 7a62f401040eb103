/*
 * Holds CompletionFlags bits for a completion session: GetFlag tests whether every bit of a mask
 * is set, and SetFlag sets or clears those bits.
 */
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Threading;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation {
    /// <summary>
    /// Represents a completion list session.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public partial class CompletionSession : IntelliPromptSessionBase, IEditorDocumentTextChangeEventSink, IEditorViewSelectionChangeEventSink, IServiceLocator, IIntelliPromptSession, IEditorViewKeyInputEventSink, ICompletionSession, IEditorViewTextInputEventSink {

        #region Nested Types

        private partial class FlagHolder {

            public FlagHolder() {
            }

            /// <summary>
            /// A zero mask always yields true, because zero ANDed with anything equals zero.
            /// </summary>
            internal bool GetFlag(CompletionFlags flag) {
                // A mask counts as set only when all of its bits are set: flags 0b011 with mask
                // 0b110 gives 0b010, which does not equal the mask, so the result is false.
                return ((this.flags & flag) == flag);
            }

            internal void SetFlag(CompletionFlags flag, bool value) {
                // True ORs the mask in, and false clears it with AND NOT; bits outside the mask
                // are left unchanged.
                if (value)
                    this.flags = this.flags | flag;
                else
                    this.flags = this.flags & ~flag;
            }
        }
        #endregion
    }
}
