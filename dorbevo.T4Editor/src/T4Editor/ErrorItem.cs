/*
 * Holds one error to show: a range on a text snapshot, its error type and its quick-info text.
 */
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Tagging;

namespace T4Editor
{
    internal class ErrorItem
    {
        public QuaneniaSoftware.Text.TextSnapshotRange TextSnapshotRange { get; set; }
        public string ErrorType { get; set; }
        public string QuickInfo { get; set; }
    }
}
