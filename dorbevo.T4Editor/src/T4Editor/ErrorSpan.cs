/*
 * Plain holder for one reported error: its text range, the error type and the quick-info text
 * shown with it.
 */
namespace T4Editor
{
    // Implementation of our own Error class
    internal class ErrorSpan
    {
        /// <summary>
        /// Keeps the range's own snapshot, so the tagger can translate its start offset into the
        /// buffer's current snapshot.
        /// </summary>
        private QuaneniaSoftware.Text.TextSnapshotRange textSnapshotRange;

        public QuaneniaSoftware.Text.TextSnapshotRange TextSnapshotRange
        {
            get { return textSnapshotRange; }
            set { textSnapshotRange = value; }
        }

        private string errorType;

        public string ErrorType
        {
            get { return errorType; }
            set { errorType = value; }
        }

        private string quickInfo;

        public string QuickInfo
        {
            get { return quickInfo; }
            set { quickInfo = value; }
        }
    }
}
