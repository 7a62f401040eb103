namespace T4Editor
{
    internal partial class T4CompletionEntry
    {
        /// <summary>
        /// The text written into the editor when the entry is chosen.
        /// </summary>
        internal string CompletionText { get; private set; }

        /// <summary>
        /// The address of the entry's help topic.
        /// </summary>
        internal string HelpLink { get; private set; }
    }
}
