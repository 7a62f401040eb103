using System.ComponentModel.Composition;
using Microsoft.VisualStudio.Text.Classification;
using Microsoft.VisualStudio.Utilities;

namespace T4Editor
{
    /// <summary>
    /// Exports the editor classification types.
    /// </summary>
    internal static class ClassificationTypes
	{
		/// <summary>
		/// Defines the template editor classification type.
		/// </summary>
		[Export(typeof(ClassificationTypeDefinition))]
		[Name("dorbevoT4")]
		internal static ClassificationTypeDefinition DorbevoT4ClassificationType = null;
	}
}
