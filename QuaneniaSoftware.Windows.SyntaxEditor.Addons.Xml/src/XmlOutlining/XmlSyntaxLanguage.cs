/*
 * Defines two outlining node definitions. The base one marks its nodes as implementation and
 * builds a collapsed label from the node's first line. The derived one keeps that label but clears
 * the implementation flag.
 */
namespace XmlOutlining
{
    using QuaneniaSoftware.Text;
    using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;
    using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.Implementation;
    using Support;
    using System;

    internal class XmlOutliningNodeDefinition : OutliningNodeDefinition
    {
        public XmlOutliningNodeDefinition() : base(StringTable.GetString(775))
        {
            base.IsImplementation = true;
        }

        public override object GetCollapsedContent(IOutliningNode node)
        {
            if (node != null)
            {
                TextSnapshotRange snapshotRange = node.SnapshotRange;
                // The start line's end bounds the substring, so a node spanning many lines shows
                // only its first line.
                int endOffset = snapshotRange.StartLine.EndOffset;
                string substring = snapshotRange.Snapshot.GetSubstring(new TextRange(snapshotRange.StartOffset, Math.Min(snapshotRange.EndOffset, endOffset)));
                // The label is cut just before the first '>', so "<item id=\"1\">" becomes "<item
                // id=\"1\"" plus the suffix string.
                int index = substring.IndexOf('>');
                if (index != -1)
                {
                    return (substring.Substring(0, index) + StringTable.GetString(788));
                }
                return (substring + StringTable.GetString(788));
            }
            // A null node falls back to the base label.
            return base.GetCollapsedContent(node);
        }
    }

    internal class PlainOutliningNodeDefinition : XmlOutliningNodeDefinition
    {
        public PlainOutliningNodeDefinition()
        {
            base.IsImplementation = false;
        }
    }
}
