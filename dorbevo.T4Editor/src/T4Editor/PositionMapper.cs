using System;
using QuaneniaSoftware.Text;

/// <summary>
/// Maps offsets of the parsed documents onto the editor's snapshots.
/// </summary>
internal static class PositionMapper
{
    /// <summary>
    /// Gives the offset in the editor snapshot of an offset in a parsed snapshot, by line and
    /// column: a generated document's header lines and columns are taken off first (the reverse
    /// of DocumentUtilities.ToSnapshotOffset), and the result is kept inside the editor snapshot.
    /// </summary>
    internal static int TranslateOffset(ITextSnapshot source, int offset, Microsoft.VisualStudio.Text.ITextSnapshot target)
    {
        TextPosition position = source.OffsetToPosition(Math.Max(0, Math.Min(offset, source.Length)));
        int line = position.Line;
        int column = position.Character;
        ICodeDocument document = source.Document as ICodeDocument;
        if (document != null)
        {
            if (line == document.HeaderTextLines)
                column -= document.HeaderTextColumns;
            line -= document.HeaderTextLines;
        }
        if (line < 0)
            return 0;
        if (line >= target.LineCount)
            return target.Length;
        Microsoft.VisualStudio.Text.ITextSnapshotLine targetLine = target.GetLineFromLineNumber(line);
        return targetLine.Start.Position + Math.Max(0, Math.Min(column, targetLine.Length));
    }
}
