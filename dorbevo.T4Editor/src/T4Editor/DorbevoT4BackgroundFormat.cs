using System.Windows.Media;
using Microsoft.VisualStudio.Text.Classification;
using Microsoft.VisualStudio.Utilities;
using System.ComponentModel.Composition;
using Support;

namespace T4Editor
{
    #region Format definition
    /// <summary>
    /// Defines an editor format for the template classification type that has a light blue background.
    /// </summary>
    [Export(typeof(EditorFormatDefinition))]
    [UserVisible(true)]
    [Name("dorbevoT4Background")]
    [ClassificationType(ClassificationTypeNames = "dorbevoT4")]
    [Order(Before = Priority.Default)]
    internal sealed class DorbevoT4BackgroundFormat : ClassificationFormatDefinition
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DorbevoT4BackgroundFormat"/> class.
        /// </summary>
        public DorbevoT4BackgroundFormat()
        {
            this.DisplayName = StringResolver.ResolveString(468);
            // Blends a pale blue behind template regions, and at 0.7 opacity the editor's own
            // background shows through a little.
            this.BackgroundColor = System.Windows.Media.Color.FromRgb(0xea, 0xf0, 0xf4);
            this.BackgroundOpacity = 0.7;
            // Only the background belongs to this format, so users cannot change the foreground
            // color from the options page.
            this.ForegroundCustomizable = false;
        }
    }
    #endregion //Format definition
}
