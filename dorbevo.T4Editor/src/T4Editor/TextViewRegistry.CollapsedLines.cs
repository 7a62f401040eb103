using System.Collections.Generic;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Outlining;

namespace T4Editor
{
    internal static partial class TextViewRegistry
    {
        /// <summary>
        /// Records under the file path the start positions of the regions that open collapsed by
        /// default but which the user left expanded, so they open expanded next time.
        /// </summary>
        internal static void SaveCollapsedLines(ITextView textView, string filePath, IOutliningManagerService outliningService)
        {
            IOutliningManager outliningManager = outliningService.GetOutliningManager(textView);
            if (outliningManager == null || string.IsNullOrEmpty(filePath))
                return;
            var positions = new List<int>();
            var span = new SnapshotSpan(textView.TextSnapshot, 0, textView.TextSnapshot.Length);
            foreach (ICollapsible region in outliningManager.GetAllRegions(span))
            {
                if (region.Tag.IsDefaultCollapsed && !region.IsCollapsed)
                    positions.Add(region.Extent.GetStartPoint(textView.TextSnapshot).Position);
            }
            BufferLineMap[filePath] = positions;
        }
    }
}
