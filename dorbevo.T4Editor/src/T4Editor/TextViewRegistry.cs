/*
 * Process-wide mutable state shared by every caller: a set of text views and a map from string
 * keys to integer lists.
 */
using Microsoft.VisualStudio.Text.Editor;
using System.Collections.Generic;

namespace T4Editor
{
    internal static partial class TextViewRegistry
    {
        internal static HashSet<ITextView> OpenTextViews = new HashSet<ITextView>();

        internal static Dictionary<string, List<int>> BufferLineMap = new Dictionary<string, List<int>>();
    }
}
